/*
 * The main window's shared state and the work behind the wizard's steps: the constructor, the
 * fields and delegates the step handlers share, the saved settings, the disk and hardware lookups
 * for the report, the tree of the source folder, the list of targets on the confirm step and the
 * wipe of one selected entry, with the report and activity log it writes. The native BitLib.dll
 * does the writes to a whole device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using DataWiper;

namespace BribeTia
{
    public partial class MainWindow : Form
    {
        public MainWindow()
        {
            InitializeComponent();
            // The folder box follows the setting that a dropped folder writes.
            Properties.Settings.Default.PropertyChanged += (sender, e) => pathTextBox.Text = Properties.Settings.Default.last_used_directory;
            wizardStep = 1;
        }

        /// <summary>
        /// Delegates that re-send a call to the UI thread with the same arguments.
        /// </summary>
        private delegate void StepHandler(int step);
        private delegate void ProgressDelegate(int percent);
        private delegate void StatusDelegate(string text);
        private delegate void ResultDelegate(string folder, string size, string finalMessage);
        private delegate void SizeDelegate(string folder, long completedBytes);
        private delegate void SourcePathDelegate(string path);
        private delegate void ResetDelegate();

        /// <summary>
        /// The selected entries (files, folders or one drive) in wipe order, and their first
        /// folders below the source directory.
        /// </summary>
        private ArrayList selectedEntries = new ArrayList();
        private List<string> topLevelFolders = new List<string>();
        private List<string> ListSelectedPath = new List<string>();
        private string strSourceDirectory = "";
        private string currentSourceDirectory = "";
        private string targetDirectory = "";
        private string tempDirectory = "";
        private string selectedDriveText = "";
        private string selectedDriveLetter = "";
        private string reportStartTime = "";
        private string currentFolderText = "";
        private string OutputBase = "(No Method Selected)";
        private string SelectedFolder = "";
        private string StatusMessage = "";
        /// <summary>
        /// The program's key under HKEY_CLASSES_ROOT: saved pass count, customer details and the
        /// report counter.
        /// </summary>
        private string registryKeyPath = "BribeTia";
        /// <summary>
        /// The HTML report copy that SetLabelText fills, and the PDF rendered from it.
        /// </summary>
        private string reportCopyPath = "";
        private string reportOutputPath = "";
        private string Caption = "BribeTia";
        private string installDirectory = AppDomain.CurrentDomain.BaseDirectory;
        private bool sourceIsFiles = false;
        /// <summary>
        /// True once the user has asked to stop the running wipe.
        /// </summary>
        private bool stopRequested = false;
        private bool isFailed = false;
        private bool UseSecureMode = false;
        private bool wipeEntireDisk = false;
        private bool treeLoaded = false;
        private bool runProcess = false;
        /// <summary>
        /// Counters of the running wipe: files wiped, folders removed, bytes overwritten, bytes to
        /// overwrite, and the size of a drive or disk run.
        /// </summary>
        private long FileCount = 0;
        private long FolderCount = 0;
        private long BytesWiped = 0;
        private long BytesToWipe = 0;
        private long TotalBytes = 0;
        private int ModeIndex = 0;
        private int WipeMethodIndex = -1;
        private int savedWidth, savedHeight, buttonWidth, buttonHeight;
        private TreeNode RootNode;
        private List<DiskInfo> DiskInfos = new List<DiskInfo>();
        private FileWiper wiper = new FileWiper();
        private Thread wipeThread;
        /// <summary>
        /// Set by RunWipe in secure mode when the run is over.
        /// </summary>
        private AutoResetEvent wipeCompleted = new AutoResetEvent(false);
        /// <summary>
        /// Reset while the stop question is open: the wipe waits on it before each entry, file and
        /// free-space block.
        /// </summary>
        private ManualResetEvent wipeResumed = new ManualResetEvent(true);

        /// <summary>
        /// Native export that overwrites size bytes of the drive, one sector at a time, with the
        /// buffer repeated; 0 means failure.
        /// </summary>
        [DllImport("BitLib.dll", EntryPoint = "writePhysicalDisk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int WritePhysicalDisk(string drive, long size, int bytesPerSector, byte[] buffer, int bufferLength);

        public static int WritePhysicalDisk(string drive, long size, int bytesPerSector, byte[] buffer)
        {
            return WritePhysicalDisk(drive, size, bytesPerSector, buffer, buffer.Length);
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool GetDiskFreeSpace(string rootPathName, out uint sectorsPerCluster, out uint bytesPerSector, out uint numberOfFreeClusters, out uint totalNumberOfClusters);

        /// <summary>
        /// Cluster and sector sizes of the volume with that root. Where the Windows call is missing
        /// or fails, bytes per sector is 512, the rest 0, and the result "".
        /// </summary>
        private string GetRootInfo(string root, out uint sectorsPerCluster, out uint bytesPerSector, out uint freeClusters, out uint totalClusters)
        {
            try
            {
                if (GetDiskFreeSpace(root, out sectorsPerCluster, out bytesPerSector, out freeClusters, out totalClusters))
                    return root;
            }
            catch (Exception) { }
            sectorsPerCluster = 0;
            bytesPerSector = 512;
            freeClusters = 0;
            totalClusters = 0;
            return "";
        }

        /// <summary>
        /// Opens, creating it, the program's key and restores the saved pass count, the save boxes
        /// and the customer details.
        /// </summary>
        private void LoadConfiguration()
        {
            try
            {
                RegistryKey key = Registry.ClassesRoot.CreateSubKey(registryKeyPath);
                RadioButton[] passRadios = { PassRadio1, PassRadio2, PassRadio3, PassRadio4, PassRadio5, PassRadio6, PassRadio7, PassRadio8, PassRadio9, PassRadio10, PassRadio11, PassRadio12, PassRadio13, PassRadio14, PassRadio15, PassRadio16, PassRadio17, PassRadio18, PassRadio19 };
                object passes = key.GetValue(StringTable.Get(7236));
                if (passes is int && (int)passes >= 1 && (int)passes <= passRadios.Length)
                    passRadios[(int)passes - 1].Checked = true;
                if (key.GetValue(StringTable.Get(7208)) != null)
                {
                    savePassesCheckBox.Checked = true;
                    saveSettingsCheckBox.Checked = true;
                }
                orderNumberTextBox.Text = key.GetValue(StringTable.Get(6151), "").ToString();
                emailTextBox.Text = key.GetValue(StringTable.Get(6158), "").ToString();
                companyTextBox.Text = key.GetValue(StringTable.Get(6165), "").ToString();
                key.Close();
            }
            catch { }
        }

        /// <summary>
        /// One entry for each ready drive, for the report's model lookups.
        /// </summary>
        private void LoadDiskInfos()
        {
            DiskInfos.Clear();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                try
                {
                    if (!drive.IsReady) continue;
                    DiskInfo info = new DiskInfo();
                    info.strType = drive.DriveType == DriveType.CDRom ? "CD" : drive.DriveType.ToString();
                    info.strLabel = drive.Name + " " + drive.VolumeLabel;
                    info.strModel = GetDriveModelFromLetter(drive.Name.Substring(0, 1));
                    DiskInfos.Add(info);
                }
                catch { }
            }
        }

        /// <summary>
        /// The \\.\PHYSICALDRIVEn id of the disk that holds the drive with that root.
        /// </summary>
        private string GetPhysicalDriveId(string root)
        {
            return GetDiskProperty(root, "DeviceID");
        }

        private string GetSystemPhysicalDriveId()
        {
            return GetPhysicalDriveId(Environment.GetFolderPath(Environment.SpecialFolder.System));
        }

        private string GetDriveModelFromLetter(string letter)
        {
            return GetDiskProperty(letter, "Model");
        }

        private string GetMachineSerialNumber()
        {
            return HardwareInfo.Query("Win32_BIOS", "SerialNumber");
        }

        /// <summary>
        /// A property of the disk drive holding the drive whose letter starts path, found through
        /// its partition; "" where WMI or the value is missing.
        /// </summary>
        private static string GetDiskProperty(string path, string property)
        {
            try
            {
                string drive = path.Substring(0, 1) + ":";
                using (ManagementObjectSearcher partitions = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_LogicalDisk.DeviceID='" + drive + "'} WHERE AssocClass = Win32_LogicalDiskToPartition"))
                    foreach (ManagementBaseObject partition in partitions.Get())
                        using (ManagementObjectSearcher disks = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition"))
                            foreach (ManagementBaseObject disk in disks.Get())
                                if (disk[property] != null) return disk[property].ToString();
            }
            catch (Exception) { }
            return "";
        }

        private void OnTreeLoaderDoWork(object sender, DoWorkEventArgs e)
        {
            PopulateTree();
        }

        /// <summary>
        /// Runs on the UI thread: shows RootNode and puts the source folder's folders and files, at
        /// every depth, in place of the placeholder under the source node.
        /// </summary>
        private void ShowSourceTree()
        {
            DirectoryTree.Nodes.Clear();
            DirectoryTree.Nodes.Add(RootNode);
            foreach (TreeNode source in RootNode.Nodes)
            {
                source.Nodes.Clear();
                AddFolderNodes(source.Nodes, source.Tag.ToString());
            }
            RootNode.Expand();
            treeLoaded = true;
        }

        private void AddFolderNodes(TreeNodeCollection nodes, string folder)
        {
            try
            {
                foreach (string path in Directory.GetDirectories(folder))
                {
                    TreeNode node = nodes.Add(FileHelpers.GetFileName(path));
                    node.Tag = path;
                    AddFolderNodes(node.Nodes, path);
                }
                foreach (string path in Directory.GetFiles(folder))
                    nodes.Add(FileHelpers.GetFileName(path)).Tag = path;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Lists in logBox, once each, what the run will wipe: the drive, each selected file, and
        /// the files of each selected folder that pass the step-3 options. True when anything is
        /// listed.
        /// </summary>
        private bool LoadTargets()
        {
            logBox.Clear();
            HashSet<string> listed = new HashSet<string>();
            foreach (object item in selectedEntries)
            {
                string entry = item.ToString();
                try
                {
                    if (!allDisksCheckBox.Checked && Directory.Exists(entry))
                        foreach (string file in SelectedFiles(entry)) { if (listed.Add(file)) logBox.AppendText(file + Environment.NewLine); }
                    else if (listed.Add(entry))
                        logBox.AppendText(entry + Environment.NewLine);
                }
                catch (Exception) { }
            }
            logBox.Visible = true;
            return logBox.TextLength > 0;
        }

        /// <summary>
        /// The files at any depth of the folder that the step-3 options let through: the name
        /// filter ("All Files" for every file), the last-written dates and the Archive attribute.
        /// </summary>
        private List<string> SelectedFiles(string folder)
        {
            string pattern = filterTextBox.Text == "All Files" ? "*" : filterTextBox.Text;
            List<string> files = new List<string>();
            foreach (string file in Directory.GetFiles(folder, pattern, SearchOption.AllDirectories))
            {
                FileInfo info = new FileInfo(file);
                if (timestampCheckBox.Checked && (info.LastWriteTime < startDatePicker.Value.Date || info.LastWriteTime >= endDatePicker.Value.Date.AddDays(1)))
                    continue;
                if (archiveCheckBox.Checked && (info.Attributes & FileAttributes.Archive) != FileAttributes.Archive)
                    continue;
                files.Add(file);
            }
            return files;
        }

        /// <summary>
        /// Wipes one selected entry on the calling thread. A file is wiped; of a folder, the files
        /// the options select, then its emptied subfolders, deepest first. For a drive or disk the
        /// whole device is overwritten, or, without wipeEntireDisk, its free space.
        /// </summary>
        private Task WipeSelectedEntry(int itemNumber, int depth, string outputFolder, string path, string relativePath, uint bytesPerSector)
        {
            if (stopRequested) return Task.CompletedTask;
            try
            {
                if (allDisksCheckBox.Checked)
                {
                    WipeDrive(path, bytesPerSector);
                }
                else if (File.Exists(path))
                {
                    WipeSelectedFile(path);
                }
                else if (Directory.Exists(path))
                {
                    foreach (string file in SelectedFiles(path))
                    {
                        wipeResumed.WaitOne();
                        if (stopRequested) break;
                        WipeSelectedFile(file);
                    }
                    string[] folders = Directory.GetDirectories(path, "*", SearchOption.AllDirectories);
                    Array.Sort(folders, (a, b) => b.Length.CompareTo(a.Length));
                    foreach (string folder in folders)
                    {
                        if (stopRequested || !FileHelpers.IsDirectoryEmpty(folder, false)) continue;
                        if (wiper.WipeEntry(folder, FileWiper.WipeTargets.All) == FileWiper.WipeResult.Success) FolderCount++;
                        else isFailed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isFailed = true;
                UpdateActivityLog("[FAILED] " + path + ": " + ex.Message);
            }
            SetProgress(selectedEntries.IndexOf(path) + 1);
            ShowResult(path, FileHelpers.FormatFileSize(BytesWiped), stopRequested ? "Cancelled" : "");
            return Task.CompletedTask;
        }

        private void WipeSelectedFile(string file)
        {
            long length = new FileInfo(file).Length;
            BytesToWipe += length;
            ShowFileInfo(file);
            FileWiper.WipeResult result = wiper.WipeFile(file);
            if (result == FileWiper.WipeResult.Success)
            {
                BytesWiped += length;
                FileCount++;
                UpdateActivityLog("[WIPED] " + file);
            }
            else
            {
                isFailed = true;
                UpdateActivityLog("[FAILED] " + file + ": " + result + " " + FileWiper.LastError);
            }
            ShowTotalSize(file, BytesWiped);
        }

        /// <summary>
        /// Overwrites TotalBytes of the device, or fills its free space: a new file there grows one
        /// WipeStream block at a time until TotalBytes are written or the drive is full, is flushed
        /// to the device and is then deleted.
        /// </summary>
        private void WipeDrive(string drive, uint bytesPerSector)
        {
            BytesToWipe += TotalBytes;
            long written = 0;
            if (wipeEntireDisk)
            {
                FileWiper.WipeResult result = wiper.WipeDevice(drive, TotalBytes, (int)bytesPerSector);
                if (result != FileWiper.WipeResult.Success)
                {
                    isFailed = true;
                    UpdateActivityLog("[FAILED] " + drive + ": " + result);
                    return;
                }
                written = TotalBytes;
            }
            else
            {
                ShowTotalSize(drive, -1);
                string fillFile = FileHelpers.GetUniqueFileName(FileHelpers.RemoveTrailingBackslash(drive) + Path.DirectorySeparatorChar, FileHelpers.ScrambleName("freespace"), ".tmp", true);
                FileStream stream = new FileStream(fillFile, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                try
                {
                    while (written < TotalBytes && wipeResumed.WaitOne() && !stopRequested && wiper.WipeStream(ref stream) == FileWiper.WipeResult.Success)
                    {
                        written = Math.Min(stream.Position, TotalBytes);
                        ShowTotalSize(drive, written);
                    }
                }
                finally
                {
                    stream.Flush(true);
                    stream.Close();
                    File.Delete(fillFile);
                }
            }
            BytesWiped += written;
            FileCount++;
            UpdateActivityLog("[WIPED] " + drive + ": " + FileHelpers.FormatFileSize(written));
            ShowTotalSize(drive, BytesWiped);
        }

        /// <summary>
        /// Puts the text, HTML-encoded, into the element with that id in the HTML report copy.
        /// </summary>
        private void SetLabelText(string id, string text)
        {
            string html = File.ReadAllText(reportCopyPath);
            html = Regex.Replace(html, "(<[^>]*\\bid=\"" + Regex.Escape(id) + "\"[^>]*>).*?(</)",
                match => match.Groups[1].Value + WebUtility.HtmlEncode(text) + match.Groups[2].Value, RegexOptions.Singleline);
            File.WriteAllText(reportCopyPath, html);
        }

        /// <summary>
        /// Appends a line to the text report, the file FileWiper logs its passes to.
        /// </summary>
        private void WriteReportLine(string line)
        {
            File.AppendAllText(installDirectory + StringTable.GetString(656), line + Environment.NewLine);
        }

        private void WriteReportValue(string name, string value)
        {
            WriteReportLine(name + ": " + value);
        }

        /// <summary>
        /// Appends a time-stamped line to the activity log that RunWipe opens at the end.
        /// </summary>
        private void UpdateActivityLog(string entry)
        {
            File.AppendAllText(installDirectory + @"\BribeTia_Reports.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + entry + Environment.NewLine);
        }

        /// <summary>
        /// Spells a number of seconds out as years, days, hours, minutes and seconds.
        /// </summary>
        private string SecsToYDHMS(long seconds)
        {
            long years = seconds / 31536000;
            long days = seconds % 31536000 / 86400;
            long hours = seconds % 86400 / 3600;
            long minutes = seconds % 3600 / 60;
            return years + "y " + days + "d " + hours + "h " + minutes + "m " + seconds % 60 + "s";
        }
    }

    /// <summary>
    /// A ready drive as the report sees it: "CD" for optical drives, its name and volume label, and
    /// the model of the disk that holds it.
    /// </summary>
    public class DiskInfo
    {
        public string strType = "";
        public string strLabel = "";
        public string strModel = "";
    }

    internal static class TreeNodeExtensions
    {
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TVM_SETITEM = 0x113F;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref TVITEM lParam);

        /// <summary>
        /// Clears the node's state image, which is its check box; where the tree-view message does
        /// not exist this does nothing.
        /// </summary>
        public static void HideCheckBox(this TreeNode node)
        {
            TVITEM item = new TVITEM();
            item.hItem = node.Handle;
            item.mask = TVIF_STATE;
            item.stateMask = TVIS_STATEIMAGEMASK;
            item.state = 0;
            try
            {
                SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref item);
            }
            catch (Exception) { }
        }
    }
}
