/*
 * Creates an UpdateUrlManager for the SS app type from the admin flag and the property's server
 * URL.
 */
using CampaignEditor;

namespace DorvaNor.Update
{
    public class SsUpdateUrlManagerFactory
    {
        private ICampaignEditorProperty _property;

        public SsUpdateUrlManagerFactory(ICampaignEditorProperty property)
        {
            _property = property;
        }

        public UpdateUrlManager Create()
        {
            // The server URL is read on each Create call, so it reflects the version check at that
            // time.
            return new UpdateUrlManager
                (
                    YceAppType.SS,
                    YceEnvironmentVariable.IsAdminYce,
                    _property.DistributionServerUrl
                );
        }
    }
}
