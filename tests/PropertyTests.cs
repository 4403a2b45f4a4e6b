/*
 * Tests how SsCampaignEditorProperty, SsUrlManager and SsUpdateUrlManagerFactory derive their
 * values. A small Parameter supplies a chosen minimum version and two fixed servers, so each test
 * controls which server the property should report against the program's own running version. The
 * factory test sets the static administrator flag and resets it in finally.
 */
using System;
using CampaignEditor;
using CampaignEditor.IO;
using DorvaNor;
using DorvaNor.Update;
using Xunit;

namespace Tests
{
    /// <summary>
    /// This test program runs as version 2.5.0.0 (see Tests.csproj).
    /// </summary>
    public class PropertyTests
    {
        private const string CurrentServer = "https://update.example.test/current";
        private const string OldServer = "https://update.example.test/old";

        private class Parameter : ISsCampaignEditorParameter
        {
            public Parameter(Version squirrelMinimumVersion)
            {
                SquirrelMinimumVersion = squirrelMinimumVersion;
            }

            public Version SquirrelMinimumVersion { get; }

            public string DistributionServerUrl
            {
                get { return CurrentServer; }
            }

            public string DistributionOldServerUrl
            {
                get { return OldServer; }
            }
        }

        private static SsCampaignEditorProperty CreateProperty(string squirrelMinimumVersion)
        {
            return new SsCampaignEditorProperty(SsPathManager.Single, "Tests.exe", 30, new Parameter(new Version(squirrelMinimumVersion)));
        }

        [Fact]
        public void UrlManager_GivesLoginAddressByLanguage()
        {
            var urls = new SsUrlManager("account", "login-en", "login-ja", "logout", "admin-login", "admin-logout");
            Assert.Equal("login-en", urls.LoginUrl(YceLanguage.English));
            Assert.Equal("login-ja", urls.LoginUrl(YceLanguage.Japanese));
            // Any language other than English or Japanese, undefined values included, gives an
            // empty string rather than an exception.
            Assert.Equal(string.Empty, urls.LoginUrl(YceLanguage.UnKnow));
            Assert.Equal(string.Empty, urls.LoginUrl((YceLanguage)9));
        }

        [Fact]
        public void Property_ReportsRunningVersion()
        {
            var property = CreateProperty("2.0");
            Assert.Equal(new Version(2, 5, 0, 0), property.CurrentVersion);
            // StartsWith is used because the informational version may carry more text after
            // 2.5.0-test.
            Assert.StartsWith("2.5.0-test", property.CurrentInformationalVersion);
        }

        [Theory]
        [InlineData("2.6", OldServer)]
        [InlineData("2.5.0.0", CurrentServer)]
        [InlineData("2.4.9", CurrentServer)]
        public void DistributionServer_IsOldOnlyBelowMinimumVersion(string squirrelMinimumVersion, string expected)
        {
            Assert.Equal(expected, CreateProperty(squirrelMinimumVersion).DistributionServerUrl);
        }

        [Fact]
        public void UpdateUrlManagerFactory_CarriesAdminFlagAndChosenServer()
        {
            // The flag is static, so it is reset in finally to keep the path tests from seeing
            // administrator folders.
            YceEnvironmentVariable.IsAdminYce = true;
            try
            {
                // Minimum 3.0 is above the running 2.5, so the manager carries the old server the
                // property chose, along with the administrator flag.
                var manager = new SsUpdateUrlManagerFactory(CreateProperty("3.0")).Create();
                Assert.Equal(YceAppType.SS, manager.AppType);
                Assert.True(manager.IsAdminYce);
                Assert.Equal(OldServer, manager.DistributionServerUrl);
            }
            finally
            {
                YceEnvironmentVariable.IsAdminYce = false;
            }
        }
    }
}
