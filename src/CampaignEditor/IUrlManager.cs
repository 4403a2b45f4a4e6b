/*
 * Gives the login address by language, plus fixed account, logout and administrator addresses.
 */
namespace CampaignEditor
{
    public interface IUrlManager
    {
        string LoginUrl(YceLanguage lang);

        string AccountUrl { get; }

        string LogoutUrl { get; }

        string AdminYceLoginUrl { get; }

        string AdminYceLogoutUrl { get; }
    }
}
