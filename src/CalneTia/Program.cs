/*
 * Handles the start form's project, device and conventional-config work. SaveProject writes MainDB
 * to the workspace XML. When the workspace is the generic system file, it first asks for a name
 * and a folder and copies the project's underscore data folder there. RecordConfigFile writes a
 * fixed-width text header with one record per sound item. UpdateUSB_DB and LoadUSB_DB match
 * enumerated HID devices against MainDB.PluggedSounders and rebuild the plugged-sounder grid.
 * LoadConvInitDataToGrid, UpdateConvUI, UpdateConvFile and TotalConvCount fill, localise and size
 * the conventional grid from ConvConfig, with Conv.AllowUpdates held off while rows are written.
 */
namespace CalneTia {
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// The StartForm. 
    /// The Homepage where the user can: 
    /// 1. Create, Edit, Convert, Load or Save a project.
    /// 2. Upload the current config with Soundfiles to a sounder.
    /// 3. Download the current config with Soundfiles from a sounder.
    /// 4. Record a number of config files (useful instead of all-in-one-config).
    /// </summary>
    public partial class StartForm : Form {

        /// <summary>
        /// STAThread puts the UI thread in a single-threaded COM apartment, which WinForms dialogs
        /// such as FolderBrowserDialog need.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // Application.Run blocks until the form closes; the command-line arguments go
            // unchanged to the form constructor.
            Application.Run(new StartForm(args));
        }

