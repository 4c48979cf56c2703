using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing; // For Color class

namespace MouseJ {
    using Serializable; // Includes .Data and .Project
    using System.Windows.Forms;
    using Forms; // For ProgressWindow
    using Properties; // Defaults

    /// <summary>
    /// Handles everything to do with saving and reading save data.
    /// </summary>
    public class Serializer {

        public static int DATA_COUNT = 10;
        public static int HEADER_ROW = Settings.Default.ExportLastModified ? 2 : 1;

        public FileStream FileStrm { get; private set; }

        BackgroundWorker bgWorker;
        ProgressWindow progressWindow;

        // For trying again when lock has been released
        Window window;
        WindowState state;
        String fileName;
        System.Windows.Forms.Timer notificationTimer;

        // Member variables for background excel writer
        Serializable.Data data; // Used for background excel writer
        String excelFileName; // The workbook being written; fileName stays the colony's

        public Serializer(Window window, WindowState state) {
            this.window = window;
            this.state = state;

            notificationTimer = new System.Windows.Forms.Timer();
            notificationTimer.Interval = 5000; // try 5 seconds
            notificationTimer.Tick += new EventHandler(notificationTimer_Tick);
        }

        /// <summary>
        /// Saves data in an XML file
        /// </summary>
        /// <param name="data">Colony data</param>
        /// <param name="fileName">Destination file name</param>
        /// <returns>True if save was successful. False otherwise.</returns>
        public bool Serialize(Data data, String fileName, WindowState state) {
            // Compares full paths, so the same file reached by a different path string counts as a
            // different file. A read-only file is not held, so its name is the one last read.
            bool IsCurrent = (FileStrm == null ? (state.ReadOnly ? this.fileName : "") : FileStrm.Name) == fileName;
            // A read-only session may not overwrite the file it opened, but it may save as a
            // different file.
            if (state.ReadOnly && IsCurrent) { // Saving as the current read-only file
                Message.ShowSaveError(fileName, UserInfo.GetUserName(fileName));
                return false;
            }
            else {
                // Saving elsewhere clears read-only; saving the current file keeps the flag, which
                // is already false here.
                state.ReadOnly &= IsCurrent;
            }

            String userName = Settings.Default.UserName;
            // The stamp is set before writing so the file and the spreadsheet export both show
            // this save.
            data.lastModified = DateTime.Now;
            data.lastModifiedUser = userName;

            try {
                if (FileStrm != null) {
                    // The old stream is closed first, which also removes our user-info file and
                    // clears the state flags.
                    CloseCurrentFile();
                }

                // FileShare.Read lets other users read and peek at the file while this session
                // keeps it open for writing.
                FileStrm = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                DataContractSerializer serializer = new DataContractSerializer(typeof(Data));

                // Tag required version before serializing
                data.requiredVersion = "1.0.6.6";

                // The stream stays open after writing, so the file stays held until
                // CloseCurrentFile runs.
                serializer.WriteObject(FileStrm, data);
            }
            catch (IOException) {
                // Every IOException is reported as another user holding the file, whatever the
                // real cause.
                MessageBox.Show("Failed to save because the file is being used by another user. ", "Save File",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (SerializationException ex) {
                MessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads save data from a file but doesn't create a colony file.
        /// Use when checking version requirement before opening a colony file
        /// </summary>
        /// <param name="fileName">Source file name</param>
        /// <returns>Data if successful. Null if not.</returns>
        private Data Peek(String fileName, WindowState state) {
            Data data = null;
            XmlDictionaryReader reader = null;

            try {
                // ReadWrite sharing lets this read succeed even while another user holds the file
                // open for editing.
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite); // allow read by others

                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                // Deep family and mating graphs nest deeply in the XML, so the default depth limit
                // is lifted.
                quotas.MaxDepth = Int32.MaxValue;

                reader = XmlDictionaryReader.CreateTextReader(file, quotas);
                DataContractSerializer serializer = new DataContractSerializer(typeof(Data));

                // The file name is only remembered after a successful read; the notification timer
                // uses it later.
                data = (Data)serializer.ReadObject(reader, true);
                this.fileName = fileName;
            }
            catch (SerializationException ex) {
                MessageBox.Show("Failed to open " + fileName + ". " + ex.Message, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (DirectoryNotFoundException) {
                MessageBox.Show("Directory " + fileName + " was not found.", "Read File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (FileNotFoundException) {
                MessageBox.Show("File " + fileName + " was not found.", "Could not open file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally {
                if (reader != null) {
                    // Closing the reader also closes the underlying file stream, so the file is
                    // not left open.
                    reader.Close();
                }
            }

            // Null means an error was already shown to the user.
            return data;
        }

        /// <summary>
        /// Reads save data from a file and associates it with the colony file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>Data if successful. Null if not.</returns>
        private Data Deserialize(String fileName) {
            Data data = null;
            XmlDictionaryReader reader = null;

            try {
                if (FileStrm != null) {
                    CloseCurrentFile();
                }

                // The stream is kept in FileStrm and stays open after the read, which holds the
                // file for this session.
                FileStrm = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read); // others may only read

                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                quotas.MaxDepth = Int32.MaxValue;

                reader = XmlDictionaryReader.CreateTextReader(FileStrm, quotas);
                DataContractSerializer serializer = new DataContractSerializer(typeof(Data));

                // Other IO errors are not caught here and go up to the caller.
                data = (Data)serializer.ReadObject(reader, true);
            }
            catch (SerializationException) {
                MessageBox.Show("Failed to open " + fileName, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (DirectoryNotFoundException) {
                MessageBox.Show("Directory " + fileName + " was not found.", "Read File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return data;
        }

        /// <summary>
        /// Creates linkages between mouse-to-father-mouse,
        /// mouse-to-mother-mouse and mouse-to-mate linkages
        /// at all colonies. Note that these linkages are 
        /// one-directional since X chaining causes infinite recursion.
        /// </summary>
        /// <param name="data">Colony data</param>
        private void CreateMouseLinkages(Data data) {
            List<Animal> mice = new List<Animal>();

            foreach (Project proj in data.projects) {
                foreach (Cage cage in proj.cages) {
                    // Parents can be in any cage or among the sacrificed mice, so all animals are
                    // gathered first.
                    mice.AddRange(cage.Mice);
                }
            }
            mice.AddRange(data.SacrificedMice2);

            // Compares every pair of animals, so the cost grows with the square of the colony
            // size.
            foreach (Animal mouse in mice) {
                foreach (Animal possibleParent in mice) {
                    Mouse2 m = mouse as Mouse2;
                    Mouse2 pp = possibleParent as Mouse2;

                    // Establish mouse-to-parent link
                    if (mouse.father != null && mouse.father.Equals(possibleParent)) {
                        // Swaps the deserialized copy for the live instance that Equals matches,
                        // so edits reach a single object.
                        mouse.father = pp;
                    }
                    else if (mouse.mother != null && mouse.mother.Equals(possibleParent)) {
                        mouse.mother = pp;
                    }

                    // Establish mouse-to-mate link
                    if (m != null && pp != null) { // Both mice
                        foreach (MatingRecord mr in m.matingRecords) {
                            List<Mouse2> mp = mr.MatingPartners;
                            for (int mpi = 0; mpi < mp.Count; mpi++) {
                                if (mp[mpi].Equals(pp)) {
                                    // Mating partners are replaced in place so records point at
                                    // the same objects as the cages.
                                    mp[mpi] = pp;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes current colony file.
        /// </summary>
        public void CloseCurrentFile() {
   
            // Stops any pending notify polling, even when no file is open.
            notificationTimer.Stop();

            // Nothing is being edited
            if (FileStrm == null) {
                return;
            }

            // Delete userInfo if we were editing
            if (!state.ReadOnly && state.CreatedUserFile) {
                // Only a read-write session that made the user-info file deletes it, so another
                // user's lock marker is left alone.
                UserInfo.Delete(FileStrm.Name);
            }

            FileStrm.Close();

            state.ReadOnly = false;
            state.CreatedUserFile = false;

            FileStrm = null;
        }

        /// <summary>
        /// Determines if the file is locked by another process.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>True if the file is locked. False otherwise.</returns>
        private static bool FileIsLocked(string fileName) {
            FileStream fs = null;
            try {
                // Opening with default sharing fails while any other handle is open, including our
                // own FileStrm, which is why callers close theirs first.
                fs = new FileStream(fileName, FileMode.Open);
            }
            catch (IOException) {
                return true;
            } // File is locked by a process.
            finally {
                if (fs != null) {
                    fs.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Deserializes the specified data file and handles all the logistics 
        /// of editing a data file.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>Colony data or null if unsuccessful</returns>
        public Data SyncDeserialize(String fileName) {
            // Peeking first lets the version check run without taking a lock on the file.
            Data data = Peek(fileName, state);
            if (data == null) {
                return null;
            }

            Version programVersion = Program.GetVersion();
            // Parse throws if requiredVersion is missing or malformed.
            Version requiredVersion = Version.Parse(data.requiredVersion);

            if (programVersion < requiredVersion) { // Program is not up-to-date.
                // The file needs a newer program version, so it is not opened at all.
                new MouseJ.Forms.DataVersionForm(data.requiredVersion).ShowDialog();
                return null;
            }

            // Our own handle is released before FileIsLocked, so only other users' handles count
            // as a lock.
            CloseCurrentFile();

            // Another user is editing this data
            if (FileIsLocked(fileName)) {
                // These captions stand for Yes, No and Cancel, and the results are checked by
                // those values below.
                MessageBoxManager.Yes = "Read-Only";
                MessageBoxManager.No = "Notify";
                MessageBoxManager.Register();
                
                DialogResult result = MessageBox.Show(
                    "The file " + fileName + " is currently being used by " + UserInfo.GetUserName(fileName) + ". " +
                    "Choose Read-Only if you want to continue with Read-Only mode. Choose Notify if you " +
                    "want to be notified when another user finished editing.", "File is being used", 
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                MessageBoxManager.Unregister();

                if (result == DialogResult.No) {
                    // Notify still opens read-only, and the timer then polls every 5 seconds until
                    // the file is free.
                    notificationTimer.Start();
                }
                else if (result == DialogResult.Cancel) {
                    return null;
                }

                state.ReadOnly = true;

                // Still obtain data for viewing purposes
                CreateMouseLinkages(data);
                return data;
            }

            // Alert other users that you are editing this data
            if (!File.Exists(UserInfo.GetModifiedName(fileName))) {
                // The marker file tells other users who holds the file; an existing one is left in
                // place.
                new UserInfo(Settings.Default.UserName).Serialize(fileName);
                state.CreatedUserFile = true;
            }
            else {
                Console.WriteLine(UserInfo.GetModifiedName(fileName) + " exists!");
            }

            state.ReadOnly = false;

            // Obtain data
            data = Deserialize(fileName);
            CreateMouseLinkages(data);

            return data;
        }

        /// <summary>
        /// SaveAsExcel method that does not block the thread.
        /// </summary>
        /// <param name="data">Colony data</param>
        /// <param name="fileName">File name</param>
        public void SaveAsExcel(Data data, String fileName) {
            excelFileName = fileName;
            this.data = data;

            bgWorker = new BackgroundWorker();

            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_SaveAsExcel);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;

            progressWindow = new ProgressWindow("Writing to Excel file...", bgWorker, true);
            progressWindow.Show();
        }

        /// <summary>
        /// Serializes an integer array.
        /// </summary>
        /// <param name="arr">Int array</param>
        /// <returns>String of all integers</returns>
        public static String SerializeIntArray(int[] arr) {
            // Example: {1,0,3} becomes "1,0,3".
            return String.Join(",", arr.Select(i => i.ToString()).ToArray());
        }

        /// <summary>
        /// Deserializes an integer array. If any integer is absent due to a user update,
        /// this method adds it as a zero.
        /// </summary>
        /// <param name="str">Serial data string</param>
        /// <returns>Integer array</returns>
        public static int[] DeserializeIntArray(String str) {
            // Arrays shorter than DATA_COUNT are padded with zeros; longer arrays are returned
            // unchanged. Empty or non-numeric parts make int.Parse throw.
            int[] arr = str.Split(',').Select(s => int.Parse(s)).ToArray();
            if (arr.Length < DATA_COUNT) { // New setting(s) were added
                int[] newArr = new int[DATA_COUNT];
                for (int i = 0; i < newArr.Length; i++) {
                    if (i >= arr.Length) {
                        newArr[i] = 0;
                    }
                    else {
                        newArr[i] = arr[i];
                    }
                }
                return newArr;
            }
            else {
                return arr;
            }
        }

        /// <summary>
        /// Updates progress to the progress bar.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">Percentage</param>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            progressWindow.progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Notifies UI with "Finished" notice, or the failure, once the background worker is done.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            progressWindow.label.Text = "Finished!";
            progressWindow.Close();
            if (e.Error != null) {
                MessageBox.Show("Failed to save " + excelFileName + ". " + e.Error.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Background worker for SaveAs function.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void bgWorker_SaveAsExcel(object sender, DoWorkEventArgs e) {
            try {
                using (FileStream fs = new FileStream(excelFileName, FileMode.Create)) {
                    // The package is built on the worker thread; a worker using the same
                    // Serializer must not start a second export at the same time.
                    ExcelPackage package = GetExcel(sender, e, bgWorker);
                    package.SaveAs(fs); 
                    fs.Close();
                }
            }
            catch (IOException) { // File is being used (?)
                // Shown from the worker thread, not the UI thread.
                MessageBox.Show("The file is currently being used. Please try again later.", "Save", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Gets excel data but doesn't save as.
        /// </summary>
        /// <returns></returns>
        public ExcelPackage GetExcel(object sender, DoWorkEventArgs e, BackgroundWorker bgWorker) {
            // Determine how much work we need
            int activeWork = 0;
            // Total work is the sum of every active and every sacrificed mouse, so the progress
            // runs across both sheets as one scale.
            int sacWork = data.SacrificedMice2.Count;

            foreach (Project proj in data.projects) {
                foreach (Cage cage in proj.cages) {
                    activeWork += cage.Mice.Count;
                }
            }

            // Add all worksheets
            ExcelPackage excel = new ExcelPackage();
            ExcelWorkbook workbook = excel.Workbook;
            workbook.Worksheets.Add("Current");
            workbook.Worksheets.Add("Sacrificed");

            // Set normal margins to the worksheets, rotate them to landscape mode
            foreach (ExcelWorksheet ws in workbook.Worksheets) {
                ExcelPrinterSettings printerSettings = ws.PrinterSettings;
                printerSettings.Orientation = eOrientation.Landscape;
                printerSettings.TopMargin = 0.75m;
                printerSettings.BottomMargin = 0.75m;
                printerSettings.LeftMargin = 0.25m;
                printerSettings.RightMargin = 0.25m;
                printerSettings.HeaderMargin = 0.3m;
                printerSettings.FooterMargin = 0.3m;
            }

            // EPPlus worksheets are 1-based under .NET Framework, so 1 and 2 are the two sheets
            // added above.
            WriteActiveMiceWorksheet(workbook.Worksheets[1], 0, 
                activeWork + sacWork, bgWorker);
            WriteSacrificedWorksheet(workbook.Worksheets[2], activeWork, 
                activeWork + sacWork, bgWorker);

            return excel;
        }

        /// <summary>
        /// Writes the active mice worksheet (worksheet #1).
        /// </summary>
        /// <param name="ws">Excel Worksheet</param>
        /// <param name="workDone">Work done so far</param>
        /// <param name="totalWork">Total work</param>
        /// <param name="bgWorker">Background worker</param>
        private void WriteActiveMiceWorksheet(ExcelWorksheet ws, int workDone, int totalWork, BackgroundWorker bgWorker) {
            var settings = Properties.Settings.Default;
            // Freezes every row up to and including the header.
            ws.View.FreezePanes(HEADER_ROW + 1, 1); // Header is fixed

            // Last modified stamp
            if (settings.ExportLastModified) {
                String[] modifiedStamp = {
                    "Last", 
                    "Modified: ", 
                    data.lastModified.ToShortDateString(),
                    " " + data.lastModified.ToShortTimeString(),
                    " by " + data.lastModifiedUser
                };

                for (int i = 1; i <= modifiedStamp.Length; i++) {
                    ws.Cells[1, i].Value = modifiedStamp[i - 1];
                }
            }

            // Excel headers
            String[] headers = ExcelUtil.Headers;
            int[] excelIndices = DisplayIndexToExcelIndex(
                DeserializeIntArray(settings.ExcelColVisibilities),
                DeserializeIntArray(settings.DisplayExcelCols));

            int HeaderColumns = 0;

            for (int i = 0; i < headers.Length; i++) {
                // An index of -1 marks a hidden column; after adding 1 it is 0 and is skipped.
                int columnIndex = excelIndices[i] + 1; // EPPlus is 1-based
                if (columnIndex <= 0) {
                    continue;
                }
                HeaderColumns++;

                ExcelRange originCell = ws.Cells[HEADER_ROW, columnIndex];
                originCell.Value = headers[i];

                // Add border
                SetBorderStyle(originCell.Style.Border, ExcelBorderStyle.Medium);
            }

            int currExcelRow = HEADER_ROW + 1;

            // Go through all cages
            foreach (Project proj in data.projects) {
                foreach (Cage cage in proj.cages) {
                    foreach (Animal mouse in cage.Mice) {
                        FillExcelRow(ws, mouse, currExcelRow, excelIndices);
                        currExcelRow++;
                        workDone++;
                    }

                    // Add extra line after each cage but the last
                    if (cage != proj.cages.ElementAt(proj.cages.Count - 1)) {
                        currExcelRow++;
                    }
                    // A colony without any mice is all done at once.
                    bgWorker.ReportProgress(totalWork == 0 ? 100 : 100 * workDone / totalWork);
                }

                // Add extra space at the end of each project
                ExcelFill separatorFill = ws.Cells[currExcelRow, 1, currExcelRow, HeaderColumns].Style.Fill;
                separatorFill.PatternType = ExcelFillStyle.Solid;
                separatorFill.BackgroundColor.SetColor(Color.Black);

                  for (int c = 1; c <= HeaderColumns; c++) {
                SetBorderStyle(ws.Cells[currExcelRow, c].Style.Border, ExcelBorderStyle.Thin);
                }

                currExcelRow++;
            }

            // End-user double click simulation
            ws.Cells[ws.Dimension.Address].AutoFitColumns();
        }

        /// <summary>
        /// Fills row with Excel data. If you don't want to write a column, specify column as 0.
        /// </summary>
        /// <param name="ws">Excel worksheet</param>
        /// <param name="anim">Animal</param>
        /// <param name="row">Excel row</param>
        /// <param name="excelCols">Excel columns</param>
        private void FillExcelRow(ExcelWorksheet ws, Animal anim, 
            int row, int[] excelCols) {
            Mouse2 mouse = anim as Mouse2; // null if not mouse
            SacrificedMouse2 sac = anim as SacrificedMouse2;
            PupLitter pup = anim as PupLitter;
            String age = "";

            // Non-pup animals are taken as Mouse2 here; any other type would hit a null mouse.
            if (pup != null) { // Pups
                age = pup.count + " Pups";
            }
            else { // Mice
                if (!mouse.IsMature) {
                    age = "Immature";
                }
                else if (mouse.IsInfertile) {
                    age = "Old Adult";
                }
                else {
                    age = "Adult";
                }
            }

            String catg = "";
            String breedingDate = "";
            if (mouse != null) {
                if (mouse.isPregnant) {
                    catg = "Preg";
                }
                else if (mouse.HasPlug) {
                    catg = "Plug";
                }

                DateTime date = mouse.LastMatingDate;
                breedingDate = date == DateTime.MinValue ? "" : 
                    date.ToShortDateString();
            }

            // Data will never exceed the number of headers
            String[] values = {
                 anim.id, // Colony No.
                 mouse?.GetGenderString(), // Sex
                 anim.dob.ToShortDateString(), // DOB
                 anim.project, // Project
                 mouse?.genotype, // Genotype
                 anim.cageNum, // Cage #
                 age, // Age
                 anim.GetFurAbbrev(), // Fur
                 pup != null ? pup.WeanlingDate.ToShortDateString() : null, // Weanling
                 anim.notes, // Notes
                 breedingDate, // Last Mating Date
                 mouse?.WeightRecords.LastOrDefault()?.ToString(),  // Last weight
                 catg, // QC
                 mouse?.injectionRecords.LastOrDefault()?.ToString(), // Last ID
                 anim.father?.ToShortString(), // Dad
                 anim.mother?.ToShortString(), // Mom
                 sac != null ? sac.SacDate.ToShortDateString() : null, // SacDate
                 sac?.SacReason // SacReason
             };

            int HeaderColumns = 0;

            for (int i = 0; i < values.Length; i++) {
                if (excelCols[i] + 1 <= 0) {
                    continue;
                }

                ws.Cells[row, excelCols[i] + 1].Value = values[i];
                HeaderColumns++;
            }

            // Set border style from 1 to # of open columns
            for (int c = 1; c <= HeaderColumns; c++) {
                SetBorderStyle(ws.Cells[row, c].Style.Border, ExcelBorderStyle.Thin);
            }
        }

        /// <summary>
        /// Writes the Sacrificed worksheet (worksheet #2).
        /// </summary>
        /// <param name="ws">Excel Worksheet</param>
        /// <param name="workDone">Work done so far</param>
        /// <param name="totalWork">Total work</param>
        /// <param name="bgWorker">Background worker</param>
        private void WriteSacrificedWorksheet(ExcelWorksheet ws, int workDone, int totalWork, BackgroundWorker bgWorker) {
            // Last modified stamp
            String[] modifiedStamp = {
                "Last", 
                "Modified: ", 
                data.lastModified.ToShortDateString(),
                " " + data.lastModified.ToShortTimeString(),
                " by " + data.lastModifiedUser
            };

            if (Properties.Settings.Default.ExportLastModified) {
                for (int i = 1; i <= modifiedStamp.Length; i++) {
                    ws.Cells[1, i].Value = modifiedStamp[i - 1];
                }
            }

                // Excel headers
                var settings = Properties.Settings.Default;
                String[] headers = ExcelUtil.Headers;
                int[] excelIndices = DisplayIndexToExcelIndex(
                    DeserializeIntArray(settings.ExcelSacColVisibilities),
                    DeserializeIntArray(settings.DisplayExcelSacCols));

                for (int i = 0; i < headers.Length; i++) {
                    int columnIndex = excelIndices[i] + 1; // EPPlus is 1-based
                    if (columnIndex <= 0) {
                        continue;
                    }

                    ExcelRange originCell = ws.Cells[HEADER_ROW, columnIndex];
                    originCell.Value = headers[i];

                    // Add border
                    SetBorderStyle(originCell.Style.Border, ExcelBorderStyle.Medium);
                }

                int currExcelRow = HEADER_ROW + 1;
                foreach (Mouse2 mouse in data.SacrificedMice2) {
                    FillExcelRow(ws, mouse, currExcelRow, excelIndices);
                    currExcelRow++;
                    workDone++;
                    bgWorker.ReportProgress(100 * workDone / totalWork);
                }

            // End-user double click simulation
            ws.Cells[ws.Dimension.Address].AutoFitColumns();
        }

        /// <summary>
        /// Window routine for notifying the user when a data file becomes
        /// available after it has been locked.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void notificationTimer_Tick(object sender, EventArgs e) {
            // A tick after the session became read-write is ignored, but the timer keeps running.
            if (!state.ReadOnly) {
                return; // This timer needs to stop being used
            }
            else if (FileIsLocked(fileName)) {
                return; // It's still locked
            }

            // The timer stops before the prompt so an open dialog does not get a second prompt
            // from the next tick.
            notificationTimer.Stop();

            // Try again
            if (MessageBox.Show("The file is now available for Read-Write. Do you want to continue with Read-Write?",
                "File Available", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) {
                window.Open(fileName);
            }
        }

        /// <summary>
        /// Sets the border style of an Excel range border.
        /// </summary>
        /// <param name="border">Excel range border</param>
        /// <param name="style">Border style</param>
        private void SetBorderStyle(Border border, ExcelBorderStyle style) {
            border.Left.Style = style;
            border.Right.Style = style;
            border.Top.Style = style;
            border.Bottom.Style = style;
        }

        /// <summary>
        /// Applies exccel columns visibilities.
        /// </summary>
        /// <param name="excelColVisibilities">Excel columns visibilities</param>
        /// <param name="displayExcelCols">Excel columns to display</param>
        /// <returns>Refined array</returns>
        private int[] DisplayIndexToExcelIndex(int[] excelColVisibilities, int[] displayExcelCols) {
            for (int i = 0; i < excelColVisibilities.Length; i++) {
                if (excelColVisibilities[i] == 0) {
                    for (int j = 0; j < displayExcelCols.Length; j++) {
                        // Every visible column ranked after a hidden one moves left by one.
                        // Example: display {0,1,2} with column 1 hidden gives {0,-1,1}.
                        if (displayExcelCols[j] > displayExcelCols[i]) {
                            displayExcelCols[j]--;
                        }
                    }
                    displayExcelCols[i] = -1;
                }
            }

            // The passed array is changed in place and also returned.
            return displayExcelCols;
        }

        /// <summary>
        /// Gets the trimmed file name of the currently opened colony data file.
        /// </summary>
        /// <returns>File name or default if there's no file open.</returns>
        public String GetFileName() {
            // Falls back to "colony1" when no file is open.
            return FileStrm != null ? Path.GetFileNameWithoutExtension(FileStrm.Name)
                : state.ReadOnly ? Path.GetFileNameWithoutExtension(this.fileName) : "colony1";
        }
    }
}
