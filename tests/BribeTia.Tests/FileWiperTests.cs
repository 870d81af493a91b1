/*
 * The rules of DataWiper.FileWiper that the file job rests on: each method's list of passes, the
 * after-steps and their order, cancelling, and the failures it reports.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DataWiper;
using Xunit;

namespace BribeTia.Tests
{
    public class FileWiperTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bribetia-wiper-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly FileWiper wiper = new FileWiper();

        public FileWiperTests()
        {
            Directory.CreateDirectory(folder);
            FileWiper.LowMemoryMode = false;
            FileWiper.LogDirectory = folder;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string MakeFile(string name, int length)
        {
            File.WriteAllBytes(folder + name, Enumerable.Repeat((byte)'s', length).ToArray());
            return folder + name;
        }

        /// <summary>
        /// The log line WritePass writes for pass n: the first eight bytes of a fixed or text pass,
        /// or only the number of a random one (null).
        /// </summary>
        private static string PassLine(int n, string firstBytes)
        {
            string head = StringTable.Get(513) + n + StringTable.Get(524) + StringTable.Get(531);
            return firstBytes == null ? head + StringTable.Get(536) : head + StringTable.Get(557) + firstBytes + StringTable.Get(568);
        }

        [Theory]
        [InlineData("SinglePattern", "ab")]
        [InlineData("FourFixedPasses", "00 80 FF ab")]
        [InlineData("RandomThenZero", "R 00")]
        [InlineData("OnesPatternRandomAlt", "FF 580 R")]
        [InlineData("SevenPassMixed", "FF 00 R R R R R")]
        [InlineData("AlternatingZeroOnes", "00 FF 00 FF")]
        public void EachMethodWritesItsPassesInOrderAndLeavesTheLastOne(string method, string passes)
        {
            string file = MakeFile("data.bin", 300000);
            wiper.Method = (FileWiper.WipeMethod)Enum.Parse(typeof(FileWiper.WipeMethod), method);
            wiper.FillPattern = "ab";
            wiper.Targets = FileWiper.WipeTargets.None;

            Assert.Equal(FileWiper.WipeResult.Success, wiper.WipeFile(file));

            string[] expected = passes.Split(' ');
            Func<string, byte[]> pattern = pass => pass.Length == 2 && pass != "ab" ? Enumerable.Repeat(Convert.ToByte(pass, 16), 8).ToArray()
                : Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat(pass, 8))).Take(8).ToArray();
            string[] lines = File.ReadAllLines(folder + StringTable.Get(656)).Where(line => line.StartsWith(StringTable.Get(513))).ToArray();
            Assert.Equal(expected.Select((pass, i) => PassLine(i + 1, pass == "R" ? null : BitConverter.ToString(pattern(pass)))), lines);
            Assert.Equal(expected.Length, wiper.GetTotalPasses());
            byte[] content = File.ReadAllBytes(file);
            Assert.Equal(300000, content.Length);
            if (expected.Last() != "R")
                Assert.Equal(pattern(expected.Last()).Take(2), content.Skip(299998));
        }

        [Fact]
        public void LowMemoryStreamWipesWriteAWholeSmallBlockOfTheText()
        {
            FileWiper.LowMemoryMode = true;
            wiper.FillPattern = "abc";
            FileStream stream = new FileStream(folder + "fill.tmp", FileMode.CreateNew);

            Assert.Equal(FileWiper.WipeResult.Success, wiper.WipeStream(ref stream));
            stream.Close();

            byte[] content = File.ReadAllBytes(folder + "fill.tmp");
            Assert.Equal(8192, content.Length);
            Assert.Equal("abcabc", Encoding.ASCII.GetString(content, 0, 6));
        }

        [Fact]
        public void AfterThePassesTheFileIsTruncatedThenRenamedThenRedatedThenDeleted()
        {
            string file = MakeFile("report.txt", 5000);
            wiper.Method = FileWiper.WipeMethod.ZeroFill;
            wiper.Targets = FileWiper.WipeTargets.Truncate | FileWiper.WipeTargets.Rename | FileWiper.WipeTargets.Timestamps;

            Assert.Equal(FileWiper.WipeResult.Success, wiper.WipeFile(file));

            FileInfo renamed = new DirectoryInfo(folder).GetFiles().Single(info => info.Name != StringTable.Get(656));
            Assert.NotEqual("report.txt", renamed.Name);
            Assert.Equal("report.txt".Length, renamed.Name.Length);
            Assert.Equal(0, renamed.Length);
            Assert.Equal(new DateTime(2000, 1, 1), renamed.LastWriteTimeUtc);

            wiper.Targets = FileWiper.WipeTargets.All;
            Assert.Equal(FileWiper.WipeResult.Success, wiper.WipeFile(renamed.FullName));
            Assert.False(File.Exists(renamed.FullName));
        }

        [Fact]
        public void CancelStopsThePassAfterItsBufferAndSkipsTheAfterSteps()
        {
            string file = MakeFile("big.bin", 500000);
            wiper.Method = FileWiper.WipeMethod.ZeroFill;
            wiper.Progress += (sender, e) => wiper.Cancel();

            Assert.Equal(FileWiper.WipeResult.Cancelled, wiper.WipeFile(file));

            byte[] content = File.ReadAllBytes(file);
            Assert.All(content.Take(wiper.BufferSize), b => Assert.Equal(0, b));
            Assert.Equal((byte)'s', content.Last());
        }

        [Fact]
        public void MissingFilesAndFoldersThatAreNotEmptyAreReported()
        {
            Assert.Equal(FileWiper.WipeResult.FileNotFound, wiper.WipeFile(folder + "gone.txt"));

            Directory.CreateDirectory(folder + "full");
            MakeFile("full/kept.txt", 10);
            Assert.Equal(FileWiper.WipeResult.DirectoryDeleteFailed, wiper.WipeEntry(folder + "full", FileWiper.WipeTargets.All));
            Assert.Single(Directory.GetFiles(folder, "kept.txt", SearchOption.AllDirectories));
        }
    }
}
