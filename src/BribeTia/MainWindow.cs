/*
 * Drives the erase wizard by showing and hiding controls for each step number and filling the
 * target and method lists. ApplyStep is the single entry point: a call from a worker thread is
 * re-sent to the UI thread, and the step is then applied there and recorded in currentStep. Step 1
 * caches a value from GetSystemPhysicalDriveId in systemDiskId, which step 2 parses to mark the
 * system disk among the disks counted by the native GetDiskConnected. Steps 2 to 5 read shared
 * flags (selectedMode, listPhysicalDisks, backConfirmed) and the allDisksCheckBox state set in step
 * 2, so steps are expected to run in order. ToIndex and FromIndex translate between WipeMethod
 * values and integer positions.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;

namespace BribeTia
{
	public partial class MainWindow : Form
	{

        /// <summary>
        /// Applies wizard step -1 (busy) or 1 to 5 on the UI thread; any other number only updates
        /// currentStep. Every exception, including one thrown by a control or a list call, is
        /// swallowed by the outer catch, which ends the step at the failing line and leaves later
        /// controls as they were.
        /// </summary>
        private void ApplyStep(Int32 step)
        {
            try
            {
                // False means the caller is already on the thread that owns the controls, so they
                // can be changed directly.
                if (mainTabs.InvokeRequired == false)
                {
                    //returned from thread
                    currentStep = step;

                    if (step == -1)
                    {
                        // Only the busy label is touched, so the panels of the previous step stay
                        // as they were.
                        BusyLabel.Visible = true;
                    }
                    else if (step == 1)
                    {
                        try
                        {
                            // A failure or an empty result leaves systemDiskId unchanged, so an
                            // earlier value, or the initial empty string, is what step 2 later
                            // parses.
                            string driveId = GetSystemPhysicalDriveId();

                            if (driveId.Length > 0)
                            {
                                systemDiskId = driveId;
                            }
                        }
                        catch { }

                        mainTabs.TabPages[0].Text = DataWiper.StringTable.GetString(0x18F2);
                        // The settings tab is taken out of the tab strip on steps 1 to 3.
                        mainTabs.TabPages.Remove(settingsTab);


                        welcomePanel.Visible = true;
                        progressPanel.Visible = false;
                        StartButton.Visible = false;
                        stopButton.Visible = false;
                        nextButton.Visible = false;
                        statusLabel.Visible = false;
                        pathTextBox.Visible = false;
                        cancelButton.Visible = false;
                        browseButton.Visible = false;
                        driveLabel.Visible = false;
                        navigationPanel.Visible = false;
                        DirectoryTree.Visible = false;
                        OptionsGroup.Visible = false;
                        MainPanel.Visible = false;
                        confirmPanel.Visible = false;
                        confirmButton.Visible = false;
                        // Unchecking the agreement box on every return to the welcome step means
                        // it must be ticked again each time the wizard is run through.
                        agreeCheckBox.Checked = false;

                    }
                    else if (step == 2)
                    {
                        //select disk gui

                        mainTabs.TabPages[0].Text = DataWiper.StringTable.GetString(0x1901);
                        mainTabs.TabPages.Remove(settingsTab);


                        welcomePanel.Visible = false;
                        progressPanel.Visible = true;
                        StartButton.Visible = true;
                        stopButton.Visible = true;

                        // Starts at 1 so that if the native call throws, the list still offers one
                        // disk, numbered 0.
                        int disksConnected = 1;
                        try
                        {
                            disksConnected = MainWindow.GetDiskConnected();
                        }
                        catch { }
                        // Mode 1 keeps the current target and method lists and only checks the
                        // secure-wipe box and swaps the highlight colours; allDisksCheckBox keeps
                        // whatever state it had before.
                        if (selectedMode == 1)
                        {
                            SecureWipeCheckBox.Checked = true;
                            eraseTargetPanel.BackColor = Color.SkyBlue;
                            eraseModePanel.BackColor = Color.LightCyan;
                        }
                        else
                        {
                            // With saved disks the list holds numbered physical disks and a single
                            // method; otherwise it holds ready local drive letters and two
                            // methods.
                            if (listPhysicalDisks)
                            {
                                methodComboBox.Items.Clear();

                                Int32 methodIndex = methodComboBox.Items.Add(DataWiper.StringTable.GetString(0x191E));

                                methodComboBox.SelectedIndex = 0;

                                driveComboBox.Items.Clear();
                                methodComboBox.SelectedIndex = 0;
                                allDisksCheckBox.Text = DataWiper.StringTable.GetString(0x1969);

                                // A count of zero or less adds no entries and leaves the selection
                                // unset.
                                if (disksConnected > 0)
                                {
                                    Int32 systemDiskIndex = 0;

                                    // systemDiskIndex stays 0 when systemDiskId is empty or its
                                    // remainder will not parse as a 16-bit number, so disk 0 then
                                    // gets the system marker.
                                    if (systemDiskId.Length > 0)
                                    {
                                        try
                                        {
                                            // Strips the string-table prefix and parses the rest;
                                            // for example, a remainder of "2" with four disks
                                            // connected lists disks 0 to 3 and adds the suffix to
                                            // entry 2 only.
                                            string diskNumber = systemDiskId.Replace(DataWiper.StringTable.GetString(0x1988), "");
                                            systemDiskIndex = System.Convert.ToInt16(diskNumber);
                                        }
                                        catch { }
                                    }
                                    for (int i = 0; i < disksConnected; i++)
                                    {
                                        string diskName = DataWiper.StringTable.GetString(0x19AB) + i.ToString();
                                        if (i == systemDiskIndex)
                                        {
                                            diskName = DataWiper.StringTable.GetString(0x19AB) + i.ToString() + DataWiper.StringTable.GetString(0x19B4);
                                        }
                                        Int32 diskIndex = driveComboBox.Items.Add(diskName);
                                    }

                                    driveComboBox.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                allDisksCheckBox.Text = DataWiper.StringTable.GetString(0x1A0F);

                                methodComboBox.Items.Clear();
                                Int32 methodIndex = methodComboBox.Items.Add(DataWiper.StringTable.GetString(0x1A2C));
                                Int32 secondMethodIndex = methodComboBox.Items.Add(DataWiper.StringTable.GetString(0x191E));
                                methodComboBox.SelectedIndex = 0;
                                driveComboBox.Items.Clear();

                                DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                                foreach (DriveInfo drive in drives)
                                {
                                    // Only drives that are ready and are not network, RAM or
                                    // rootless are offered, so removable, fixed and optical drives
                                    // with media remain.
                                    if (drive.IsReady && drive.DriveType != System.IO.DriveType.Network && drive.DriveType != System.IO.DriveType.NoRootDirectory && drive.DriveType != System.IO.DriveType.Ram)
                                    {
                                        Int32 driveIndex = driveComboBox.Items.Add(drive.Name);
                                    }
                                }
                                // If no drive passes the filter the list is empty, this assignment
                                // throws, and the outer catch stops the step before the navigation
                                // controls below are shown.
                                driveComboBox.SelectedIndex = 0;
                            }
                            // Forcing this box checked outside mode 1 makes the block below pick
                            // the disk layout and makes steps 3 and 5 lock the file filters.
                            allDisksCheckBox.Checked = true;
                            eraseTargetPanel.BackColor = Color.LightCyan;
                            eraseModePanel.BackColor = Color.SkyBlue;
                        }

                        nextButton.Visible = true;
                        navigationPanel.Visible = true;

                        pathTextBox.Visible = true;
                        cancelButton.Visible = true;

                        browseButton.Visible = true;
                        driveLabel.Visible = true;

                        statusLabel.Visible = true;
                        StartButton.Enabled = true;
                        
                        logBox.Visible = false;
                        DirectoryTree.Visible = false;
                        MainPanel.Visible = false;
                        confirmPanel.Visible = false;
                        OptionsGroup.Visible = false;
                        confirmButton.Visible = false;
                        // Chooses between the disk layout (erase mode panel) and the file layout
                        // (erase target panel) based on the box state left by the branch above.
                        if (allDisksCheckBox.Checked)
                        {
                            //hide du settings and replace with disk settings
                            SecureWipeCheckBox.Visible = false;
                            eraseTargetPanel.Visible = false;

                            allDisksCheckBox.Visible = true;
                            eraseModePanel.Visible = true;
                            // Moves the disk controls onto the hidden file controls' positions so
                            // both layouts occupy the same spot; the box itself ends up hidden and
                            // disabled, and only the mode panel stays shown.
                            allDisksCheckBox.Location = SecureWipeCheckBox.Location;
                            eraseModePanel.Location = eraseTargetPanel.Location;
                            allDisksCheckBox.Enabled = false;
                            allDisksCheckBox.Visible = false;
                        }
                        else
                        {
                            // In the file layout the net result is the target panel shown and the
                            // secure-wipe box hidden and disabled, so its checked state from mode
                            // 1 cannot be changed here.
                            allDisksCheckBox.Visible = false;
                            eraseModePanel.Visible = false;

                            SecureWipeCheckBox.Visible = true;
                            eraseTargetPanel.Visible = true;
                            SecureWipeCheckBox.Enabled = false;
                            SecureWipeCheckBox.Visible = false;
                        }
                        StartButton.Text = DataWiper.StringTable.GetString(0x1A41);

                    }
                    else if (step == 3)
                    {
                        mainTabs.TabPages[0].Text = DataWiper.StringTable.GetString(0x1A50);
                        mainTabs.TabPages.Remove(settingsTab);

                        // The options group and confirm button appear only while backConfirmed is
                        // false.
                        if (backConfirmed == false)
                        {
                            OptionsGroup.Visible = true;
                            confirmButton.Visible = true;
                        }
                        DirectoryTree.Visible = true;

                        nextButton.Visible = true;
                        navigationPanel.Visible = true;

                        pathTextBox.Visible = false;
                        cancelButton.Visible = false;

                        browseButton.Visible = false;
                        driveLabel.Visible = false;

                        logBox.Visible = false;
                        statusLabel.Visible = false;
                        MainPanel.Visible = false;
                        confirmPanel.Visible = false;
                        StartButton.Text = DataWiper.StringTable.GetString(0x1A41);

                        // Whole-disk erasing cannot use the archive, timestamp, date range or name
                        // filter, so these are cleared and locked; otherwise they are unlocked
                        // with their previous values kept.
                        if (allDisksCheckBox.Checked)
                        {
                            SecureWipeCheckBox.Visible = false;
                            eraseTargetPanel.Visible = false;

                            archiveCheckBox.Checked = false;
                            timestampCheckBox.Checked = false;
                            archiveCheckBox.Enabled = false;
                            timestampCheckBox.Enabled = false;
                            endDatePicker.Enabled = false;
                            startDatePicker.Enabled = false;

                            filterTextBox.Enabled = false;
                        }
                        else
                        {
                            allDisksCheckBox.Visible = false;
                            eraseModePanel.Visible = false;

                            archiveCheckBox.Enabled = true;
                            timestampCheckBox.Enabled = true;
                            endDatePicker.Enabled = true;
                            startDatePicker.Enabled = true;

                            filterTextBox.Enabled = true;
                        }

                    }
                    else if (step == 4)
                    {
                        mainTabs.TabPages[0].Text = DataWiper.StringTable.GetString(0x1A6D);

                        OptionsGroup.Visible = false;
                        confirmButton.Visible = false;

                        MainPanel.Visible = false;
                        DirectoryTree.Visible = false;
                        // The verify option is offered only when secure wipe is checked, which
                        // step 2 sets only in mode 1.
                        if (SecureWipeCheckBox.Checked) verifyCheckBox.Visible = true;
                        else verifyCheckBox.Visible = false;
                        confirmPanel.Visible = true;
                        StartButton.Text = DataWiper.StringTable.GetString(0x1A41);

                        // The list of targets is reloaded here after the options of step 3 have
                        // been set; its result is not checked.
                        LoadTargets();

                    }
                    else if (step == 5)
                    {
                        mainTabs.TabPages[0].Text = DataWiper.StringTable.GetString(0x1A6D);


                        MainPanel.Visible = true;
                        DirectoryTree.Visible = false;
                        confirmPanel.Visible = false;
                        // Only this step gives the start button different text from steps 2 to 4.
                        StartButton.Text = DataWiper.StringTable.GetString(0x1A86);

                        // Repeats the step 3 filter locking, so the options are in a consistent
                        // state even if step 5 is reached without passing through step 3.
                        if (allDisksCheckBox.Checked)
                        {
                            archiveCheckBox.Checked = false;
                            timestampCheckBox.Checked = false;
                            archiveCheckBox.Enabled = false;
                            timestampCheckBox.Enabled = false;
                            endDatePicker.Enabled = false;
                            startDatePicker.Enabled = false;

                            filterTextBox.Enabled = false;
                        }
                        else
                        {
                            archiveCheckBox.Enabled = true;
                            timestampCheckBox.Enabled = true;
                            endDatePicker.Enabled = true;
                            startDatePicker.Enabled = true;

                            filterTextBox.Enabled = true;
                        }
                        LoadTargets();

                    }
                }
                else
                {
                    // Invoke blocks this worker thread until ApplyStep has run again on the UI
                    // thread with the boxed step, where InvokeRequired is then false.
                    MainWindow.StepHandler d = new MainWindow.StepHandler(ApplyStep);
                    object[] objs = { step };
                    this.Invoke(d, objs);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Maps a wipe method to a fixed integer, for example RandomFill to 2 and FourFixedPasses
        /// to 10; any method not listed, SevenPassMixed among them, falls to the default and
        /// returns 0, the same value as SinglePattern.
        /// </summary>
        private Int32 ToIndex(DataWiper.FileWiper.WipeMethod method)
        {
            switch (method)
            {
                case DataWiper.FileWiper.WipeMethod.SinglePattern:
                    return 0;
                case DataWiper.FileWiper.WipeMethod.ZeroThenPattern:
                    return 3;
                case DataWiper.FileWiper.WipeMethod.FourFixedPasses:
                    return 10;
                case DataWiper.FileWiper.WipeMethod.ZeroFill:
                    return 1;
                case DataWiper.FileWiper.WipeMethod.RandomFill:
                    return 2;
                case DataWiper.FileWiper.WipeMethod.RandomThenZero:
                    return 4;
                case DataWiper.FileWiper.WipeMethod.ZeroThenRandom:
                    return 5;
                case DataWiper.FileWiper.WipeMethod.ThreeFixedPasses:
                    return 6;
                case DataWiper.FileWiper.WipeMethod.OnesPatternRandom:
                    return 7;
                case DataWiper.FileWiper.WipeMethod.OnesPatternRandomAlt:
                    return 8;
                case DataWiper.FileWiper.WipeMethod.ZeroOnesRandom:
                    return 9;
                case DataWiper.FileWiper.WipeMethod.AlternatingZeroOnes:
                    return 11;
                case DataWiper.FileWiper.WipeMethod.SevenPassAlternating:
                    return 12;
                case DataWiper.FileWiper.WipeMethod.ThirtyFivePass:
                    return 13;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps an integer in 0 to 18 to a wipe method, for example 0 to ZeroFill and 15 to
        /// FourFixedPasses; several positions give the same method (3 and 6 give ZeroThenRandom,
        /// 10, 12 and 13 give ZeroOnesRandom), and anything outside 0 to 18, negatives included,
        /// gives SinglePattern.
        /// </summary>
        private DataWiper.FileWiper.WipeMethod FromIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return DataWiper.FileWiper.WipeMethod.ZeroFill;
                case 1:
                    return DataWiper.FileWiper.WipeMethod.RandomFill;
                case 2:
                    return DataWiper.FileWiper.WipeMethod.SinglePattern;
                case 3:
                    return DataWiper.FileWiper.WipeMethod.ZeroThenRandom;
                case 4:
                    return DataWiper.FileWiper.WipeMethod.RandomThenZero;
                case 5:
                    return DataWiper.FileWiper.WipeMethod.ZeroThenPattern;
                case 6:
                    return DataWiper.FileWiper.WipeMethod.ZeroThenRandom;
                case 7:
                    return DataWiper.FileWiper.WipeMethod.RandomThenZero;
                case 8:
                    return DataWiper.FileWiper.WipeMethod.OnesPatternRandom;
                case 9:
                    return DataWiper.FileWiper.WipeMethod.OnesPatternRandomAlt;
                case 10:
                    return DataWiper.FileWiper.WipeMethod.ZeroOnesRandom;
                case 11:
                    return DataWiper.FileWiper.WipeMethod.ThreeFixedPasses;
                case 12:
                    return DataWiper.FileWiper.WipeMethod.ZeroOnesRandom;
                case 13:
                    return DataWiper.FileWiper.WipeMethod.ZeroOnesRandom;
                case 14:
                    return DataWiper.FileWiper.WipeMethod.AlternatingZeroOnes;
                case 15:
                    return DataWiper.FileWiper.WipeMethod.FourFixedPasses;
                case 16:
                    return DataWiper.FileWiper.WipeMethod.SevenPassAlternating;
                case 17:
                    return DataWiper.FileWiper.WipeMethod.SevenPassMixed;
                case 18:
                    return DataWiper.FileWiper.WipeMethod.ThirtyFivePass;
                default:
                    return DataWiper.FileWiper.WipeMethod.SinglePattern;
            }
        }

        /// <summary>
        /// Controls that ApplyStep shows, hides, relabels and enables per step; all are touched
        /// only on the UI thread.
        /// </summary>
        private System.Windows.Forms.TabControl mainTabs;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.RichTextBox logBox;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel navigationPanel;
        private System.Windows.Forms.TreeView DirectoryTree;
        private System.Windows.Forms.TabPage settingsTab;
        private System.Windows.Forms.CheckBox timestampCheckBox;
        private System.Windows.Forms.TextBox filterTextBox;
        private System.Windows.Forms.CheckBox archiveCheckBox;
        private System.Windows.Forms.DateTimePicker startDatePicker;
        private System.Windows.Forms.DateTimePicker endDatePicker;
        private System.Windows.Forms.Panel eraseTargetPanel;
        private System.Windows.Forms.Label driveLabel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox pathTextBox;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.CheckBox SecureWipeCheckBox;
        private System.Windows.Forms.Panel eraseModePanel;
        private System.Windows.Forms.ComboBox driveComboBox;
        private System.Windows.Forms.ComboBox methodComboBox;
        private System.Windows.Forms.CheckBox allDisksCheckBox;
        private System.Windows.Forms.Panel progressPanel;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Panel welcomePanel;
        private System.Windows.Forms.Panel confirmPanel;
        private System.Windows.Forms.Label BusyLabel;
        private System.Windows.Forms.CheckBox verifyCheckBox;
        private System.Windows.Forms.CheckBox agreeCheckBox;
        private System.Windows.Forms.GroupBox OptionsGroup;
        private System.Windows.Forms.Button confirmButton;

        /// <summary>
        /// Native export that returns the number of connected disks; ApplyStep lists disks numbered
        /// 0 to count minus 1 and treats any exception from this call as a count of 1.
        /// </summary>
        [DllImport("BitLib.dll", EntryPoint = "getDiskConnected", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetDiskConnected();

        /// <summary>
        /// Holds the step 1 result; step 2 strips a prefix from it and parses the rest as the
        /// system disk number, and only when it is non-empty.
        /// </summary>
        private string systemDiskId = "";
        /// <summary>
        /// While false, step 3 shows the options group and the confirm button.
        /// </summary>
        private bool backConfirmed = false;
        /// <summary>
        /// True makes step 2 list numbered physical disks; false makes it list ready local drives.
        /// </summary>
        private bool listPhysicalDisks = true;
        /// <summary>
        /// Set to the step number each time ApplyStep runs on the UI thread, including for -1.
        /// </summary>
        private int currentStep = 0;
        /// <summary>
        /// Value 1 makes step 2 check secure wipe and keep the existing target and method lists.
        /// </summary>
        private int selectedMode = 0;
        private int wizardStep = 0;
    }
}
