/*
 * Gathers the form's file helpers, menu and help handlers, and the loading and refreshing of two
 * device grids, one for Conventional and one for Addressable sounders. ValidWavFile and
 * GetLengthString share one audio format: 8000 samples a second, 16 bits, mono, which is 16000
 * bytes a second. Each load method keeps its grid disabled and its updates held off while it fills
 * the grid. The matching Update method later enables that grid and rebuilds its USB device table
 * from MainDB.PluggedSounders, but only when the device counts for that class have changed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace CalneTia
{
    public partial class StartForm : Form
    {
        #region Files
        /// <summary>
        /// Works depth first: subfolders are handled before the folder's own files, and each file
        /// is set to Normal, which drops read-only and similar flags, while folders keep their own
        /// attributes. A path that isn't an existing folder does nothing, and file system errors
        /// aren't caught here.
        /// </summary>
        public static void ClearAttributes(string currentDir)
        {
            if (Directory.Exists(currentDir))
            {
                string[] dirs = Directory.GetDirectories(currentDir);
                foreach (string dir in dirs)
                    ClearAttributes(dir);

                string[] files;
                files = Directory.GetFiles(currentDir);
                foreach (string file in files)
                    File.SetAttributes(file, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Both paths must be absolute, or the Uri constructor throws, the message names
        /// WorkspacePath and an empty string is returned. WorkspacePath needs a trailing separator:
        /// C:\Work\Proj\ with C:\Work\Proj\Sounds\a.wav gives Sounds/a.wav, but without the
        /// separator the result is Proj/Sounds/a.wav. Slashes stay forward, and %20 turns back into
        /// a space.
        /// </summary>
        private string getRelativePath(string WorkspacePath, string FullPathFile)
        {
            try {
                Uri filePathUri = new Uri(FullPathFile);
                Uri directoryPathUri = new Uri(WorkspacePath);
                Uri relativeUri = directoryPathUri.MakeRelativeUri(filePathUri);
                string relativePath = System.Uri.UnescapeDataString(relativeUri.ToString());
                return relativePath;
            } catch {
                MessageBox.Show("Problems with the Following Path: " + WorkspacePath);
                return "";
            }
        }

        /// <summary>
        /// An empty name and a missing file both give 0, the same result as an empty file.
        /// </summary>
        private static long GetFileSize(string File)
        {
            if (File != "") {
                FileInfo theFile = new FileInfo(File);
                if (!theFile.Exists) return 0;

                return theFile.Length;
            }
            return 0;
        }

        /// <summary>
        /// Unlike GetFileSize, an exception from FileInfo, such as one for a malformed path, gives
        /// false.
        /// </summary>
        private bool FileExists(string File)
        {
            if (File != "") {
                try {
                    FileInfo theFile = new FileInfo(File);
                    if (!theFile.Exists) return false;

                    return true;
                } catch {
                    return false;
                }
            } else
                return false;
        }

        /// <summary>
        /// An empty name or a missing file returns false without a message. The message shows only
        /// when Message is set and the file exists but its properties, compared as strings from
        /// MainPlayer.getState, differ from the required format.
        /// </summary>
        private bool ValidWavFile(string File, bool Message)
        {
            if (File == "") return false;

            FileInfo theFile = new FileInfo(File);
            if (!theFile.Exists) return false;

            if (File != "") {
                if (MainPlayer.getState(File, "samplespersec") == "8000" &&
                    MainPlayer.getState(File, "bitspersample") == "16" &&
                    MainPlayer.getState(File, "bytespersec") == "16000" &&
                    MainPlayer.getState(File, "channels") == "1")
                    return true;
                else
                {
                    if (Message) MessageBox.Show( m_ResourceManager.GetString("AudioFormat"),
                                                 m_ResourceManager.GetString("FileNotValid") );
                    return false;
                }
            } else
                return false;
        }

        /// <summary>
        /// Uses units of 1000 with integer division: 1500 gives "1 Kb", and 1000 gives "1000 b"
        /// because only sizes above 1000 switch units. 0 gives "0 Kb".
        /// </summary>
        public string GetSizeString(long FileSize)
        {
            if (FileSize != 0) {
                if (FileSize > 1000) {
                    return (FileSize / 1000).ToString() + " Kb";
                } else
                    return FileSize.ToString() + " b";
            } else
                return "0 Kb";
        }

        /// <summary>
        /// Reads the byte count at 16000 bytes a second and drops any part of a second: 1000000
        /// bytes is 62 seconds, and the loop moves 60 of them into one minute, giving "01:02". D2
        /// only pads, so 100 minutes or more print with three digits.
        /// </summary>
        public string GetLengthString(long FileSize)
        {
            if (FileSize != 0) {
                long seconds = FileSize / 16000;
                long minutes = 0;
                while(seconds >= 60) {
                    minutes ++;
                    seconds -= 60;
                }

                return minutes.ToString("D2") + ":" + seconds.ToString("D2");

            } else
                return "00:00";
        }

        private void GetProjectName(string ProjectName)
        {
            this.WorkspacePATH = ProjectName;
        }

        /// <summary>
        /// ASCIIEncoding gives one byte per character and turns any character outside 7-bit ASCII
        /// into '?'.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }
        #endregion

        #region Menu
        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            SaveProject(true);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Help
        /// <summary>
        /// Matches by case-sensitive substring against each process name, which has no .exe
        /// extension, so "app" also matches "myapp". It returns at the first match.
        /// </summary>
        private bool IsProcessOpen(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.Contains(name))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Conventional and Addressable
        public void Conventional_Load()
        {
            // Updates stay off until the grid is filled and HasBeenClicked is reset. The grid
            // stays disabled until UpdateConvUSB enables it.
            Conv.AllowUpdates = false;
            this.dataGridViewConv.Enabled = false;
            // Mono fills a bound grid anew when its handle is created: create it before the grid is filled
            IntPtr gridHandle = this.dataGridViewConv.Handle;
            //Generate the transparent image only 1 time
            Conv.transparentImage = new Bitmap(20, 20);
            Graphics g = Graphics.FromImage(Conv.transparentImage);
            g.FillRectangle(Brushes.Transparent, 0, 0, 20, 20);
            g.Dispose();

            LoadConvInitDataToGrid();

            Conv.HasBeenClicked = false;
            Conv.AllowUpdates = true;
        }

        /// <summary>
        /// Takes the same steps as Conventional_Load for the Add state and grid, except that it
        /// doesn't create the grid's handle before filling it.
        /// </summary>
        public void Addressable_Load()
        {
            Add.AllowUpdates = false;
            this.dataGridViewAdd.Enabled = false;
            //Generate the transparent image only 1 time
            Add.transparentImage = new Bitmap(20, 20);
            Graphics g = Graphics.FromImage(Add.transparentImage);
            g.FillRectangle(Brushes.Transparent, 0, 0, 20, 20);
            g.Dispose();

            LoadAddInitDataToGrid();

            Add.HasBeenClicked = false;
            Add.AllowUpdates = true;
        }

        public void UpdateConvUSB()
        {
            //Number of checked sounders
            int numberOfCheckedConvItems = 0;
            //Number of total Sounders
            int numberOfTotalConvItems = 0;

            foreach (DB.USBDevice item in MainDB.PluggedSounders)
            {
                if (item.DeviceCheck && item.DeviceClass == "Conventional")
                    numberOfCheckedConvItems++;
                if (item.DeviceClass == "Conventional")
                    numberOfTotalConvItems++;
            }
            this.dataGridViewConv.Enabled = true;

            // The grid is enabled on every call. The table, however, is rebuilt only when the
            // checked count differs from Conv.CheckedDevices or the total differs from the table's
            // row count. Example: two Conventional sounders, one of them checked, with a stored 1
            // and two rows, change nothing. Checking the second gives 2 against 1, so the table is
            // cleared and refilled.
            if (Conv.CheckedDevices != numberOfCheckedConvItems ||
                numberOfTotalConvItems != uSBDeviceListDataSet_Conv.USB_Devices.Count)
            {
                Conv.CheckedDevices = numberOfCheckedConvItems;
                uSBDeviceListDataSet_Conv.USB_Devices.Clear();

                foreach (DB.USBDevice item in MainDB.PluggedSounders)
                {
                    // The shown name comes from the resource "UID_" plus DeviceUID and is null
                    // when no such resource exists. The last column is always "0".
                    if (item.DeviceClass == "Conventional")
                        uSBDeviceListDataSet_Conv.USB_Devices.AddUSB_DevicesRow(item.USBVID, item.USBPID, item.USBPath, item.USBDeviceID, item.DeviceCheck,
                                                                                m_ResourceManager.GetString("UID_" + item.DeviceUID), item.DeviceUID,
                                                                                item.DeviceVersion, item.DeviceNFiles, "0");
                }
                foreach (DB.SounderConfig Langs in MainDB.ConvLanguages)
                {
                    // Runs only on a rebuild. A MinMemSize of exactly 2147483648 becomes
                    // MaximumMemorySizeValue and after that no longer matches.
                    if (Langs.MinMemSize == 2147483648L)
                        Langs.MinMemSize = MaximumMemorySizeValue;
                }
            }
        }

        /// <summary>
        /// Takes the same steps as UpdateConvUSB for "Addressable" devices, using the Add state,
        /// dataGridViewAdd and MainDB.AddLanguages.
        /// </summary>
        public void UpdateAddUSB()
        {
            //Number of checked sounders
            int numberOfCheckedAddItems = 0;
            //Number of total Sounders
            int numberOfTotalAddItems = 0;

            foreach (DB.USBDevice item in MainDB.PluggedSounders)
            {
                if (item.DeviceCheck && item.DeviceClass == "Addressable")
                    numberOfCheckedAddItems++;
                if (item.DeviceClass == "Addressable")
                    numberOfTotalAddItems++;
            }
            this.dataGridViewAdd.Enabled = true;

            if (Add.CheckedDevices != numberOfCheckedAddItems ||
                numberOfTotalAddItems != uSBDeviceListDataSet_Add.USB_Devices.Count)
            {
                Add.CheckedDevices = numberOfCheckedAddItems;
                uSBDeviceListDataSet_Add.USB_Devices.Clear();

                foreach (DB.USBDevice item in MainDB.PluggedSounders)
                {
                    if (item.DeviceClass == "Addressable")
                        uSBDeviceListDataSet_Add.USB_Devices.AddUSB_DevicesRow(item.USBVID, item.USBPID, item.USBPath, item.USBDeviceID, item.DeviceCheck,
                                                                               m_ResourceManager.GetString("UID_" + item.DeviceUID), item.DeviceUID,
                                                                               item.DeviceVersion, item.DeviceNFiles, "0");
                }
                foreach (DB.SounderConfig Langs in MainDB.AddLanguages)
                {
                    if (Langs.MinMemSize == 2147483648L)
                        Langs.MinMemSize = MaximumMemorySizeValue;
                }
            }
        }
        #endregion
    }
}
