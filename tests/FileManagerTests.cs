/*
 * Exercises FileManager directly on temporary files: the results for an empty file, the exception
 * for a missing path, and a UTF-8 round trip of Chinese text.
 */
using System.IO;
using Get_Hash;
using Xunit;

namespace Get_Hash.Tests
{
    public class FileManagerTests
    {
        private readonly FileManager fileManager = new FileManager();

        [Fact]
        public void AnEmptyPlainFileGivesZeroSizeAndCrcAndNoVersionInfo()
        {
            // GetTempFileName creates a zero-byte file, so size, CRC32 and MD5 take their
            // empty-input values; the finally block removes it.
            string file = Path.GetTempFileName();
            try
            {
                var info = fileManager.GetFileInfo(file);

                Assert.Single(info);
                Assert.Equal("0", info[0].Length);
                Assert.Equal("0", info[0].CRC32);
                Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", info[0].MD5);
                Assert.Null(info[0].FileDescription);
                Assert.Null(info[0].FileVersion);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AMissingFileThrows()
        {
            // The name is joined to the temp folder and never created, so the path is expected not
            // to exist.
            Assert.Throws<FileNotFoundException>(() => fileManager.GetFileInfo(Path.Combine(Path.GetTempPath(), "no-such-file-Get_Hash")));
        }

        [Fact]
        public void WriteTextKeepsChineseText()
        {
            string file = Path.GetTempFileName();
            try
            {
                fileManager.WriteText(file, "文件路径：测试\r\nMD5：0");

                Assert.Equal("文件路径：测试\r\nMD5：0", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
