namespace CampaignEditor
{
    /// <summary>
    /// Holds what the update check needs: the application, whether it runs for an administrator
    /// and the distribution server's address.
    /// </summary>
    public class UpdateUrlManager
    {
        public UpdateUrlManager(YceAppType appType, bool isAdminYce, string distributionServerUrl)
        {
            AppType = appType;
            IsAdminYce = isAdminYce;
            DistributionServerUrl = distributionServerUrl;
        }

        public YceAppType AppType { get; }

        public bool IsAdminYce { get; }

        public string DistributionServerUrl { get; }
    }
}
