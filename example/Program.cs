/*
 * Console program that starts the language, path and update services the way the editor's start
 * does for one account id, then prints what they report. The display language is settled first,
 * with a dialog if none is saved, so the thread culture is set before anything else is built. It
 * then prepares the account's data folder and builds the property, the update settings and the
 * login addresses.
 */
using System;
using System.Threading;
using CampaignEditor;
using CampaignEditor.IO;
using DorvaNor;
using DorvaNor.Update;

namespace Example
{
    /// <summary>
    /// Starts the account services as the editor's own start would, for the account id given as
    /// the first argument, and prints what they give.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Fixed parameter values: a minimum version of 1.0 and two example servers. Which server
        /// the property reports depends on whether the running version is below 1.0.
        /// </summary>
        private class Parameter : ISsCampaignEditorParameter
        {
            public Version SquirrelMinimumVersion
            {
                get { return new Version(1, 0); }
            }

            public string DistributionServerUrl
            {
                get { return "https://update.example.com/campaign-editor"; }
            }

            public string DistributionOldServerUrl
            {
                get { return "https://update-old.example.com/campaign-editor"; }
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            var language = SsLanguageService.Single;
            language.SelectLanguageIfUnknown();
            language.SetThreadCultureFromCurrentLanguage();

            var property = new SsCampaignEditorProperty(SsPathManager.Single, AppDomain.CurrentDomain.FriendlyName, 60, new Parameter());
            // Throws IndexOutOfRangeException when started without an argument. The id is used as
            // it is as a folder name below the SS folder.
            var bizId = args[0];
            // Per the file tests, this copies the template Data folder, leaving out
            // SettingsDB.sqlite, into the account's data folder. An account data folder that
            // already exists is left untouched.
            SsFileUtil.SetupBizRootFolder(bizId);
            var update = new SsUpdateUrlManagerFactory(property).Create();
            var urls = new SsUrlManager(
                "https://account.example.com/",
                "https://login.example.com/en",
                "https://login.example.com/ja",
                "https://login.example.com/logout",
                "https://admin.example.com/login",
                "https://admin.example.com/logout");

            // Prints the language, the data paths and the versions.
            Console.WriteLine("Language: " + property.CurrentLanguage + " (" + Thread.CurrentThread.CurrentUICulture.Name + ")");
            Console.WriteLine("Data root: " + SsPathManager.Single.DataRootPath);
            Console.WriteLine("Account data: " + SsPathManager.Single.GetBizIdDataPath(bizId));
            Console.WriteLine("Version: " + property.CurrentVersion + " (" + property.CurrentInformationalVersion + ")");
            Console.WriteLine("Distribution server: " + property.DistributionServerUrl);
            Console.WriteLine("Update: " + update.AppType + ", admin " + update.IsAdminYce + ", " + update.DistributionServerUrl);
            // The login address is chosen from the current language. An unknown language gives an
            // empty string.
            Console.WriteLine("Login: " + urls.LoginUrl(property.CurrentLanguage));
        }
    }
}
