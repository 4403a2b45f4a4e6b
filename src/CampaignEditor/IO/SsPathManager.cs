/*
 * Builds every on-disk location of the application from one data root, joining parts with
 * backslashes, and exposes them through a single shared instance. The folder name depends on the
 * admin environment flag, so admin and normal runs keep separate trees.
 */
using System.IO;
using Yahoo;

namespace CampaignEditor.IO
{
    public class SsPathManager : PathManager
    {
        public static SsPathManager Single { get; } = new SsPathManager();

        /// <summary>
        /// The private constructor leaves Single as the only instance.
        /// </summary>
        private SsPathManager() : base() { }

        public string DataFolderName
        {
            get
            {
                if (YceEnvironmentVariable.IsAdminYce == false)
                {
                    return "campaign_editor_data";
                }
                else
                {
                    return "campaign_editor_data_AdminYCE";
                }
            }
        }

        #region Path

        public override string DataRootPath
        {
            get { return YceDataRootPath + "\\" + DataFolderName; }
        }

        public override string LogRootPath
        {
            get { return DataRootPath + "\\log"; }
        }

        public override string CrashReportRootPath
        {
            get { return DataRootPath + "\\CrashReport"; }
        }


        public override string DatabaseRootPath
        {
            get { return DataRootPath + "\\SS"; }
        }

        public override string GetBizIdRootPath(string bizId)
        {
            return DatabaseRootPath + "\\" + bizId;
        }

        /// <summary>
        /// For example, bizId "123" with the admin flag off yields YceDataRootPath +
        /// "\campaign_editor_data\SS\123\Data".
        /// </summary>
        public override string GetBizIdDataPath(string bizId)
        {
            return this.GetBizIdRootPath(bizId) + "\\Data";
        }

        public override string LanguageFilePath
        {
            get { return DataRootPath + "\\language.txt"; }
        }

        public override string NotificationDbPath
        {
            get { return DatabaseRootPath + "\\Notification.db"; }
        }
        #endregion
    }
}