        /// <summary>
        /// Save project.
        /// </summary>
        /// <param name="saveAs">Ask the project name and folder even for a named project.</param>
        /// <returns>Successfully saved or not.</returns>
        private bool SaveProject(bool saveAs = false) {
            // If system/generic.xml -> Show WinForm for project name
            if (saveAs || MainDB.WorkspacePath.Replace('/', '\\').Contains("System\\Generic.xml")) { // Mono writes the folder with /
                // Reached for Save As or when the workspace is the generic system file; that file
                // must not be overwritten, so a name is asked in a non-modal NameQuery.
                NameQuery NameQuery = new NameQuery(m_ResourceManager.GetString("ProjectName"), m_ResourceManager.GetString("OK"), m_ResourceManager.GetString("CANCEL"));
                // GetProjectName is the callback the dialog uses to hand back the name; after the
                // wait loop, WorkspacePATH is used as the chosen file name.
                NameQuery.setFileName = new NameQuery.SetFileName(this.GetProjectName);
                bool hasBeenClicked = false;
                NameQuery.Show();
                // BlockAll/UnBlockAll bracket the wait, so the rest of the form cannot be used
                // while the name dialog is open.
                BlockAll();
                // Pumps the message queue by hand so the non-modal dialog stays responsive; the
                // loop ends once the dialog is disposed.
                while (!hasBeenClicked && !NameQuery.IsDisposed) {
                    Application.DoEvents();
                }
                UnBlockAll();
                // An empty path in the dialog is treated as cancel, and nothing is written.
                if ((NameQuery == null) || NameQuery.path.Equals("")) {
                    return false;
                }
                // The name becomes a file name, e.g. "Site" becomes "Site.xml"; the Remove(Length
                // - 4) calls below rely on this four-character suffix.
                if (!this.WorkspacePATH.Contains(".xml")) {
                    this.WorkspacePATH += ".xml";
                }
                FolderBrowserDialog folder = new FolderBrowserDialog();
                folder.Description = m_ResourceManager.GetString("ProjectNameDescription");
                if (folder.ShowDialog() == DialogResult.OK) {
                    System.IO.DirectoryInfo newDir = new System.IO.DirectoryInfo(folder.SelectedPath);
                    // For "Site.xml" in folder C:\P this creates C:\P\Site and then
                    // C:\P\Site\_Site, the data folder that sits next to the project file.
                    newDir.CreateSubdirectory(this.WorkspacePATH.Remove(this.WorkspacePATH.Length - 4));
                    newDir = new System.IO.DirectoryInfo(folder.SelectedPath + "\\" + this.WorkspacePATH.Remove(this.WorkspacePATH.Length - 4));
                    newDir.CreateSubdirectory("_" + this.WorkspacePATH.Remove(this.WorkspacePATH.Length - 4));
                    System.IO.FileInfo file = new System.IO.FileInfo(newDir.FullName + "\\" + this.WorkspacePATH);
                    // Even after the rename, a resulting path that still matches the generic
                    // system file is refused with an error message.
                    if (file.FullName.Contains("System\\Generic.xml")) {
                        MessageBox.Show(m_ResourceManager.GetString("NotAllowed"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The old file info is captured before MainDB.WorkspacePath is overwritten, so
                    // the old data folder can still be located for the copy.
                    System.IO.FileInfo oldWorkspaceFile = new System.IO.FileInfo(MainDB.WorkspacePath);
                    this.WorkspacePATH = file.FullName;
                    MainDB.WorkspacePath = this.WorkspacePATH;
                    // Get the oldfile and the newfile
                    string oldFilePath = oldWorkspaceFile.DirectoryName + "\\_" + oldWorkspaceFile.Name.Remove(oldWorkspaceFile.Name.Length - 4);
                    // For C:\P\Site\Site.xml this gives C:\P\Site\_Site, mirroring how oldFilePath
                    // is built from the old workspace.
                    string newFilePath = file.DirectoryName + "\\_" + file.Name.Remove(file.Name.Length - 4);
                    // Copies the old project's sound and config data into the new data folder
                    // before the paths are switched over.
                    CopyDir.Copy(oldFilePath, newFilePath);
                    // Both config sections are repointed to the copied folder, so later file
                    // lookups resolve inside the new project.
                    Conv.ConvWorkplacePath = newFilePath + "\\ConventionalConfig\\System\\";
                    Add.AddWorkplacePath = newFilePath + "\\AddressableConfig\\System\\";
                    // The save happens only after the paths are updated, so the saved project
                    // refers to its own folder.
                    MainDB.Save(MainDB.WorkspacePath);
                    this.Focus();
                    // The HasBeenClicked flags of both sections are reset after every successful
                    // save, in both branches.
                    Add.HasBeenClicked = false;
                    Conv.HasBeenClicked = false;
                } else {
                    // The folder dialog was cancelled; the UI is refreshed but WorkspacePATH keeps
                    // the name just typed.
                    this.updateUI();
                    return false;
                }
            } else {
                // Plain save of an already named project: the current path is kept and saved in
                // place.
                this.WorkspacePATH = MainDB.WorkspacePath;
                MainDB.Save(MainDB.WorkspacePath);
                Add.HasBeenClicked = false;
                Conv.HasBeenClicked = false;
            }
            // Both successful branches end here with a UI refresh and a true result.
            this.updateUI();
            return true;
        }

        /// <summary>
        /// Creates the recorded config file.
        /// This is used to record the current config to a file so it can be uploaded to a sounder in the field
        /// or of a simple a central backup for that sounder (like a small database of all your sounders).
        /// </summary>
        /// <param name="configFilename">Create file with given filename.</param>
        /// <param name="_VERSION">Version of this config file.</param>
        /// <param name="_SILENCE_TONE">Which silence tone to use.</param>
        /// <param name="_ID">The ID of the sounder (only for Programmable)</param>
        /// <param name="nFiles">The number of audiofiles</param>
        /// <param name="filelist">List of the audio files to record to the config file</param>
        public void RecordConfigFile(string configFilename, string _VERSION, int _SILENCE_TONE, string _ID, int nFiles, ArrayList filelist) {
            System.Text.UnicodeEncoding enc = new System.Text.UnicodeEncoding();
            // Create the file:
            System.IO.FileStream configFile = System.IO.File.Create(configFilename);

            // CR LF, written after every field and every file record.
            byte[] carret = new byte[] { 13, 10 };

            // Start writing data
            configFile.Write(StrToByteArray("#Vr"), 0, 3);  // add version signature #Vr
            // Exactly two bytes of the version are written, so StrToByteArray must return at least
            // two bytes; any further bytes are dropped.
            configFile.Write(StrToByteArray(_VERSION), 0, 2); // Add version
            configFile.Write(carret, 0, 2);

            configFile.Write(StrToByteArray("#St"), 0, 3);  // Add silence tone signature #St
            // Two lowercase hex digits, e.g. tone 10 gives "0a"; a value above 255 gives three
            // digits and only the first two are kept (256 gives "10").
            configFile.Write(StrToByteArray(String.Format("{0:x2}", _SILENCE_TONE)), 0, 2); // Add actual silence tone
            configFile.Write(carret, 0, 2);

            configFile.Write(StrToByteArray("#Id"), 0, 3);  // Add sounder ID signature #Id
            // The ID follows the same fixed two-byte rule as the version.
            configFile.Write(StrToByteArray(_ID), 0, 2); // Add actual ID
            configFile.Write(carret, 0, 2);

            configFile.Write(StrToByteArray("#Nf"), 0, 3);  // Add number of files signature #Nf
            // The count comes from nFiles, not from filelist, e.g. 12 gives "0c"; the records
            // below are written for every filelist entry whatever nFiles says.
            configFile.Write(StrToByteArray(String.Format("{0:x2}", nFiles)), 0, 2); // Add number of files
            configFile.Write(carret, 0, 2);

            // Each record is "#F", one file-number character, six hex digits of size, then one hex
            // digit for each config byte, cut to 11 bytes. For example, file 0, size 4096 and
            // config bytes 1 and 2 give "#F000100012".
            for (int i = 0; i < filelist.Count; i++) {
                DB.SounderConfig.SoundItem af = (DB.SounderConfig.SoundItem)filelist[i];
                // The list index is written back into each caller's item as its callCode, so the
                // items passed in are changed.
                af.callCode = i.ToString(); // add current filenumber to the audiofile
                // ASCII 48 is '0', so items 0 to 9 get '0' to '9'; item 10 gets ':' (58), because
                // the code keeps counting through ASCII.
                byte[] filenumber = new byte[1]; filenumber[0] = (byte)(48 + i); // add 48+i to get the dec. ASCII char at index i
                // Add actual file data and sizes (based on the flags)
                if (af.Encoded) { configFile.Write(StrToByteArray("#F" + System.Text.Encoding.UTF8.GetString(filenumber, 0, 1)
                        + String.Format("{0:x6}", af.encodedFileSize) + String.Format("{0:x1}", af.ConfigByte1)
                        + String.Format("{0:x1}", af.ConfigByte2)), 0, 11); } else { configFile.Write(StrToByteArray("#F" + System.Text.Encoding.UTF8.GetString(filenumber, 0, 1)
                        + String.Format("{0:x6}", af.inputFileSize) + String.Format("{0:x1}", af.ConfigByte1)
                        + String.Format("{0:x1}", af.ConfigByte2)), 0, 11);
                }
                // The 11-byte length is fixed: a size above 0xFFFFFF or a config byte above 15
                // makes the string longer, and its tail is cut off.
                configFile.Write(carret, 0, 2);
            }
            // Close the file:
            configFile.Close();
        }

        private void UpdateUSB_DB() {
            // timer1 is off while the scan runs and is switched back on only at the end.
            this.timer1.Enabled = false;
            // A fresh local DB is used as a scratch list for this scan; MainDB is only read or
            // cleared here.
            DB DB = new DB();

            // split every second row
            System.Windows.Forms.DataGridViewCellStyle bar = new System.Windows.Forms.DataGridViewCellStyle();
            // Light blue on every second row, the same style LoadUSB_DB applies.
            bar.BackColor = System.Drawing.Color.FromArgb(237, 243, 254);
            this.dataGridViewPlugged.AlternatingRowsDefaultCellStyle = bar;

            // Connect is called before HidDeviceList is read, so the list reflects the devices at
            // this moment.
            usbMainInterface.Connect();
            byte[] b = new byte[1024];
            short deviceIndex = 0;
            // Each device path not yet in the scratch list is added once. deviceIndex counts only
            // added devices, unlike LoadUSB_DB, which counts every enumerated device.
            foreach (HidLibrary.HidDevice HidDevice in usbMainInterface.HidDeviceList) {
                bool isPlugged = false;
                for (int i = 0; i < DB.PluggedSounders.Length; i++) {
                    if (HidDevice.DevicePath.Equals(DB.PluggedSounders[i].USBPath)) {
                        isPlugged = true;
                    }
                }
                if (!isPlugged) {
                    bool check = false;
                    // The buffer here is never filled by a device query, so the scratch entry
                    // carries only path, VID/PID and the placeholder "0".
                    DB.AddSounder(new DB.USBDevice(check, HidDevice.DevicePath, HidDevice.Attributes.VendorHexId, HidDevice.Attributes.ProductHexId, "0", ref b, b.Length, deviceIndex, programData));
                    deviceIndex++;
                }
            }
            // No devices found at all empties MainDB's plugged list.
            if (DB.PluggedSounders.Length == 0) {
                MainDB.ClearPluggedSounders();
            }
            // A count mismatch between devices and grid rows triggers a full reload. Otherwise
            // only the check column (6) is synced from MainDB, matching each row by the USB path
            // in column 5.
            if (DB.PluggedSounders.Length != this.dataGridViewPlugged.Rows.Count) {
                this.LoadUSB_DB();
            } else {
                for (int i = 0; i < this.dataGridViewPlugged.Rows.Count; i++) {
                    foreach (DB.USBDevice selectedSounder in MainDB.PluggedSounders) {
                        if (selectedSounder.USBPath.Equals((string)this.dataGridViewPlugged.Rows[i].Cells[5].EditedFormattedValue)) {
                            this.dataGridViewPlugged.Rows[i].Cells[6].Value = selectedSounder.DeviceCheck;
                        }
                    }
                }
            }
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Reloads the list of plugged sounders from the USB interface.
        /// Every device not yet known is queried for its ID and data structure
        /// (or, if that fails, through a plain transmit) and added to the grid.
        /// </summary>
        private void LoadUSB_DB() {
            byte[] b = new byte[1024];
            // Row headers and the alternating style are set before the Started check, so they
            // apply even when no scan follows.
            this.dataGridViewPlugged.RowHeadersVisible = false;
            System.Windows.Forms.DataGridViewCellStyle bar = new System.Windows.Forms.DataGridViewCellStyle();
            bar.BackColor = System.Drawing.Color.FromArgb(237, 243, 254);
            this.dataGridViewPlugged.AlternatingRowsDefaultCellStyle = bar;
            // Before startup has finished, no USB access is made.
            if (!Started) {
                return;
            }
            usbMainInterface.Connect();
            // MainDB is emptied first; the isPlugged test below then only catches a path that
            // appears twice in this same enumeration.
            MainDB.ClearPluggedSounders();
            short deviceIndex = 0;
            foreach (HidLibrary.HidDevice HidDevice in usbMainInterface.HidDeviceList) {
                byte i = 0;
                bool isPlugged = false;
                for (int tmpi = 0; tmpi < MainDB.PluggedSounders.Length; tmpi++) {
                    if (HidDevice.DevicePath.Equals(MainDB.PluggedSounders[tmpi].USBPath)) {
                        isPlugged = true;
                    }
                }
                if (!isPlugged) {
                    // No ID supplied - test ID for validation
                    byte[] DummyTxBuffer = new byte[64];
                    byte[] DummyRxBuffer = new byte[64];
                    byte DummyTxLen = 0x00;
                    byte DummyRxLen = 0x00;
                    // New devices default to checked, unless the grid already holds a row with the
                    // same path.
                    bool check = true;

                    // Send a dummy query before the ID request
                    usbMainInterface.QUANOMEXProtocol_SendDummy(DummyTxLen, ref DummyTxBuffer, DummyRxLen, ref DummyRxBuffer, deviceIndex);

                    // On a successful ID reply, the device's data structure is read into b and
                    // used to build the entry; on failure, a plain Transmit fills b instead.
                    if (usbMainInterface.QUANOMEXProtocol_GetID(ref DummyTxLen, ref DummyTxBuffer, ref DummyRxLen, ref DummyRxBuffer, deviceIndex)) {
                        // Field tag bytes passed to GetDataStruct along with their count.
                        byte[] myfields = new byte[]{System.Convert.ToByte('G'), System.Convert.ToByte('C'), 
													  System.Convert.ToByte('F'), System.Convert.ToByte('G')};
                        DummyTxBuffer[2] = 0;	// end of string
                        DummyRxBuffer[2] = 0;	// end of string
                        String s0 = System.Text.Encoding.UTF8.GetString(DummyTxBuffer, 0, DummyTxLen);
                        String s1 = System.Text.Encoding.UTF8.GetString(DummyRxBuffer, 0, DummyRxLen);

                        // Get the EEPROM data and dump it to the USB_DB
                        usbMainInterface.QUANOMEXProtocol_GetDataStruct(ref b, b.Length, ref myfields, myfields.Length, deviceIndex);

                        // Carries over the user's check box (column 6) from a grid row with the
                        // same path (column 5), so a reload keeps the selection.
                        for (int tmpi = 0; tmpi < this.dataGridViewPlugged.Rows.Count; tmpi++) {
                            if (HidDevice.DevicePath.Equals((string)this.dataGridViewPlugged.Rows[tmpi].Cells[5].EditedFormattedValue)) {
                                check = (bool)this.dataGridViewPlugged.Rows[tmpi].Cells[6].EditedFormattedValue;
                            }
                        }
                        // Update the DB using the received buffer and the extra information (HID path and VID/PID)
                        MainDB.AddSounder(new DB.USBDevice(check, HidDevice.DevicePath, HidDevice.Attributes.VendorHexId, HidDevice.Attributes.ProductHexId, "0", ref b, b.Length, deviceIndex, programData));
                    }
                    else {
                        // ID request failed, query the device instead
                        usbMainInterface.Transmitt(0, ref i, ref b, b.Length, deviceIndex);
                        // Same carry-over of the check box as in the successful-ID branch.
                        for (int tmpi = 0; tmpi < this.dataGridViewPlugged.Rows.Count; tmpi++) {
                            if (HidDevice.DevicePath.Equals((string)this.dataGridViewPlugged.Rows[tmpi].Cells[5].EditedFormattedValue)) {
                                check = (bool)this.dataGridViewPlugged.Rows[tmpi].Cells[6].EditedFormattedValue;
                            }
                        }
                        // Update the DB using the received buffer and the extra information (HID path and VID/PID)
                        MainDB.AddSounder(new DB.USBDevice(check, HidDevice.DevicePath, HidDevice.Attributes.VendorHexId, HidDevice.Attributes.ProductHexId, "0", ref b, b.Length, deviceIndex, programData));
                    }
                }
                // Incremented for every enumerated device, so deviceIndex stays the device's
                // position in HidDeviceList, which the protocol calls use to address it.
                deviceIndex++;
            }
            // An empty device list leaves MainDB with no plugged sounders.
            if (usbMainInterface.HidDeviceList.Length == 0) {
                MainDB.ClearPluggedSounders();
            }
            // The bound table is rebuilt from MainDB each time rather than patched row by row.
            uSBDeviceListDataSet.USB_Devices.Clear();
            foreach (DB.USBDevice device in MainDB.PluggedSounders) {
                try {
                    // The display name is a resource keyed "UID_" plus the UID. Any row that
                    // fails, for example when DeviceTotalAudio does not parse as Int64, is
                    // silently left out of the table.
                    string temp = m_ResourceManager.GetString("UID_" + device.DeviceUID);
                    uSBDeviceListDataSet.USB_Devices.AddUSB_DevicesRow(device.USBVID, device.USBPID, device.USBPath, device.USBDeviceID, device.DeviceCheck, temp, device.DeviceUID, device.DeviceVersion, device.DeviceNFiles, GetLengthString(Int64.Parse(device.DeviceTotalAudio)));
                } catch {
                }
            }
            this.dataGridViewPlugged.RowHeadersVisible = false;
            // AcceptChanges marks the rebuilt rows as unchanged in the dataset.
            uSBDeviceListDataSet.AcceptChanges();
        }

        /// <summary>
        /// Load the data from the configuration file into the Conventional Grid.
        /// </summary>
        public void LoadConvInitDataToGrid() {
            // For C:\P\Site\Site.xml the section path becomes
            // C:\P\Site\_Site\ConventionalConfig\System\; CreateSubdirectory creates both levels
            // and does nothing if they exist.
            System.IO.FileInfo workspaceFile = new System.IO.FileInfo(MainDB.WorkspacePath);
            System.IO.DirectoryInfo workspaceDir = new System.IO.DirectoryInfo(workspaceFile.DirectoryName + "\\_" + workspaceFile.Name.Remove(workspaceFile.Name.Length - 4));
            workspaceDir.CreateSubdirectory("ConventionalConfig\\System");
            Conv.ConvWorkplacePath = workspaceFile.DirectoryName + "\\_" + workspaceFile.Name.Remove(workspaceFile.Name.Length - 4) + "\\ConventionalConfig\\System\\";
            // -1 means no device is checked at startup.
            Conv.CheckedDevices = -1; // Non checked on startup

            foreach (DB.SounderConfig lang in MainDB.ConvLanguages) {
                // A language with fewer than three items gets Tone, ConvAlarm and ConvPreAlarm
                // appended. The tone item is unencoded and points at the built-in "DEFAULT" input.
                if (lang.Files.Length < 3) {
                    DB.SounderConfig.SoundItem sa;

                    sa = new DB.SounderConfig.SoundItem("Tone");
                    sa.Encoded = false;
                    sa.isToneMessage = true;
                    sa.inputFilePath = "DEFAULT";
                    lang.AddSoundFile(sa);

                    sa = new DB.SounderConfig.SoundItem("ConvAlarm");
                    lang.AddSoundFile(sa);

                    sa = new DB.SounderConfig.SoundItem("ConvPreAlarm");
                    lang.AddSoundFile(sa);
                }
            }
            // Row 0 of the current config is forced to be the unencoded tone, whatever was loaded.
            DB.SounderConfig.SoundItem[] AF = ConvConfig.Files;
            AF[0].Encoded = false;
            AF[0].isToneMessage = true;

            uSBDeviceListDataSet_Conv.ConvDataGridTable.Clear();

            // The three fixed rows get false in both flag columns; every further row gets true.
            uSBDeviceListDataSet_Conv.ConvDataGridTable.AddConvDataGridTableRow(m_ResourceManager.GetString(AF[0].FileType), "", "", false, false, "");
            uSBDeviceListDataSet_Conv.ConvDataGridTable.AddConvDataGridTableRow(m_ResourceManager.GetString(AF[1].FileType), "", "", false, false, "");
            uSBDeviceListDataSet_Conv.ConvDataGridTable.AddConvDataGridTableRow(m_ResourceManager.GetString(AF[2].FileType), "", "", false, false, "");
            // Extra rows are named with the row count before the add, e.g. the fourth row becomes
            // "DefaultAudio 3". If the add throws, the item's FileType is set to "Generic_" and
            // the add is tried once more.
            for (int i = 3; i < AF.Length; i++) {
                try {
                    uSBDeviceListDataSet_Conv.ConvDataGridTable.AddConvDataGridTableRow(m_ResourceManager.GetString("DefaultAudio") + " " + uSBDeviceListDataSet_Conv.ConvDataGridTable.Count.ToString(), "", "", true, true, "");
                } catch {
                    AF[i].FileType = "Generic_";
                    uSBDeviceListDataSet_Conv.ConvDataGridTable.AddConvDataGridTableRow(m_ResourceManager.GetString("DefaultAudio") + " " + uSBDeviceListDataSet_Conv.ConvDataGridTable.Count.ToString(), "", "", true, true, "");
                }
            }
            // Localises headers and combo items before the rows are filled.
            this.UpdateConvUI();
            // Conv.AllowUpdates is left false when this method returns; FillConvDataGridRow runs
            // with it off.
            Conv.AllowUpdates = false;
            for (int i = 0; i < AF.Length; i++) {
                this.FillConvDataGridRow(AF[i], i);
            }
            // Recomputes the capacity bar from the freshly loaded items.
            this.TotalConvCount();
        }

        /// <summary>
        /// Update the Conventional UI (Buttons and Grid).
        /// </summary>
        public void UpdateConvUI() {
            // The flag is restored only if it was on, so a caller that turned updates off keeps
            // them off.
            bool tmpAllowUpdates = Conv.AllowUpdates;
            Conv.AllowUpdates = false;
            // EndEdit commits any open cell edit before cell values are rewritten.
            dataGridViewConv.EndEdit();
            // On an empty grid nothing is relabelled; only the update flag is restored.
            if (dataGridViewConv.Rows.Count != 0) {
                // Set all the tooltips
                dataGridViewConv.Columns[2].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttImportFile");
                dataGridViewConv.Columns[3].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEditAudio");
                dataGridViewConv.Columns[5].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttPlayTone");
                dataGridViewConv.Columns[6].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttRepeatAudio");
                dataGridViewConv.Columns[7].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEncode");

                // Set all the texts
                DataGridViewTextBoxColumn Type = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[0];
                Type.HeaderText = m_ResourceManager.GetString("Type");
                DataGridViewTextBoxColumn File = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[1];
                File.HeaderText = m_ResourceManager.GetString("File");
                DataGridViewTextBoxCell Audio = (DataGridViewTextBoxCell)dataGridViewConv.Rows[0].Cells[1];
                // Row 0 shows the localised word for "DEFAULT" when the tone still uses the
                // built-in sound.
                if (ConvConfig.Files.Length > 0 && ConvConfig.Files[0].inputFilePath.Equals("DEFAULT")) {
                    Audio.Value = m_ResourceManager.GetString("DEFAULT");
                }
                DataGridViewImageColumn Search = (DataGridViewImageColumn)dataGridViewConv.Columns[2];
                Search.HeaderText = m_ResourceManager.GetString("Search");
                DataGridViewImageColumn Record = (DataGridViewImageColumn)dataGridViewConv.Columns[3];
                Record.HeaderText = m_ResourceManager.GetString("Record");
                DataGridViewTextBoxColumn Time = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[4];
                Time.HeaderText = m_ResourceManager.GetString("Time");
                DataGridViewCheckBoxColumn Playtone = (DataGridViewCheckBoxColumn)dataGridViewConv.Columns[5];
                Playtone.HeaderText = m_ResourceManager.GetString("Playtone");
                DataGridViewComboBoxColumn Repeat = (DataGridViewComboBoxColumn)dataGridViewConv.Columns[6];
                Repeat.HeaderText = m_ResourceManager.GetString("Repeat");
                // Keep the selected repeat index while the items are refilled in the current language
                int selectedValue = -1;
                for (int i = 0; i < dataGridViewConv.Rows.Count; i++) {
                    DataGridViewComboBoxCell tmpA = (DataGridViewComboBoxCell)dataGridViewConv.Rows[i].Cells[6];
                    selectedValue = -1;
                    if (tmpA.Value != null) {
                        selectedValue = tmpA.Items.IndexOf(tmpA.EditedFormattedValue);
                    }
                    tmpA.Value = null; tmpA.Items.Clear();
                    tmpA.Items.Add("1"); tmpA.Items.Add("2"); tmpA.Items.Add("3");
                    tmpA.Items.Add(m_ResourceManager.GetString("Infinite"));
                    // Rows with no prior value get defaults: row 0 is 1, row 1 is Infinite, row 2
                    // is 2, and any other row is 1.
                    if (selectedValue == -1) {
                        switch (i) {
                            case 0:
                                tmpA.Value = tmpA.Items[0];
                                break;
                            case 1:
                                tmpA.Value = tmpA.Items[3];
                                break;
                            case 2:
                                tmpA.Value = tmpA.Items[1];
                                break;
                            default:
                                tmpA.Value = tmpA.Items[0];
                                break;
                        }
                    } else {
                        tmpA.Value = tmpA.Items[selectedValue];
                    }
                }
                // The 500 mark sits at one eighth of the bar width, shifted 5 px left. For
                // example, a bar at left 10 and width 400 puts it at 10 + 50 - 5 = 55. Each label
                // is then offset by a third of its own width.
                int yOffset = 5;
                labelConvMark500.Left = progressBarConvCapacity.Left + (progressBarConvCapacity.Size.Width / 8) - yOffset;
                labelConv500.Left = labelConvMark500.Left - (labelConv500.Size.Width / 3);
                labelConvMark4M.Left = progressBarConvCapacity.Left + (progressBarConvCapacity.Size.Width) - yOffset;
                labelConv4M.Left = labelConvMark4M.Left - (labelConv4M.Size.Width / 3);

                DataGridViewCheckBoxColumn Encoded = (DataGridViewCheckBoxColumn)dataGridViewConv.Columns[7];
                Encoded.HeaderText = m_ResourceManager.GetString("Encoded");
                DataGridViewTextBoxColumn Total = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[8];
                Total.HeaderText = m_ResourceManager.GetString("Total");
                DataGridViewImageColumn Play = (DataGridViewImageColumn)dataGridViewConv.Columns[9];
                Play.HeaderText = m_ResourceManager.GetString("Play");
                // The play image is read from the embedded resource on every call.
                System.Drawing.Image Img = System.Drawing.Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.playDataGrid.png"));
                Play.DefaultCellStyle.NullValue = null;
                // The loop stops one row short, so the last row gets no play image. The search and
                // record cells of the other rows are set to null.
                for (int i = 0; i < dataGridViewConv.Rows.Count - 1; i++) {
                    ((DataGridViewImageCell)dataGridViewConv.Rows[i].Cells[9]).Value = Img;
                    ((DataGridViewImageCell)dataGridViewConv.Rows[i].Cells[2]).Value = null;
                    ((DataGridViewImageCell)dataGridViewConv.Rows[i].Cells[3]).Value = null;
                }
                Record = (DataGridViewImageColumn)dataGridViewConv.Columns[3];
                this.buttonLoadConv.Text = m_ResourceManager.GetString("ButtonLoad");
                // The three fixed rows' type texts are rewritten in the current language.
                this.dataGridViewConv[0, 0].Value = m_ResourceManager.GetString("Tone");
                this.dataGridViewConv[0, 1].Value = m_ResourceManager.GetString("ConvAlarm");
                this.dataGridViewConv[0, 2].Value = m_ResourceManager.GetString("ConvPreAlarm");
                this.toolStripMenuDelete.Text = m_ResourceManager.GetString("tsDelete");
                this.toolStripMenuEdit.Text = m_ResourceManager.GetString("tsEdit");
                this.toolStripMenuPlay.Text = m_ResourceManager.GetString("tsPlay");
                this.addToolStripMenuItem.Text = m_ResourceManager.GetString("tsAdd");
                this.toolStripMenuItemAddDelete.Text = m_ResourceManager.GetString("tsDelete");
                this.toolStripMenuItemAddEdit.Text = m_ResourceManager.GetString("tsEdit");
                this.toolStripMenuItemAddPlay.Text = m_ResourceManager.GetString("tsPlay");
                this.clearToolStripMenuItem.Text = m_ResourceManager.GetString("tsClear");
                this.clearAllToolStripMenuItem.Text = m_ResourceManager.GetString("tsClearAll");
                this.renameToolStripMenuItem.Text = m_ResourceManager.GetString("tsRename");
                this.labelCapConv.Text = m_ResourceManager.GetString("UsedSpace");
                this.labelConfigConv.Text = m_ResourceManager.GetString("labelConfig");
                this.labelDevicesConv.Text = m_ResourceManager.GetString("labelDevices");
                this.label2Conv.Text = m_ResourceManager.GetString("labelAll");
                // When the page count differs from nLanguage, all pages are recreated
                // (MaximumLanguages of them) and the last one is selected.
                if (MainDB.nLanguage != this.tabControlConv.TabPages.Count) {
                    this.tabControlConv.TabPages.Clear();
                    for (int i = 0; i < MaximumLanguages; i++) {
                        this.tabControlConv.TabPages.Add("Language" + i);
                        this.tabControlConv.TabPages[i].BackColor = System.Drawing.Color.White;
                    }
                    this.tabControlConv.SelectedIndex = MaximumLanguages - 1;
                }
                for (int i = 0; i < MainDB.ConvLanguages.Length; i++) {
                    if (MainDB.ConvLanguages[i].LanguageName.Equals("Language")) {
                        if (i < MainDB.ConvLanguages.Length) {
                            // Unnamed languages are numbered in reverse; with three pages, index 0
                            // shows "… 3" and index 2 shows "… 1".
                            this.tabControlConv.TabPages[i].Text = m_ResourceManager.GetString("DEFAULT_TAB_LANG_NAME") + " " + (this.tabControlConv.TabPages.Count - i);
                        }
                    } else {
                        this.tabControlConv.TabPages[i].Text = MainDB.ConvLanguages[i].LanguageName;
                    }
                }
                // MainDB.Language is 1-based, so language 1 names tab page 0.
                checkBoxDefaultConv.Text = m_ResourceManager.GetString("defaultLanguage") + ": " + this.tabControlConv.TabPages[MainDB.Language - 1].Text;
            }
            if (tmpAllowUpdates) {
                Conv.AllowUpdates = true;
            }
        }

        /// <summary>
        /// Total count of the conventional files including raw and encoded file sizes measured in Bytes.
        /// </summary>
        /// <returns>Whether the conventional files fit in the available memory.</returns>
        private bool TotalConvCount() {
            // Totals cover every language, not just the current one. The stored size uses the
            // encoded size for encoded items and the input size otherwise; the length always uses
            // the input size.
            long TotalSize = 0; // All encoded file sizes
            long TotalLength = 0; // All the raw file sizes
            foreach (DB.SounderConfig conf in MainDB.ConvLanguages) {
                for (int i = 0; i < conf.Files.Length; i++) {
                    if (conf.Files[i].Encoded) {
                        TotalSize += conf.Files[i].encodedFileSize;
                    } else {
                        TotalSize += conf.Files[i].inputFileSize;
                    }
                    TotalLength += conf.Files[i].inputFileSize;
                }
            }
            // Every language config receives the same totals.
            foreach (DB.SounderConfig conf in MainDB.ConvLanguages) {
                conf.TotalSize = TotalSize;
                conf.TotalLength = TotalLength;
            }
            // The capacity marks are shown only when the minimum memory size reaches
            // Constants.MaximumMemorySizeValue.
            if (ConvConfig.MinMemSize < Constants.MaximumMemorySizeValue) {
                this.labelConvMark500.Hide();
                this.labelConv500.Hide();
                this.labelConvMark4M.Hide();
                this.labelConv4M.Hide();
            } else {
                this.labelConvMark500.Show();
                this.labelConv500.Show();
                this.labelConvMark4M.Show();
                this.labelConv4M.Show();
            }
            // The 500 label turns orange once the total passes 500000 bytes.
            if (ConvConfig.TotalSize > 500000) {
                this.labelConv500.ForeColor = System.Drawing.Color.Orange;
            } else {
                this.labelConv500.ForeColor = System.Drawing.Color.Black;
            }
            int percent;
            // Integer percent of MinMemSize, e.g. 3,400,000 of 4,000,000 gives 85. That is orange,
            // since red needs more than 85. A MinMemSize of zero makes this long division throw.
            percent = (int)((ConvConfig.TotalSize * 100) / ConvConfig.MinMemSize);
            if (percent <= 100) {
                this.progressBarConvCapacity.Value = percent;
                if (this.progressBarConvCapacity.Value > 85) {
                    this.labelConvPercent.ForeColor = System.Drawing.Color.Red;
                } else if (this.progressBarConvCapacity.Value > 75) {
                    this.labelConvPercent.ForeColor = System.Drawing.Color.Orange;
                } else {
                    this.labelConvPercent.ForeColor = System.Drawing.Color.Black;
                }
                labelConvPercent.Text = GetSizeString(ConvConfig.TotalSize) + " - "
                          + GetLengthString(ConvConfig.TotalLength) + " - " + this.progressBarConvCapacity.Value + "%";
                return true;
            } else {
                this.progressBarConvCapacity.Value = 100;
                this.labelConvPercent.ForeColor = System.Drawing.Color.Red;
                labelConvPercent.Text = GetSizeString(ConvConfig.TotalSize) + " - "
                          + GetLengthString(ConvConfig.TotalLength) + " - " + this.progressBarConvCapacity.Value + "%";
                return false;
            }
        }

        private void dataGridViewConv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) { }

        /// <summary>
        /// Add new conventional grid row.
        /// </summary>
        /// <returns>If new conventional grid row has been added or not.</returns>
        private bool AddConvRow() {
            // Searches for the smallest number from 1 that appears in no row's type text from row
            // 1 on. The match is by substring, so "DefaultAudio 12" blocks both 1 and 2. If every
            // number below the row count is taken, addLine ends equal to that count.
            int addLine = 1;
            bool uniqueBreak = false;
            // Add a new convAlarm on right index
            for (addLine = 1;
                    addLine < uSBDeviceListDataSet_Conv.ConvDataGridTable.Count; addLine++) {
                for (int i = 1;
                        i < uSBDeviceListDataSet_Conv.ConvDataGridTable.Count; i++) {
                    if (!((string)dataGridViewConv[0, i].Value).Contains(addLine.ToString())) {
                        uniqueBreak = true;
                    } else {
                        uniqueBreak = false; break;
                    }
                }
                if (uniqueBreak) { break; }
            }
            // The new item goes into the current language only; Conventional_Load then rebuilds
            // the grid from the config.
            DB.SounderConfig.SoundItem newSoundItem = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("DefaultAudio") + " " + addLine.ToString());
            ConvConfig.AddSoundFile(newSoundItem);
            this.Conventional_Load();
            return true;
        }

        /// <summary>
        /// Clean conventional grid row.
        /// </summary>
        /// <param name="index">Index equals index of conventional grid row to clean.</param>
        private void CleanConvRow(int index) {
            // The early returns apply only with a single language. The last index checked depends
            // on whether the grid shows the add-new row.
            if (!dataGridViewConv.AllowUserToAddRows) {
                if (MainDB.nLanguage == 1 && index == dataGridViewConv.Rows.Count) { return; }
            } else {
                if (MainDB.nLanguage == 1 && index == dataGridViewConv.Rows.Count - 1) { return; }
            }
            // Clearing works on the current cell's row; index is used only for the final row fill.
            // Any exception, such as no current cell, ends the clean silently.
            try {
                ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].inputFilePath = "";
                this.dataGridViewConv[1, this.dataGridViewConv.CurrentCell.RowIndex].Value = "";
                // With an empty input path, UpdateConvFile cleans the item. Passing -1 keeps it
                // from refilling the row itself.
                this.UpdateConvFile(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], -1);
                // Row 0 cannot be emptied; it falls back to the unencoded built-in tone.
                if (this.dataGridViewConv.CurrentCell.RowIndex == 0) {
                    ConvConfig.Files[0].Encoded = false;
                    ConvConfig.Files[0].inputFilePath = "DEFAULT";
                }
                this.FillConvDataGridRow(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], index);
                UpdateConvUI();
            } catch { }
        }

        /// <summary>
        /// Deleted conventional grid row.
        /// </summary>
        /// <param name="index">Index equals index of conventional grid row to delete.</param>
        /// <returns>If conventional grid row has been deleted or not.</returns>
        private bool DeletedConvRow(int index) {
            // With one language, a row is removed only if it is neither the first nor the last and
            // more than three rows exist. Otherwise, and always with several languages, it is
            // cleaned instead. The result is always true.
            if (MainDB.nLanguage == 1) {
                if (index != 0 && index != dataGridViewConv.Rows.Count - 1 && dataGridViewConv.Rows.Count > 3) {
                    ConvConfig.RemoveSoundFile(ConvConfig.Files[index]);
                    this.convDataGridTableBindingSource.RemoveAt(index);
                } else {
                    this.CleanConvRow(index);
                }
            } else {
                this.CleanConvRow(index);
            }
            return true;
        }

        /// <summary>
        /// Update the conventional file.
        /// </summary>
        /// <param name="AudioFile">The conventional file to update.</param>
        /// <param name="Index">Index.</param>
        public void UpdateConvFile(DB.SounderConfig.SoundItem AudioFile, int Index) {
            // All item paths are relative to Conv.ConvWorkplacePath. A missing or invalid input
            // file cleans the whole item.
            if (FileExists(Conv.ConvWorkplacePath + AudioFile.inputFilePath)) {
                if (ValidWavFile(Conv.ConvWorkplacePath + AudioFile.inputFilePath, false)) {
                    AudioFile.inputFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.inputFilePath);
                    // getFilesPath fills the encoded and decoded paths by ref; non-empty results
                    // are turned into paths relative to the workspace folder.
                    AudioDecoder.getFilesPath(Conv.ConvWorkplacePath + AudioFile.inputFilePath, ref AudioFile.encodedFilePath, ref AudioFile.decodedFilePath);
                    if (!AudioFile.encodedFilePath.Equals("")) {
                        AudioFile.encodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioFile.encodedFilePath);
                    }
                    if (!AudioFile.decodedFilePath.Equals("")) {
                        AudioFile.decodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioFile.decodedFilePath);
                    }
                    // Encoding runs only when the encoded file is missing and the item is flagged
                    // Encoded. A missing encoded file on an unencoded item clears both outputs.
                    if (!FileExists(Conv.ConvWorkplacePath + AudioFile.encodedFilePath)) {
                        if (AudioFile.Encoded) {
                            // Encoded file is missing - create it
                            // Stop the player first
                            if (!MainPlayer.isStopAll) {
                                // Playback is stopped before encoding starts.
                                MainPlayer.stopAll();
                            }
                            // Update normalization level
                            AudioDecoder.UpdateNormalization(Conv.ConvWorkplacePath + AudioFile.inputFilePath);
                            // Removing the length of "\System" strips "System\" from the path's
                            // end. The source becomes …\ConventionalConfig\ plus the input name, a
                            // copy beside System that is made only if absent.
                            string source = Conv.ConvWorkplacePath.Remove(Conv.ConvWorkplacePath.Length - ("\\System").Length) + AudioFile.inputFilePath;
                            if (!FileExists(source)) {
                                System.IO.File.Copy(Conv.ConvWorkplacePath + AudioFile.inputFilePath, source);
                            }
                            AudioDecoder.EncodeFile(source);
                            // Paths and sizes are read back from AudioDecoder after EncodeFile.
                            AudioFile.encodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioDecoder.encodedFilePath);
                            AudioFile.encodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.encodedFilePath);
                            AudioFile.decodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioDecoder.decodedFilePath);
                            AudioFile.decodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.decodedFilePath);
                        } else {
                            // Not encoded - clean the encoded and decoded files
                            AudioFile.decodedFilePath = "";
                            AudioFile.decodedFileSize = 0;
                            AudioFile.encodedFilePath = "";
                            AudioFile.encodedFileSize = 0;
                        }
                    } else {
                        AudioFile.encodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.encodedFilePath);
                    }
                    // The decoded file must exist and be a valid WAV. Otherwise both encoded and
                    // decoded entries are cleared, including ones just produced.
                    if (FileExists(Conv.ConvWorkplacePath + AudioFile.decodedFilePath) && ValidWavFile(Conv.ConvWorkplacePath + AudioFile.decodedFilePath, false)) {
                        AudioFile.decodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.decodedFilePath);
                    } else {
                        AudioFile.decodedFilePath = "";
                        AudioFile.decodedFileSize = 0;
                        AudioFile.encodedFilePath = "";
                        AudioFile.encodedFileSize = 0;
                    }
                    // -1 skips the grid refill; CleanConvRow passes -1 and refills the row itself
                    // afterwards.
                    if (Index != -1) {
                        this.FillConvDataGridRow(AudioFile, Index);
                    }
                } else {
                    // Clean if invalid
                    AudioFile.Clean();
                }
            } else {
                // Clean if the input file does not exist
                AudioFile.Clean();
            }
        }

    }
}
