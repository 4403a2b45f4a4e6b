/*
 * Keeps the user's display language in a small text file under the data root and caches it in
 * memory. CurrentLanguage reads the file only on first access, LoadLanguage forces a reread, and
 * SetLanguage writes the file and then reloads it to confirm the write. SelectLanguageIfUnknown
 * asks the user when no usable file exists. The culture methods turn the result into a CultureInfo
 * for the current thread.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using CampaignEditor.IO;
using DorvaNor.Setup;

namespace CampaignEditor
{
    public class SsLanguageService : ILanguageService
    {
        private const string English = "en";
        private const string EnglishUS = "en-US";
        private const string Japanese = "ja";
        private const string JapaneseJP = "ja-JP";
        public static SsLanguageService Single { get; } = new SsLanguageService();
        private IPathManager _pathManager { get { return SsPathManager.Single; } }
        /// <summary>
        /// Null until the first load; afterwards it holds the last value read, including UnKnow.
        /// </summary>
        private YceLanguage? currentLanguage;

        private SsLanguageService()
        {

        }
        public bool CurrentIsJapanese
        {
            // Any value other than English counts as Japanese, so UnKnow reports true here.
            get { return CurrentLanguage != YceLanguage.English; }
        }
        public bool CurrentIsEnglish
        {
            get { return !CurrentIsJapanese; }
        }


        public YceLanguage CurrentLanguage
        {
            get { return currentLanguage ?? LoadLanguage(); }
        }

        /// <summary>強制的に CurrentLanguage を読み込み直します。</summary>
        /// <returns>読み込んだ言語。続けて CurrentLanguage を取得してももう一度読み込みが発生しないことは保証されます。</returns>
        public YceLanguage LoadLanguage()
        {
            return (currentLanguage = ReadLanguageFile()).Value;
        }

        public YceLanguage ReadLanguageFile()
        {
            try
            {
                if (File.Exists(_pathManager.LanguageFilePath) == false)
                {
                    return YceLanguage.UnKnow;
                }

                // The whole file text must match exactly and is not trimmed, so "ja" followed by a
                // newline gives UnKnow.
                switch (File.ReadAllText(_pathManager.LanguageFilePath))
                {
                    case JapaneseJP:
                    case Japanese:
                        return YceLanguage.Japanese;
                    case EnglishUS:
                    case English:
                        return YceLanguage.English;
                }
            }
            catch
            {
            }
            // A read failure or unrecognised text falls through to UnKnow instead of throwing.
            return YceLanguage.UnKnow;
        }

        /// <summary>
        /// 言語指定ファイルがないなどのため言語が不明な場合に、新たに言語を指定して指定ファイルに保存します。
        /// </summary>
        public bool SelectLanguageIfUnknown()
        {
            if (CurrentLanguage != YceLanguage.UnKnow)
            {
                // 言語がわかっている場合は何もしない。
                return true;
            }

            // A true result from the selection form picks English; a false result picks Japanese.
            var lang = LangSelectForm.SelectIsEnglish()
                ? YceLanguage.English
                : YceLanguage.Japanese;

            return SetLanguage(lang);
        }

        public bool SetLanguage(YceLanguage language)
        {
            if (Enum.IsDefined(typeof (YceLanguage), language) == false
                || language == YceLanguage.UnKnow)
            {
                // 定義外の値、または UnKnow な状態を書き込もうとするのは禁止。
                return false;
            }
            if (CreateLanguageFileDirectoryIfNotExist() == false)
            {
                return false;
            }
            // Japanese is written as "ja-JP" and English as "en-US"; write failures are not caught
            // here and reach the caller.
            File.WriteAllText(_pathManager.LanguageFilePath, GetLanguageFileText(language));

            // Reading the file back both refreshes the cache and confirms the write; a mismatch
            // returns false.
            return language == LoadLanguage();
        }

        public CultureInfo CreateCultureFromCurrentLanguage()
        {
            switch (CurrentLanguage)
            {
                case YceLanguage.Japanese:
                    return new CultureInfo(JapaneseJP);
                case YceLanguage.English:
                    return new CultureInfo(EnglishUS);
                default:
                    // UnKnow and any other value fall back to the Japanese culture.
                    return new CultureInfo(JapaneseJP);
            }
        }

        public void SetThreadCultureFromCurrentLanguage()
        {
            var culture = CreateCultureFromCurrentLanguage();
            Thread.CurrentThread.CurrentCulture = culture;
            // Both culture and UI culture are set, and only on the calling thread.
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        private string GetLanguageFileText(YceLanguage language)
        {
            switch (language)
            {
                case YceLanguage.Japanese:
                    return JapaneseJP;
                case YceLanguage.English:
                    return EnglishUS;
                case YceLanguage.UnKnow:
                default:
                    return string.Empty;
            }
        }

        private bool CreateLanguageFileDirectoryIfNotExist()
        {
            try
            {
                if (string.IsNullOrEmpty(_pathManager.LanguageFilePath))
                {
                    return false;
                }

                // GetDirectoryName returns null for a root path, which is treated as failure.
                var directoryPath = Path.GetDirectoryName(_pathManager.LanguageFilePath);
                if (directoryPath == null)
                {
                    return false;
                }

                if (Directory.Exists(directoryPath) == false)
                {
                    Directory.CreateDirectory(directoryPath);
                }
                return true;
            }
            catch
            {
                // Any exception while checking or creating the directory becomes false.
                return false;
            }
        }
    }
}
