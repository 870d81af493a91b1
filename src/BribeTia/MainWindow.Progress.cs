/*
 * Windows Forms main window code that lets the user pick a source folder and an output location,
 * stores the mode and wipe-method combo choices, and shows wipe progress. The progress, file-info,
 * result, size, source-path and reset methods can be called from any thread. Each one checks
 * InvokeRequired on a control and, when called off the UI thread, calls itself again on the UI
 * thread through a delegate with the same arguments, so controls are only changed on the thread
 * that owns them. Fields such as FileCount, BytesWiped, TotalBytes and currentFolderText are read
 * here to fill the labels. ModeIndex decides which dialog the output button shows and how the
 * output path is built.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Media;
using System.Management.Instrumentation;
using System.Management;
using DataWiper;

namespace BribeTia
{
    public partial class MainWindow : Form
    {
        private void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void OnSupportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void OnFeedbackLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Shows a folder picker owned by this window's handle. On confirmation the chosen path is
        /// written to pathTextBox and strSourceDirectory, and sourceIsFiles is cleared.
        /// </summary>
        private void OnBrowseSourceClicked(object sender, EventArgs e)
        {
            try
            {
                FolderSelect.FolderSelectDialog fsd = new FolderSelect.FolderSelectDialog();
                if (fsd.ShowDialog(this.Handle))
                {
                    pathTextBox.Text = fsd.FileName;
                    sourceIsFiles = false;
                    this.strSourceDirectory = fsd.FileName;
                }
            }
            catch (Exception ex)
            {
                // If creating or showing the picker throws, the options group is hidden and the
                // exception goes no further.
                OptionsGroup.Visible = false;
            }
        }

        private void OnMainWindowLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Expands the selected node's whole subtree. For a node with children, it then copies the
        /// node's own checked state onto those children.
        /// </summary>
        private void OnTreeNodeSelected(object sender, TreeViewEventArgs e)
        {
            e.Node.ExpandAll();
            if (e.Node.Nodes.Count > 0)
                if (e.Node.Checked)
                    CheckChildNodes(e.Node);
                else
                    UncheckChildNodes(e.Node);
        }

        /// <summary>
        /// Only direct children are visited, and each gets the parent's Checked value. Setting
        /// TreeNode.Checked makes the TreeView raise AfterCheck for that child.
        /// </summary>
        private void CheckChildNodes(TreeNode currentNode)
        {
            foreach (TreeNode tn in currentNode.Nodes)
            {
                tn.Checked = currentNode.Checked;
            }
        }

        /// <summary>
        /// Each direct child gets the parent's current Checked value, whatever that value is.
        /// </summary>
        private void UncheckChildNodes(TreeNode currentNode)
        {
            foreach (TreeNode tn in currentNode.Nodes)
            {
                tn.Checked = currentNode.Checked;
            }
        }

        private void OnTreeNodeAfterCheck(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Root nodes (Level 0) get HideCheckBox, so only nested nodes show a box. DrawDefault =
        /// true then hands the rest of the drawing to the TreeView.
        /// </summary>
        private void OnDrawTreeNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                e.Node.HideCheckBox();
            }
            e.DrawDefault = true;
        }

        private void OnSettingsShown(object sender, EventArgs e)
        {
        }

        private void OnSettingsClosed(object sender, EventArgs e)
        {
        }

        private void OnOptionsEnter(object sender, EventArgs e)
        {
        }

        private void OnOptionsLeave(object sender, EventArgs e)
        {
        }

        private void OnOutputChanged(object sender, EventArgs e)
        {
        }

        private void OnOutputLeave(object sender, EventArgs e)
        {
        }

        private void OnSourcePanelPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnSourceTextChanged(object sender, EventArgs e)
        {
        }

        private void OnStatusTextChanged(object sender, EventArgs e)
        {
        }

        private void OnStatusPanelPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnGroupEnter(object sender, EventArgs e)
        {
        }

        private void OnGroupPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnProgressPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnHeaderPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnHeaderClick(object sender, EventArgs e)
        {
        }

        private void OnFooterPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
        }

        private void OnWindowActivated(object sender, EventArgs e)
        {
        }

        private void OnWindowDeactivated(object sender, EventArgs e)
        {
        }

        private void OnWindowResized(object sender, EventArgs e)
        {
        }

        private void OnWindowShown(object sender, EventArgs e)
        {
        }

        private void OnBackgroundPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnTabEnter(object sender, EventArgs e)
        {
        }

        private void OnTabLeave(object sender, EventArgs e)
        {
        }

        private void OnTabChanged(object sender, EventArgs e)
        {
        }

        private void OnLoadCompleted(object sender, EventArgs e)
        {
        }

        private void OnPreviewClicked(object sender, EventArgs e)
        {
        }

        private void OnPreviewChanged(object sender, EventArgs e)
        {
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passing a URL to Process.Start on .NET Framework opens it with the shell's default
        /// handler, normally the browser.
        /// </summary>
        private void OnWebsiteLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo(@"http://www.vendor.example/products/"));
        }

        private void OnSourceLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo(@"http://www.wipeapp.example"));
        }

        private void OnDonateLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process proc = Process.Start(new ProcessStartInfo(@"http://www.vendor.example/eula.php"));
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the index so OnChooseOutputClicked can branch on ModeIndex without reading the
        /// combo. SelectedIndex is -1 when nothing is selected.
        /// </summary>
        private void OnModeComboChanged(object sender, EventArgs e)
        {
            ModeIndex = ModeCombo.SelectedIndex;
        }

        /// <summary>
        /// WipeMethodIndex mirrors the combo; it is -1 while no method is selected.
        /// </summary>
        private void OnWipeMethodChanged(object sender, EventArgs e)
        {
            WipeMethodIndex = WipeMethodCombo.SelectedIndex;
        }

        /// <summary>
        /// Takes a progress code. Values above 0 set the bar and show "currentFolderText N of ", -1
        /// shows the free-space message, 0 shows "Cancelled", and -2 leaves the label text as it
        /// is. For example, 3 sets the bar to 3 and the text to currentFolderText followed by " 3
        /// of ".
        /// </summary>
        private void SetProgress(int percent)
        {
            try
            {
                // The first block handles the progress bar. Control.Invoke blocks the worker until
                // the UI thread has run the delegate.
                if (!MainPanel.InvokeRequired)
                {
                    WipeProgress.Visible = true;
                    StatusLabel.Visible = true;
                    // Only positive values reach the bar. A value outside the bar's
                    // Minimum..Maximum makes ProgressBar.Value throw ArgumentOutOfRangeException,
                    // which the catch absorbs.
                    if (percent > 0)
                        WipeProgress.Value = percent;

                }
                else
                {
                    ProgressDelegate d = new ProgressDelegate(SetProgress);
                    this.Invoke(d, new object[] { percent });
                }
            }
            catch (Exception ex)
            {
            }

            // The second block sets the status label text from the same code.
            try
            {
                if (StatusLabel.InvokeRequired)
                {
                    ProgressDelegate d = new ProgressDelegate(SetProgress);
                    this.Invoke(d, new object[] { percent });
                }
                else if (percent == -1)
                {
                    StatusLabel.Visible = true;
                    StatusLabel.Text = "Securely Wiping all space on drive.";
                }
                else if (percent == 0)
                {
                    StatusLabel.Visible = true;
                    StatusLabel.Text = "Cancelled";
                }
                else if (percent == 1)
                {
                    StatusLabel.Visible = true;
                    string statusText = string.Empty;
                    statusText = statusText + currentFolderText + " " + percent.ToString() + " of ";
                    StatusLabel.Text = statusText;
                }
                else if (percent != -2)
                {
                    StatusLabel.Visible = true;
                    string statusText = string.Empty;
                    statusText = statusText + currentFolderText + " " + percent.ToString() + " of ";
                    StatusLabel.Text = statusText;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shows the folder being wiped, FileCount as the current item, and BytesWiped formatted by
        /// FileHelpers.FormatFileSize.
        /// </summary>
        private void ShowFileInfo(string FolderToWipe)
        {
            try
            {
                if (this.TitleLabel.InvokeRequired)
                {
                    StatusDelegate d = new StatusDelegate(ShowFileInfo);
                    this.Invoke(d, new object[] { FolderToWipe });
                }
                else
                {
                    TitleLabel.Visible = true;
                    FileNameLabel.Visible = true;
                    FileNameLabel.Text = FolderToWipe;
                    ItemCaptionLabel.Visible = true;
                    CurrentItemLabel.Visible = true;
                    CurrentItemLabel.Text = FileCount.ToString();
                    SizeCaptionLabel.Visible = true;
                    SizeLabel.Visible = true;
                    string completed = FileHelpers.FormatFileSize(this.BytesWiped);
                    SizeLabel.Text = completed;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Puts FolderToWipe in the current-item label and label1 in the size label. A non-empty
        /// finalMessage replaces the status text; otherwise the status reads "Completed in: ".
        /// </summary>
        private void ShowResult(string FolderToWipe, string label1, string finalMessage)
        {
            try
            {
                if (this.TitleLabel.InvokeRequired)
                {
                    ResultDelegate d = new ResultDelegate(ShowResult);
                    this.Invoke(d, new object[] { FolderToWipe, label1, finalMessage });
                }
                else
                {
                    ItemCaptionLabel.Visible = true;
                    CurrentItemLabel.Visible = true;
                    CurrentItemLabel.Text = FolderToWipe;
                    // A null finalMessage throws here and is caught. In that case the current-item
                    // label has already changed, but the size label has not.
                    if (finalMessage.Length > 0)
                        {
                            StatusLabel.Text = finalMessage;
                        }
                    else
                        {
                            StatusLabel.Text = "Completed in: ";
                        }

                    SizeCaptionLabel.Visible = true;
                    SizeLabel.Visible = true;
                    string completed = label1;
                    SizeLabel.Text = completed;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reports bytes done for FolderToWipe. With a positive count, the status shows
        /// currentFolderText plus the formatted bytes, and the size label shows "formatted
        /// completed of formatted TotalBytes".
        /// </summary>
        private void ShowTotalSize(string FolderToWipe, long completedBytes)
        {
            try
            {
                if (this.TitleLabel.InvokeRequired)
                {
                    SizeDelegate d = new SizeDelegate(ShowTotalSize);
                    this.Invoke(d, new object[] { FolderToWipe, completedBytes });
                }
                else
                {
                    if (completedBytes > 0)
                    {
                        StatusLabel.Visible = true;
                        string statusText = string.Empty;
                        string completed = FileHelpers.FormatFileSize(completedBytes);
                        statusText = statusText + currentFolderText + " " + completed;
                        StatusLabel.Text = statusText;
                    }

                    ItemCaptionLabel.Visible = true;
                    CurrentItemLabel.Visible = true;
                    CurrentItemLabel.Text = FolderToWipe;

                    // -1 means a free-space wipe. The status names the pass and the size label is
                    // left untouched. A count of 0 skips the status update but still writes "0 of
                    // total" through the else branch.
                    if (completedBytes == -1)
                    {
                        StatusLabel.Visible = true;
                        string statusText = string.Empty;
                        statusText = "Wiping Free Space on drive: " + currentFolderText;
                        StatusLabel.Text = statusText;
                    }
                    else
                    {
                        SizeCaptionLabel.Visible = true;
                        SizeLabel.Visible = true;
                        string completed = FileHelpers.FormatFileSize(completedBytes);
                        string total = FileHelpers.FormatFileSize(TotalBytes);
                        string percent = completed + " of " + total;
                        SizeLabel.Text = percent;
                    }
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Writes a path into PathTextBox from any thread. The call is marshalled when MainPanel
        /// reports it is on a different thread.
        /// </summary>
        private void SetSourcePath(string newLocal)
        {
            try
            {
                if (!MainPanel.InvokeRequired)
                {
                    PathTextBox.Text = newLocal;
                }
                else
                {
                    SourcePathDelegate d = new SourcePathDelegate(SetSourcePath);
                    this.Invoke(d, new object[] { newLocal });
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the window to idle: it hides the busy label, progress bar and status, drops the
        /// wipeThread reference, restores the start button text and clears stopRequested. The later
        /// Enabled assignment leaves StartButton disabled.
        /// </summary>
        private void ResetUi()
        {
            try
            {
                if (!MainPanel.InvokeRequired)
                {
                    BusyLabel.Visible = false;
                    wipeThread = null;
                    StartButton.Enabled = true;
                    WipeProgress.Visible = false;
                    StatusLabel.Visible = false;
                    StartButton.Text = "Wipe It!";
                    StartButton.Enabled = false;
                    stopRequested = false;
                }
                else
                {
                    // ResetDelegate takes no arguments, so Invoke is called without an argument
                    // array.
                    ResetDelegate d = new ResetDelegate(ResetUi);
                    this.Invoke(d);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Modes 0 and 21 pick an output file through OutputFileDialog. Every other mode picks a
        /// folder through FolderDialog.
        /// </summary>
        private void OnChooseOutputClicked(object sender, EventArgs e)
        {
            if (ModeIndex != 0 && ModeIndex != 21)
            {
                if (FolderDialog.ShowDialog() == DialogResult.OK)
                {
                    // The pattern uses "HH", a 24-hour clock, so a time of 14:05:09 gives 14-05-09
                    // in the time part.
                    DateTime currenttime = DateTime.Now;
                    string dtstring = currenttime.ToString("yyyy-MM-dd_HH-mm-ss");
                    string path = this.FolderDialog.SelectedPath;
                    // Only the "(No Method Selected)" placeholder gets the timestamp suffix. A
                    // real OutputBase is used as the subfolder name alone, so repeated runs reuse
                    // that folder.
                    if (this.OutputBase != "(No Method Selected)")
                        path = path + @"\" + OutputBase;
                    else
                        path = path + @"\" + OutputBase + "-" + dtstring;

                    // Modes 24 and 25 drop the built subpath and use the chosen folder itself.
                    // They also record it in SelectedFolder and create no directory.
                    if (ModeIndex == 24 || ModeIndex == 25)
                    {
                        path = FolderDialog.SelectedPath;
                        PathTextBox.Text = path;
                        SelectedFolder = path;
                    }
                    else
                    {
                        // CreateDirectory builds any missing parents and does nothing if the
                        // folder already exists. The created path is then shown in the text box.
                        System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(path);
                        PathTextBox.Text = path;
                    }

                    // StatusMessage is set only after a confirmed choice. Cancelling the dialog
                    // changes nothing.
                    StatusMessage = "Save folder selected!";
                }
            }
            else if (ModeIndex == 0)
            {
                DateTime currenttime = DateTime.Now;
                string dtstring = currenttime.ToString("yyyy-MM-dd_HH-mm-ss");
                string s = string.Empty;
                if (this.OutputBase != "(No Method Selected)")
                    s = string.Concat(new string[] { OutputBase });
                else
                    s = OutputBase + "-" + dtstring;
                // Puts the suggested name in the dialog before it opens, so the user starts from
                // OutputBase or the timestamped placeholder name, and drops a filter that mode 21
                // left on the shared dialog.
                OutputFileDialog.FileName = s;
                OutputFileDialog.Filter = "";
                if (OutputFileDialog.ShowDialog() == DialogResult.OK)
                {
                    PathTextBox.Text = OutputFileDialog.FileName;
                    StatusMessage = "Save folder selected!";
                    // After a confirmed save, the dialog's FileName goes back to the suggestion.
                    // The chosen path is kept only in PathTextBox.
                    OutputFileDialog.FileName = s;
                }
            }
            else if (ModeIndex == 21)
            {
                DateTime currenttime = DateTime.Now;
                string dtstring = currenttime.ToString("yyyy-MM-dd_HH-mm-ss");
                // Mode 21 builds the suggested name the same way as mode 0, with the same
                // timestamp rule.
                string s = string.Empty;

                if (this.OutputBase != "(No Method Selected)")
                    s = string.Concat(new string[] { OutputBase });
                else
                    s = OutputBase + "-" + dtstring;
                OutputFileDialog.FileName = s;
                // The filter makes the dialog offer *.AES192 first. It stays set on the shared
                // dialog until mode 0 clears it.
                OutputFileDialog.Filter = "AES 192 (*.AES192)|*.AES192|All files (*.*)|*.*";
                if (OutputFileDialog.ShowDialog() == DialogResult.OK)
                {
                    PathTextBox.Text = OutputFileDialog.FileName;
                    StatusMessage = "Save folder selected!";
                }
            }
        }
    }
}
