using System;
using CampaignEditor.IO;

namespace Yahoo
{
    /// <summary>
    /// Base of the application's path managers: the data lives under the user's local
    /// application-data folder, and each application names its own folders below it.
    /// </summary>
    public abstract class PathManager : IPathManager
    {
        protected PathManager()
        {
        }

        /// <summary>The user's local application-data folder, under which every data folder lies.</summary>
        public string YceDataRootPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); }
        }

        public abstract string DataRootPath { get; }

        public abstract string LogRootPath { get; }

        public abstract string CrashReportRootPath { get; }

        public abstract string DatabaseRootPath { get; }

        public abstract string GetBizIdRootPath(string bizId);

        public abstract string GetBizIdDataPath(string bizId);

        public abstract string LanguageFilePath { get; }

        public abstract string NotificationDbPath { get; }
    }
}
