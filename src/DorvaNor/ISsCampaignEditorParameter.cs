using System;

namespace DorvaNor
{
    /// <summary>
    /// The values the editor's start hands to SsCampaignEditorProperty.
    /// </summary>
    public interface ISsCampaignEditorParameter
    {
        /// <summary>Running versions below this one take updates from the old server.</summary>
        Version SquirrelMinimumVersion { get; }

        string DistributionServerUrl { get; }

        string DistributionOldServerUrl { get; }
    }
}
