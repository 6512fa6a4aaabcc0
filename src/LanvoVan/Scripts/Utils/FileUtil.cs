/*
 * Thin static wrappers over System.IO for checking, reading, writing, deleting and copying files
 * and directories. Reads and writes use UTF-8. WriteFile first calls CreateDir so the parent
 * directory of the target exists. Deletes skip missing paths silently, while other IO errors
 * propagate to the caller.
 */
using System.IO;
using System.Text;

namespace LanvoVan.Scripts.Utils
{
    public static class FileUtil
    {
        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool Exists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// 目录是否存在
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool DirExits(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReadFile(string path)
        {
            // A missing file gives null, which callers can tell apart from an existing empty file
            // ("").
            if (!File.Exists(path))
            {
                return null;
            }

            using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileContent"></param>
        /// <returns></returns>
        public static bool WriteFile(string path, string fileContent)
        {
            // CreateDir takes the file path and creates only its parent directory.
            CreateDir(path);
            // false truncates any existing file. Encoding.UTF8 writes a byte-order mark at the
            // start of the file.
            using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8))
            {
                sw.Write(fileContent);
            }

            // The result is true whenever the method returns; an IO failure throws instead of
            // returning false.
            return true;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteFile(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }

            File.Delete(path);
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="path"></param>
        public static void CreateDir(string path)
        {
            // For example, "a/b/c.txt" gives "a/b". A bare file name such as "c.txt" gives an
            // empty string and nothing is created.
            string dirPath = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(dirPath))
            {
                return;
            }

            if (Directory.Exists(dirPath))
            {
                return;
            }

            Directory.CreateDirectory(dirPath);
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteDir(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }

            // true deletes the directory together with all of its contents.
            Directory.Delete(path, true);
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="srcFilePath">源文件路径</param>
        /// <param name="dstDirectory">目标路径</param>
        /// <param name="dstFileName">新文件名</param>
        public static void CopyFile(string srcFilePath, string dstDirectory, string dstFileName = "")
        {
            // A null or empty dstFileName keeps the source name. The destination directory must
            // already exist, and an existing file is overwritten.
            string copyDstFileName = string.IsNullOrEmpty(dstFileName) ? Path.GetFileName(srcFilePath) : dstFileName;
            File.Copy(srcFilePath, Path.Combine(dstDirectory, copyDstFileName), true);
        }
    }
}
