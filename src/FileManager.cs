/*
 * Reads a file's timestamps, version resource, size and MD5, SHA1 and CRC32 digests into one
 * FileHashInfo, and separately saves text as UTF-8. GetFileInfo streams the file once in 80 KB
 * blocks, passing each block to all three hashes, then formats the digests as uppercase hex via
 * ToHex. The returned list holds just that one entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Hashing;
using System.Security.Cryptography;
using System.Text;

namespace Get_Hash
{
    /// <summary>
    /// 文件信息，FrmMain.ShowText 逐行显示
    /// </summary>
    public class FileHashInfo
    {
        /// <summary>
        /// Every value is a preformatted string; Length and the three digests are set only after
        /// the hashing loop.
        /// </summary>
        public string FileName { get; set; }
        public string CreateTime { get; set; }
        public string ModifyTime { get; set; }
        public string Length { get; set; }
        public string FileDescription { get; set; }
        public string FileVersion { get; set; }
        public string MD5 { get; set; }
        public string SHA1 { get; set; }
        public string CRC32 { get; set; }
    }

    /// <summary>
    /// 文件管理类：读取文件信息与HASH，保存文本
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// 获取文件信息，列表中只有该文件一项；文件无法读取时抛出异常
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public List<FileHashInfo> GetFileInfo(string fileName)
        {
            // A missing path surfaces as FileNotFoundException, as the tests expect; a file
            // without a version resource leaves both version fields null.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileName);
            FileHashInfo info = new FileHashInfo
            {
                FileName = fileName,
                CreateTime = File.GetCreationTime(fileName).ToString(),
                ModifyTime = File.GetLastWriteTime(fileName).ToString(),
                FileDescription = versionInfo.FileDescription,
                FileVersion = versionInfo.FileVersion
            };

            //一次读取文件，同时计算三种HASH
            using (MD5 md5 = MD5.Create())
            using (SHA1 sha1 = SHA1.Create())
            using (FileStream stream = File.OpenRead(fileName))
            {
                Crc32 crc32 = new Crc32();
                byte[] buffer = new byte[81920];
                int read;
                // Only the first read bytes are passed on, since the last block is usually short;
                // an empty file skips the loop entirely.
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    md5.TransformBlock(buffer, 0, read, null, 0);
                    sha1.TransformBlock(buffer, 0, read, null, 0);
                    crc32.Append(new ReadOnlySpan<byte>(buffer, 0, read));
                }
                // Zero-length final blocks close both hashes; their Hash property is only usable
                // after this.
                md5.TransformFinalBlock(buffer, 0, 0);
                sha1.TransformFinalBlock(buffer, 0, 0);

                info.Length = stream.Length.ToString();
                info.MD5 = ToHex(md5.Hash);
                info.SHA1 = ToHex(sha1.Hash);
                // "X" drops leading zeros, so an empty file's CRC32 of zero prints as "0", not
                // eight zeros.
                info.CRC32 = crc32.GetCurrentHashAsUInt32().ToString("X");
            }
            return new List<FileHashInfo> { info };
        }

        /// <summary>
        /// 以UTF-8保存文本到文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="text"></param>
        public void WriteText(string fileName, string text)
        {
            File.WriteAllText(fileName, text, Encoding.UTF8);
        }

        private static string ToHex(byte[] bytes)
        {
            // BitConverter gives dash-separated uppercase pairs like "AB-CD"; removing the dashes
            // yields 32 characters for MD5 and 40 for SHA1.
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}
