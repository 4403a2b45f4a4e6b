namespace CampaignEditor
{
    public interface ICampaignEditorProperty
    {
        /// <summary>The address of the server that updates are taken from.</summary>
        string DistributionServerUrl { get; }
    }
}
