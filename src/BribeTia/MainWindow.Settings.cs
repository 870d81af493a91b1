/*
 * Collects wipe settings from the main window and acts on them in three ways. The SelectPasses
 * handlers keep exactly one of the nineteen PassRadio buttons checked, and GenerateWipeScript later
 * reads that button back as a pass count. SaveCustomerDetails writes the three text boxes as string
 * values under a writable key in the classes root, and ToggleInputFields enables or disables those
 * same boxes from editCustomerCheckBox. GenerateWipeScript joins string-table entries, the chosen
 * sources and the pass count into one text, stores it Base64-encoded under installDirectory and can
 * then run a helper twice in a row. The two hover handlers share buttonWidth and buttonHeight, so
 * the leave handler restores the size the enter handler saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using DataWiper;

namespace BribeTia
{
    /// <summary>
    /// Main window
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Clears the other eighteen pass buttons and then checks PassRadio7, so only one level
        /// stays selected; the other SelectPasses handlers follow the same pattern for their own
        /// number. The empty catch swallows any exception from a setter, and the remaining
        /// assignments are then skipped.
        /// </summary>
        private void SelectPasses7(object sender, EventArgs eventArgs)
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
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                // The chosen button is set last, after every other one is cleared, so it ends up
                // checked even if clearing the others raised change events.
                PassRadio7.Checked = true;
            }
            catch { }
        }

        /// <summary>
        /// Same exclusive selection as SelectPasses7, leaving only PassRadio11 checked.
        /// </summary>
        private void SelectPasses11(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio7.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio11.Checked = true;
            }
            catch { }
        }

        private void SelectPasses9(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio7.Checked = false;
                PassRadio10.Checked = false;
                PassRadio11.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio9.Checked = true;
            }
            catch { }
        }

        private void SelectPasses10(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio7.Checked = false;
                PassRadio9.Checked = false;
                PassRadio11.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio10.Checked = true;
            }
            catch { }
        }

        /// <summary>
        /// Handles its event by doing nothing.
        /// </summary>
        private void IgnoreClick(object sender, EventArgs eventArgs)
        {
        }

        private void SelectPasses12(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio13.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio10.Checked = false;
                PassRadio7.Checked = false;
                PassRadio9.Checked = false;
                PassRadio11.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio12.Checked = true;
            }
            catch { }
        }

        private void SelectPasses16(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio15.Checked = false;
                PassRadio10.Checked = false;
                PassRadio7.Checked = false;
                PassRadio9.Checked = false;
                PassRadio11.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio16.Checked = true;
            }
            catch { }
        }

        private void SelectPasses17(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio16.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio15.Checked = false;
                PassRadio10.Checked = false;
                PassRadio7.Checked = false;
                PassRadio9.Checked = false;
                PassRadio11.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio17.Checked = true;
            }
            catch { }
        }

        private void SelectPasses19(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio12.Checked = false;
                PassRadio13.Checked = false;
                PassRadio15.Checked = false;
                PassRadio10.Checked = false;
                PassRadio7.Checked = false;
                PassRadio9.Checked = false;
                PassRadio11.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio19.Checked = true;
            }
            catch { }
        }

        private void SelectPasses8(object sender, EventArgs eventArgs)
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
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio7.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio8.Checked = true;
            }
            catch { }
        }

        private void SelectPasses13(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio7.Checked = false;
                PassRadio8.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = false;
                PassRadio13.Checked = true;
            }
            catch { }
        }

        private void SelectPasses14(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio7.Checked = false;
                PassRadio8.Checked = false;
                PassRadio13.Checked = false;
                PassRadio18.Checked = false;
                PassRadio14.Checked = true;
            }
            catch { }
        }

        private void SelectPasses18(object sender, EventArgs eventArgs)
        {
            try
            {
                PassRadio19.Checked = false;
                PassRadio17.Checked = false;
                PassRadio16.Checked = false;
                PassRadio15.Checked = false;
                PassRadio12.Checked = false;
                PassRadio11.Checked = false;
                PassRadio10.Checked = false;
                PassRadio9.Checked = false;
                PassRadio6.Checked = false;
                PassRadio5.Checked = false;
                PassRadio4.Checked = false;
                PassRadio3.Checked = false;
                PassRadio2.Checked = false;
                PassRadio1.Checked = false;
                PassRadio7.Checked = false;
                PassRadio8.Checked = false;
                PassRadio13.Checked = false;
                PassRadio14.Checked = false;
                PassRadio18.Checked = true;
            }
            catch { }
        }

        /// <summary>
        /// Saves the three customer details only when all three boxes are non-empty; otherwise it
        /// shows the string-table message and writes nothing.
        /// </summary>
        private void SaveCustomerDetails(object sender, EventArgs eventArgs)
        {
            // flag is true when any box is empty. For example, "a", "b" and "" leave flag true, so
            // the message branch runs.
            bool flag;
            if(!(orderNumberTextBox.Text == "") && !(emailTextBox.Text == ""))
                flag = companyTextBox.Text == "";
            else
                flag = true;
            if(flag)
            {
                DialogResult dialogResult = MessageBox.Show(this,
                    StringTable.Get(25297),
                    Caption, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else
            {
                string orderNumber = orderNumberTextBox.Text;
                string email = emailTextBox.Text;
                string company = companyTextBox.Text;
                // OpenSubKey with true asks for write access. It returns null when the key path
                // does not exist, and then nothing is written and no message is shown.
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(registryKeyPath, true);
                if(registryKey != null)
                {
                    // If one SetValue throws, the values after it are skipped, but the key is
                    // still closed and editCustomerCheckBox is still cleared below.
                    try
                    {
                        registryKey.SetValue(StringTable.Get(6151), orderNumber, Microsoft.Win32.RegistryValueKind.String);
                        registryKey.SetValue(StringTable.Get(6158), email, Microsoft.Win32.RegistryValueKind.String);
                        registryKey.SetValue(StringTable.Get(6165), company, Microsoft.Win32.RegistryValueKind.String);
                    }
                    catch { }
                    registryKey.Close();
                    // editCustomerCheckBox is cleared only when the key was opened. Under
                    // ToggleInputFields' rule, an unchecked editCustomerCheckBox goes with disabled
                    // text boxes.
                    editCustomerCheckBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Keeps the three text boxes in step with editCustomerCheckBox: all enabled when it is
        /// checked, and all disabled otherwise.
        /// </summary>
        private void ToggleInputFields(object sender, EventArgs eventArgs)
        {
            if(editCustomerCheckBox.Checked)
            {
                orderNumberTextBox.Enabled = true;
                emailTextBox.Enabled = true;
                companyTextBox.Enabled = true;
                // Moves focus to the first box so typing can start at once after the boxes are
                // enabled.
                orderNumberTextBox.Select();
                return;
            }
            orderNumberTextBox.Enabled = false;
            emailTextBox.Enabled = false;
            companyTextBox.Enabled = false;
        }

        /// <summary>
        /// Both fields are set before ApplyStep is called, so they already hold their new values
        /// when it runs with the incremented wizardStep.
        /// </summary>
        private void ChooseDiskWipe(object sender, EventArgs eventArgs)
        {
            listPhysicalDisks = true;
            selectedMode = 2;
            wizardStep += 1;
            ApplyStep(wizardStep);
        }

        /// <summary>
        /// Highlights thirdChoiceButton and makes it 10 pixels larger in each direction. For
        /// example, a 100×30 button becomes 110×40.
        /// </summary>
        private void EnlargeThirdButtonOnEnter(object sender, EventArgs eventArgs)
        {
            thirdChoiceButton.UseVisualStyleBackColor = false;
            thirdChoiceButton.BackColor = Color.SkyBlue;
            // The size before growing is kept in buttonWidth and buttonHeight;
            // RestoreThirdButtonOnLeave restores exactly these values, for example from 110×40 back
            // to 100×30.
            buttonWidth = thirdChoiceButton.Size.Width;
            buttonHeight = thirdChoiceButton.Size.Height;
            thirdChoiceButton.Size = new
                Size(buttonWidth + 10, buttonHeight + 10);
        }

        /// <summary>
        /// Undoes the hover look by restoring visual-style colouring, a white back colour and the
        /// saved size.
        /// </summary>
        private void RestoreThirdButtonOnLeave(object sender, EventArgs eventArgs)
        {
            thirdChoiceButton.UseVisualStyleBackColor = true;
            thirdChoiceButton.BackColor = Color.White;
            thirdChoiceButton.Size = new
                Size(buttonWidth, buttonHeight);
        }

        /// <summary>
        /// Runs only when verifyCheckBox is checked, and writes the script only when
        /// SecureWipeCheckBox is also checked. The text is a sequence of string-table entries,
        /// source paths and the pass count, with entry 25385 placed after each part.
        /// </summary>
        private void GenerateWipeScript(object sender, EventArgs eventArgs)
        {
            if(verifyCheckBox.Checked)
            {
                // Any exception in the steps below, such as a failure to start the helper, ends
                // the method with no message.
                try
                {
                    string text = StringTable.Get(25362);
                    text += StringTable.Get(25385);
                    // The target path is built even when SecureWipeCheckBox is unchecked, but it
                    // is only written to inside that branch.
                    string path = installDirectory + StringTable.Get(6172);
                    if(SecureWipeCheckBox.Checked)
                    {
                        text += StringTable.Get(25390);
                        text += StringTable.Get(25385);
                        // sourceIsFiles chooses the source section. When it is false, the
                        // single path typed in pathTextBox is used; when it is true, every file
                        // picked in FileDialog is used, each under its own header entry.
                        if(!sourceIsFiles)
                        {
                            text += StringTable.Get(25467);
                            text += StringTable.Get(25385);
                            text += pathTextBox.Text.ToString();
                            text += StringTable.Get(25385);
                        }
                        else
                        {
                            text += StringTable.Get(25478);
                            text += StringTable.Get(25385);
                            string[] fileNames = FileDialog.FileNames;
                            int num = fileNames.Length;
                            string text2 = string.Empty;
                            // Each file name is followed by entry 25487, the trailing one
                            // included. Files A and B give A + entry + B + entry.
                            for(int i = 0; i < num; i++)
                                text2 = text2 + fileNames[i] + StringTable.Get(25487);

                            text += text2;
                            text += StringTable.Get(25385);
                        }

                        // Items from selectedEntries are appended after either source section, each
                        // followed by the separator. An empty list adds nothing.
                        for(int j = 0; j < selectedEntries.Count; j++)
                        {
                            text = string.Concat(text, selectedEntries[j]);
                            text += StringTable.Get(25385);
                        }

                        text += StringTable.Get(25490);
                        text += StringTable.Get(25385);
                        // Starts at -1 so that "-1" is written when no pass button is checked.
                        // Testing runs from 19 down, so if several were checked the highest one
                        // would win; the SelectPasses handlers keep it to a single button.
                        int num2 = -1;
                        if(PassRadio19.Checked)
                            num2 = 19;
                        else if(PassRadio18.Checked)
                            num2 = 18;
                        else if(PassRadio17.Checked)
                            num2 = 17;
                        else if(PassRadio16.Checked)
                            num2 = 16;
                        else if(PassRadio15.Checked)
                            num2 = 15;
                        else if(PassRadio14.Checked)
                            num2 = 14;
                        else if(PassRadio13.Checked)
                            num2 = 13;
                        else if(PassRadio12.Checked)
                            num2 = 12;
                        else if(PassRadio11.Checked)
                            num2 = 11;
                        else if(PassRadio10.Checked)
                            num2 = 10;
                        else if(PassRadio9.Checked)
                            num2 = 9;
                        else if(PassRadio8.Checked)
                            num2 = 8;
                        else if(PassRadio7.Checked)
                            num2 = 7;
                        else if(PassRadio6.Checked)
                            num2 = 6;
                        else if(PassRadio5.Checked)
                            num2 = 5;
                        else if(PassRadio4.Checked)
                            num2 = 4;
                        else if(PassRadio3.Checked)
                            num2 = 3;
                        else if(PassRadio2.Checked)
                            num2 = 2;
                        else if(PassRadio1.Checked)
                            num2 = 1;
                        // The count is written as decimal text, so 7 passes become "7" followed by
                        // the separator.
                        text += num2.ToString();
                        text += StringTable.Get(25385);
                        try
                        {
                            // The text is turned into UTF-8 bytes and then Base64. Base64 output
                            // is pure ASCII, so the second UTF-8 step writes it byte for byte. For
                            // example, "ab" becomes bytes 0x61 0x62, then "YWI=", then four bytes
                            // in the file.
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
                            text = Convert.ToBase64String(bytes);
                            File.WriteAllBytes(path, System.Text.Encoding.UTF8.GetBytes(text));
                        }
                        catch { }
                        string caption = StringTable.Get(25499);
                        DialogResult dialogResult = MessageBox.Show(caption,
                            Caption, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        // The helper runs only when runProcess is set, and only after the user has
                        // closed the confirmation box.
                        if(runProcess)
                        {
                            // The helper's path is installDirectory followed by two string-table
                            // entries.
                            string fileName = installDirectory + StringTable.Get(685) + StringTable.Get(25556);
                            Process process = new Process();
                            process.StartInfo.FileName = fileName;
                            process.StartInfo.Arguments = StringTable.Get(25595);
                            // The return value of Start is not used. WaitForExit blocks the UI
                            // thread until the helper ends, so the second run cannot overlap the
                            // first.
                            bool startInfo = process.Start();
                            process.WaitForExit();
                            // The same Process object is reused. Changing Arguments and calling
                            // Start again launches a new helper with the second argument string.
                            process.StartInfo.Arguments = StringTable.Get(25616);
                            bool flag = process.Start();
                            process.WaitForExit();
                        }
                    }
                }
                catch { }
            }
        }
    }
}
