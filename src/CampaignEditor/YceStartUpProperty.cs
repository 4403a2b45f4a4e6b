using System;

namespace CampaignEditor
{
    /// <summary>
    /// What the start-up needs to know: the executable it starts and the minimum version of the
    /// current update mechanism.
    /// </summary>
    public class YceStartUpProperty
    {
        public YceStartUpProperty(string startupExeName, Version squirrelMinimumVersion)
        {
            StartupExeName = startupExeName;
            SquirrelMinimumVersion = squirrelMinimumVersion;
        }

        public string StartupExeName { get; }

        public Version SquirrelMinimumVersion { get; }
    }
}
