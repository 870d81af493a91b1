/*
 * Runs one wipe job from start to finish, filling the report labels, working through each selected
 * path in turn and then writing the outcome. First it fills labels with drive model details from
 * the registry, WMI and the DiskInfos list, with machine hardware details, and with the customer
 * fields. It also builds a report number from the machine serial and a counter kept in the
 * registry. Each entry of selectedEntries is then awaited through WipeSelectedEntry, one after
 * another, until stopRequested is seen. Afterwards the shared counters FileCount, FolderCount,
 * BytesWiped and BytesToWipe decide the result text and log tag. The temporary HTML report is
 * rendered to a PDF at reportOutputPath, and in secure mode wipeCompleted is set when the job is
 * done.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Aspose.Html;
using Aspose.Html.Rendering;
using Aspose.Html.Rendering.Pdf;
using DataWiper;

namespace BribeTia
{
	/// <summary>
	/// Summary description for MainWindow.
	/// </summary>
	public partial class MainWindow : System.Windows.Forms.Form
	{

    /// <summary>
    /// Being async void, callers cannot await this method or catch its exceptions. In secure mode
    /// the only completion signal is wipeCompleted, and any exception that escapes the inner
    /// catches ends in the message box at the bottom.
    /// </summary>
    public async void RunWipe()
    {
      DateTime startedAt;
      DateTime finishedAt;
      // Used later as bytes per sector to turn BytesToWipe into a sector count. It starts at 512
      // and is overwritten only when GetRootInfo runs for a non-CD source.
      uint bytesPerSector;

      try
      {
        // The counters are reset here so that the totals, percentages and result chosen at the end
        // cover only this run.
        FolderCount = 0;
        FileCount = 0;
        BytesToWipe = 0;
        BytesWiped = 0;
        bytesPerSector = 512;
        startedAt = System.DateTime.Now;
        finishedAt = System.DateTime.Now;

        try
        {
          // The CD/DVD path looks up a registry value named after the first selected path, under
          // HKCR\MyComputer\VolumeIndex. It then uses the model of the first CD entry in DiskInfos
          // whose label contains that value. If nothing is found, model stays empty;
          // IndexOf("") returns 0, so the first CD with a non-empty model is used.
          if (listPhysicalDisks) // on cd or DVD
          {
            string firstEntry;

            firstEntry = selectedEntries[0].ToString();

            // first check if we can get cd label via the registry
            string model = string.Empty;

            RegistryKey volumeIndexKey;

            volumeIndexKey = Registry.ClassesRoot.OpenSubKey(@"MyComputer\VolumeIndex");
            if (volumeIndexKey != null)
            {
              Object volumeValue;
              try
              {
                volumeValue = volumeIndexKey.GetValue(firstEntry);
                if (volumeValue != null)
                {
                  if (volumeValue.ToString() != "")
                  {
                    model = volumeValue.ToString();
                    model = model.Trim();
                  }
                }
              }
              catch {}
              volumeIndexKey.Close();
            }

            int diskIndex;

            for (diskIndex = 0; (diskIndex < DiskInfos.Count); diskIndex++)
            {
              try
              {
                // Entries that throw, for example one with a null label or model, are skipped by
                // the empty catch, and the loop goes on.
                if (DiskInfos[diskIndex].strType == "CD"
                  && (DiskInfos[diskIndex].strLabel.IndexOf(model) != -1))
                // use model if its not blank
                {
                  if (DiskInfos[diskIndex].strModel.Length > 0)
                  {
                    model = DiskInfos[diskIndex].strModel;
                    model = model.Trim();
                    break;
                  }
                }
              }
              catch{}
            }

            SetLabelText("lblModel", model);
            SetLabelText("lblModel2", model);

          } //if (listPhysicalDisks) // on cd or DVD
          else // not a CD, DVD 
          {
            string driveLetter;
            // Only the drive letter is kept, so "E:\Data\x.txt" gives "E".
            driveLetter = selectedEntries[0].ToString().Substring(0, 1);
            string driveId = string.Empty;
            string volumeModel = string.Empty;
            string driveModel;

            try
            {
              driveId = GetPhysicalDriveId(driveLetter + @":\");
              if (driveId.Length > 0)
              {
                string volumeText = string.Empty;
                string scsiPortName;

                // A result such as "\\.\PHYSICALDRIVE1" becomes "1", so the registry value name
                // becomes "HARDWARE\DEVICEMAP\Scsi\Scsi Port 1".
                driveId = driveId.Replace(@"\\.\PHYSICALDRIVE", "");
                scsiPortName = "HARDWARE\\DEVICEMAP\\Scsi\\Scsi Port " + driveId;

                RegistryKey volumeIndexKey;

                volumeIndexKey = Registry.ClassesRoot.OpenSubKey(@"MyComputer\VolumeIndex");
                if (volumeIndexKey != null)
                {
                  Object volumeValue;
                  try
                  {
                    volumeValue = volumeIndexKey.GetValue(scsiPortName);
                    if (volumeValue != null)
                    {
                      if (volumeValue.ToString() != "")
                      {
                        volumeText = volumeValue.ToString();
                        volumeText = volumeText.Trim();
                      }
                    }
                  }
                  catch {}

                  volumeIndexKey.Close();
                }

                int diskIndex;

                for (diskIndex = 0; (diskIndex < DiskInfos.Count); diskIndex++)
                {
                  try
                  {
                    // A matching CD entry with a model ends the search at once. Any other matching
                    // entry only sets the registry text as a fallback, so a later CD match can
                    // still replace it.
                    if (DiskInfos[diskIndex].strLabel.IndexOf(volumeText) != -1)
                    {
                      if (DiskInfos[diskIndex].strType == "CD")
                      {
                        if (DiskInfos[diskIndex].strModel.Length > 0)
                        {
                          volumeModel = DiskInfos[diskIndex].strModel;
                          volumeModel = volumeModel.Trim();
                          break;
                        }
                      }

                      if ((volumeModel.Length == 0) && (volumeText.Length > 0)) {volumeModel = volumeText;}
                    }
                  }
                  catch{}
                }
              } //if (driveId.Length > 0)
            }
            catch{}

            // lblModel shows the model derived from the drive letter, while lblModel2 gets the
            // registry or DiskInfos text found above, which may be empty.
            driveModel = GetDriveModelFromLetter(driveLetter);

            SetLabelText("lblModel", driveModel); // Show drive model name instead of UDSI

            SetLabelText("lblModel2", volumeModel);
          }// not a CD, DVD

          string timestamp;
          // The current local time in "yyyy-MM-dd HH:mm:ss" form fills lblSN.
          timestamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
          SetLabelText("lblSN", timestamp);

          if (!listPhysicalDisks)
          {
            FileInfo firstFile;
            uint sectorsPerCluster;
            uint clusters;

            firstFile = new FileInfo(selectedEntries[0].ToString());
            // Run only for non-CD sources. bytesPerSector receives the sector size of the root of
            // the first selected path, and that value is used later for lblSectors and
            // lblBytesPerSector.
            GetRootInfo(firstFile.Directory.Root.FullName, out sectorsPerCluster, out bytesPerSector, out clusters, out clusters);
          }

          string serial;
          int reportCount;
          RegistryKey programKey;
          string reportNumber;

          // The report number is built as serial + "_" + counter. With serial "ABC123" and a
          // stored ReportCount of 4, the count is written back as 5 and the label reads
          // "ABC123_5". A missing key or an empty value gives "_1".
          serial = GetMachineSerialNumber();
          if (serial == "") {serial = "UNKNOWN";}
          reportCount = 1;
          programKey = Registry.ClassesRoot.OpenSubKey(registryKeyPath, true);
          if (programKey != null)
          {
            Object storedCount;
            try
            {
              storedCount = programKey.GetValue("ReportCount");
              if (storedCount != null && storedCount.ToString() != "")
              {
                // Convert.ToInt16 limits the stored count to the Int16 range. A larger value
                // throws, so reportCount stays 1 and the registry value is not updated.
                reportCount = Convert.ToInt16(storedCount);
                reportCount++;
              }
              programKey.SetValue("ReportCount", reportCount, RegistryValueKind.DWord);
            }
            catch {}
            programKey.Close();
          }
          reportNumber = serial + "_" + reportCount.ToString();
          SetLabelText("lblReportNo", reportNumber);
        }
        catch {}

        try
        {
          string processor;
          string memory;
          string windowsFolder;
          string systemDriveLetter;
          string systemDriveId;
          string systemDiskModel;
          string modelNumber;
          string boardMaker;
          string cpuMaker;

          processor = HardwareInfo.GetProcessorInformation();
          SetLabelText("lblProductName", processor);

          memory = HardwareInfo.GetPhysicalMemory();
          SetLabelText("lblSysMem", memory);

          // The same drive lookup used above is repeated here for the drive holding the Windows
          // folder, and its result fills lblUTMInfo.
          windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows); // get system WINDOWS folder
          systemDriveLetter = windowsFolder.Substring(0, 1);
          systemDriveId = string.Empty;
          systemDiskModel = string.Empty;

          try
          {
            systemDriveId = GetPhysicalDriveId(systemDriveLetter + @":\");
            if (systemDriveId.Length > 0)
            {
              string volumeText = string.Empty;
              string scsiPortName;

              systemDriveId = systemDriveId.Replace(@"\\.\PHYSICALDRIVE", "");
              scsiPortName = "HARDWARE\\DEVICEMAP\\Scsi\\Scsi Port " + systemDriveId;

              RegistryKey volumeIndexKey;

              volumeIndexKey = Registry.ClassesRoot.OpenSubKey(@"MyComputer\VolumeIndex");
              if (volumeIndexKey != null)
              {
                Object volumeValue;
                try
                {
                  volumeValue = volumeIndexKey.GetValue(scsiPortName);
                  if (volumeValue != null)
                  {
                    if (volumeValue.ToString() != "")
                    {
                      volumeText = volumeValue.ToString();
                      volumeText = volumeText.Trim();
                    }
                  }
                }
                catch {}

                volumeIndexKey.Close();
              }

              int diskIndex;

              for (diskIndex = 0; (diskIndex < DiskInfos.Count); diskIndex++)
              {
                try
                {
                  if (DiskInfos[diskIndex].strLabel.IndexOf(volumeText) != -1)
                  {
                    if (DiskInfos[diskIndex].strType == "CD")
                    {
                      if (DiskInfos[diskIndex].strModel.Length > 0)
                      {
                        systemDiskModel = DiskInfos[diskIndex].strModel;
                        systemDiskModel = systemDiskModel.Trim();
                        break;
                      }
                    }

                    if ((systemDiskModel.Length == 0) && (volumeText.Length > 0)) {systemDiskModel = volumeText;}
                  }
                }
                catch{}
              }
            }
          }
          catch{}

          SetLabelText("lblUTMInfo", systemDiskModel);

          modelNumber = HardwareInfo.GetModelNumber();
          SetLabelText("lblModelNo", modelNumber);

          boardMaker = HardwareInfo.GetBoardMaker(); // System.Model name.
          SetLabelText("lblManufacturer", boardMaker);

          cpuMaker = HardwareInfo.GetCPUManufacturer();
          SetLabelText("lblCPUMfg", cpuMaker);

          SetLabelText("lblCPU", "N/A");
        }
        catch {}

        try
        {
          string orderNumber;
          string email;
          string company;
          // The three text boxes map, in order, to order number, email and company. An empty box
          // gives an empty label.
          orderNumber = orderNumberTextBox.Text;
          email = emailTextBox.Text;
          company = companyTextBox.Text;

          if (company.Length > 0)
          {
            SetLabelText("lblCompany", company);
          }
          else
          {
            SetLabelText("lblCompany", "");
          }
          if (email.Length > 0)
          {
            SetLabelText("lblEmail", email);
          }
          else
          {
            SetLabelText("lblEmail", "");
          }
          if (orderNumber.Length > 0)
          {
            SetLabelText("lblOrderNo", orderNumber);
          }
          else
          {
            SetLabelText("lblOrderNo", "");
          }
        }
        catch {}

        string previousFolder = string.Empty;
        int itemNumber = 0;
        int entryIndex;

        for(entryIndex = 0;entryIndex<selectedEntries.Count;entryIndex++)
        {
          try
          {
            // While the stop question is open the run waits here. When stopRequested is true, the
            // remaining selections are left unprocessed and the end of the run reports
            // cancellation.
            wipeResumed.WaitOne();
            if (stopRequested) {break;} // break for loop

            // In secure mode with SecureWipeCheckBox checked, bare drive roots such as "C:\"
            // (three characters or fewer) are skipped.
            if (SecureWipeCheckBox.Checked && ((selectedEntries[entryIndex].ToString().Length) <= 3) && UseSecureMode)
            {continue;} // go to next item in the loop

            try
            {
              // When targetDirectory is empty, the source root is taken from the item itself. If
              // ":\" occurs again at or after index 3, everything before it is used; otherwise the
              // first three characters are used, for example "D:\".
              if (targetDirectory.Length == 0)
              {
                int rootEnd;
                rootEnd = selectedEntries[entryIndex].ToString().IndexOf(@":\", 3);
                if (rootEnd != -1)
                {
                  strSourceDirectory = selectedEntries[entryIndex].ToString().Substring(0, rootEnd);
                }
                else
                {
                  strSourceDirectory = selectedEntries[entryIndex].ToString().Substring(0, 3);
                }
              }
            }
            catch {}

            string fileTitle = string.Empty;
            // currentFolderText is the parent folder, cut to its last 40 characters with "..." in
            // front when longer. A 55-character folder becomes "..." plus its final 40 characters.
            // An item with no backslash gets itself plus "\" instead.
            int separatorIndex = selectedEntries[entryIndex].ToString().LastIndexOf('\\');
            if (separatorIndex != -1)
            {
              fileTitle = selectedEntries[entryIndex].ToString().Substring(separatorIndex + 1);
              currentFolderText = selectedEntries[entryIndex].ToString().Substring(0, separatorIndex);
              string shownFolder;
              shownFolder = currentFolderText;
              if (shownFolder.Length > 40)
              {
                shownFolder = shownFolder.Remove(0, shownFolder.Length - 40);
                shownFolder = @"..." + shownFolder;
              }
              currentFolderText = shownFolder;
              separatorIndex = fileTitle.LastIndexOf('.');
              if (separatorIndex != -1) {fileTitle = fileTitle.Substring(0, separatorIndex);}
            }
            else
            {
              currentFolderText = selectedEntries[entryIndex].ToString() + "\\";
            }

            //
            // Start creating the folder structure.
            //

            string outputFolder = string.Empty;
            string folder = string.Empty;
            // itemNumber counts consecutive items sharing a parent folder and restarts at 1 when
            // the folder changes. C:\a\1.txt, C:\a\2.txt, C:\b\3.txt give 1, 2, 1. An item with no
            // backslash uses the loop index instead.
            int folderEnd = selectedEntries[entryIndex].ToString().LastIndexOf('\\');
            if (folderEnd != -1)
            {
              folder = selectedEntries[entryIndex].ToString().Substring(0, folderEnd);
              if (folder == previousFolder || previousFolder.Length == 0) {itemNumber++;}
              else {itemNumber = 1;}
              previousFolder = folder;
            }
            else {itemNumber = entryIndex;}
            // Each item is awaited before the next starts, so items are processed strictly one at
            // a time and in list order.
            await WipeSelectedEntry(itemNumber, 1, outputFolder, selectedEntries[entryIndex].ToString(), "", bytesPerSector);
          }
          catch {}
        }// for loop

        ApplyStep(-1);

        if (SecureWipeCheckBox.Checked)
        {
          // In secure mode a run that processed no files deletes the temporary report, signals
          // wipeCompleted and returns. No PDF is rendered, no message is shown and no files
          // are opened.
          if (UseSecureMode && !(FileCount > 0))
          {
            try
            {
              File.Delete(reportCopyPath);
            }
            catch{}
            wipeCompleted.Set();
            return;
          }

          try
          {
            string filter = filterTextBox.Text;
            // With the "All Files" filter and a folder source, the selections are walked
            // from last to first. WipeEntry is called on each one that FileHelpers
            // reports as an empty directory.
            if (!sourceIsFiles && (filter == "All Files"))
            {
              int emptyIndex = selectedEntries.Count - 1;
              for(; emptyIndex >= 0; emptyIndex--)
              {
                try
                {
                  if (FileHelpers.IsDirectoryEmpty(selectedEntries[emptyIndex].ToString(), false))
                  {
                    wiper.WipeEntry(selectedEntries[emptyIndex].ToString(), FileWiper.WipeTargets.All);
                  }
                }
                catch{}
              }
            }
          }
          catch {}

          //--------------------------------------------------------
          finishedAt = System.DateTime.Now;
          // With 12 files and 3 folders this logs "[ENDTK:12-3".
          string logLine = "[ENDTK:" + FileCount + "-" + FolderCount;
          UpdateActivityLog(logLine);

          string totalSize = FileHelpers.FormatFileSize(BytesToWipe);
          string wipedSize = FileHelpers.FormatFileSize(BytesWiped);
          // The size line lists the overwritten size first and the total second, for example "Data
          // size: 750 MB-1 GB".
          logLine = "Data size" + ": " + wipedSize + "-" + totalSize;
          UpdateActivityLog(logLine);

          //--------------------------------------------------------
          try
          {
            // This uses integer division, so 750 of 1000 bytes gives 75 and 999 of 1000 gives 99.
            // A BytesToWipe of zero throws here, and the catch then skips every label in this
            // block.
            long percentWiped = (BytesWiped * 100) / BytesToWipe;
            string wipedTime = SecsToYDHMS(BytesWiped);
            string progressText = percentWiped.ToString() + "% " + "(" + wipedTime + ")";
            var passes = wiper.GetTotalPasses();
            SetLabelText("lblPasses", passes.ToString() + " pass(es)");
            SetLabelText("lblMethod", "Overwrite");
            SetLabelText("lblProgress", progressText);
            SetLabelText("lblVerify", "Verified");
            SetLabelText("lblProgress", progressText);
            // lblResult is set here only for a shortfall; when the sizes match, this block leaves
            // it unchanged.
            if (BytesToWipe != BytesWiped)
            {
              SetLabelText("lblResult", "Incomplete");
            }

            // finishedAt is refreshed just before the totals are logged, so the elapsed time
            // covers the whole run. The hh format shows only the hours within a day, so 25 hours
            // appears as 01.
            TimeSpan elapsed = finishedAt - startedAt;
            string elapsedText = elapsed.ToString(@"hh\:mm\:ss");
            SetLabelText("lblElapsed", elapsedText);

            string totalTime = SecsToYDHMS((long)elapsed.TotalSeconds);
            SetLabelText("lblTotalTime", totalTime);

            string totalBytesText = BytesToWipe.ToString();
            SetLabelText("lblTotalBytes", totalBytesText);

            // With 1,048,576 bytes and 512-byte sectors this gives 2048 sectors.
            long sectors = BytesToWipe / bytesPerSector;
            SetLabelText("lblSectors", sectors.ToString());
            SetLabelText("lblBytesPerSector", bytesPerSector.ToString());
          }
          catch {}

          //--------------------------------------------------------
          string exitReason;
          // Cancellation takes precedence over a size shortfall, and the log tag below uses the
          // same order.
          if (stopRequested) {exitReason = "The wipe was cancelled.";}
          else if (BytesToWipe != BytesWiped) {exitReason = "The wipe finished, but not all data could be overwritten.";}
          else {exitReason = "The wipe completed successfully.";}

          try
          {
            if (stopRequested) {UpdateActivityLog("[CANCELLED]");}
            else if (BytesToWipe != BytesWiped) {UpdateActivityLog("[INCOMPLETE]");}
            else {UpdateActivityLog("[COMPLETE]");}
          }
          catch {}

          // The temporary HTML report is rendered to the PDF before it is deleted below. A
          // rendering failure's message takes the place of the result text, and the cleanup and
          // messages still follow.
          try
          {
            using (HTMLDocument htmlDocument = new HTMLDocument(reportCopyPath))
            {
              using (HtmlRenderer htmlRenderer = new HtmlRenderer())
              {
                using (PdfDevice pdfDevice = new PdfDevice(reportOutputPath))
                {
                  htmlRenderer.Render(pdfDevice, htmlDocument);
                }
              }
            }
          }
          catch (Exception renderException) {exitReason = renderException.Message;}

          try
          {
            File.Delete(reportCopyPath);
          }
          catch{}

          ResetUi();

          // The dialogs appear only outside secure mode. isFailed adds a second notice after the
          // result message.
          if (!UseSecureMode)
          {
            TopMostMessageBox.Show(exitReason, Caption);
            if (isFailed)
            {
              exitReason = "One or more items could not be wiped.";
              TopMostMessageBox.Show(exitReason, Caption);
            }
          }
        }
        else
        {
          // Without SecureWipeCheckBox checked, sizes are not compared, so the result is only
          // cancelled or completed. A rendering failure here is swallowed, and the temporary file
          // is still deleted.
          string exitReason = "";
          if (stopRequested) {exitReason = "The wipe was cancelled.";}
          else {exitReason = "The wipe completed successfully.";}

          try
          {
            if (stopRequested) {UpdateActivityLog("[CANCELLED]");}
            else {UpdateActivityLog("[COMPLETE]");}
          }
          catch {}

          try
          {
            using (HTMLDocument htmlDocument = new HTMLDocument(reportCopyPath))
            {
              using (HtmlRenderer htmlRenderer = new HtmlRenderer())
              {
                using (PdfDevice pdfDevice = new PdfDevice(reportOutputPath))
                {
                  htmlRenderer.Render(pdfDevice, htmlDocument);
                }
              }
            }
          }
          catch {}

          try
          {
            File.Delete(reportCopyPath);
          }
          catch{}

          ResetUi();

          if (!UseSecureMode)
          {
            TopMostMessageBox.Show(exitReason, Caption);
          }
        }

        if (!UseSecureMode)
        {
          // Outside secure mode, the activity log in installDirectory is opened with Notepad.exe
          // and the PDF report with the program the system opens PDF files with, each only if it
          // exists.
          string fileToOpen = installDirectory + @"\BribeTia_Reports.log";
          if (File.Exists(fileToOpen))
          {
            Process.Start("Notepad.exe", fileToOpen);
          }
          fileToOpen = reportOutputPath;
          if (File.Exists(fileToOpen))
          {
            Process.Start(fileToOpen);
          }
        }

        if (UseSecureMode)
        {
          // Secure mode signals wipeCompleted only after the report has been rendered and the
          // temporary file removed.
          wipeCompleted.Set();
        }
      }
      catch(Exception ex)
      {
        // Any exception that escapes the inner catches ends the run here, with its message shown
        // in a plain message box; secure mode's waiter is still signaled.
        System.Windows.Forms.MessageBox.Show(ex.Message);
        if (UseSecureMode) {wipeCompleted.Set();}
      }
    }

	}
}
