/*
 * Checks SsPathManager's path layout and SsFileUtil's folder copying against real files. The first
 * test pins the paths it checks to a campaign_editor_data folder under local application data,
 * with per-account folders under SS. It also shows that the static administrator flag moves the
 * language file into a sibling folder ending in _AdminYCE. The other two tests create files, run
 * the copy and inspect the result, and they remove what they created in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CampaignEditor;
using CampaignEditor.IO;
using Xunit;

namespace Tests
{
    public class FileTests
    {
        [Fact]
        public void PathsLieUnderLocalApplicationData_AdminRunsInTheirOwnFolder()
        {
            var paths = SsPathManager.Single;
            var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\campaign_editor_data";
            Assert.Equal(root + "\\log", paths.LogRootPath);
            Assert.Equal(root + "\\CrashReport", paths.CrashReportRootPath);
            Assert.Equal(root + "\\SS\\123", paths.GetBizIdRootPath("123"));
            Assert.Equal(root + "\\SS\\123\\Data", paths.GetBizIdDataPath("123"));
            Assert.Equal(root + "\\language.txt", paths.LanguageFilePath);
            Assert.Equal(root + "\\SS\\Notification.db", paths.NotificationDbPath);

            // IsAdminYce is static and shared by every test, so it is reset in finally. Otherwise
            // it would stay true for the tests that follow.
            YceEnvironmentVariable.IsAdminYce = true;
            try
            {
                // Example: with the flag set, ...\campaign_editor_data\language.txt becomes
                // ...\campaign_editor_data_AdminYCE\language.txt.
                Assert.Equal(root + "_AdminYCE\\language.txt", paths.LanguageFilePath);
            }
            finally
            {
                YceEnvironmentVariable.IsAdminYce = false;
            }
        }

        [Fact]
        public void SetupBizRootFolder_CopiesTemplateWithoutSettingsDb_LeavesExistingDataAlone()
        {
            // The template is the Data folder beside the test executable, and SettingsDB.sqlite
            // must already be in it for the exclusion check to mean anything.
            var template = Path.Combine(Application.StartupPath, "Data");
            Assert.True(File.Exists(Path.Combine(template, "SettingsDB.sqlite")));
            var extra = Path.Combine(template, "template.txt");
            // An extra file proves that other template files are copied. It is deleted in finally
            // so the template is left as it was.
            File.WriteAllText(extra, "template");
            try
            {
                SsFileUtil.SetupBizRootFolder("100");
                var data = SsPathManager.Single.GetBizIdDataPath("100");
                Assert.True(File.Exists(Path.Combine(data, "template.txt")));
                Assert.False(File.Exists(Path.Combine(data, "SettingsDB.sqlite")));

                // Account 200's data folder is created empty beforehand. The setup must then copy
                // nothing into it, so the folder stays empty.
                var existing = SsPathManager.Single.GetBizIdDataPath("200");
                Directory.CreateDirectory(existing);
                SsFileUtil.SetupBizRootFolder("200");
                Assert.Empty(Directory.GetFiles(existing));
            }
            finally
            {
                File.Delete(extra);
            }
        }

        [Fact]
        public void CopyDirectory_SkipsIgnoredNamesInSubfoldersAndOverwrites()
        {
            // A fresh folder with a random name under the temp path keeps runs apart. It is
            // deleted together with its contents at the end.
            var root = Path.Combine(Path.GetTempPath(), "copy-" + Guid.NewGuid().ToString("N"));
            var source = Path.Combine(root, "source");
            var dest = Path.Combine(root, "dest");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            Directory.CreateDirectory(dest);
            File.WriteAllText(Path.Combine(source, "a.txt"), "new");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(source, "sub", "SettingsDB.sqlite"), "db");
            // A stale a.txt already in the destination checks that copying overwrites it rather
            // than failing or skipping it.
            File.WriteAllText(Path.Combine(dest, "a.txt"), "old");
            try
            {
                // The ignored name is given bare, yet the test expects it to be skipped inside sub
                // as well, so it is matched by file name at any depth.
                SsFileUtil.CopyDirectory(source, dest, new List<string>() { "SettingsDB.sqlite" });

                Assert.Equal("new", File.ReadAllText(Path.Combine(dest, "a.txt")));
                Assert.True(File.Exists(Path.Combine(dest, "sub", "b.txt")));
                Assert.False(File.Exists(Path.Combine(dest, "sub", "SettingsDB.sqlite")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
