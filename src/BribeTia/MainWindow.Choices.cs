/*
 * Handles the main window's events for choosing a drive, stepping the wizard and picking a pass
 * count. UpdateDriveInfo fills driveInfoLabel in one of two ways. While listPhysicalDisks is set,
 * it reads two registry values keyed by the drive letter; once ChooseDriveWipe clears that flag, it
 * reads a live DriveInfo. ChooseFileWipe and ChooseDriveWipe set selectedMode, increment wizardStep
 * and pass it to ApplyStep. All hover handlers share savedWidth and savedHeight, so a control's
 * Leave must follow its own Enter. The SelectPasses handlers keep exactly one PassRadio checked,
 * and SaveSettings turns that choice into registry values or deletes them.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using DataWiper;

namespace BribeTia
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Builds the text for driveInfoLabel from the selected combo box item and shows the label.
        /// Which source it reads depends on listPhysicalDisks, which ChooseDriveWipe sets to false.
        /// </summary>
        private void UpdateDriveInfo(object sender, EventArgs e)
        {
            // Any exception is swallowed, including one from a null SelectedItem, a drive that is
            // not ready or a registry access failure. In that case the label is hidden, so that it
            // does not go on showing an earlier drive.
            try
            {
                if (listPhysicalDisks)
                {
                    String driveName = driveComboBox.SelectedItem.ToString();
                    // Keeps only the text before the first space, so an item such as "E: Stick"
                    // becomes "E:", which is then used as the registry value name.
                    if (driveName.IndexOf(' ') != -1)
                    {
                        int spaceIndex = driveName.IndexOf(' ');
                        driveName = driveName.Substring(0, spaceIndex);
                    }

                    String sizeText = String.Empty;
                    String volumeName = String.Empty;
                    RegistryKey key;
                    // Opens, read-only, the HKEY_CLASSES_ROOT subkey whose path
                    // StringTable.Get(10324) returns. If the subkey is missing, OpenSubKey gives
                    // null and sizeText stays empty.
                    key = Registry.ClassesRoot.OpenSubKey(
                      (new String(StringTable.Get(10324).ToCharArray())));
                    if (key != null)
                    {
                        try
                        {
                            var sizeValue = key.GetValue(driveName);
                            // A missing or empty value leaves sizeText empty. A non-numeric value
                            // makes Convert.ToInt64 throw, and the inner catch swallows it with
                            // the same result.
                            if (sizeValue != null && sizeValue.ToString() != "")
                            {
                                String sizeString = sizeValue.ToString();
                                long size = Convert.ToInt64(sizeString);
                                sizeText = FileHelpers.FormatFileSize(size);
                            }
                        }
                        catch { }
                        // Close sits after the inner catch, so the key is released even when
                        // reading or converting the value failed.
                        key.Close();
                    }

                    // Reuses the same variable for a second subkey that holds the volume name
                    // under the same drive-letter value name.
                    key = Registry.ClassesRoot.OpenSubKey(
                      (new String(StringTable.Get(25138).ToCharArray())));
                    if (key != null)
                    {
                        try
                        {
                            var nameValue = key.GetValue(driveName);
                            if (nameValue != null && nameValue.ToString() != "")
                            {
                                volumeName = nameValue.ToString();
                            }
                        }
                        catch { }
                        key.Close();
                    }

                    String infoText = String.Empty;
                    // A non-empty volume name becomes the prefix, joined by the separator from
                    // StringTable.Get(25177). Without a name, the fixed prefix from
                    // StringTable.Get(25208) is used instead. If no size was found, both forms end
                    // right after the prefix.
                    if (volumeName.Length > 0) infoText = volumeName +
                    (new String(StringTable.Get(25177).ToCharArray()))
                    + sizeText; else infoText =
                    (new String(StringTable.Get(25208).ToCharArray()))
                    + sizeText;
                    driveInfoLabel.Text = infoText;
                    driveInfoLabel.Visible = true;
                }
                else
                {
                    String drivePath = driveComboBox.SelectedItem.ToString();
                    // The raw item text is the drive path here; unlike the registry branch,
                    // nothing is trimmed off at the first space.
                    DriveInfo drive = new DriveInfo(drivePath);
                    // On a drive that is not ready, reading TotalSize throws IOException, and the
                    // outer catch hides the label.
                    String totalText = FileHelpers.FormatFileSize(drive.TotalSize);
                    String freeText = FileHelpers.FormatFileSize(drive.TotalFreeSpace);
                    // Used space is derived rather than read. For example, TotalSize
                    // 16,000,000,000 and TotalFreeSpace 4,000,000,000 give 12,000,000,000, which
                    // FormatFileSize then renders.
                    long usedSpace = drive.TotalSize - drive.TotalFreeSpace;
                    String usedText = FileHelpers.FormatFileSize(usedSpace);
                    String infoText = String.Empty;
                    // Same label-or-fallback prefix choice as the registry branch, followed by
                    // total, used and free sizes joined by the separators from 25235 and 25266.
                    if (drive.VolumeLabel.Length > 0) infoText = drive.VolumeLabel +
                    (new String(StringTable.Get(25177).ToCharArray()))
                    + totalText +
                    (new String(StringTable.Get(25235).ToCharArray()))
                    + usedText +
                    (new String(StringTable.Get(25266).ToCharArray()))
                    + freeText; else infoText =
                    (new String(StringTable.Get(25208).ToCharArray()))
                    + totalText +
                    (new String(StringTable.Get(25235).ToCharArray()))
                    + usedText +
                    (new String(StringTable.Get(25266).ToCharArray()))
                    + freeText;
                    driveInfoLabel.Text = infoText;
                    driveInfoLabel.Visible = true;
                }
            }
            catch { driveInfoLabel.Visible = false; }
        }
        /// <summary>
        /// Hover handlers for firstChoiceButton turn off visual styles so the SkyBlue back color
        /// shows, and grow the button by 10 pixels each way.
        /// </summary>
        private void EnlargeFirstButtonOnEnter(object sender, EventArgs e)
        {
            firstChoiceButton.UseVisualStyleBackColor = false;
            firstChoiceButton.BackColor = Color.SkyBlue;
            // savedWidth and savedHeight are shared by every hover handler in this class. Each
            // Enter overwrites them, and the matching Leave restores the size from them.
            savedWidth = firstChoiceButton.Size.Width;
            savedHeight = firstChoiceButton.Size.Height;
            firstChoiceButton.Size = new Size(
              savedWidth + 10,
              savedHeight + 10);
        }
        private void RestoreFirstButtonOnLeave(object sender, EventArgs e)
        {
            // Turns visual styles back on and resets the back color to White rather than to the
            // color the button had before the hover.
            firstChoiceButton.UseVisualStyleBackColor = true;
            firstChoiceButton.BackColor = Color.White;
            firstChoiceButton.Size = new Size(
              savedWidth,
              savedHeight);
        }
        private void EnlargeSecondButtonOnEnter(object sender, EventArgs e)
        {
            secondChoiceButton.UseVisualStyleBackColor = false;
            secondChoiceButton.BackColor = Color.SkyBlue;
            savedWidth = secondChoiceButton.Size.Width;
            savedHeight = secondChoiceButton.Size.Height;
            secondChoiceButton.Size = new Size(
              savedWidth + 10,
              savedHeight + 10);
        }
        private void RestoreSecondButtonOnLeave(object sender, EventArgs e)
        {
            secondChoiceButton.UseVisualStyleBackColor = true;
            secondChoiceButton.BackColor = Color.White;
            secondChoiceButton.Size = new Size(
              savedWidth,
              savedHeight);
        }
        /// <summary>
        /// Records mode 1, moves wizardStep one step on, and lets ApplyStep lay out the window for
        /// the new value.
        /// </summary>
        private void ChooseFileWipe(object sender, EventArgs e)
        {
            selectedMode = 1;
            wizardStep++;
            ApplyStep(wizardStep);
        }
        private void ChooseDriveWipe(object sender, EventArgs e)
        {
            // Clearing listPhysicalDisks makes later UpdateDriveInfo calls read live DriveInfo data
            // instead of the registry.
            listPhysicalDisks = false;
            selectedMode = 2;
            wizardStep++;
            ApplyStep(wizardStep);
        }

        /// <summary>
        /// The hover handlers from here on only grow the control by 5 pixels each way and leave its
        /// colors alone.
        /// </summary>
        private void EnlargeBrowseButtonOnEnter(object sender, EventArgs e)
        {
            savedWidth = browseButton.Size.Width;
            savedHeight = browseButton.Size.Height;
            browseButton.Size = new Size(
              savedWidth + 5,
              savedHeight + 5);
        }

        private void RestoreBrowseButtonOnLeave(object sender, EventArgs e)
        {
            browseButton.Size = new Size(
              savedWidth, savedHeight);
        }

        private void EnlargeCancelButtonOnEnter(object sender, EventArgs e)
        {
            savedWidth = cancelButton.Size.Width;
            savedHeight = cancelButton.Size.Height;
            cancelButton.Size = new Size(
              savedWidth + 5,
              savedHeight + 5);
        }

        private void RestoreCancelButtonOnLeave(object sender, EventArgs e)
        {
            cancelButton.Size = new Size(
              savedWidth, savedHeight);
        }

        private void EnlargeStartButtonOnEnter(object sender, EventArgs e)
        {
            savedWidth = StartButton.Size.Width;
            savedHeight = StartButton.Size.Height;
            StartButton.Size = new Size(
              savedWidth + 5,
              savedHeight + 5);
        }

        private void RestoreStartButtonOnLeave(object sender, EventArgs e)
        {
            StartButton.Size = new Size(
              savedWidth, savedHeight);
        }

        private void EnlargeNextButtonOnEnter(object sender, EventArgs e)
        {
            savedWidth = nextButton.Size.Width;
            savedHeight = nextButton.Size.Height;
            nextButton.Size = new Size(
              savedWidth + 5,
              savedHeight + 5);
        }

        private void RestoreNextButtonOnLeave(object sender, EventArgs e)
        {
            nextButton.Size = new Size(
              savedWidth, savedHeight);
        }

        /// <summary>
        /// saveCustomerButton grows 10 pixels in width but only 5 in height.
        /// </summary>
        private void EnlargeSaveCustomerButtonOnEnter(object sender, EventArgs e)
        {
            savedWidth = saveCustomerButton.Size.Width;
            savedHeight = saveCustomerButton.Size.Height;
            saveCustomerButton.Size = new Size(
              savedWidth + 10,
              savedHeight + 5);
        }

        private void RestoreSaveCustomerButtonOnLeave(object sender, EventArgs e)
        {
            saveCustomerButton.Size = new Size(
              savedWidth, savedHeight);
        }

        private void EnlargeGenerateScriptButtonOnEnter(object sender, EventArgs e)
        {
            savedWidth = generateScriptButton.Size.Width;
            savedHeight = generateScriptButton.Size.Height;
            generateScriptButton.Size = new Size(
              savedWidth + 5,
              savedHeight + 5);
        }

        private void RestoreGenerateScriptButtonOnLeave(object sender, EventArgs e)
        {
            generateScriptButton.Size = new Size(
              savedWidth, savedHeight);
        }

        private void EnlargeStopButtonOnEnter(object sender, EventArgs e)
        {
            savedWidth = stopButton.Size.Width;
            savedHeight = stopButton.Size.Height;
            stopButton.Size = new Size(
              savedWidth + 5,
              savedHeight + 5);
        }

        private void RestoreStopButtonOnLeave(object sender, EventArgs e)
        {
            stopButton.Size = new Size(
              savedWidth, savedHeight);
        }

        /// <summary>
        /// Empty handler; the event it is attached to has no effect.
        /// </summary>
        private void NoOpHandlerOne(object sender, EventArgs e)
        {

        }

        private void NoOpHandlerTwo(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Starts the target that StringTable.Get(10933) returns. Under .NET Framework,
        /// ProcessStartInfo uses the shell by default, so the target opens with its registered
        /// handler. The returned Process is not used.
        /// </summary>
        private void OpenUrlOnClick(object sender, EventArgs e)
        {
            Process process = Process.Start(new ProcessStartInfo(new String(StringTable.Get(10933).ToCharArray())));
        }
        private void NoOpHandlerThree(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the subkey at registryKeyPath for writing. When savePassesCheckBox is checked it
        /// stores the pass count; otherwise it removes the stored values. Nothing happens if the
        /// key cannot be opened.
        /// </summary>
        private void SaveSettings(object sender, EventArgs e)
        {
            RegistryKey key;
            key = Registry.ClassesRoot.OpenSubKey(registryKeyPath, true);
            if (key != null)
            {
                if (savePassesCheckBox.Checked)
                {
                    try
                    {
                        int passes = -1;
                        // Checks from 19 down to 1 and takes the first checked radio. With none
                        // checked, the stored value is -1.
                        if (PassRadio19.Checked) passes = 19; else if (PassRadio18.Checked) passes = 18; else if (PassRadio17.Checked) passes = 17; else if (PassRadio16.Checked) passes = 16; else if (PassRadio15.Checked) passes = 15; else if (PassRadio14.Checked) passes = 14; else if (PassRadio13.Checked) passes = 13; else if (PassRadio12.Checked) passes = 12; else if (PassRadio11.Checked) passes = 11; else if (PassRadio10.Checked) passes = 10; else if (PassRadio9.Checked) passes = 9; else if (PassRadio8.Checked) passes = 8; else if (PassRadio7.Checked) passes = 7; else if (PassRadio6.Checked) passes = 6; else if (PassRadio5.Checked) passes = 5; else if (PassRadio4.Checked) passes = 4; else if (PassRadio3.Checked) passes = 3; else if (PassRadio2.Checked) passes = 2; else if (PassRadio1.Checked) passes = 1;

                        // Writes a fixed string value alongside the pass count; both names and
                        // this value come from StringTable.
                        key.SetValue((new String(StringTable.Get(7208).ToCharArray())),
                           (new String(StringTable.Get(7227).ToCharArray())));
                        // Stores the pass count as a DWord, for example 7 when PassRadio7 is
                        // checked. Any write failure is swallowed.
                        key.SetValue((new String(StringTable.Get(7236).ToCharArray())),
                            passes, RegistryValueKind.DWord);
                    }
                    catch (System.Exception) { }
                }
                else
                {
                    // Each DeleteValue is in its own try, so a missing first value, which throws,
                    // does not stop the second value from being deleted.
                    try
                    {
                        key.DeleteValue((new String(StringTable.Get(7208).ToCharArray())));
                    }
                    catch { }
                    try
                    {
                        key.DeleteValue((new String(StringTable.Get(7236).ToCharArray())));
                    }
                    catch { }
                }
            }
        }

        private void NoOpHandlerFour(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// LinkLabel handler that starts the same target as OpenUrlOnClick.
        /// </summary>
        private void OpenProjectPage(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process process = Process.Start(new ProcessStartInfo(new String(StringTable.Get(10933).ToCharArray())));
        }
        /// <summary>
        /// Same as OpenProjectPage, except the returned Process is not stored.
        /// </summary>
        private void OpenProjectPageDirect(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo(new String(StringTable.Get(10933).ToCharArray())));
        }

        /// <summary>
        /// Unchecks the 18 other pass radios and then checks PassRadio1, so SaveSettings finds
        /// exactly this one and stores 1.
        /// </summary>
        private void SelectPasses1(object sender, EventArgs e)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio7.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                // The checked radio is set last, after all the others have been cleared.
                PassRadio1.Checked = true;
            }
            catch { }

        }

        /// <summary>
        /// Same pattern as SelectPasses1, leaving only PassRadio2 checked, so SaveSettings stores
        /// 2.
        /// </summary>
        private void SelectPasses2(object sender, EventArgs e)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio7.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio2.Checked = true;
            }
            catch { }

        }

        /// <summary>
        /// Same pattern, leaving only PassRadio3 checked.
        /// </summary>
        private void SelectPasses3(object sender, EventArgs e)
        {
            try
            {

                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio7.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio3.Checked = true;
            }
            catch { }

        }

        /// <summary>
        /// Same pattern, leaving only PassRadio4 checked.
        /// </summary>
        private void SelectPasses4(object sender, EventArgs e)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio7.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio4.Checked = true;
            }
            catch { }
        }

        /// <summary>
        /// Same pattern, leaving only PassRadio5 checked.
        /// </summary>
        private void SelectPasses5(object sender, EventArgs e)
        {
            try
            {


                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio7.Checked = false;
                PassRadio6.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio5.Checked = true;
            }
            catch { }
        }

        /// <summary>
        /// Same pattern, leaving only PassRadio6 checked, so SaveSettings stores 6.
        /// </summary>
        private void SelectPasses6(object sender, EventArgs e)
        {
            try
            {

                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio7.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio6.Checked = true;
            }
            catch { }
        }

    }
}
