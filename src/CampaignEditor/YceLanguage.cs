/*
 * Display languages; UnKnow, with value zero, means none is chosen or saved.
 */
namespace CampaignEditor
{
    public enum YceLanguage
    {
        UnKnow = 0,
        Japanese,
        English,
    }
}
