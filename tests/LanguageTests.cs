/*
 * Tests SsLanguageService's saved language. Setting a language writes a culture name to the
 * language file, reading maps that text back to YceLanguage, and the culture derived from it goes
 * onto the thread. xUnit builds a new instance for each test, so the constructor deletes the file
 * and reloads, which leaves the shared singleton with no language. The dialog test answers the
 * modal LangSelectForm from Application.Idle, which runs while the form's message loop waits.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CampaignEditor;
using CampaignEditor.IO;
using DorvaNor.Setup;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test starts with no saved language.
    /// </summary>
    public class LanguageTests
    {
        private readonly SsLanguageService service = SsLanguageService.Single;
        private readonly string languageFile = SsPathManager.Single.LanguageFilePath;

        public LanguageTests()
        {
            // File.Delete does not throw when the file is missing, so this also works on a first
            // run.
            File.Delete(languageFile);
            service.LoadLanguage();
        }

        [Fact]
        public void SetLanguage_WritesCultureNameAndReadsItBack()
        {
            // Example: English is stored as exactly en-US with no line break, and the current
            // language follows at once.
            Assert.True(service.SetLanguage(YceLanguage.English));
            Assert.Equal("en-US", File.ReadAllText(languageFile));
            Assert.Equal(YceLanguage.English, service.CurrentLanguage);
        }

        [Fact]
        public void SetLanguage_RefusesUnKnowAndUndefinedValuesWithoutWriting()
        {
            // UnKnow and an undefined value such as 9 both return false. Because the constructor
            // deleted the file, its absence shows that nothing was written.
            Assert.False(service.SetLanguage(YceLanguage.UnKnow));
            Assert.False(service.SetLanguage((YceLanguage)9));
            Assert.False(File.Exists(languageFile));
        }

        [Fact]
        public void LanguageFile_AcceptsShortFormsAndNeedsExactText()
        {
            // With no file the result is UnKnow. The short forms ja and en are accepted like full
            // names, but a trailing newline makes en-US unreadable, so the text must match
            // exactly.
            Assert.Equal(YceLanguage.UnKnow, service.ReadLanguageFile());
            File.WriteAllText(languageFile, "ja");
            Assert.Equal(YceLanguage.Japanese, service.LoadLanguage());
            File.WriteAllText(languageFile, "en");
            Assert.Equal(YceLanguage.English, service.ReadLanguageFile());
            File.WriteAllText(languageFile, "en-US\n");
            Assert.Equal(YceLanguage.UnKnow, service.ReadLanguageFile());
        }

        [Fact]
        public void SelectLanguageIfUnknown_ShowsDialogOnlyWhenNoLanguageIsSaved()
        {
            int shown = 0;
            // ShowDialog blocks the test, so the click comes from Application.Idle, which fires on
            // the dialog's own message loop.
            EventHandler chooseEnglish = (sender, e) =>
            {
                var form = Application.OpenForms.OfType<LangSelectForm>().FirstOrDefault();
                // Idle fires repeatedly. Skipping when no form is open or a result is already set
                // makes each dialog count once.
                if (form == null || form.DialogResult != DialogResult.None)
                {
                    return;
                }
                shown++;
                // The English button's DialogResult is Yes, which SelectIsEnglish turns into true.
                form.Controls.OfType<Button>().Single(b => b.Text == "English").PerformClick();
            };
            Application.Idle += chooseEnglish;
            try
            {
                Assert.True(service.SelectLanguageIfUnknown());
                Assert.Equal(1, shown);
                Assert.Equal("en-US", File.ReadAllText(languageFile));

                // The second call finds en-US saved, shows no dialog and still returns true.
                Assert.True(service.SelectLanguageIfUnknown());
                Assert.Equal(1, shown);
                Assert.Equal(YceLanguage.English, service.CurrentLanguage);
            }
            finally
            {
                Application.Idle -= chooseEnglish;
            }
        }

        [Fact]
        public void Culture_IsEnglishForEnglish_JapaneseOtherwise()
        {
            // The thread cultures are saved and restored, so the changes made here do not carry
            // over to other tests on this thread.
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // With no language saved, the culture falls back to ja-JP; only English gives
                // en-US.
                Assert.Equal("ja-JP", service.CreateCultureFromCurrentLanguage().Name);
                service.SetLanguage(YceLanguage.Japanese);
                Assert.Equal("ja-JP", service.CreateCultureFromCurrentLanguage().Name);

                service.SetLanguage(YceLanguage.English);
                service.SetThreadCultureFromCurrentLanguage();
                Assert.Equal("en-US", Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }
    }
}
