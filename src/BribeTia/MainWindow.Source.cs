/*
 * Provides the main window's event handlers for going back a step, choosing folders and files in a
 * tree, taking a dropped folder and preparing the session at load. OnFormLoad fills the method and
 * drive lists and creates a timestamped temporary folder before loading settings. The Back
 * handler either pauses a running wipeThread while a warning shows, or asks for confirmation,
 * adjusts wizardStep and passes it to ApplyStep. CollectCheckedPaths walks the tree built by
 * PopulateTree and gathers checked paths. The drag handlers store a single dropped path in the
 * user settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using DataWiper;
using System.Drawing.Drawing2D;
using Aspose.Html.Rendering;

namespace BribeTia
{
    public partial class MainWindow : Form
    {
        private void OnBackClicked(object sender, EventArgs e)
        {
            string question;
            MessageBoxButtons messageboxButtons;
            DialogResult result;
            // A non-null wipeThread means a job already exists, so no new run is started. The
            // thread is suspended only while the warning box is open and resumed afterwards.
            if (wipeThread != null)
            {
                if (wipeThread?.IsAlive == true) wipeThread?.Suspend();
                question = Messages.error_wipe_forcequit;
                messageboxButtons = MessageBoxButtons.OK;
                result = MessageBox.Show(question, Caption, messageboxButtons, MessageBoxIcon.Exclamation);
                if (wipeThread?.IsAlive == true) wipeThread?.Resume();
            }
            else
            {
                string message = Messages.applicationisstillruning;
                const MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                const MessageBoxIcon icon = MessageBoxIcon.Question;
                DialogResult dr = MessageBox.Show(message, Caption, buttons, icon);


                if (dr == DialogResult.Yes)
                {
                    backConfirmed = true;
                    // wizardStep is decreased once on every confirmed Back. If all disks are chosen
                    // or the Start button is disabled and the value lands on 3, it is decreased
                    // again. For example, 4 becomes 3 and then 2 before ApplyStep runs.
                    wizardStep--;


                    if (allDisksCheckBox.Checked || StartButton.Enabled == false)
                    {
                        if (wizardStep == 3)
                        {
                            wizardStep--;
                        }
                    }

                    ApplyStep(wizardStep);
                }
            }
        }




        //GoToTheWebsite

        private void OnHelpLinkClicked(object sender, EventArgs e)
        {
                      Process.Start(new ProcessStartInfo("https://www.product-site.example"));

        }


        //readdirs


        private void OnNoOpEvent(object sender, EventArgs e)
        {

        }
        private void PopulateTree()
        {
            // The tree root is labelled with the machine name and holds one child for the path in
            // pathTextBox, with that path stored in its Tag.
            RootNode = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode n = new TreeNode(pathTextBox.Text, 2, 2)
            {
                Tag = pathTextBox.Text
            };
            n.Text = pathTextBox.Text;
            // Gives the node a placeholder child named Unknown, so it has a child before any real
            // entries are added.
            n.Nodes.Add("Unknown");
            RootNode.Nodes.Add(n);

            // Invoke runs ShowSourceTree on the UI thread and waits for it to finish.
            Invoke(new MethodInvoker(ShowSourceTree));


        }

        /// <summary>
        /// Visits every node recursively, whether or not it is checked. When sourceIsFiles is
        /// true, only checked files are returned. Otherwise only checked folders are returned, and
        /// if requireFilesCheckBox is checked, a folder also needs at least one file directly
        /// inside it.
        /// </summary>
        private List<string> CollectCheckedPaths(TreeNodeCollection node)
        {
            List<string> retValue = new List<string>();
            if (node != null)
            {
                foreach (var item in node)
                {
                    TreeNode vNode = (TreeNode)item;
                    if (vNode.Checked)
                    {
                        // Any failure, such as a null Tag or a path that no longer exists, skips
                        // only this node. Its children are still visited by the AddRange below.
                        try
                        {

                            string apath = vNode.Tag.ToString();
                            if (apath != null)
                            {
                                FileAttributes attr = File.GetAttributes(apath);
                                if (sourceIsFiles)
                                {
                                    if ((attr & FileAttributes.Directory) != FileAttributes.Directory)
                                        retValue.Add(apath);
                                }
                                else
                                {
                                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                                    {
                                        string[] ListAllFiles = new string[0];
                                        if (requireFilesCheckBox.Checked)
                                        {
                                            try
                                            {
                                                ListAllFiles = Directory.GetFiles(apath, "*", SearchOption.TopDirectoryOnly);
                                            }
                                            catch { }
                                            if (ListAllFiles.Length != 0)
                                            {
                                                retValue.Add(apath);
                                            }
                                        }
                                        else
                                        {
                                            retValue.Add(apath);
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    // Recursion happens outside the checked test, so checked items below an
                    // unchecked folder are still collected.
                    retValue.AddRange(CollectCheckedPaths(vNode.Nodes));
                }
            }

            return retValue;
        }





        //FormDispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        private void OnFolderDragDrop(object sender, DragEventArgs e)
        {
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Exactly one dropped item is accepted; any other count shows an error and changes
            // nothing.
            if (s.Length != 1)
            {
                DialogResult drt = MessageBox.Show(this, Messages.error_only_one_folder);

            }
            else
            {
                // The trimmed path is stored in the settings without checking that it is a folder.
                Properties.Settings.Default.last_used_directory = s[0].Trim();
            }


        }

        private void OnFolderDragEnter(object sender, DragEventArgs e)
        {
            // Only file-system drops show the copy cursor; every other kind of data is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }


        public static void AcceptOnlyValidCertificates()
        {

            // Adds a handler that accepts a server certificate only when it has no SSL policy
            // errors. Each call adds another handler because += is used.
            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            methodComboBox.SelectedIndex = 0;
            //Adds drives
            DriveInfo[] allDrives = DriveInfo.GetDrives();

            foreach (DriveInfo d in allDrives)
            {
                // Lists only drives that are ready and are not network, RAM or no-root drives.
                if (d.IsReady == true && d.DriveType != DriveType.Network && d.DriveType != DriveType.NoRootDirectory && d.DriveType != DriveType.Ram)
                {
                    driveComboBox.Items.Add(d.Name);
                }
            }
            // Selecting index 0 assumes at least one drive passed the filter above.
            driveComboBox.SelectedIndex = 0;


            tempDirectory = System.IO.Path.GetTempPath();

            try
            {
                string sPath;
                // Naming the folder down to the second gives each session its own folder under the
                // temp path.
                sPath = System.DateTime.Now.ToString("MM_dd_yyyy_HH_mm_ss");

                tempDirectory = tempDirectory + @"/bribetia/" + sPath;
                try
                {
                    if (!Directory.Exists(tempDirectory))
                        Directory.CreateDirectory(tempDirectory);
                    else
                    {
                        // If the folder already exists, it is deleted with all its contents and
                        // recreated, so the session starts empty.
                        Directory.Delete(tempDirectory, true);
                        DirectoryInfo di = Directory.CreateDirectory(tempDirectory);
                    }
                }
                catch { }
                // tempDirectory ends up as the path of a file inside the session folder, even if
                // creating the folder failed.
                tempDirectory += @"/SelfWorks.jpg";



            }
            catch { }
            LoadConfiguration();
            LoadDiskInfos();
            AcceptOnlyValidCertificates();

        }
    }
}
