/*
 * The first choice of the welcome step: wiping the files and folders picked in the tree, with the
 * reports it writes and Stop, and the wizard rules of steps 2 to 4 that lead there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataWiper;
using Xunit;

namespace BribeTia.Tests
{
    public class FileJobTests
    {
        [Fact]
        public void WipesTheSelectedFilesWithTheirReportsAndLeavesTheRest()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = driver.MakeFolder("source", "keep.log", "picked/a.txt", "picked/deep/b.txt", "picked/deep/c.log", "other/d.txt");
                driver.ReachFileWipeStep(Path.Combine(source, "picked"));
                driver.Get<TextBox>("filterTextBox").Text = "*.txt";
                driver.Get<ComboBox>("ModeCombo").SelectedIndex = 11;
                driver.Get<TextBox>("orderNumberTextBox").Text = "ORDER-4711";
                string kept = File.ReadAllText(Path.Combine(source, "picked/deep/c.log"));

                driver.Raise("OnNextButtonClick");

                Assert.False(File.Exists(Path.Combine(source, "picked/a.txt")));
                Assert.False(File.Exists(Path.Combine(source, "picked/deep/b.txt")));
                Assert.Equal(kept, File.ReadAllText(Path.Combine(source, "picked/deep/c.log")));
                Assert.True(File.Exists(Path.Combine(source, "keep.log")));
                Assert.True(File.Exists(Path.Combine(source, "other/d.txt")));
                string pdf = File.ReadAllText(driver.Get<string>("reportOutputPath"));
                Assert.StartsWith("%PDF-", pdf);
                Assert.Contains("ORDER-4711", pdf);
                Assert.Contains(@"3 pass\(es\)", pdf);
                Assert.Contains("[COMPLETE]", driver.ActivityLog());
                Assert.Contains("[ENDTK:2-0", driver.ActivityLog());
                Assert.Contains(StringTable.Get(9594), File.ReadAllText(driver.Install + "656"));
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void RemovesEmptiedFoldersAndTheSelectedFolderWithAllFiles()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = driver.MakeFolder("source", "picked/a.txt", "picked/deep/deeper/b.txt");
                Directory.CreateDirectory(Path.Combine(source, "picked/empty"));
                driver.ReachFileWipeStep(Path.Combine(source, "picked"));

                driver.Raise("OnNextButtonClick");

                Assert.Empty(Directory.GetFileSystemEntries(source));
                Assert.Contains("[ENDTK:2-3", driver.ActivityLog());
            }
        }

        /// <summary>
        /// Runs the click on a thread of its own, the window's thread, and tells whether it returned
        /// within a minute. A shown window gets the worker's updates through Invoke.
        /// </summary>
        private static bool ClickReturns(WindowDriver driver, bool shown, string selected)
        {
            Thread window = new Thread(() =>
            {
                if (shown) driver.Window.Show();
                driver.ReachFileWipeStep(selected);
                driver.Raise("OnNextButtonClick");
            }) { IsBackground = true };
            window.Start();
            return window.Join(TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void ASecureRunEndsWhenTheWindowHandlesItsUpdatesOrTheReportCannotBeRendered()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = driver.MakeFolder("source", "picked/a.txt");
                Assert.True(ClickReturns(driver, true, Path.Combine(source, "picked")));
                Assert.False(File.Exists(Path.Combine(source, "picked/a.txt")));
                Assert.Equal("Wipe It!", driver.Get<Button>("StartButton").Text);
            }
            using (WindowDriver driver = new WindowDriver())
            {
                string source = driver.MakeFolder("source", "a.txt");
                File.Delete(driver.Install + "8785");
                Assert.True(ClickReturns(driver, false, Path.Combine(source, "a.txt")));
                Assert.False(File.Exists(Path.Combine(source, "a.txt")));
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void OutsideSecureModeNotepadShowsTheActivityLogButNotThePdfReport()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string notepad = Path.Combine(driver.Folder, "Notepad.exe");
                File.WriteAllText(notepad, "#!/bin/sh\necho \"$1\" >> \"$0.opened\"\n");
                Process.Start("chmod", "+x " + notepad).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", driver.Folder + Path.PathSeparator + path);
                try
                {
                    string source = driver.MakeFolder("source", "a.txt");
                    driver.ReachFileWipeStep(Path.Combine(source, "a.txt"));
                    driver.Set("UseSecureMode", false);
                    File.Copy(driver.Install + "8785", driver.Install + "report.html");
                    driver.Set("reportCopyPath", driver.Install + "report.html");
                    driver.Set("reportOutputPath", driver.Install + "report.pdf");

                    driver.Call("RunWipe");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }

                DateTime limit = DateTime.Now.AddSeconds(20);
                while (!File.Exists(notepad + ".opened") && DateTime.Now < limit) Thread.Sleep(20);
                Thread.Sleep(500);
                Assert.StartsWith("%PDF-", File.ReadAllText(driver.Install + "report.pdf"));
                Assert.Contains("BribeTia_Reports.log", File.ReadAllText(notepad + ".opened"));
                Assert.DoesNotContain("report.pdf", File.ReadAllText(notepad + ".opened"));
            }
        }

        [Fact]
        public void StopAsksAndYesEndsTheRunBeforeTheNextFile()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = driver.MakeFolder("source", Enumerable.Range(0, 30).Select(i => "big/" + i + ".bin").ToArray());
                foreach (string file in Directory.GetFiles(Path.Combine(source, "big")))
                    File.WriteAllBytes(file, new byte[2 * 1024 * 1024]);
                driver.ReachFileWipeStep(Path.Combine(source, "big"));
                driver.Get<ComboBox>("ModeCombo").SelectedIndex = 18;
                Thread stop = new Thread(() =>
                {
                    while (!driver.ActivityLog().Contains("[WIPED]")) Thread.Sleep(20);
                    driver.Raise("OnNextButtonClick");
                });
                stop.Start();

                driver.Raise("OnNextButtonClick");
                stop.Join();

                Assert.Equal(new[] { StringTable.Get(7258) }, driver.Messages);
                Assert.Contains("[CANCELLED]", driver.ActivityLog());
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(source, "big")));
                Assert.Equal("Cancelled", driver.Get<Label>("StatusLabel").Text);
            }
        }

        [Fact]
        public void NextWarnsAndStaysWithoutAFolderOrWithNothingTicked()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                driver.Raise("ChooseFileWipe");
                driver.Raise("OnNextButtonClick");
                Assert.Equal(2, driver.Get<int>("wizardStep"));

                driver.Set("wizardStep", 3);
                driver.Raise("OnNextButtonClick");
                Assert.Equal(3, driver.Get<int>("wizardStep"));
                Assert.Equal(new[] { StringTable.Get(6801), StringTable.Get(7054) }, driver.Messages);
            }
        }
    }
}
