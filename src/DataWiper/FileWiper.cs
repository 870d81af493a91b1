/*
 * Overwrites the contents of a file, of one block at the current position of an open stream, or of
 * a whole device, using a sequence of fill patterns. It can then truncate, rename, re-date and
 * delete the file, or rename, re-date and delete an empty folder. A caller sets properties such as
 * path, method, targets, buffer size and timestamp on one FileWiper, then calls WipeFile,
 * WipeStream, WipeDevice or WipeEntry. Each wipe method picks its pass list from the WipeMethod
 * value and refills the one shared byte buffer with a FillBuffer overload before every pass. For
 * files, WritePass spreads that buffer over the whole file from offset zero, logs the pattern
 * through WriteLog and raises Progress events, and the after-steps then run in a fixed order. The
 * buffer, open stream, writer, pass counters and cancel flag belong to the instance, while
 * LastError, LowMemoryMode and LogDirectory are static and shared by every instance.
 */
using System;
using System.IO;

namespace DataWiper
{

    /// <summary>
    /// Define the object used to erase data
    /// </summary>
    internal class FileWiper
    {
        /// <summary>
        /// Lower bound used by the BufferSize setter and ResizeBuffer. Any buffer sized through
        /// ResizeBuffer is at least this long, which covers the eight bytes WritePass copies out
        /// for its log line.
        /// </summary>
        private const int MinBufferSize = 256;    // minimum buffer size (in Bytes)

        /// <summary>
        /// Folder prefix that WriteLog joins to the log file name by plain string concatenation, so
        /// it has to end with a path separator for the log to land inside that folder.
        /// </summary>
        public static string LogDirectory;
        /// <summary>
        /// Runs once before the type is first used, so LastError holds a string rather than null
        /// even before any instance exists or any step fails.
        /// </summary>
        static FileWiper()
        {
            LastError = "";
        }
        /// <summary>
        /// Static switch shared by all instances. When it is set, WipeDevice and WipeStream force a
        /// smaller BufferSize, and FillBuffer(string) skips its resize to a multiple of the pattern
        /// length.
        /// </summary>
        public static bool LowMemoryMode;
        /// <summary>
        /// Receives the exception message of the latest failing step from any instance. Because it
        /// is static, two wipers running at once overwrite each other's message, and constructing a
        /// new FileWiper clears it.
        /// </summary>
        public static string LastError;

        /// <summary>
        /// One generator per instance, using System.Random's default time-based seed. Every random
        /// pass draws its bytes from it through FillBuffer().
        /// </summary>
        private System.Random random = new System.Random(); // used to generate random data
        /// <summary>
        /// Starts with no length and is sized only through ResizeBuffer. Every pass reuses this one
        /// array, so each FillBuffer call overwrites the previous pattern in place.
        /// </summary>
        private byte[] buffer = new byte[0];  // the data that will be written during erasure

        /// <summary>
        /// Set through the FilePath property. RenameFile replaces it with the new name, so the
        /// steps after a rename act on the renamed file.
        /// </summary>
        private string filePath = "";             // full path to the file that is being erased

        /// <summary>
        /// Default of 102400 bytes. The BufferSize setter keeps it at or above MinBufferSize, and
        /// WipeDevice and WipeStream lower it in low-memory mode.
        /// </summary>
        private int bufferSize = 102400;  // size of buffer to use when erasing data (in bytes)
        private bool useDataPadding = true;    // if true, the buffer size is made a multiple of the fill text length
        /// <summary>
        /// The FillPattern setter and FillBuffer(string) fall back to this same table entry
        /// whenever they are given null or empty text.
        /// </summary>
        private string fillPattern = StringTable.Get(456);    // default fill text
        /// <summary>
        /// Created by OpenFile and shared with WritePass. The writer below wraps this stream, so
        /// CloseFile closing the writer also closes the stream and releases its exclusive lock.
        /// </summary>
        private System.IO.FileStream fileStream;    
        private System.IO.BinaryWriter writer;  
        /// <summary>
        /// Set by Cancel and reset to false at the start of WipeFile, WipeDevice and WipeStream.
        /// Only WritePass reads it, after each full buffer.
        /// </summary>
        private bool cancelled = false;   // If true, the erasure has been cancelled and we must stop immediately
        /// <summary>
        /// Set by the FillBuffer overloads. WritePass reads it to choose the log line and to decide
        /// whether to draw new random bytes after every buffer.
        /// </summary>
        private bool useRandomData;     // true if random bytes are to be used to fill

        /// <summary>
        /// Refreshed by the FilePath setter. If reading the length throws, the previous value
        /// stays.
        /// </summary>
        private long fileLength;    // size of the specified file in bytes
        private bool openFileEachPass;    // if true, each pass opens and closes the file itself

        /// <summary>
        /// Chooses the pass list in the switch of every wipe method. A value with no matching case
        /// makes those methods return Failed before writing anything.
        /// </summary>
        private WipeMethod method;  // type of erasure request
        /// <summary>
        /// WritePass sends a Writing event once the bytes written since the last report reach this
        /// count. A value of zero or less sends one after every buffer.
        /// </summary>
        private long progressInterval;   // number of bytes written between progress reports
        /// <summary>
        /// Reset to 0 by WipeFile, WipeDevice and WipeStream, and advanced only by WritePass, so it
        /// counts only file passes. totalPasses is set by the chosen method case before the first
        /// pass.
        /// </summary>
        private int currentPass;
        private int totalPasses;
        /// <summary>
        /// Defaults to All, whose value sets every bit. WipeFile therefore truncates, renames,
        /// re-dates and deletes unless the caller narrows the flags.
        /// </summary>
        private WipeTargets targets = WipeTargets.All;
        /// <summary>
        /// A tick count of zero, whose ToBinary value is 0, is the marker the timestamp setters
        /// read as "use the fixed date". A value whose binary form is 1 asks for a random date, and
        /// any other value is applied as given.
        /// </summary>
        private System.DateTime timestamp = new System.DateTime(0L);
        /// <summary>
        /// Bounds for random years, clamped by their property setters. The drawn year runs from
        /// MinYear up to MaxYear minus one, because Random.Next excludes its upper bound.
        /// </summary>
        private int minYear = 1980;
        private int maxYear = 2099;

        /// <summary>
        /// Raised only from WritePass through OnProgress. Device and stream wipes send no events.
        /// </summary>
        public event ProgressEventHandler Progress;

        /// <summary>
        /// Clears the shared LastError, so a new wiper does not report a failure left behind by an
        /// earlier one.
        /// </summary>
        public FileWiper()
        {
            LastError = "";
        }

        /// <summary>
        /// Read only by FillBuffer(string), and only when low-memory mode is off and the text is
        /// longer than one character.
        /// </summary>
        public bool UseDataPadding        // size the buffer to a multiple of the fill text
        { 
            get 
            {return  useDataPadding ; } 
            set 
            { 
                useDataPadding = value; } }

        public int BufferSize    // size of buffers (in bytes)
         { get 
                    {return  bufferSize ; } 
                    // Values below MinBufferSize are raised to it; for example, 100 becomes 256.
                    // The array itself changes size only on the next FillBuffer call.
                    set { 
                        if (value < MinBufferSize) { value = MinBufferSize; } 
                        bufferSize = value; } }

