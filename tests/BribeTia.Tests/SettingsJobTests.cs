/*
 * The smaller jobs of the window: pass count and customer details kept in the registry, the wipe
 * script, a dropped folder, the output chooser, the wipe method named on the command line, Back
 * and the folder tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataWiper;
using Microsoft.Win32;
using Xunit;

namespace BribeTia.Tests
{
    public class SettingsJobTests
    {
        private static RadioButton[] PassRadios(WindowDriver driver)
        {
            return Enumerable.Range(1, 19).Select(i => driver.Get<RadioButton>("PassRadio" + i)).ToArray();
        }

        [Fact]
        public void PassCountIsSavedRestoredAndClearedOnTheConfirmStep()
        {
            using (WindowDriver driver = new WindowDriver())
            using (WindowDriver restarted = new WindowDriver())
            {
                driver.Call("LoadConfiguration");
                driver.Get<RadioButton>("PassRadio2").Checked = true;
                driver.Raise("SelectPasses13");
                driver.Get<CheckBox>("savePassesCheckBox").Checked = true;

                Assert.Equal(new[] { 13 }, PassRadios(driver).Select((radio, i) => radio.Checked ? i + 1 : 0).Where(n => n > 0));
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(driver.RegistryKey);
                Assert.Equal(13, key.GetValue(StringTable.Get(7236)));
                Assert.Equal(RegistryValueKind.DWord, key.GetValueKind(StringTable.Get(7236)));

                restarted.Set("registryKeyPath", driver.RegistryKey);
                restarted.Call("LoadConfiguration");
                Assert.True(restarted.Get<RadioButton>("PassRadio13").Checked);
                Assert.True(restarted.Get<CheckBox>("saveSettingsCheckBox").Checked);

                restarted.Get<CheckBox>("saveSettingsCheckBox").Checked = false;
                restarted.Get<CheckBox>("linkedOptionCheckBox").Checked = true;
                restarted.Set("wizardStep", 4);
                restarted.Raise("OnNextButtonClick");
                key = Registry.ClassesRoot.OpenSubKey(driver.RegistryKey);
                Assert.Null(key.GetValue(StringTable.Get(7236)));
                Assert.Null(key.GetValue(StringTable.Get(7208)));
                Assert.False(restarted.Get<CheckBox>("linkedOptionCheckBox").Checked);
                Assert.Equal(5, restarted.Get<int>("wizardStep"));
            }
        }

        [Fact]
        public void CustomerDetailsAreSavedOnlyWhenAllThreeAreGivenAndComeBackAtStart()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                driver.Call("LoadConfiguration");
                driver.Get<CheckBox>("editCustomerCheckBox").Checked = true;
                TextBox[] boxes = { driver.Get<TextBox>("orderNumberTextBox"), driver.Get<TextBox>("emailTextBox"), driver.Get<TextBox>("companyTextBox") };
                Assert.All(boxes, box => Assert.True(box.Enabled));
                boxes[0].Text = "ORDER-1";
                boxes[2].Text = "ACME";

                driver.Raise("SaveCustomerDetails");
                Assert.Null(Registry.ClassesRoot.OpenSubKey(driver.RegistryKey).GetValue(StringTable.Get(6151)));
                boxes[1].Text = "it@acme.example";
                driver.Raise("SaveCustomerDetails");

                Assert.Equal(new[] { StringTable.Get(25297) }, driver.Messages);
                Assert.False(driver.Get<CheckBox>("editCustomerCheckBox").Checked);
                Assert.All(boxes, box => Assert.False(box.Enabled));
                driver.Get<CheckBox>("savePassesCheckBox").Checked = true;
                // Made only now, so that its answerer cannot take the box raised by driver's window.
                using (WindowDriver restarted = new WindowDriver())
                {
                    restarted.Set("registryKeyPath", driver.RegistryKey);
                    restarted.Call("LoadConfiguration");
                    Assert.Equal(new[] { "ORDER-1", "it@acme.example", "ACME" },
                        new[] { "orderNumberTextBox", "emailTextBox", "companyTextBox" }.Select(name => restarted.Get<TextBox>(name).Text));
                }
            }
        }

        [Fact]
        public void WipeScriptHoldsTheSourcesAndPassCountInBase64()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                driver.Get<CheckBox>("verifyCheckBox").Checked = true;
                driver.Get<CheckBox>("SecureWipeCheckBox").Checked = true;
                driver.Get<TextBox>("pathTextBox").Text = "/data/old";
                driver.Get<System.Collections.ArrayList>("selectedEntries").Add("/data/old/mail");
                driver.Raise("SelectPasses7");

                driver.Raise("GenerateWipeScript");

                string script = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(driver.Install + StringTable.Get(6172))));
                Assert.Equal("25362" + "25385" + "25390" + "25385" + "25467" + "25385" + "/data/old" + "25385"
                    + "/data/old/mail" + "25385" + "25490" + "25385" + "7" + "25385", script);
                Assert.Equal(new[] { StringTable.Get(25499) }, driver.Messages);
            }
        }

        [Fact]
        public void ADroppedFolderBecomesTheSourceAndTwoItemsAreRefused()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string folder = driver.MakeFolder("dropped");
                Func<string[], DragEventArgs> drop = paths => new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);

                driver.Call("OnFolderDragDrop", driver.Window, drop(new[] { folder + " " }));
                driver.Call("OnFolderDragDrop", driver.Window, drop(new[] { folder, driver.Folder }));

                Assert.Equal(folder, driver.Get<TextBox>("pathTextBox").Text);
                Assert.Equal(new[] { BribeTia.Messages.error_only_one_folder }, driver.Messages);
            }
        }

        [Fact]
        public void OutputChooserMakesAFolderNamedAfterTheOutputOrTakesTheChosenOne()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                driver.Answer = DialogResult.OK;
                string chosen = driver.MakeFolder("output");
                driver.Get<FolderBrowserDialog>("FolderDialog").SelectedPath = chosen;

                driver.Set("ModeIndex", 1);
                driver.Raise("OnChooseOutputClicked");
                string made = driver.Get<TextBox>("PathTextBox").Text;
                Assert.StartsWith(chosen + @"\(No Method Selected)-", made);
                Assert.True(Directory.Exists(made));

                driver.Set("ModeIndex", 24);
                driver.Raise("OnChooseOutputClicked");
                Assert.Equal(chosen, driver.Get<TextBox>("PathTextBox").Text);
                Assert.Equal(chosen, driver.Get<string>("SelectedFolder"));
            }
        }

        [Theory]
        [InlineData("-7236=ThreeFixedPasses", 3, 6)]
        [InlineData("/8935:zerofill", 3, 1)]
        [InlineData("-7236=NoSuchMethod", 2, 2)]
        public void AMethodNamedOnTheCommandLineIsSelectedWhenTheWipeStarts(string argument, int chosen, int selected)
        {
            using (WindowDriver driver = new WindowDriver())
            {
                ArgumentScanner.Arguments = new[] { "BribeTia.exe", argument };
                try
                {
                    string source = driver.MakeFolder("source", "a.txt");
                    driver.ReachFileWipeStep(Path.Combine(source, "a.txt"));
                    driver.Get<ComboBox>("ModeCombo").SelectedIndex = chosen;

                    driver.Raise("OnNextButtonClick");
                }
                finally
                {
                    ArgumentScanner.Arguments = Environment.GetCommandLineArgs();
                }

                Assert.Equal(selected, driver.Get<ComboBox>("ModeCombo").SelectedIndex);
                Assert.Equal(selected, driver.Get<int>("ModeIndex"));
            }
        }

        [Fact]
        public void BackGoesBackAStepAfterYesAndOnlyWarnsWhileAWipeRuns()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                driver.Raise("ChooseDriveWipe");
                driver.Set("wizardStep", 4);

                driver.Raise("OnBackClicked");
                Assert.Equal(2, driver.Get<int>("wizardStep"));
                Assert.Equal(2, driver.Get<int>("currentStep"));

                driver.Set("wipeThread", new Thread(() => { }));
                driver.Raise("OnBackClicked");
                Assert.Equal(2, driver.Get<int>("wizardStep"));
                Assert.Equal(new[] { BribeTia.Messages.applicationisstillruning, BribeTia.Messages.error_wipe_forcequit }, driver.Messages);
            }
        }

        [Fact]
        public void TreeShowsTheSourceAndASelectedFolderPassesItsTickToWhatItHolds()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = driver.MakeFolder("source", "picked/a.txt", "picked/deep/b.txt", "other/c.txt");
                driver.Window.Show();
                driver.Raise("ChooseFileWipe");
                driver.Get<TextBox>("pathTextBox").Text = source;
                driver.Raise("OnNextButtonClick");
                DateTime limit = DateTime.Now.AddSeconds(20);
                while (!driver.Get<bool>("treeLoaded") && DateTime.Now < limit) Application.DoEvents();

                TreeView tree = driver.Get<TreeView>("DirectoryTree");
                TreeNode root = tree.Nodes[0];
                Assert.Equal(Environment.MachineName, root.Text);
                Assert.Equal(source, root.Nodes[0].Tag);
                TreeNode picked = root.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "picked");
                Assert.Equal(new[] { "a.txt", "deep" }, picked.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text));
                picked.Checked = true;
                tree.SelectedNode = picked;
                Assert.True(picked.IsExpanded);
                Assert.All(picked.Nodes.Cast<TreeNode>(), node => Assert.True(node.Checked));

                driver.Raise("OnNextButtonClick");
                Assert.Equal(new[] { Path.Combine(source, "picked"), Path.Combine(source, "picked", "deep") },
                    driver.Get<System.Collections.ArrayList>("selectedEntries").Cast<string>().OrderBy(path => path));
                Assert.Equal(new[] { "picked" }, driver.Get<System.Collections.Generic.List<string>>("topLevelFolders"));
                Assert.Equal(new[] { Path.Combine(source, "picked", "a.txt"), Path.Combine(source, "picked", "deep", "b.txt") },
                    driver.Get<RichTextBox>("logBox").Lines.Where(line => line.Length > 0).OrderBy(line => line));
            }
        }
    }
}
