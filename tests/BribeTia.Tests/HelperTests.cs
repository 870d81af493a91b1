/*
 * The rules of the command-line scanner and of the path helpers that the jobs rest on.
 */
using System.IO;
using DataWiper;
using Xunit;

namespace BribeTia.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ArgumentValuesAreFoundInEachFormElseTheDefault()
        {
            ArgumentScanner.Arguments = new[] { "BribeTia.exe", "-method=ZeroFill", "/Passes:7", "--mode", "RandomFill", "-lonely" };
            try
            {
                Assert.Equal("ZeroFill", ArgumentScanner.FindArgumentValue("method", false, "", false));
                Assert.Equal("7", ArgumentScanner.FindArgumentValue("passes", true, "", false));
                Assert.Equal("none", ArgumentScanner.FindArgumentValue("passes", false, "none", false));
                Assert.Equal("RandomFill", ArgumentScanner.FindArgumentValue("mode", false, "", false));
                Assert.Equal("", ArgumentScanner.FindArgumentValue("meth", false, "", false));
                Assert.Equal("none", ArgumentScanner.FindArgumentValue("lonely", false, "none", false));
            }
            finally
            {
                ArgumentScanner.Arguments = System.Environment.GetCommandLineArgs();
            }
        }

        [Fact]
        public void PathsSplitOnEitherSeparatorAndNewNamesAreFree()
        {
            Assert.Equal(@"D:\Data\", FileHelpers.GetDirectoryName(@"D:\Data\old.txt", true));
            Assert.Equal("/data", FileHelpers.GetDirectoryName("/data/old.txt", false));
            Assert.Equal("old.txt", FileHelpers.GetFileName("/data/old.txt"));
            Assert.Equal("/data", FileHelpers.RemoveTrailingBackslash(@"/data\/"));
            Assert.Equal("1.5 KB", FileHelpers.FormatFileSize(1536));
            Assert.Equal("750 bytes", FileHelpers.FormatFileSize(750));

            string folder = Path.Combine(Path.GetTempPath(), FileHelpers.ScrambleName("helpers-test")) + "/";
            Directory.CreateDirectory(folder + "name");
            File.WriteAllText(folder + "name_1", "");
            Assert.Equal(folder + "name_2", FileHelpers.GetUniqueFileName(folder, "name", "", true));
            Assert.Equal("name.tmp", FileHelpers.GetUniqueFileName(folder, "name", ".tmp", false));
            Assert.True(FileHelpers.IsDirectoryEmpty(folder + "name", false));
            Assert.False(FileHelpers.IsDirectoryEmpty(folder, false));
            Directory.Delete(folder, true);
        }
    }
}
