/*
 * Holds the account, login and logout URLs given at construction and returns the login URL that
 * matches a language. The admin login and logout URLs are kept separate from the normal ones.
 */
using System;

namespace CampaignEditor
{
    public class SsUrlManager : IUrlManager
    {
        private string _loginEnglishUrl;
        private string _loginJapaneseUrl;
        /// <summary>
        /// All values are stored as given, and the properties are get-only, so they cannot change
        /// after construction.
        /// </summary>
        public SsUrlManager(string accountUrl,string loginEnglishUrl,string loginJapaneseUrl, string logoutUrl,string adminYceLoginUrl,string adminYceLogoutUrl)
        {
            AccountUrl = accountUrl;
            _loginEnglishUrl = loginEnglishUrl;
            _loginJapaneseUrl = loginJapaneseUrl;
            LogoutUrl = logoutUrl;
            AdminYceLoginUrl = adminYceLoginUrl;
            AdminYceLogoutUrl = adminYceLogoutUrl;
        }

        public string LoginUrl(YceLanguage lang)
        {
            switch (lang)
            {
                // UnKnow and any undefined value yield an empty string instead of a URL.
                case YceLanguage.UnKnow:
                    return String.Empty;
                case YceLanguage.Japanese:
                    return _loginJapaneseUrl;
                case YceLanguage.English:
                    return _loginEnglishUrl;
                default:
                    return String.Empty;
            }
        }

        public string AccountUrl { get; }

        public string LogoutUrl { get;}

        public string AdminYceLoginUrl { get;}

        public string AdminYceLogoutUrl { get; }

    }
}
