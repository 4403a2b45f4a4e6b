/*
 * Prepares a biz data folder on first use by copying the application's bundled Data folder into
 * it. SetupBizRootFolder gets both paths from SsPathManager and makes sure the root exists. It
 * then calls CopyDirectory, which copies files and recurses into subfolders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CampaignEditor.IO
{
    public static class SsFileUtil
    {
        /// <summary>
        /// 指定したビズのデータが保存されているフォルダの設定を行う。
        /// フォルダが存在しなかったら作成し、必要なデータをコピーする。
        /// </summary>
        public static void SetupBizRootFolder(string bizId)
        {
            // RootPath のフォルダが存在しなかったら、必要なファイルをコピーして初期セットアップを行う。
            var dataRootPath = SsPathManager.Single.GetBizIdDataPath(bizId);
            // Only the Data folder's existence decides whether setup runs; if it already exists,
            // nothing is copied.
            if (Directory.Exists(dataRootPath) == false)
            {
                var rootPath = SsPathManager.Single.GetBizIdRootPath(bizId);
                if (Directory.Exists(rootPath) == false)
                {
                    Directory.CreateDirectory(rootPath);
                    // A root that still does not exist after creation stops setup with an
                    // exception before any copying.
                    if (Directory.Exists(rootPath) == false)
                    {
                        throw new Exception("AppDataにディレクトリを作成できません。");
                    }
                }

                var sourcePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "Data");

                // The ignore list is passed to every recursion level, so SettingsDB.sqlite is
                // skipped in any subfolder.
                CopyDirectory(sourcePath, dataRootPath, new List<string>() { "SettingsDB.sqlite" });
            }
        }

        /// <summary>
        /// フォルダを指定したフォルダへ再帰的にコピーします。
        /// </summary>
        /// <param name="sourceDirName">コピーされるディレクトリのパス</param>
        /// <param name="destDirName">コピー先</param>
        /// <param name="ignoreFileNames">コピーしないファイル</param>
        public static void CopyDirectory(string sourceDirName, string destDirName, List<string> ignoreFileNames)
        {
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                // Attributes are copied only when the destination folder is newly created here.
                File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
            }

            // Adds a trailing separator so names can be appended by concatenation: "C:\dest"
            // becomes "C:\dest\", and a.txt lands at "C:\dest\a.txt".
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
            {
                destDirName = destDirName + Path.DirectorySeparatorChar;
            }

            var files = Directory.GetFiles(sourceDirName);
            foreach (var file in files)
            {
                string fileName = Path.GetFileName(file);
                if (ignoreFileNames.Any(f => f == fileName)) continue;
                // Overwrite is true, so files already at the destination are replaced.
                File.Copy(file, destDirName + fileName, true);
            }

            var dirs = Directory.GetDirectories(sourceDirName);

            foreach (var dir in dirs)
            {
                CopyDirectory(dir, destDirName + Path.GetFileName(dir), ignoreFileNames);
            }
        }
    }
}
