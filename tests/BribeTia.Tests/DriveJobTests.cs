/*
 * The second and third choices of the welcome step: a drive's free space, a whole volume and a
 * physical disk, written through the BitLib stand-in to disk images in a temporary BITLIB_DISKS.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataWiper;
using Microsoft.Win32;
using Xunit;

namespace BribeTia.Tests
{
    public class DriveJobTests
    {
        private const int ImageSize = 64 * 1024;

        /// <summary>
        /// A folder of disk images of ImageSize random bytes that BitLib works on, one per name.
        /// </summary>
        private static string MakeDisks(WindowDriver driver, params string[] names)
        {
            string disks = driver.MakeFolder("disks");
            Random random = new Random(1);
            foreach (string name in names)
            {
                byte[] bytes = new byte[ImageSize];
                random.NextBytes(bytes);
                File.WriteAllBytes(Path.Combine(disks, name), bytes);
            }
            Environment.SetEnvironmentVariable("BITLIB_DISKS", disks);
            return disks;
        }

        /// <summary>
        /// Picks the given drive and method on step 2, then Next up to the wipe button, and wipes
        /// with ModeCombo at index 11 (three passes, the last of 0xFF bytes) in secure mode.
        /// </summary>
        private static void WipeDrive(WindowDriver driver, string drive, int method)
        {
            ComboBox drives = driver.Get<ComboBox>("driveComboBox");
            if (!drives.Items.Contains(drive)) drives.Items.Add(drive);
            drives.SelectedItem = drive;
            driver.Get<ComboBox>("methodComboBox").SelectedIndex = method;
            driver.Raise("OnNextButtonClick");
            driver.Raise("OnNextButtonClick");
            Assert.Equal(5, driver.Get<int>("wizardStep"));
            driver.Get<ComboBox>("ModeCombo").SelectedIndex = 11;
            driver.Set("UseSecureMode", true);
            driver.Raise("OnNextButtonClick");
        }

        [Fact]
        public void FreeSpaceWipeFillsANewFileUpToTheSizeAndDeletesIt()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string drive = driver.MakeFolder("drive", "kept.txt");
                driver.Raise("ChooseDriveWipe");
                driver.Get<System.Collections.ArrayList>("selectedEntries").Add(drive);
                driver.Set("TotalBytes", 100000L);
                FileWiper.LowMemoryMode = true;
                driver.Set("UseSecureMode", true);

                driver.Call("RunWipe");

                Assert.Equal(100000L, driver.Get<long>("BytesWiped"));
                Assert.Equal(100000L, driver.Get<long>("BytesToWipe"));
                Assert.Equal(new[] { Path.Combine(drive, "kept.txt") }, Directory.GetFileSystemEntries(drive));
                Assert.Contains("[COMPLETE]", driver.ActivityLog());
            }
        }

        [Fact]
        public void WholeVolumeWipeOverwritesTheDriveWithTheLastPass()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string volume = driver.MakeFolder("volume");
                string disks = MakeDisks(driver, volume.Replace('/', '_'), "other");
                byte[] other = File.ReadAllBytes(Path.Combine(disks, "other"));
                driver.Raise("ChooseDriveWipe");

                WipeDrive(driver, volume, 1);

                Assert.All(File.ReadAllBytes(Path.Combine(disks, volume.Replace('/', '_'))), b => Assert.Equal(0xFF, b));
                Assert.Equal(other, File.ReadAllBytes(Path.Combine(disks, "other")));
                Assert.Single(driver.Messages);
                Assert.Contains("[COMPLETE]", driver.ActivityLog());
            }
        }

        [Fact]
        public void PhysicalDiskWipeOverwritesTheChosenDiskUpToItsRegisteredSize()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string disks = MakeDisks(driver, "65710", "65711");
                byte[] system = File.ReadAllBytes(Path.Combine(disks, "65710"));
                byte[] before = File.ReadAllBytes(Path.Combine(disks, "65711"));
                RegistryKey sizes = Registry.ClassesRoot.CreateSubKey(StringTable.Get(10324));
                sizes.SetValue("65711", (ImageSize / 2).ToString());
                try
                {
                    driver.Raise("ChooseDiskWipe");
                    Assert.Equal(new object[] { "65710" + StringTable.Get(6580), "65711" }, driver.Get<ComboBox>("driveComboBox").Items.Cast<object>());

                    WipeDrive(driver, "65711", 0);
                }
                finally
                {
                    sizes.DeleteValue("65711");
                }

                byte[] after = File.ReadAllBytes(Path.Combine(disks, "65711"));
                Assert.All(after.Take(ImageSize / 2), b => Assert.Equal(0xFF, b));
                Assert.Equal(before.Skip(ImageSize / 2), after.Skip(ImageSize / 2));
                Assert.Equal(system, File.ReadAllBytes(Path.Combine(disks, "65710")));
                Assert.Equal((long)ImageSize / 2, driver.Get<long>("BytesWiped"));
            }
        }

        [Fact]
        public void WholeVolumeWipeOfTheSystemDriveIsRefused()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                driver.Raise("ChooseDriveWipe");
                driver.Get<ComboBox>("driveComboBox").SelectedItem = "/";
                driver.Get<ComboBox>("methodComboBox").SelectedIndex = 1;

                driver.Raise("OnNextButtonClick");

                Assert.Equal(new[] { StringTable.Get(6893) }, driver.Messages);
                Assert.Equal(2, driver.Get<int>("currentStep"));
                Assert.Empty(driver.Get<System.Collections.ArrayList>("selectedEntries"));
            }
        }
    }
}
