namespace CampaignEditor
{
    public static class YceEnvironmentVariable
    {
        /// <summary>
        /// True when the editor runs for an administrator; the start sets it, false unless set.
        /// </summary>
        public static bool IsAdminYce { get; set; }
    }
}
