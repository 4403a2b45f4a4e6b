/*
 * Exposes version, language, path and update settings for the application. Versions are read from
 * the entry assembly and cached on first use. Whether the running build is at or above the minimum
 * version decides which distribution server URL is used.
 */
using System;
using System.Reflection;
using CampaignEditor;
using CampaignEditor.IO;
using Yahoo;

namespace DorvaNor
{
    public class SsCampaignEditorProperty : ICampaignEditorProperty
    {
        private ISsCampaignEditorParameter _parameter;
        private Version _currentVersion;
        private string _currentInformationalVersion;

        public SsCampaignEditorProperty(IPathManager pathManager, string startupExeName,int intervalMinutesForCheckUpdate, ISsCampaignEditorParameter parameter)
        {
            _parameter = parameter;
            StartUp = new YceStartUpProperty(startupExeName, parameter.SquirrelMinimumVersion);
            Path = pathManager;
            IntervalMinutesForCheckUpdate = intervalMinutesForCheckUpdate;
        }

        public Version CurrentVersion
        {
            // Cached after the first read; the static CurrentEntryVersion below rereads the
            // assembly on every call.
            get { return _currentVersion ?? (_currentVersion = CurrentEntryVersion); }
        }

        public string CurrentInformationalVersion
        {
            get { return _currentInformationalVersion ?? (_currentInformationalVersion = Assembly.GetEntryAssembly().GetInformationalVersion()); }
        }

        public Version SquirrelMinimumVersion
        {
            get { return StartUp.SquirrelMinimumVersion; }
        }

        public bool ExecutingIsSquirrelVersion
        {
            // CompareTo returns -1 only when the current version is lower, so equal or higher
            // counts. For example, 2.1 against a minimum of 2.0 gives 1 and true, and 2.0 against
            // 2.0 gives 0 and true.
            get { return CurrentVersion.CompareTo(SquirrelMinimumVersion) != -1; }
        }

        public string DistributionServerUrl
        {
            // Builds below the minimum get the old server URL.
            get { return  ExecutingIsSquirrelVersion == false ? _parameter.DistributionOldServerUrl : _parameter.DistributionServerUrl; }
        }

        public ILanguageService Language
        {
            // Always the shared service instance, not one passed in.
            get { return SsLanguageService.Single; }
        }

        public YceLanguage CurrentLanguage
        {
            get { return Language.CurrentLanguage; }
        }

        public YceAppType AppType
        {
            get { return YceAppType.SS; }
        }

        public int IntervalMinutesForCheckUpdate { get;}
        public IPathManager Path { get; }
        public YceStartUpProperty StartUp { get; }

        public static Version CurrentEntryVersion
        {
            get { return Assembly.GetEntryAssembly().GetName().Version; }
        }
        /// <summary>
        /// Same comparison as ExecutingIsSquirrelVersion, usable without an instance and with any
        /// minimum.
        /// </summary>
        public static bool EntryIsSquirrelVersion(Version squirrelMinimumVersion)
        {
            return CurrentEntryVersion.CompareTo(squirrelMinimumVersion) != -1;
        }

    }
}
