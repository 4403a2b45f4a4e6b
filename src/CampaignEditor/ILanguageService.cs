/*
 * Exposes the display language the editor currently uses.
 */
namespace CampaignEditor
{
    public interface ILanguageService
    {
        YceLanguage CurrentLanguage { get; }
    }
}