        /// <summary>
        /// The raw value picks the date mode in SetFileTimestamps and SetDirectoryTimestamps: the
        /// zero marker means the fixed date, binary 1 means a random date, and any other value is
        /// used directly.
        /// </summary>
        public System.DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        public int MaxYear
        {
            get { return maxYear; }
            set
            {
                // Values above the upper limit are clamped to it after being stored.
                maxYear = value;
                if (maxYear > 2099)
                {
                    maxYear = 2099;
                }
            }
        }

        public int MinYear
        {
            get { return minYear; }
            set
            {
                // Values below the lower limit are raised to it after being stored.
                minYear = value;
                if (minYear < 1980)
                {
                    minYear = 1980;
                }
            }
        }

        public string FilePath
        {
            get { return filePath; }
            set
            {
                // Setting the path also caches the file's length. A missing file or a malformed
                // path leaves fileLength at its old value, because the exception is swallowed.
                filePath = value;
                try
                {
                    fileLength = new System.IO.FileInfo(filePath).Length;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The caller can overwrite this value. The passes never read it, since WritePass takes its
        /// sizes from the open stream's Length.
        /// </summary>
        public long FileLength
        {
            get { return fileLength; }
            set { fileLength = value; }
        }

        /// <summary>
        /// When true, WritePass opens and closes the file around every pass. When false, WipeFile
        /// opens it once before the first pass and closes it after the last.
        /// </summary>
        public bool OpenFileEachPass
        {
            get { return openFileEachPass; }
            set { openFileEachPass = value; }
        }

        /// <summary>
        /// Flags that WipeFile checks after its passes. WipeEntry takes its own flags as a
        /// parameter and ignores this property.
        /// </summary>
        public WipeTargets Targets
        {
            get { return targets; }
            set { targets = value; }
        }

        public WipeMethod Method 
            {get { return method;}
                set {method = value; }
            }

        /// <summary>
        /// A counter in WritePass compares against this value; it has no effect on device or stream
        /// wipes.
        /// </summary>
        public long ProgressInterval
        {
            get { return progressInterval; }
            set { progressInterval = value; }
        }

        public string FillPattern
        {
            get { return fillPattern; }
            set
            {
                fillPattern = value;
                // Null or empty input is replaced by the default table text, so text passes never
                // start from an empty pattern.
                if (string.IsNullOrEmpty(fillPattern))
                {
                    fillPattern = StringTable.Get(456);
                }
            }
        }

        /// <summary>
        /// Returns the pass count set by the method case of the latest wipe call. It is 0 before
        /// any wipe and keeps its last value afterwards.
        /// </summary>
        public int GetTotalPasses()
        {
            return totalPasses;
        }
        /// <summary>
        /// Only sets the flag. A running WritePass notices it after its next full buffer and
        /// returns Cancelled, while device and stream wipes never check it.
        /// </summary>
        public void Cancel()
        {
            cancelled = true;
        }

        /// <summary>
        /// Closing the writer also closes the FileStream it wraps. A failure is recorded in
        /// LastError and reported as Failed.
        /// </summary>
        private WipeResult CloseFile()
        {
            //  closes currently opened file
            try
            {
                if (writer != null)
                {
                    writer.Close();
                }
                return WipeResult.Success;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return WipeResult.Failed;
            }
        }
        /// <summary>
        /// A file that no longer exists counts as success. Any exception, such as one from a file
        /// held open elsewhere, gives FileDeleteFailed.
        /// </summary>
        private WipeResult DeleteFile()
        {
            //  removes the specified file from the hard drive
            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                return WipeResult.Success;
            }
            catch (Exception e)
            {
                LastError = e.Message; //  file may be locked
                return WipeResult.FileDeleteFailed;
            }
        }
        /// <summary>
        /// Packs the position with the current and total pass numbers at the moment of the call.
        /// Nothing is built or sent when no handler is attached.
        /// </summary>
        protected virtual void OnProgress(long position, ProgressEventArgs.ProgressStage stage)
        {
            if (Progress != null)
            {
                ProgressEventArgs args = new ProgressEventArgs(position, stage, currentPass, totalPasses);
                Progress(this, args);
            }
        }

        // Fills the buffer by repeating the given text
        private void FillBuffer(string text)
        {
            // if the input is empty, we fill with the default text
            if (string.IsNullOrEmpty(text)) 
                    text = StringTable.Get(456);

            // Encoding.Default is the system's ANSI code page, so the byte count can differ from
            // text.Length for characters outside that page.
            byte[] textBytes = System.Text.Encoding.Default.GetBytes(text);   // convert string into byte array
            // The buffer starts at BufferSize, as for the other fills. In low-memory mode it keeps
            // that length rather than a multiple of the text length.
            ResizeBuffer(this.BufferSize);
            if (LowMemoryMode == false)
            // resize our buffer so that its size is a multiple of the text length
            {
                // Skipped when padding is off or the text has a single character. The buffer then
                // keeps BufferSize, and the last copy of the text can be cut short at the end.
                if (this.useDataPadding && text.Length > 1)
                {
                    // The integer division counts the whole copies that fit. With BufferSize
                    // 102400 and 7 text bytes, that is 14628 copies and i becomes 102396.
                    int i = BufferSize / textBytes.Length * textBytes.Length;
                    while (i < MinBufferSize) i = i + textBytes.Length; // don't make array too small
                    // If the text is longer than BufferSize, i starts at 0 and the loop above adds
                    // whole copies until it reaches MinBufferSize. For example, 300 text bytes
                    // with BufferSize 256 give a 300-byte buffer holding exactly one copy.
                    ResizeBuffer(i);
                }
            }

            //  fill
            useRandomData = false;
            // d walks the text bytes and wraps to 0, so the buffer holds the text repeated end to
            // end. With padding, the last copy ends exactly on the buffer's last byte.
            int d = 0;
            for (int k = 0; k < buffer.Length; k++) 
            {
                buffer[k] = textBytes[d]; 
                d = d + 1; 
                if (d >= textBytes.Length) d = 0; 
            }  //  copy text into the buffer
        }
        //  Fills the buffer with a single byte value.
        private void FillBuffer(byte value)
        {
            // Single-byte fills always reset the buffer to BufferSize, undoing any padded length
            // left by an earlier text pass.
            ResizeBuffer(this.BufferSize);
            useRandomData = false;
            for (int c = 0; c < buffer.Length; c = c + 1)
            {
                buffer[c] = value;                
            }
        }
        // Fills the buffer with random bytes
        private void FillBuffer()
        {
            // The random buffer is sized to BufferSize and filled in full. WritePass calls this
            // again after every buffer, so each block of a random pass gets newly drawn bytes.
            ResizeBuffer(this.BufferSize);
            useRandomData = true;
            random.NextBytes(buffer);
        }

        /// <summary>
        /// Replaces the buffer reference with an empty array when the object is finalized.
        /// </summary>
        ~FileWiper()
        {
            System.Array.Resize(ref buffer, 0);
        }

        /// <summary>
        /// Returns FileNotFound at once, then clears attributes such as read-only so the file can
        /// be opened for writing. The stream uses FileShare.None, so no other handle can open the
        /// file until it is closed. Each call stores a new stream and writer in the shared fields.
        /// </summary>
        private WipeResult OpenFile()
        {
            //  open file that is being erased
            if (!System.IO.File.Exists(filePath))
            {
                return WipeResult.FileNotFound;
            }
            try
            {
                System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            }
            catch (Exception f)
            {
                LastError = f.Message;
                return WipeResult.AttributeFailed;
            }

            try
            {
                try
                {
                    fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                    writer = new System.IO.BinaryWriter(fileStream);
                }
                catch (Exception g)
                {
                    LastError = g.Message;  //  could not open file
                    return WipeResult.OpenFailed;
                }
                return WipeResult.Success;
            }
            catch (Exception h)
            {
                LastError = h.Message;
                return WipeResult.WriteFailed;
            }
        }
        /// <summary>
        /// Writes the current buffer over the file from offset 0 to its exact end, so the file
        /// length never changes. The counter is advanced first, so the log line and progress events
        /// carry the number of the pass being written, starting from 1.
        /// </summary>
        private WipeResult WritePass()
        {
            //  Fills the entire contents of the file with the buffer
            this.currentPass = this.currentPass + 1;
            // for log 
            try
            {  
                // Logging has its own try block, so a failed log write never stops the pass.
                // Random passes log only the pass number, while fixed and text passes also log the
                // buffer's first eight bytes as hex.
                if (useRandomData)
                {
                    string e = StringTable.Get(513) + currentPass.ToString() + StringTable.Get(524) + StringTable.Get(531) + StringTable.Get(536);
                    WriteLog(e);
                }
                else
                {
                    // BitConverter.ToString turns the eight sampled bytes into hex text. The
                    // Replace that follows removes every occurrence of a table string from that
                    // text before the line is built.
                    byte[] f = new byte[8];
                    for (int i = 0; i < 8; i = i + 1)
                    {
                        f[i] = buffer[i];
                    }
                    string g = BitConverter.ToString(f);
                    g = g.Replace(StringTable.Get(442), "");
                    string h = StringTable.Get(513) + currentPass.ToString() + StringTable.Get(524) + StringTable.Get(531) + StringTable.Get(557) + g + StringTable.Get(568);
                    WriteLog(h);
                }               
            }
            catch
            {
            }
            try
            {                
                // In per-pass mode the file is opened here and closed in the finally block. A
                // failed open returns its code before anything is written.
                if (openFileEachPass)
                {
                    // open the file for this pass
                    WipeResult openResult = this.OpenFile();
                    if (openResult != WipeResult.Success) return openResult;
                }
                // Seeking through the writer moves the shared stream, so every pass starts at byte
                // 0 even when the file stayed open from the previous pass.
                writer.Seek(0, System.IO.SeekOrigin.Begin);
                OnProgress(fileStream.Position, ProgressEventArgs.ProgressStage.Started);

                // This loop will fill most of the files contents
                // The remaining bytes, if any, are written after the loop
                int j = buffer.Length;
                // k is the last offset at which a whole buffer still fits. For a 1000-byte file
                // and a 256-byte buffer, k is 744, so full buffers go at 0, 256 and 512; the loop
                // then stops at 768 and the remaining 232 bytes are written after it. A file
                // shorter than the buffer gives a negative k and skips the loop.
                long k = fileStream.Length - j; //  files last bytes will be written after the loop
                // Counts bytes since the last progress report, not the total for the pass.
                long bj = 0; // count bytes written for sending progress
                while (fileStream.Position <= k)
                {
                    writer.Write(buffer);  //  Write the buffer
                    // Each buffer is flushed to the file before the cancel check, so a cancelled
                    // pass has already written every full buffer it reached.
                    writer.Flush();

                    bj = bj + j;
                    // With an interval of 1,000,000 and a 102400-byte buffer, bj reaches 1,024,000
                    // after ten buffers. One report is sent and the count restarts at 0, dropping
                    // the 24,000 overshoot.
                    if (bj >= progressInterval)
                    {                                          
                        OnProgress(fileStream.Position, ProgressEventArgs.ProgressStage.Writing);  //  fill in progress           
                        bj = 0; // reset
                    }
                    //  check if we should cancel
                    if (cancelled)
                    {
                        // A cancel returns without writing the tail or sending Finished. In
                        // per-pass mode the finally block still closes the file.
                        writer.Flush();
                        return WipeResult.Cancelled;
                    }
                    else
                    {
                        // Random passes get a fresh buffer for every block, while text and fixed
                        // passes reuse the same bytes throughout.
                        if (useRandomData)
                        {
                             FillBuffer();  // create new random buffer
                        }
                        continue;
                    }

                }  // end main loop

                //  Write the remaining bytes
                int n = (int)(fileStream.Length - fileStream.Position);  //  bytes that do not fill a whole buffer
                // n is smaller than the buffer here, so the tail is cut from the buffer's start;
                // for a text fill it begins with the pattern's first byte. An empty file gives n =
                // 0 and writes nothing.
                if (n>0) writer.Write(buffer, 0, n);
                writer.Flush();
                // Finished carries the final position, which equals the file length.
                OnProgress(fileStream.Position, ProgressEventArgs.ProgressStage.Finished);  //  100% complete
                return WipeResult.Success;
            }
            catch (Exception x)
            {
                // Any exception from seeking, writing or flushing becomes WriteFailed, with its
                // message in LastError.
                LastError = x.Message; //  error writing to file
                return WipeResult.WriteFailed;
            }
            finally
            {
                // Per-pass mode always closes the file here, whether the pass succeeded, was
                // cancelled or failed. In single-open mode WipeFile closes it instead.
                if (openFileEachPass)
                {
                    // close the file
                    this.CloseFile();
                }
            }
        }

        /// <summary>
        /// Each pass hands the freshly filled buffer to BribeTia.MainWindow.WritePhysicalDisk along
        /// with the drive, size and sector size. A return value of zero counts as failure and skips
        /// every remaining pass. No progress events are raised, nothing is logged and currentPass
        /// stays at 0; only totalPasses is set, for GetTotalPasses.
        /// </summary>
        public WipeResult WipeDevice(string drive, long size, int bytesPerSector)
        {
            //  Erases data of a physical device
            //  drive is the drive letter
            //  size is the space to erase
            //  bytesPerSector is bytes per sector

            currentPass = 0;
            // Cleared on entry, but the device passes below never read it, so Cancel has no effect
            // on a device wipe.
            cancelled = false;

            // Low-memory mode forces a 4096-byte buffer, which the fixed and random fills below
            // then use.
            if (LowMemoryMode)
                this.BufferSize = 4096;

            try
            {
                // Each case lists its passes in order. The same sequences appear in WipeFile and
                // WipeStream, so a change to one method's pattern list has to be repeated in the
                // other two to keep all three wipes alike.
                switch (this.method)
                {
                    // Uses the FillPattern text, which is never empty because of its setter.
                    case WipeMethod.SinglePattern: // fill text
                        totalPasses = 1;  //  one pass to complete
                        FillBuffer(fillPattern);  //  fill text
                        int singleResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (singleResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Zero bytes first, then the fill text over them, so the device ends holding
                    // the repeated text.
                    case WipeMethod.ZeroThenPattern: // 0x00, text
                        totalPasses = 2;  //  two pass to complete
                        FillBuffer((byte)0); //  0x00
                        int patternResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (patternResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(fillPattern); //  fill with text
                        patternResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (patternResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Three single-byte passes, then the fill text. 128 is 0x80, the byte with
                    // only its top bit set.
                    case WipeMethod.FourFixedPasses: // 0x00, 0x80, 0xFF, text
                        totalPasses = 4;  //  four pass to complete
                        FillBuffer((byte)0);     //  0x00
                        int fourPassResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (fourPassResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)128);                                                               //  0x80
                        fourPassResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (fourPassResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255);                                                               //  0xFF
                        fourPassResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (fourPassResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(fillPattern);
                        fourPassResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (fourPassResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // A single pass, so the device ends filled with zero bytes.
                    case WipeMethod.ZeroFill:  //  0x00
                        totalPasses = 1;  //  1 pass to complete
                        FillBuffer((byte)0); // 0x00
                        int zeroResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (zeroResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // A single random pass. The buffer is drawn once here and reused for the whole
                    // call.
                    case WipeMethod.RandomFill:  //  Random bytes
                        totalPasses = 1; //  1 pass to complete
                        FillBuffer(); // random bytes
                        int randomResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (randomResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Random first, so the device ends as all zero bytes.
                    case WipeMethod.RandomThenZero:  //  Random bytes, 0x00
                        totalPasses = 2;
                        FillBuffer(); // random bytes
                        int randomZeroResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (randomZeroResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)0);  //  0x00
                        randomZeroResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (randomZeroResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Zero first, so the device ends with random content.
                    case WipeMethod.ZeroThenRandom:  //  0x00, Random bytes
                        totalPasses = 2;
                        FillBuffer((byte)0); // 0x00
                        int zeroRandomResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (zeroRandomResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        zeroRandomResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (zeroRandomResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Three fixed passes, ending with every byte set to 0xFF.
                    case WipeMethod.ThreeFixedPasses:  //  0x00, 0x80, 0xFF
                        totalPasses = 3;
                        FillBuffer((byte)0); //  0
                        int threePassResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (threePassResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)128); //  128
                        threePassResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (threePassResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); //  255
                        threePassResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (threePassResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // The second pass takes its text from table entry 571, not from FillPattern,
                    // so the caller's text has no effect here.
                    case WipeMethod.OnesPatternRandom:  //  0xFF, Text, Random bytes
                        totalPasses = 3;
                        FillBuffer((byte)255); // 11111111
                        int onesResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (onesResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(571));
                        onesResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (onesResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        onesResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (onesResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Same shape as the previous case, but the text pass uses table entry 580.
                    case WipeMethod.OnesPatternRandomAlt:   //  0xFF, Text, Random bytes
                        totalPasses = 3;
                        FillBuffer((byte)255); // 11111111
                        int onesAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (onesAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(580));
                        onesAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (onesAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer();
                        onesAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (onesAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Fixed zero and 0xFF passes, then one random pass.
                    case WipeMethod.ZeroOnesRandom:  //  0x00, 0xFF, Random bytes
                        totalPasses = 3;
                        FillBuffer((byte)0); // 00000000
                        int zeroOnesResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (zeroOnesResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); // 255
                        zeroOnesResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (zeroOnesResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random
                        zeroOnesResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (zeroOnesResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Zero and 0xFF alternate twice, so the device ends as all 0xFF bytes.
                    case WipeMethod.AlternatingZeroOnes:  //  0, 255, 0, 255
                        totalPasses = 4;
                        FillBuffer((byte)0); // 00000000
                        int alternatingResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (alternatingResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); // 255
                        alternatingResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (alternatingResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)0); // 00000000
                        alternatingResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (alternatingResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); // 255
                        alternatingResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (alternatingResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // Six alternating zero and 0xFF passes, ending with one random pass.
                    case WipeMethod.SevenPassAlternating:  //  0, 255, 0 ,255, 0, 255, random
                        totalPasses = 7;
                        FillBuffer((byte)0); // 00000000
                        int sevenAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); // 255
                        sevenAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)0); // 00000000
                        sevenAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); // 255
                        sevenAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)0); // 00000000
                        sevenAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); // 255
                        sevenAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        sevenAltResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenAltResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;                    
                    // Two fixed passes, then five random passes, each drawing new bytes.
                    case WipeMethod.SevenPassMixed:  //  255, 0, random x5
                        totalPasses = 7;
                        FillBuffer((byte)255); // 11111111
                        int sevenMixedResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenMixedResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)0); // 00000000
                        sevenMixedResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenMixedResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        sevenMixedResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenMixedResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        sevenMixedResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenMixedResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        sevenMixedResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenMixedResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        sevenMixedResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenMixedResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        sevenMixedResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (sevenMixedResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // The order is 4 random, 0x55 and 0xAA, three table texts, 0x00 to 0xFF in
                    // steps of 17, six table texts and 4 random, which gives 4+2+3+16+6+4 = 35.
                    case WipeMethod.ThirtyFivePass:  //  35 passes
                        totalPasses = 35;
                        FillBuffer(); // random bytes
                        int longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        // 85 and 170 are 0x55 and 0xAA, whose bits alternate as 0101 and 1010.
                        FillBuffer((byte)85); //  01010101
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)170); //  170
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        // Table entries 589, 596 and 603 supply three text passes. The same three
                        // return later, followed by 610, 617 and 624.
                        FillBuffer(StringTable.Get(589));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(596));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(603));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        // From here, the single-byte passes climb from 0x00 to 0xFF in steps of 17
                        // (0x11), so both hex digits of each value are equal.
                        FillBuffer((byte)0); //  0000
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)17); //  17
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)34); //  34
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)51); //  51
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)68); //  68
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)85); //  01010101
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)102); //  102
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)119); //  119
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)136); //  136
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)153); //  153
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)170); //  170
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)187); //  187
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)204); //  204
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)221); //  221
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)238); //  238
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer((byte)255); //  11111111
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(589));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(596));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(603));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(610));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(617));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(StringTable.Get(624));
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        // The last four passes are random again, each with newly drawn bytes.
                        FillBuffer(); // random bytes
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        FillBuffer(); // random bytes
                        longResult = BribeTia.MainWindow.WritePhysicalDisk(drive, size, bytesPerSector, buffer);
                        if (longResult == 0)
                        {
                            return WipeResult.Failed;
                        }
                        break;
                    // An unlisted method value returns Failed before any write.
                    default:
                        return WipeResult.Failed;
                        
                }
                // Reached only when every pass returned a non-zero result.
                return WipeResult.Success;
            }
            catch(Exception)
            {
                // Any exception from a fill or from WritePhysicalDisk is reported as Failed, and
                // LastError is not set here.
                return WipeResult.Failed;
            }
        }

        /// <summary>
        /// Applies the after-steps to a folder without overwriting anything in it. Directory.Delete
        /// is called without recursion, so the folder must already be empty for the delete to
        /// succeed.
        /// </summary>
        public WipeResult WipeEntry(string path, WipeTargets entryTargets)
        {
            // Removing a trailing separator lets the folder's name and parent path be split
            // correctly.
            path = FileHelpers.RemoveTrailingBackslash(path);
            if (!System.IO.Directory.Exists(path)) return WipeResult.DirectoryNotFound;   // directory doesnt exist
            try
            {
                // Setting the attributes to Normal clears flags such as read-only, so the rename,
                // timestamp and delete steps can act on the folder.
                new System.IO.DirectoryInfo(path).Attributes = FileAttributes.Normal;  // So that we may write to the directory
            }
            catch
            {
                return WipeResult.AttributeFailed;    // cannot set directory attributes to normal
            }
            // Rename directory name
            if ((entryTargets & WipeTargets.Rename) == WipeTargets.Rename)
            {
                // Rename runs first and replaces path with the new location through the out
                // parameter, so the later steps act on the renamed folder.
                WipeResult renameResult = RenameDirectory(path, out path);
                if (renameResult != WipeResult.Success) return renameResult;
            }
            if ((entryTargets & WipeTargets.Timestamps) == WipeTargets.Timestamps)
            {
                //  Change timestamps           
                WipeResult timestampResult = this.SetDirectoryTimestamps(path, this.timestamp);
                // If the timestamps cannot be set, the folder is deleted anyway, even when the
                // Delete flag is absent. A successful delete hides the timestamp error, and a
                // failed delete returns it.
                if (timestampResult != WipeResult.Success) //  if unable to change timestamps,
                {
                    try
                    {
                        System.IO.Directory.Delete(path);  //  try to delete the directory anyway
                        return WipeResult.Success;
                    }
                    catch { return timestampResult; }
                }
            }
            // Without the Delete flag the folder stays in place, renamed and re-dated as
            // requested.
            if ((entryTargets & WipeTargets.Delete) != WipeTargets.Delete)
            {
                // don't Delete the folder
                return WipeResult.Success;// OK
            }

            // delete folder

            try
            {
                System.IO.Directory.Delete(path); // No Recursion - delete files prior calling this
                return WipeResult.Success; // OK
            }
            catch (Exception m)
            {
                // A folder that still holds entries throws here and gives DirectoryDeleteFailed.
                LastError = m.Message;   // folder not empty
                return WipeResult.DirectoryDeleteFailed;
            }
        }
        /// <summary>
        /// Picks a scrambled name in the same parent folder and moves the folder there. newPath
        /// starts as the cleaned original path, so callers still get a usable path when the move
        /// fails.
        /// </summary>
        private WipeResult RenameDirectory(string path, out string newPath)
        {
            path = FileHelpers.RemoveTrailingBackslash(path);
            newPath = path;
            WipeResult result;
            string d = FileHelpers.GetFileName(path); //  get folder name (without path)
            string e = FileHelpers.GetDirectoryName(path, true); // get parent path
            string f = d;
            int g = 0;
            // Up to five scrambled candidates are tried, each checked with File.Exists on the
            // joined path. A free name resets g to 0 and breaks out. Five clashes leave g at 5,
            // and the last candidate is then passed to GetUniqueFileName.
            while(g<5)
            {
                f = FileHelpers.ScrambleName(d);
                if (System.IO.File.Exists(e + f)) // an entry with the new name already exists, try another name
                {
                    g++;
                    continue;
                }
                g = 0; // use this name
                break;
            }   
            if (g > 0)
            { 
                // after 5 attempts, build a unique name       
                f = FileHelpers.GetUniqueFileName(e, f, "", false);
            }
            try
            {
               // The parent path and the new name are joined by plain concatenation, not
               // Path.Combine.
               newPath = e + f;
               System.IO.Directory.Move(path, newPath);
               return WipeResult.Success;    //  OK
            }
            catch (Exception l)
            {
                LastError = l.Message;
                result = WipeResult.DirectoryRenameFailed;     // some error occurred, probably path not found
            }
            return result;
        }
        /// <summary>
        /// Uses the same name search as RenameDirectory, applied to filePath. On success filePath
        /// takes the new name, so SetFileTimestamps and DeleteFile afterwards act on the renamed
        /// file; on failure it keeps the old name.
        /// </summary>
        private WipeResult RenameFile()
        {
            WipeResult result;
            // Rename file name
            string d = FileHelpers.GetFileName(filePath); // get file name (without path)
            string e = FileHelpers.GetDirectoryName(filePath, true); // get parent path
            string f = d;
            int g = 0;
            while (g < 5)
            {
                f = FileHelpers.ScrambleName(d);
                if (System.IO.File.Exists(e + f))// a file with the new name already exists, try another name
                {
                    g++; continue;
                }
                g = 0; // use this file name
                break;
            }
            if (g > 0)
            {     // after 5 attempts, build a unique name       
                f = FileHelpers.GetUniqueFileName(e, f, "", false);
            }
            try
            {
                System.IO.File.Move(filePath, e + f);
                filePath = e + f;
                return WipeResult.Success; //  OK
            }
            catch (Exception l)
            {
                LastError = l.Message;
                result = WipeResult.FileRenameFailed; //  some error occurred, probably null filename or path not found
            }
            return result;
        }
       

        /// <summary>
        /// Array.Resize keeps the existing bytes up to the new length, and the fill methods
        /// overwrite them. An unchanged size keeps the same array.
        /// </summary>
        private void ResizeBuffer(int size)
        {
            //  Resize the erasure buffer.
            //  The buffer is never made smaller than the minimum buffer size.

            if (size < MinBufferSize)
            {
                size = MinBufferSize;
            }

            if (size != buffer.Length) 
            { 
                System.Array.Resize(ref buffer, size);  // resizes the array to the specified length
            }
        }

        /// <summary>
        /// Gives the folder's creation, last-access and last-write times one shared value. A zero
        /// binary value (the default new DateTime(0L)) means the fixed date, 1 means a random date,
        /// and anything else is used directly.
        /// </summary>
        private WipeResult SetDirectoryTimestamps(string path, System.DateTime date)
        {
            WipeResult result;
            //  Change directory date and time stamp attributes.

            // A zero value means a fixed date, a value of 1 means a random date
            long d = date.ToBinary();
            if (d == 0)
            {
                // Set date/time that will be used
                date = new System.DateTime(2000, 1, 1, 0, 0, 0);
            }
            else if (d == 1) // random dates
            {
                // A new Random is created on each call. Because Random.Next excludes its upper
                // bound, the year runs from minYear to maxYear minus one, the hour from 0 to 22,
                // and the minute and second from 0 to 58. Adding 0 to 363 days spreads the date
                // over the year; for example, a base of January plus 40 days lands in February.
                System.Random g = new System.Random();
                date = new System.DateTime(g.Next(minYear, maxYear), 1, 1, g.Next(0, 23), g.Next(0, 59), g.Next(0, 59));
                date = date.AddDays(g.Next(0, 364));
            }

            // The trailing separator is removed before the three Directory calls.
            path = FileHelpers.RemoveTrailingBackslash(path);
            try
            {
                // All three stamps receive the same value.
                System.IO.Directory.SetCreationTimeUtc(path, date);
                System.IO.Directory.SetLastAccessTimeUtc(path, date);
                System.IO.Directory.SetLastWriteTimeUtc(path, date);
                return WipeResult.Success;
            }
            catch (Exception h)
            {
                LastError = h.Message;
                result = WipeResult.DirectoryTimestampFailed;
            }
            return result;
        }
        /// <summary>
        /// Applies the same date rules as SetDirectoryTimestamps to filePath, which RenameFile may
        /// already have changed.
        /// </summary>
        private WipeResult SetFileTimestamps(System.DateTime date)
        {
            WipeResult result;
            //  Change file date and time stamp attributes.

            // A zero value means a fixed date, a value of 1 means a random date
            long d = date.ToBinary();
            if (d == 0)
            {
                // Set date/time that will be used
                date = new System.DateTime(2000, 1, 1, 0, 0, 0);
            }
            else if (d == 1) // random dates
            {
                // Uses the same ranges as the folder version, with a newly seeded generator on
                // each call.
                System.Random g = new System.Random();
                date = new System.DateTime(g.Next(minYear, maxYear), 1, 1, g.Next(0, 23), g.Next(0, 59), g.Next(0, 59));
                date = date.AddDays(g.Next(0, 364));
            }

            try
            {
                System.IO.File.SetCreationTimeUtc(filePath, date);
                System.IO.File.SetLastAccessTimeUtc(filePath, date);
                System.IO.File.SetLastWriteTimeUtc(filePath, date);
                return WipeResult.Success;
            }
            catch (Exception h)
            {
                LastError = h.Message;
                result = WipeResult.FileTimestampFailed;
            }
            return result;
        }

        /// <summary>
        /// Opening with FileMode.Truncate cuts the file to zero length when the stream opens, so
        /// nothing needs to be written. The finally block closes the handle whether or not the open
        /// succeeded.
        /// </summary>
        private WipeResult TruncateFile()
        {
            System.IO.FileStream d = null;
            try
            {
                // Open the file in truncate mode, which sets its length to zero
                d = new System.IO.FileStream(filePath, FileMode.Truncate, FileAccess.ReadWrite, FileShare.None);
                return WipeResult.Success;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return WipeResult.TruncateFailed;
            }
            finally
            {
                //  Close the file
                if (d != null)
                {
                    d.Close();
                }
            }
        }

        /// <summary>
        /// Each pass writes one buffer of bytes starting at the stream's current position, and
        /// every later pass seeks back to that start first. The stream is left just past the last
        /// pass's buffer, so repeated calls move through the stream one block at a time. There is
        /// no log, no progress event and no cancel check here.
        /// </summary>
        public WipeResult WipeStream(ref System.IO.FileStream stream)
        {
            //  Overwrites one buffer at the current position of an open stream,
            //  seeking back to the start position for each pass
            currentPass = 0;
            cancelled = false;

            // Low-memory mode uses an 8192-byte buffer here, larger than the 4096 used for
            // devices.
            if (LowMemoryMode)
                this.BufferSize = 8192;
            try
            {
                switch (method)
                {
                    // A single pass needs no saved start, because nothing is written twice.
                    case WipeMethod.SinglePattern: // fill text
                        totalPasses = 1;  //  one pass to complete
                        FillBuffer(fillPattern);  //  fill text
                        // Writes the whole buffer, which lengthens the stream when fewer bytes
                        // remain after the position.
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    case WipeMethod.ZeroThenPattern: // 0x00, text 
                        // The start is captured before the first write, so the second pass lands
                        // on the same bytes.
                        Int64 patternStart = stream.Position;
                        totalPasses = 2;  //  two pass to complete
                        FillBuffer((byte)0); //  0x00
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(fillPattern); //  fill with text
                        stream.Seek(patternStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // Each later pass seeks back to fourPassStart before writing.
                    case WipeMethod.FourFixedPasses:  // 0x00, 0x80, 0xFF, text
                        totalPasses = 4;  //  four pass to complete
                        long fourPassStart = stream.Position;
                        FillBuffer((byte)0);  //  0x00
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)128);  //  0x80
                        stream.Seek(fourPassStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);  //  0xFF
                        stream.Seek(fourPassStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        // A text fill can change the buffer length, so this last pass can cover
                        // more or fewer bytes than the fixed passes before it.
                        FillBuffer(fillPattern);
                        stream.Seek(fourPassStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // One pass of zero bytes at the current position.
                    case WipeMethod.ZeroFill: //  0x00
                        totalPasses = 1;  //  1 pass to complete
                        FillBuffer((byte)0); // 0x00
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // One random buffer, drawn once and written once.
                    case WipeMethod.RandomFill:
                        totalPasses = 1; //  1 pass to complete
                        FillBuffer();
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // The block ends as zero bytes, because the random pass is overwritten.
                    case WipeMethod.RandomThenZero: //  Random bytes, 0x00
                        totalPasses = 2;
                        Int64 randomZeroStart = stream.Position;
                        FillBuffer();
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)0);
                        stream.Seek(randomZeroStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // The block ends holding the random bytes from the second pass.
                    case WipeMethod.ZeroThenRandom:  //  0x00, Random bytes
                        totalPasses = 2;
                        Int64 zeroRandomStart = stream.Position;
                        FillBuffer((byte)0);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(); // random bytes
                        stream.Seek(zeroRandomStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // Three fixed passes, ending with 0xFF.
                    case WipeMethod.ThreeFixedPasses:  //  0x00, 0x80, 0xFF
                        totalPasses = 3;
                        Int64 threePassStart = stream.Position;
                        FillBuffer((byte)0);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)128);
                        stream.Seek(threePassStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(threePassStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    case WipeMethod.OnesPatternRandom:  //  0xFF, Text, Random bytes
                        totalPasses = 3;
                        Int64 onesStart = stream.Position;
                        FillBuffer((byte)255);
                        stream.Write(buffer, 0, buffer.Length);
                        // Uses the table entry 571 text, as the file and device versions do.
                        FillBuffer(StringTable.Get(571));
                        stream.Seek(onesStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(onesStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    case WipeMethod.OnesPatternRandomAlt:    //  0xFF, Text, Random bytes
                        totalPasses = 3;
                        Int64 onesAltStart = stream.Position;
                        FillBuffer((byte)255);
                        stream.Write(buffer, 0, buffer.Length);
                        // Uses the table entry 580 text.
                        FillBuffer(StringTable.Get(580));
                        stream.Seek(onesAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(onesAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // Fixed zero and 0xFF passes, then one random pass, all at zeroOnesStart.
                    case WipeMethod.ZeroOnesRandom:  //  0x00, 0xFF, Random bytes
                        totalPasses = 3;
                        Int64 zeroOnesStart = stream.Position;
                        FillBuffer((byte)0);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(zeroOnesStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(zeroOnesStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // The block ends as 0xFF after four alternating passes.
                    case WipeMethod.AlternatingZeroOnes:  //  0, 255, 0, 255
                        totalPasses = 4;
                        Int64 alternatingStart = stream.Position;
                        FillBuffer((byte)0);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(alternatingStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)0);
                        stream.Seek(alternatingStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(alternatingStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // Six alternating passes, then random, all rewriting the same span.
                    case WipeMethod.SevenPassAlternating: //  0, 255, 0 ,255, 0, 255, random
                        totalPasses = 7;
                        Int64 sevenAltStart = stream.Position;
                        FillBuffer((byte)0);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(sevenAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)0);
                        stream.Seek(sevenAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(sevenAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)0);
                        stream.Seek(sevenAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(sevenAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(sevenAltStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // Five random passes follow the two fixed ones, each drawing new bytes.
                    case WipeMethod.SevenPassMixed:  //  255, 0, random x5
                        totalPasses = 7;
                        Int64 sevenMixedStart = stream.Position;
                        FillBuffer((byte)255);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)0);
                        stream.Seek(sevenMixedStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(sevenMixedStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(sevenMixedStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(sevenMixedStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(sevenMixedStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(sevenMixedStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // Follows the same 35-pass order as WipeFile and WipeDevice, and every pass
                    // after the first seeks back to longStart.
                    case WipeMethod.ThirtyFivePass:  //  35 passes
                        totalPasses = 35;
                        Int64 longStart = stream.Position;
                        FillBuffer();
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)85); //  01010101
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)170);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(589));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(596));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(603));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)0);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)17);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)34);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)51);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)68);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)85);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)102);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)119);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)136);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)153);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)170);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)187);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)204);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)221);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)238);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer((byte)255);
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(589));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(596));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(603));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(610));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(617));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer(StringTable.Get(624));
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        FillBuffer();
                        stream.Seek(longStart, System.IO.SeekOrigin.Begin);
                        stream.Write(buffer, 0, buffer.Length);
                        return WipeResult.Success;
                    // An unlisted method value returns Failed without writing anything.
                    default:
                        return WipeResult.Failed;
                }
            }
            catch
            {
                // Errors from Seek or Write, including NotSupportedException on a stream that
                // cannot seek, return Failed without setting LastError.
                return WipeResult.Failed;
            }
        }

        /// <summary>
        /// Appends one line to the log file named by LogDirectory plus a table entry, creating the
        /// file if needed. Every error is swallowed, so logging can never stop a wipe.
        /// </summary>
        private void WriteLog(string message)
        {
            try
            {
                System.IO.StreamWriter c;
                System.IO.FileStream d = null;
                System.IO.FileInfo e;
                string f = LogDirectory + StringTable.Get(656);
                e = new System.IO.FileInfo(f);
                // Both a newly created file and a stream opened with FileMode.Append start writing
                // at the end, so new lines follow the old ones.
                if (e.Exists == false)
                {
                    d = e.Create();
                }
                else
                {
                    d = new System.IO.FileStream(f, System.IO.FileMode.Append);
                }
                c = new System.IO.StreamWriter(d);
                c.WriteLine(message);
                // Closing the writer flushes the line and closes the underlying stream.
                c.Close();
            }
            catch
            { }
        }



        /// <summary>
        /// Setting FilePath also refreshes fileLength before the wipe starts.
        /// </summary>
        public WipeResult WipeFile(string path)
        {
            FilePath = path;
            return WipeFile();
        }



        /// <summary>
        /// Runs the method's passes over the file, then the flagged after-steps in the fixed order
        /// truncate, rename, timestamps, delete. The first result other than Success is returned at
        /// once and skips every later step.
        /// </summary>
        public WipeResult WipeFile()
        {
            //  Erases the contents of the file and then applies the selected targets
            WipeResult result;

            //LOG
            try
            {
                // The start line is logged before the file is opened, so it appears even when the
                // open fails.
                System.String info = StringTable.Get(631) + filePath;
                WriteLog(info);
            }
            catch 
            {
            }

            // initiate
            currentPass = 0; // reset the pass counter
            cancelled = false;  // Make sure we start erasure with no cancellation requests

            if (openFileEachPass == false)   // if this is false, the file is opened here once for all passes
            {
                // OpenFile's failure code, such as FileNotFound, AttributeFailed or OpenFailed, is
                // returned unchanged.
                result = OpenFile();  // open file to be erased   
                if (result != WipeResult.Success) return result;  
            }
            try
            {
                #region erasing data
                // Each case sets totalPasses first, so progress events carry the right total. It
                // then fills the buffer and runs WritePass, returning any code other than Success
                // at once; that includes Cancelled, which also skips the after-steps.
                switch (method)
                {
                    case WipeMethod.SinglePattern: // fill text
                        totalPasses = 1;  //  one pass to complete
                        FillBuffer(fillPattern);  //  fill text
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // After the second pass the file holds the repeated fill text.
                    case WipeMethod.ZeroThenPattern: // 0x00, text
                        totalPasses = 2;  //  two pass to complete
                        FillBuffer((byte)0); //  0x00
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(fillPattern); //  fill with text
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    case WipeMethod.FourFixedPasses: // 0x00, 0x80, 0xFF, text
                        totalPasses = 4;  //  four pass to complete
                        FillBuffer((byte)0);  //  0x00
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)128);                                                               //  0x80
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255);                                                               //  0xFF
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(fillPattern);
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // A single WritePass of zero bytes over the whole file.
                    case WipeMethod.ZeroFill:  //  0x00
                        totalPasses = 1;  //  1 pass to complete
                        FillBuffer((byte)0); // 0x00
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // A single random pass, with new bytes drawn for every block inside WritePass.
                    case WipeMethod.RandomFill:  //  Random bytes
                        totalPasses = 1; //  1 pass to complete
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // Random comes first, so the file ends as all zero bytes.
                    case WipeMethod.RandomThenZero:  //  Random bytes, 0x00
                        totalPasses = 2;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)0);  //  0x00
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // Zero comes first, so the file ends with random content and the second log
                    // line has no hex sample.
                    case WipeMethod.ZeroThenRandom:  //  0x00, Random bytes
                        totalPasses = 2;
                        FillBuffer((byte)0); // 0x00
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result; 
                        break;
                    case WipeMethod.ThreeFixedPasses:  //  0x00, 0x80, 0xFF
                        totalPasses = 3;
                        FillBuffer((byte)0); //  0
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)128); //  128
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); //  255
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    case WipeMethod.OnesPatternRandom:  //  0xFF, Text, Random bytes
                        totalPasses = 3;
                        FillBuffer((byte)255); // 11111111
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        // The second pass uses table entry 571 rather than FillPattern.
                        FillBuffer(StringTable.Get(571));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    case WipeMethod.OnesPatternRandomAlt:   //  0xFF, Text, Random bytes
                        totalPasses = 3;
                        FillBuffer((byte)255); // 11111111
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        // The text pass uses table entry 580 here.
                        FillBuffer(StringTable.Get(580));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer();
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    case WipeMethod.ZeroOnesRandom:  //  0x00, 0xFF, Random bytes
                        totalPasses = 3;
                        FillBuffer((byte)0); // 00000000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); // 255
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // Four alternating passes leave the file as all 0xFF bytes.
                    case WipeMethod.AlternatingZeroOnes:  //  0, 255, 0, 255
                        totalPasses = 4;
                        FillBuffer((byte)0); // 00000000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); // 255
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)0); // 00000000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); // 255
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // The seventh pass is random, so the file does not end on a fixed byte.
                    case WipeMethod.SevenPassAlternating:  //  0, 255, 0 ,255, 0, 255, random
                        totalPasses = 7;
                        FillBuffer((byte)0); // 00000000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); // 255
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)0); // 00000000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); // 255
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)0); // 00000000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); // 255
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;                    
                    // Two fixed passes, then five random passes, each logged with its pass number
                    // only.
                    case WipeMethod.SevenPassMixed:  //  255, 0, random x5
                        totalPasses = 7;
                        FillBuffer((byte)255); // 11111111
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)0); // 00000000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    // The order is 4 random, 0x55 and 0xAA, three table texts, 0x00 to 0xFF in
                    // steps of 0x11, six table texts and 4 random: 4+2+3+16+6+4 = 35.
                    case WipeMethod.ThirtyFivePass:  //  35 passes
                        totalPasses = 35;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)85); //  01010101
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)170); //  170
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(589));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(596));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(603));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)0); //  0000
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)17); //  17
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)34); //  34
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)51); //  51
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)68); //  68
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)85); //  01010101
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)102); //  102
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)119); //  119
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)136); //  136
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)153); //  153
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)170); //  170
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)187); //  187
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)204); //  204
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)221); //  221
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)238); //  238
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer((byte)255); //  11111111
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(589));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(596));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(603));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(610));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(617));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(StringTable.Get(624));
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        FillBuffer(); // random bytes
                        result = WritePass();
                        if (result != WipeResult.Success) return result;
                        break;
                    default:
                        // An unknown method returns Failed, and the finally block below still
                        // closes a file opened above.
                        return WipeResult.Failed;
                }
                #endregion
            }
            finally
            {   // close file
                // The finally block runs on every return inside the switch, so in single-open mode
                // the file is closed before any error code leaves this method.
                if(openFileEachPass==false)  // otherwise each pass has already closed the file
                { 
                    CloseFile(); 
                }
            }
            // Truncation runs after the wipe handle has been closed, because TruncateFile opens
            // its own handle with FileShare.None.
            if ((targets & WipeTargets.Truncate) == WipeTargets.Truncate)
            {
                // truncate file
                result = TruncateFile();
                if (result != WipeResult.Success) return result;
            }
            // Rename changes filePath, so the timestamp and delete steps below act on the new
            // name.
            if ((targets & WipeTargets.Rename) == WipeTargets.Rename)
            {
                // Rename file name
                result = RenameFile();
                if (result != WipeResult.Success) return result;
            }      
            // Uses the timestamp field, with the same fixed-or-random date rules as folders.
            if ((targets & WipeTargets.Timestamps) == WipeTargets.Timestamps)
            {
                // change dates        
                result = SetFileTimestamps(timestamp);
                if (result != WipeResult.Success) return result;
            }
            // Delete comes last. Without this flag, the wiped and possibly truncated, renamed and
            // re-dated file stays on disk.
            if ((targets & WipeTargets.Delete) == WipeTargets.Delete)
            {
                //  delete the file
                result = DeleteFile();
                if (result != WipeResult.Success) return result;
            }
            return WipeResult.Success;
        }

        /// <summary>
        /// A snapshot handed to Progress handlers. The pass numbers are stored as int but exposed
        /// as long.
        /// </summary>
        public class ProgressEventArgs : System.EventArgs
        {
            private long position;
            private int currentPass;
            private int totalPasses;
            private ProgressStage stage;

            public ProgressEventArgs(long position, ProgressStage stage, int currentPass, int totalPasses)
            {
                this.position = position;
                this.stage = stage;
                this.currentPass = currentPass;
                this.totalPasses = totalPasses;
            }

            public long CurrentPass
            {
                get { return currentPass; }
            }

            public ProgressStage Stage
            {
                get { return stage; }
            }

            public long TotalPasses
            {
                get { return totalPasses; }
            }

            /// <summary>
            /// Byte offset in the file when the event was raised. For Finished it equals the file
            /// length.
            /// </summary>
            public long Position
            {
                get { return position; }
            }

            /// <summary>
            /// Started is sent once at offset 0 before the first write, Writing at each progress
            /// interval, and Finished after the tail. A cancelled pass sends no Finished.
            /// </summary>
            public enum ProgressStage : int
            {
                Writing = 0,
                Started = 1,
                Finished = 2,
            }
        }

        /// <summary>
        /// Flags are combined with bitwise OR and tested with AND in WipeFile and WipeEntry. All
        /// sets all sixteen bits, so every test passes.
        /// </summary>
        [System.Flags]
        public enum WipeTargets : ushort
        {
            None = 0,
            Timestamps = 1,
            Truncate = 2,
            Rename = 4,
            Delete = 8,
            All = 65535,
        }

        /// <summary>
        /// Values 3 to 10 are not defined. Each defined value maps to one pass list in each of the
        /// three wipe methods, and any other value makes them return Failed.
        /// </summary>
        public enum WipeMethod : int
        {
            SinglePattern = 0,
            ZeroThenPattern = 1,
            FourFixedPasses = 2,
            ZeroFill = 11,
            RandomFill = 12,
            RandomThenZero = 13,
            ZeroThenRandom = 14,
            ThreeFixedPasses = 15,
            OnesPatternRandom = 16,
            OnesPatternRandomAlt = 17,
            ZeroOnesRandom = 18,
            AlternatingZeroOnes = 19,
            SevenPassAlternating = 20,
            SevenPassMixed = 21,
            ThirtyFivePass = 22,
        }

        /// <summary>
        /// Signature for Progress handlers; the sender is the FileWiper that raised the event.
        /// </summary>
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

        /// <summary>
        /// Codes below 100 concern files and the overall outcome. Folder codes sit 100 above their
        /// file counterparts; for example, FileRenameFailed is 17 and DirectoryRenameFailed is 117.
        /// </summary>
        public enum WipeResult : int
        {
            Success = 0,
            Cancelled = 1,
            Failed = 2,
            FileNotFound = 11,
            OpenFailed = 12,
            WriteFailed = 13,
            AttributeFailed = 14,
            FileTimestampFailed = 15,
            TruncateFailed = 16,
            FileRenameFailed = 17,
            FileDeleteFailed = 18,
            DirectoryNotFound = 111,
            Unspecified = 114,
            DirectoryTimestampFailed = 115,
            DirectoryRenameFailed = 117,
            DirectoryDeleteFailed = 118,
        }

    }
}
