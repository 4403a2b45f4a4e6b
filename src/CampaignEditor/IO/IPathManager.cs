namespace CampaignEditor.IO
{
    public interface IPathManager
    {
        /// <summary>The file that holds the saved display language.</summary>
        string LanguageFilePath { get; }
    }
}
