/*
 * Application kinds for the update check; SS is the only one.
 */
namespace CampaignEditor
{
    public enum YceAppType
    {
        SS,
    }
}
