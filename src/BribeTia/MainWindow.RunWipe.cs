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
      DateTime lastCheckedAt;
      // Used later as bytes per sector to turn BytesToWipe into a sector count. It starts at 512
      // and is overwritten only when GetRootInfo runs for a non-CD source.
      uint thirdAwaitTag;

      try
      {
        // The counters are reset here so that the totals, percentages and result chosen at the end
        // cover only this run.
        FolderCount = 0;
        FileCount = 0;
        BytesToWipe = 0;
        BytesWiped = 0;
        thirdAwaitTag = 512;
        startedAt = System.DateTime.Now;
        lastCheckedAt = System.DateTime.Now;

        try
        {
          // The CD/DVD path looks up a registry value named after the first selected path, under
          // HKCR\MyComputer\VolumeIndex. It then uses the model of the first CD entry in DiskInfos
          // whose label contains that value. If nothing is found, directoryPath stays empty;
          // IndexOf("") returns 0, so the first CD with a non-empty model is used.
          if (listPhysicalDisks) // on cd or DVD
          {
            string fileNamePattern;

            fileNamePattern = selectedEntries[0].ToString();

            // first check if we can get cd label via the registry
            string directoryPath = string.Empty;

            RegistryKey subKeyHandle;

            subKeyHandle = Registry.ClassesRoot.OpenSubKey(@"MyComputer\VolumeIndex");
            if (subKeyHandle != null)
            {
              Object registryValue;
              try
              {
                registryValue = subKeyHandle.GetValue(fileNamePattern);
                if (registryValue != null)
                {
                  if (registryValue.ToString() != "")
                  {
                    directoryPath = registryValue.ToString();
                    directoryPath = directoryPath.Trim();
                  }
                }
                registryValue = null;
              }
              catch {}
              subKeyHandle.Close();
            }

            int fileCount;

            for (fileCount = 0; (fileCount < DiskInfos.Count); fileCount++)
            {
              try
              {
                // Entries that throw, for example one with a null label or model, are skipped by
                // the empty catch, and the loop goes on.
                if (DiskInfos[fileCount].strType == "CD"
                  && (DiskInfos[fileCount].strLabel.IndexOf(directoryPath) != -1))
                // use model if its not blank
                {
                  if (DiskInfos[fileCount].strModel.Length > 0)
                  {
                    directoryPath = DiskInfos[fileCount].strModel;
                    directoryPath = directoryPath.Trim();
                    break;
                  }
                }
              }
              catch{}
            }

            SetLabelText("lblModel", directoryPath);
            SetLabelText("lblModel2", directoryPath);

            fileNamePattern = null;
            directoryPath = null;
            subKeyHandle = null;

          } //if (listPhysicalDisks) // on cd or DVD
          else // not a CD, DVD 
          {
            string currentFilePath;
            // Only the drive letter is kept, so "E:\Data\x.txt" gives "E".
            currentFilePath = selectedEntries[0].ToString().Substring(0, 1);
            string overwritePattern = string.Empty;
            string sourceHtmlPath = string.Empty;
            string outputPdfPath;

            try
            {
              overwritePattern = GetPhysicalDriveId(currentFilePath.ToString() + @":\");
              if (overwritePattern.Length > 0)
              {
                string htmlContent = string.Empty;
                string tempFilePath;

                // A result such as "\\.\PHYSICALDRIVE1" becomes "1", so the registry value name
                // becomes "HARDWARE\DEVICEMAP\Scsi\Scsi Port 1".
                overwritePattern = overwritePattern.Replace(@"\\.\PHYSICALDRIVE", "");
                tempFilePath = "HARDWARE\\DEVICEMAP\\Scsi\\Scsi Port " + overwritePattern;

                RegistryKey runKey;

                runKey = Registry.ClassesRoot.OpenSubKey(@"MyComputer\VolumeIndex");
                if (runKey != null)
                {
                  Object enumeratedEntry;
                  try
                  {
                    enumeratedEntry = runKey.GetValue(tempFilePath);
                    if (enumeratedEntry != null)
                    {
                      if (enumeratedEntry.ToString() != "")
                      {
                        htmlContent = enumeratedEntry.ToString();
                        htmlContent = htmlContent.Trim();
                      }
                    }
                    enumeratedEntry = null;
                  }
                  catch {}

                  runKey.Close();
                }

                int entryCount;

                for (entryCount = 0; (entryCount < DiskInfos.Count); entryCount++)
                {
                  try
                  {
                    // A matching CD entry with a model ends the search at once. Any other matching
                    // entry only sets the registry text as a fallback, so a later CD match can
                    // still replace it.
                    if (DiskInfos[entryCount].strLabel.IndexOf(htmlContent) != -1)
                    {
                      if (DiskInfos[entryCount].strType == "CD")
                      {
                        if (DiskInfos[entryCount].strModel.Length > 0)
                        {
                          sourceHtmlPath = DiskInfos[entryCount].strModel;
                          sourceHtmlPath = sourceHtmlPath.Trim();
                          break;
                        }
                      }

                      if ((sourceHtmlPath.Length == 0) && (htmlContent.Length > 0)) {sourceHtmlPath = htmlContent;}
                    }
                  }
                  catch{}
                }
                htmlContent = null;
                tempFilePath = null;
                runKey = null;
              } //if (overwritePattern.Length > 0)
            }
            catch{}

            // lblModel shows the model derived from the drive letter, while lblModel2 gets the
            // registry or DiskInfos text found above, which may be empty.
            outputPdfPath = GetDriveModelFromLetter(currentFilePath);

            SetLabelText("lblModel", outputPdfPath); // Show drive model name instead of UDSI

            SetLabelText("lblModel2", sourceHtmlPath);

            currentFilePath = null;
            overwritePattern = null;
            sourceHtmlPath = null;
            outputPdfPath = null;
          }// not a CD, DVD

          string subKeyName;
          // The current local time in "yyyy-MM-dd HH:mm:ss" form fills lblSN.
          subKeyName = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
          SetLabelText("lblSN", subKeyName);

          if (!listPhysicalDisks)
          {
            FileInfo targetFile;
            string bytesWritten;
            uint secondAwaitTag;
            uint firstAwaitTag;

            targetFile = new FileInfo(selectedEntries[0].ToString());
            // Run only for non-CD sources. thirdAwaitTag receives the sector size of the root of
            // the first selected path, and that value is used later for lblSectors and
            // lblBytesPerSector.
            bytesWritten = GetRootInfo(targetFile.Directory.Root.FullName, out secondAwaitTag, out thirdAwaitTag, out firstAwaitTag, out firstAwaitTag);
            targetFile = null;
          }

          string valueName;
          int keyIndex;
          RegistryKey hiveKey;
          string tempFolderPath;

          // The report number is built as serial + "_" + counter. With serial "ABC123" and a
          // stored ReportCount of 4, the count is written back as 5 and the label reads
          // "ABC123_5". A missing key or an empty value gives "_1".
          valueName = GetMachineSerialNumber();
          if (valueName == "") {valueName = "UNKNOWN";}
          keyIndex = 1;
          hiveKey = Registry.ClassesRoot.OpenSubKey(registryKeyPath, true);
          if (hiveKey != null)
          {
            Object pendingResult;
            try
            {
              pendingResult = hiveKey.GetValue("ReportCount");
              if (pendingResult != null && pendingResult.ToString() != "")
              {
                // Convert.ToInt16 limits the stored count to the Int16 range. A larger value
                // throws, so keyIndex stays 1 and the registry value is not updated.
                keyIndex = Convert.ToInt16(pendingResult);
                keyIndex++;
              }
              hiveKey.SetValue("ReportCount", keyIndex, RegistryValueKind.DWord);
              pendingResult = null;
            }
            catch {}
            hiveKey.Close();
          }
          tempFolderPath = valueName + "_" + keyIndex.ToString();
          SetLabelText("lblReportNo", tempFolderPath);

          subKeyName = null;
          valueName = null;
          hiveKey = null;
          tempFolderPath = null;
        }
        catch {}

        try
        {
          string errorMessage;
          string wipeLogPath;
          string volumeRoot;
          string randomFileName;
          string documentTitle;
          string fileSuffix;
          string backupPath;
          string statusText;
          string cacheFolderPath;

          errorMessage = HardwareInfo.GetProcessorInformation();
          SetLabelText("lblProductName", errorMessage);

          wipeLogPath = HardwareInfo.GetPhysicalMemory();
          SetLabelText("lblSysMem", wipeLogPath);

          // The same drive lookup used above is repeated here for the drive holding the Windows
          // folder, and its result fills lblUTMInfo.
          volumeRoot = Environment.GetFolderPath(Environment.SpecialFolder.Windows); // get system WINDOWS folder
          randomFileName = volumeRoot.Substring(0, 1);
          documentTitle = string.Empty;
          fileSuffix = string.Empty;

          try
          {
            documentTitle = GetPhysicalDriveId(randomFileName.ToString() + @":\");
            if (documentTitle.Length > 0)
            {
              string historyPath = string.Empty;
              string recentDocsPath;

              documentTitle = documentTitle.Replace(@"\\.\PHYSICALDRIVE", "");
              recentDocsPath = "HARDWARE\\DEVICEMAP\\Scsi\\Scsi Port " + documentTitle;

              RegistryKey mruKey;

              mruKey = Registry.ClassesRoot.OpenSubKey(@"MyComputer\VolumeIndex");
              if (mruKey != null)
              {
                Object mruValue;
                try
                {
                  mruValue = mruKey.GetValue(recentDocsPath);
                  if (mruValue != null)
                  {
                    if (mruValue.ToString() != "")
                    {
                      historyPath = mruValue.ToString();
                      historyPath = historyPath.Trim();
                    }
                  }
                  mruValue = null;
                }
                catch {}

                mruKey.Close();
              }

              int mruIndex;

              for (mruIndex = 0; (mruIndex < DiskInfos.Count); mruIndex++)
              {
                try
                {
                  if (DiskInfos[mruIndex].strLabel.IndexOf(historyPath) != -1)
                  {
                    if (DiskInfos[mruIndex].strType == "CD")
                    {
                      if (DiskInfos[mruIndex].strModel.Length > 0)
                      {
                        fileSuffix = DiskInfos[mruIndex].strModel;
                        fileSuffix = fileSuffix.Trim();
                        break;
                      }
                    }

                    if ((fileSuffix.Length == 0) && (historyPath.Length > 0)) {fileSuffix = historyPath;}
                  }
                }
                catch{}
              }

              historyPath = null;
              recentDocsPath = null;
              mruKey = null;
            }
          }
          catch{}

          SetLabelText("lblUTMInfo", fileSuffix);

          backupPath = HardwareInfo.GetModelNumber();
          SetLabelText("lblModelNo", backupPath);

          statusText = HardwareInfo.GetBoardMaker(); // System.Model name.
          SetLabelText("lblManufacturer", statusText);

          cacheFolderPath = HardwareInfo.GetCPUManufacturer();
          SetLabelText("lblCPUMfg", cacheFolderPath);

          SetLabelText("lblCPU", "N/A");

          errorMessage = null;
          wipeLogPath = null;
          volumeRoot = null;
          randomFileName = null;
          documentTitle = null;
          fileSuffix = null;
          backupPath = null;
          statusText = null;
          cacheFolderPath = null;
        }
        catch {}

        try
        {
          string browserProfilePath;
          string cookiesPath;
          string lastRunStamp;
          // The three text boxes map, in order, to order number, email and company. An empty box
          // gives an empty label.
          browserProfilePath = orderNumberTextBox.Text.ToString();
          cookiesPath = emailTextBox.Text.ToString();
          lastRunStamp = companyTextBox.Text.ToString();

          if (lastRunStamp.Length > 0)
          {
            SetLabelText("lblCompany", lastRunStamp);
          }
          else
          {
            SetLabelText("lblCompany", "");
          }
          if (cookiesPath.Length > 0)
          {
            SetLabelText("lblEmail", cookiesPath);
          }
          else
          {
            SetLabelText("lblEmail", "");
          }
          if (browserProfilePath.Length > 0)
          {
            SetLabelText("lblOrderNo", browserProfilePath);
          }
          else
          {
            SetLabelText("lblOrderNo", "");
          }

          browserProfilePath = null;
          cookiesPath = null;
          lastRunStamp = null;
        }
        catch {}

        int retryCount = strSourceDirectory.Length;
        string registryPath = string.Empty;
        int valueIndex = 0;
        int attemptCount;

        for(attemptCount = 0;attemptCount<selectedEntries.Count;attemptCount++)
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
            if (SecureWipeCheckBox.Checked && ((selectedEntries[attemptCount].ToString().Length) <= 3) && UseSecureMode)
            {continue;} // go to next item in the loop

            try
            {
              // When targetDirectory is empty, the source root is taken from the item itself. If
              // ":\" occurs again at or after index 3, everything before it is used; otherwise the
              // first three characters are used, for example "D:\".
              if (targetDirectory.Length == 0)
              {
                int clusterCount;
                clusterCount = selectedEntries[attemptCount].ToString().IndexOf(@":\", 3);
                if (clusterCount != -1)
                {
                  string stepLabel;
                  stepLabel = selectedEntries[attemptCount].ToString().Substring(0, clusterCount);
                  strSourceDirectory = stepLabel;
                  retryCount = strSourceDirectory.Length;
                  stepLabel = null;
                }
                else
                {
                  strSourceDirectory = selectedEntries[attemptCount].ToString().Substring(0, 3);
                  retryCount = strSourceDirectory.Length;
                }
              }
            }
            catch {}

            string logLine = string.Empty;
            // currentFolderText is the parent folder, cut to its last 40 characters with "..." in
            // front when longer. A 55-character folder becomes "..." plus its final 40 characters.
            // An item with no backslash gets itself plus "\" instead.
            int wipePassCount = selectedEntries[attemptCount].ToString().LastIndexOf('\\');
            if (wipePassCount != -1)
            {
              logLine = selectedEntries[attemptCount].ToString().Substring(wipePassCount + 1);
              currentFolderText = selectedEntries[attemptCount].ToString().Substring(0, wipePassCount);
              string previousPath;
              previousPath = currentFolderText;
              if (previousPath.Length > 40)
              {
                previousPath = previousPath.Remove(0, previousPath.Length - 40);
                previousPath = @"..." + previousPath;
              }
              currentFolderText = previousPath;
              wipePassCount = logLine.ToString().LastIndexOf('.');
              if (wipePassCount != -1) {logLine = logLine.ToString().Substring(0, wipePassCount);}
              previousPath = null;
            }
            else
            {
              currentFolderText = selectedEntries[attemptCount].ToString() + "\\";
            }

            //
            // Start creating the folder structure.
            //

            string tempDirectory = string.Empty;
            string pdfOutputName = string.Empty;
            string reportPath = string.Empty;
            // valueIndex counts consecutive items sharing a parent folder and restarts at 1 when
            // the folder changes. C:\a\1.txt, C:\a\2.txt, C:\b\3.txt give 1, 2, 1. An item with no
            // backslash uses the loop index instead.
            int sectorSize = selectedEntries[attemptCount].ToString().LastIndexOf('\\');
            if (sectorSize != -1)
            {
              reportPath = selectedEntries[attemptCount].ToString().Substring(0, sectorSize);
              if (reportPath == registryPath || registryPath.Length == 0) {valueIndex++;}
              else {valueIndex = 1;}
              registryPath = reportPath;
            }
            else {valueIndex = attemptCount;}
            // Each item is awaited before the next starts, so items are processed strictly one at
            // a time and in list order.
            await WipeSelectedEntry(valueIndex, 1, tempDirectory, selectedEntries[attemptCount].ToString(), "", thirdAwaitTag);

            logLine = null;
            tempDirectory = null;
            pdfOutputName = null;
            reportPath = null;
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
            bool result = wipeCompleted.Set();
            return;
          }

          try
          {
            string payloadText = filterTextBox.Text;
            // With the "All Files" filter and no pending source refresh, the selections are walked
            // from last to first. WipeEntry is called on each one that FileHelpers
            // reports as an empty directory.
            if (!sourceIsFiles && (payloadText == "All Files"))
            {
              int totalBytes = selectedEntries.Count - 1;
              for(; totalBytes >= 0; totalBytes--)
              {
                try
                {
                  if (FileHelpers.IsDirectoryEmpty(selectedEntries[totalBytes].ToString(), false))
                  {
                    var wipeScope = wiper.WipeEntry(selectedEntries[totalBytes].ToString(), FileWiper.WipeTargets.All);
                  }
                }
                catch{}
              }
            }
            payloadText = null;
          }
          catch {}

          //--------------------------------------------------------
          lastCheckedAt = System.DateTime.Now;
          // With 12 files and 3 folders this logs "[ENDTK:12-3".
          string pdfTitle = "[ENDTK:" + FileCount + "-" + FolderCount;
          UpdateActivityLog(pdfTitle);

          string scratchPath = FileHelpers.FormatFileSize(BytesToWipe);
          string archivePath = FileHelpers.FormatFileSize(BytesWiped);
          // The size line lists the overwritten size first and the total second, for example "Data
          // size: 750 MB-1 GB".
          pdfTitle = "Data size" + ": " + archivePath + "-" + scratchPath;
          UpdateActivityLog(pdfTitle);

          //--------------------------------------------------------
          try
          {
            // This uses integer division, so 750 of 1000 bytes gives 75 and 999 of 1000 gives 99.
            // A BytesToWipe of zero throws here, and the catch then skips every label in this
            // block.
            long bytesRemaining = (BytesWiped * 100) / BytesToWipe;
            string currentKeyPath = SecsToYDHMS(BytesWiped);
            string currentValueName = bytesRemaining.ToString() + "% " + "(" + currentKeyPath + ")";
            var progressPercent = wiper.GetTotalPasses();
            SetLabelText("lblPasses", progressPercent.ToString() + " pass(es)");
            SetLabelText("lblMethod", "Overwrite");
            SetLabelText("lblProgress", currentValueName);
            SetLabelText("lblVerify", "Verified");
            SetLabelText("lblProgress", currentValueName);
            // lblResult is set here only for a shortfall; when the sizes match, this block leaves
            // it unchanged.
            if (BytesToWipe != BytesWiped)
            {
              SetLabelText("lblResult", "Incomplete");
            }

            // lastCheckedAt is refreshed just before the totals are logged, so the elapsed time
            // covers the whole run. The hh format shows only the hours within a day, so 25 hours
            // appears as 01.
            TimeSpan elapsed = lastCheckedAt - startedAt;
            string stagingPath = elapsed.ToString(@"hh\:mm\:ss");
            SetLabelText("lblElapsed", stagingPath);

            string finalPath = SecsToYDHMS((long)elapsed.TotalSeconds);
            SetLabelText("lblTotalTime", finalPath);

            string secureName = BytesToWipe.ToString();
            SetLabelText("lblTotalBytes", secureName);

            // With 1,048,576 bytes and 512-byte sectors this gives 2048 sectors.
            long fileLength = BytesToWipe / thirdAwaitTag;
            SetLabelText("lblSectors", fileLength.ToString());
            SetLabelText("lblBytesPerSector", thirdAwaitTag.ToString());

            currentKeyPath = null;
            currentValueName = null;
            elapsed = default(TimeSpan);
            stagingPath = null;
            finalPath = null;
            secureName = null;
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
              System.Windows.Forms.DialogResult qe = TopMostMessageBox.Show(exitReason, Caption);
            }
          }

          pdfTitle = null;
          scratchPath = null;
          archivePath = null;
          exitReason = null;
        }
        else
        {
          // Without SecureWipeCheckBox checked, sizes are not compared, so the result is only
          // cancelled or completed. A rendering failure here is swallowed, and the temporary file
          // is still deleted.
          string renderedPath = "";
          if (stopRequested) {renderedPath = "The wipe was cancelled.";}
          else {renderedPath = "The wipe completed successfully.";}

          try
          {
            if (stopRequested) {UpdateActivityLog("[CANCELLED]");}
            else {UpdateActivityLog("[COMPLETE]");}
          }
          catch {}

          try
          {
            using (HTMLDocument previewDocument = new HTMLDocument(reportCopyPath))
            {
              using (HtmlRenderer previewRenderer = new HtmlRenderer())
              {
                using (PdfDevice previewPdfDevice = new PdfDevice(reportOutputPath))
                {
                  previewRenderer.Render(previewPdfDevice, previewDocument);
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
            TopMostMessageBox.Show(renderedPath, Caption);
          }

          renderedPath = null;
        }

        if (!UseSecureMode)
        {
          // Outside secure mode, the activity log in installDirectory is opened with Notepad.exe
          // and the PDF report with the program the system opens PDF files with, each only if it
          // exists.
          string renderStatus = installDirectory + @"\BribeTia_Reports.log";
          if (File.Exists(renderStatus))
          {
            Process rb = Process.Start("Notepad.exe", renderStatus);
          }
          renderStatus = reportOutputPath;
          if (File.Exists(renderStatus))
          {
            Process rd = Process.Start(renderStatus);
          }
          renderStatus = null;
        }

        if (UseSecureMode)
        {
          // Secure mode signals wipeCompleted only after the report has been rendered and the
          // temporary file removed.
          wipeCompleted.Set();
        }

        registryPath = null;
      }
      catch(Exception ex)
      {
        // Any exception that escapes the inner catches ends the run here, with its message shown
        // in a plain message box; secure mode's waiter is still signaled.
        Exception caughtException = ex;
        System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(caughtException.Message);
        if (UseSecureMode) {wipeCompleted.Set();}
      }
    }

	}
}
