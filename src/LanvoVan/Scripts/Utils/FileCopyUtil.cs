/*
 * Copies a single file or a whole directory tree into a destination directory and creates that
 * directory when needed. Callers set the public fields first, then call Copy or CopyDir. Both
 * methods catch every exception, log it and return false, so a failure shows up only as the return
 * value.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using LanvoVan.Scripts.Common;
using UnityEngine;

namespace LanvoVan.Scripts.Utils
{
    public class FileCopyUtil
    {
        public string srcFilePath;

        public string srcDirectory;

        public string dstDirectory;

        public string dstFileName;

        /// <summary>
        /// These patterns are joined with "|" into one regex that is tested against each file name.
        /// A name ending in .meta, .mdown, .pdf or .DS_Store is skipped by CopyDirectory.
        /// </summary>
        private static readonly string[] exclude =
        {
            "^.*.meta$",
            "^.*.mdown$",
            "^.*.pdf$",
            "^.*.DS_Store$",
        };

        private static readonly string regexExclude = string.Join("|", exclude) ?? "";

        /// <summary>
        /// Uses srcFilePath, dstDirectory and dstFileName, and overwrites any existing target. Copy
        /// does not apply the exclude patterns.
        /// </summary>
        public bool Copy()
        {
            try
            {
                if (!Directory.Exists(dstDirectory))
                {
                    Directory.CreateDirectory(dstDirectory);
                }

                // Only null falls back to the source file name. For example, srcFilePath "a/b.txt"
                // with dstFileName null becomes "b.txt" inside dstDirectory.
                var dstFile = dstFileName ?? Path.GetFileName(srcFilePath);
                File.Copy(srcFilePath, Path.Combine(dstDirectory, dstFile), true);
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies srcDirectory into dstDirectory with subfolders included; errors go to
        /// DormezoLogger rather than Debug.Log.
        /// </summary>
        public bool CopyDir()
        {
            try
            {
                CopyDirectory(srcDirectory, dstDirectory, true);
            }
            catch (Exception e)
            {
                DormezoLogger.LogError(e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recreates the tree depth-first. Files are copied level by level with overwrite, then
        /// each subfolder recurses into the matching destination subfolder, so src/x/y.txt lands at
        /// dst/x/y.txt. A missing source throws, and CopyDir turns that into false.
        /// </summary>
        private static void CopyDirectory(string sourceDirName, string destDirName, bool copySubDirs)
        {
            var dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            var srcFiles = dir.GetFiles();
            foreach (var file in srcFiles)
            {
                if (Regex.IsMatch(file.Name, regexExclude))
                {
                    continue;
                }

                var writeFile = Path.Combine(destDirName, file.Name);
                file.CopyTo(writeFile, true);
            }

            if (copySubDirs)
            {
                var subDirs = dir.GetDirectories();
                foreach (DirectoryInfo subDir in subDirs)
                {
                    var temppath = Path.Combine(destDirName, subDir.Name);
                    CopyDirectory(subDir.FullName, temppath, copySubDirs);
                }
            }
        }
    }
}
