/*
 * Builds and keeps up to date the addressable sound list shown in dataGridViewAdd. When AddConfig
 * is empty or the wrong size, it is reseeded with six fixed items: Tone, Silence, Test, Evacuate,
 * Pulse and Alarm. LoadAddInitDataToGrid creates the project folders, adds one grid row per item,
 * lets UpdateAddUI localise headers and Repeat choices, fills each row with FillAddDataGridRow,
 * and totals sizes with TotalAddCount. Rows are addressed by fixed position throughout (0 tone, 1
 * silence, 2 test), so item order in AddConfig.Files must match. UpdateAddFile refreshes one item
 * from disk, encoding it when needed, before its row is redrawn.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Text;

using System.Security.Cryptography;

#endregion

namespace CalneTia
{
    public partial class StartForm : Form
    {
        //***************************
        // DEFINITION OF CONTROLS
        //**************************

        private Point oldPointConfigLabel;
        private Size oldSizeConfigLabel;

        private Point oldPointDataGrid;
        private Size oldSizeDataGrid;

        //configuration form to edit input audio files
        private static Edit editForm;

        //process to launch helpfile with keyboard F1
        private Process helpfileP;

        // Addressable Inputs
        // Conventional Inputs - now global in Addressable and Conventional IDE
        private static DB.SounderConfig ConvConfig;
        /// <summary>
        /// Static, so every StartForm instance shares it; the addressable methods below read and
        /// change its Files array in place and rely on its TotalSize, TotalLength and MinMemSize
        /// when drawing the capacity bar.
        /// </summary>
        private static DB.SounderConfig AddConfig;

        #region SYSTEM INFO
        public StartForm.SystemREC SystemInformation;

        #endregion

        // flag to determine if program has finished initializing
        bool Started = false;

        // Default language from resources
        int selectedLanguage = 0;

        private IContainer components;
        private SplitContainer splitContainer1;
        private DataGridViewTextBoxColumn DeviceType;

        // Menu
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem generateINH32ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemSaveAs;
        private ToolStripMenuItem toolStripMenuItemSave;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem aboutToolStripMenuItem1;

        private DataGridView dataGridViewPlugged;
        private DataGridViewTextBoxColumn deviceIDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn deviceTypeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn NFiles;
        private DataGridViewTextBoxColumn TotalTime;
        private DataGridViewTextBoxColumn deviceVersionDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn devicePathDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn checkDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn deviceUIDDataGridViewTextBoxColumn;

        private System.Windows.Forms.Timer timer1;
        private ToolStripSeparator toolStripSeparator1;
        private HelpProvider helpProvider1;
        private Label labelDevices;
        private ToolStripComboBox LanguagetoolStripComboBox1;
        private ToolStripMenuItem SettingsToolStripMenuItem;

        // Addressable Tab
        private TabControl tabControl1;
        private TabPage tabPageAddressable;
        private USBDeviceListDataSet uSBDeviceListDataSet_Conv;
        private ContextMenuStrip contextMenuStrip_Conv;
        private ToolStripMenuItem toolStripMenuDelete;
        private ToolStripMenuItem toolStripMenuEdit;
        private ToolStripMenuItem toolStripMenuPlay;
        private BindingSource convDataGridTableBindingSource;
        private USBDeviceListDataSet uSBDeviceListDataSet_Add;
        private BindingSource addDataGridTableBindingSource;
        private Label labelConfigAdd;
        private Label labelDevicesAdd;
        private DataGridView USBDataGridView_Add;
        private DataGridView dataGridViewAdd;
        private Label labelPercentAdd;
        private Button buttonLoadAdd;
        private Label labelCapAdd;
        private ProgressBar progressBarCapacityAdd;
        private BindingSource uSBDevicesBindingSource;
        private BindingSource uSB_DevicesBindingSource_Add;
        private BindingSource uSB_DevicesBindingSource_Conv;
        private CheckBox checkBoxDefaultAdd;
        private TabControl tabControlAdd;
        private TabPage tabPage11;
        private TabPage tabPage12;
        private USBDeviceListDataSet uSBDeviceListDataSet;

        private TabPage tabPageConventional;
        private DataGridView dataGridViewConv;
        private Label labelConfigConv;
        private Button buttonLoadConv;
        private Label labelDevicesConv;
        private DataGridView USBDataGridView_Conv;

        private ContextMenuStrip contextMenuStripLanguage;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripMenuItem clearAllToolStripMenuItem;
        private ToolStripMenuItem renameToolStripMenuItem;

        private Button buttonPlayConv;
        private Label label2Conv;
        private CheckBox checkBoxDefaultConv;
        private Label labelConvPercent;
        private Label labelCapConv;
        private ProgressBar progressBarConvCapacity;
        private TabControl tabControlConv;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;


        private DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn fileDataGridViewTextBoxColumn1;
        private DataGridViewImageColumn Search;
        private DataGridViewImageColumn Edit;
        private DataGridViewTextBoxColumn timeDataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn playToneDataGridViewCheckBoxColumn1;
        private DataGridViewComboBoxColumn Repeat;
        private DataGridViewCheckBoxColumn encodedDataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn totalDataGridViewTextBoxColumn1;
        private DataGridViewImageColumn PlaySound;
        private DataGridViewTextBoxColumn deviceIDDataGridViewTextBoxColumn2;
        private DataGridViewCheckBoxColumn checkDataGridViewCheckBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn deviceIDDataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn checkDataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn DeviceUID;


        private ContextMenuStrip contextMenuStrip_Add;
        private ToolStripMenuItem toolStripMenuItemAddDelete;
        private ToolStripMenuItem toolStripMenuItemAddEdit;
        private ToolStripMenuItem toolStripMenuItemAddPlay;
        private Label labelAddMark500;
        private Label labelAddMark4M;
        private Label labelAdd500;
        private Label labelAdd4M;
        private DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn fileDataGridViewTextBoxColumn;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn EditNew;
        private DataGridViewTextBoxColumn timeDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn playToneDataGridViewCheckBoxColumn;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewCheckBoxColumn encodedDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn totalDataGridViewTextBoxColumn;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private Label labelConv4M;
        private Label labelConv500;
        private Label labelConvMark500;
        private Label labelConvMark4M;
        private PictureBox pictureBoxConv;
        private PictureBox pictureBoxAdd;
        private ToolStripMenuItem ExampleProjectsToolStripMenuItem2;

        #region ADDRESSABLE
        /// <summary>
        /// Reseeds only when the list is completely empty; LoadAddInitDataToGrid then reseeds again
        /// when the length differs from Add.MaxAddFiles, so a partly filled list is also replaced
        /// before the grid is drawn.
        /// </summary>
        public void UpdateAddAll()
        {
            if (AddConfig.Files.Length == 0)
                ReloadMainDBWithAddressableConfig();
            LoadAddInitDataToGrid();
        }

        /// <summary>
        /// Clears the list and adds six items in a fixed order, because later code finds the tone,
        /// silence and test items by row index 0, 1 and 2. The tone item starts unencoded with the
        /// path marker "DEFAULT", which FillAddDataGridRow shows as the localised default text.
        /// Test gets Repeat 0, the first Repeat choice ("1"). Evacuate, Pulse and Alarm keep
        /// whatever the SoundItem constructor gives them.
        /// </summary>
        private void ReloadMainDBWithAddressableConfig()
        {
            AddConfig.ClearFiles();

            DB.SounderConfig.SoundItem ConvSoundItem_0 = new DB.SounderConfig.SoundItem("Tone");
            ConvSoundItem_0.Encoded = false;
            ConvSoundItem_0.isToneMessage = true;
            ConvSoundItem_0.inputFilePath = "DEFAULT";
            AddConfig.AddSoundFile(ConvSoundItem_0);

            DB.SounderConfig.SoundItem ConvSoundItem_1 = new DB.SounderConfig.SoundItem("Silence");
            ConvSoundItem_1.isSilenceSound = true;
            AddConfig.AddSoundFile(ConvSoundItem_1);

            DB.SounderConfig.SoundItem ConvSoundItem_2 = new DB.SounderConfig.SoundItem("Test");
            ConvSoundItem_2.Repeat = 0;
            AddConfig.AddSoundFile(ConvSoundItem_2);

            DB.SounderConfig.SoundItem ConvSoundItem_3 = new DB.SounderConfig.SoundItem("Evacuate");
            AddConfig.AddSoundFile(ConvSoundItem_3);

            DB.SounderConfig.SoundItem ConvSoundItem_4 = new DB.SounderConfig.SoundItem("Pulse");
            AddConfig.AddSoundFile(ConvSoundItem_4);

            DB.SounderConfig.SoundItem ConvSoundItem_5 = new DB.SounderConfig.SoundItem("Alarm");
            AddConfig.AddSoundFile(ConvSoundItem_5);
        } //ReloadMainDBWithAddressableConfig

        public void LoadAddInitDataToGrid()
        {
            Add.CheckedDevices = -1;

            // Creating folders structure for the new project
            FileInfo WorkDir = new FileInfo(MainDB.WorkspacePath);
            // The project folder is the workspace file's folder plus "_" and the file name minus
            // its last four characters. For example, workspace "D:\work\plant.cfg" gives
            // "D:\work\_plant" and then "D:\work\_plant\AddressableConfig\System". The name is
            // expected to end in a four-character extension such as ".cfg".
            Directory.CreateDirectory(WorkDir.DirectoryName + "\\_" + WorkDir.Name.Remove(WorkDir.Name.Length - 4));
            Directory.CreateDirectory(WorkDir.DirectoryName + "\\_" + WorkDir.Name.Remove(WorkDir.Name.Length - 4) + "\\AddressableConfig\\System");
            // Ends in a backslash so an item's relative path can be appended directly, as
            // UpdateAddFile and FillAddDataGridRow do with Add.AddWorkplacePath + inputFilePath.
            Add.AddWorkplacePath = WorkDir.DirectoryName + "\\_" + WorkDir.Name.Remove(WorkDir.Name.Length - 4) + "\\AddressableConfig\\System\\";
            //Checking config
            if (AddConfig.Files.Length != Add.MaxAddFiles)
                ReloadMainDBWithAddressableConfig();
            // Emptied first so that repeated calls, such as after a language change, do not stack
            // a second set of rows under the old ones.
            uSBDeviceListDataSet_Add.AddDataGridTable.Clear();
            DB.SounderConfig.SoundItem[] Files = AddConfig.Files; //get addressable list items
            // The tone, silence and repeat flags are forced on the loaded items whatever the saved
            // project held, so rows 0 and 1 always keep their special roles.
            Files[0].Encoded = false;
            Files[0].isToneMessage = true;
            Files[1].isSilenceSound = true;
            Files[0].Repeat = 0;
            // Row 0 is added separately and differs from the other rows only in its two boolean
            // arguments. Each row's type text is the resource string looked up by the item's
            // FileType.
            uSBDeviceListDataSet_Add.AddDataGridTable.AddAddDataGridTableRow(m_ResourceManager.GetString(Files[0].FileType),
                                                        "",
                                                        "", false, false, "");
            for (int z = 1; z < Files.Length; z++)
            {
                try
                {
                    uSBDeviceListDataSet_Add.AddDataGridTable.AddAddDataGridTableRow(m_ResourceManager.GetString(Files[z].FileType),
                                                        "",
                                                        "", true, true, "");
                }
                catch
                {
                    // If adding any row fails, the list is reseeded with defaults, the half-built
                    // grid is emptied and the localised "Restart" message is shown. UpdateAddUI,
                    // row filling and totals are then skipped for this call.
                    ReloadMainDBWithAddressableConfig();
                    uSBDeviceListDataSet_Add.AddDataGridTable.Clear();
                    MessageBox.Show(m_ResourceManager.GetString("Restart"));
                    return;
                }
            }
            // Must run before the rows are filled: it creates the Repeat combo items that
            // FillAddDataGridRow indexes with repeatCell.Items[AudioFile.Repeat].
            UpdateAddUI();
            for (int t = 0; t < Files.Length; t++)
            {
                FillAddDataGridRow(Files[t], t);
            }
            // The return value, false when over capacity, is not used here; the bar and label
            // colours already show the state.
            TotalAddCount();
        } //LoadAddInitDataToGrid

        /// <summary>
        /// Turns Add.AllowUpdates off while cells are rewritten, then turns it back on only if it
        /// was on at entry, so a nested call cannot re-enable it early. All the relabelling runs
        /// only when the grid holds exactly Add.MaxAddFiles rows; otherwise only EndEdit happens.
        /// </summary>
        public void UpdateAddUI()
        {
            bool oldAllowUpdates = Add.AllowUpdates;
            Add.AllowUpdates = false; // to avoid loop infinite
            dataGridViewAdd.EndEdit(); // to save changes in gridview and avoid some DataError
            if (dataGridViewAdd.Rows.Count == Add.MaxAddFiles)
            {
                // Tooltips are set on each column's CellTemplate, which applies them to cells
                // created from that template.
                dataGridViewAdd.Columns[2].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttImportFile");
                dataGridViewAdd.Columns[3].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEditAudio");
                dataGridViewAdd.Columns[5].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttPlayTone");
                dataGridViewAdd.Columns[6].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttRepeatAudio");
                dataGridViewAdd.Columns[7].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEncode");

                // Row type names are written by fixed index 0 to 5, so the grid must hold at least
                // six rows in the seeded order.
                dataGridViewAdd[0, 0].Value = m_ResourceManager.GetString("Tone");
                dataGridViewAdd[0, 1].Value = m_ResourceManager.GetString("Silence");
                dataGridViewAdd[0, 2].Value = m_ResourceManager.GetString("Test");
                dataGridViewAdd[0, 3].Value = m_ResourceManager.GetString("Evacuate");
                dataGridViewAdd[0, 4].Value = m_ResourceManager.GetString("Pulse");
                dataGridViewAdd[0, 5].Value = m_ResourceManager.GetString("Alarm");

                // Places the two capacity marks over the progress bar, 5 px left of their spot so
                // the mark is centred. One mark sits at one-eighth of the bar width and the other
                // at its right end. Example: bar Left 10 and Width 400 give marks at 10 + 50 - 5 =
                // 55 and 10 + 400 - 5 = 405. Each text label is then shifted left by a third of
                // its own width.
                int markPosSize = 5;
                labelAddMark500.Left = progressBarCapacityAdd.Left + progressBarCapacityAdd.Size.Width / 8 - markPosSize;
                labelAdd500.Left = labelAddMark500.Left - labelAdd500.Size.Width / 3;
                labelAddMark4M.Left = progressBarCapacityAdd.Left + progressBarCapacityAdd.Size.Width - markPosSize;
                labelAdd4M.Left = labelAddMark4M.Left - labelAdd4M.Size.Width / 3;

                DataGridViewTextBoxColumn typeCol = (DataGridViewTextBoxColumn)dataGridViewAdd.Columns[0];
                typeCol.HeaderText = m_ResourceManager.GetString("Type");
                typeCol = (DataGridViewTextBoxColumn)dataGridViewAdd.Columns[1];
                typeCol.HeaderText = m_ResourceManager.GetString("File");
                DataGridViewTextBoxCell rowColu = (DataGridViewTextBoxCell)dataGridViewAdd.Rows[0].Cells[1];
                // Row 0 shows the localised default text instead of the raw "DEFAULT" marker
                // stored in the config.
                if (AddConfig.Files.Length > 0 && AddConfig.Files[0].inputFilePath.Equals("DEFAULT"))
                    rowColu.Value = m_ResourceManager.GetString("DEFAULT");
                DataGridViewImageColumn SearchCol = (DataGridViewImageColumn)dataGridViewAdd.Columns[2];
                SearchCol.HeaderText = m_ResourceManager.GetString("Search");
                SearchCol = (DataGridViewImageColumn)dataGridViewAdd.Columns[3];
                SearchCol.HeaderText = m_ResourceManager.GetString("Record");
                typeCol = (DataGridViewTextBoxColumn)dataGridViewAdd.Columns[4];
                typeCol.HeaderText = m_ResourceManager.GetString("Time");
                DataGridViewCheckBoxColumn checkCol = (DataGridViewCheckBoxColumn)dataGridViewAdd.Columns[5];
                checkCol.HeaderText = m_ResourceManager.GetString("Playtone");
                DataGridViewComboBoxColumn comboCol = (DataGridViewComboBoxColumn)dataGridViewAdd.Columns[6];
                comboCol.HeaderText = m_ResourceManager.GetString("Repeat");
                // Each Repeat combo is rebuilt on every call so the "Infinite" entry follows the
                // current language. The old choice is kept by position: an index found before
                // clearing is reapplied to the new items.
                int comboCellIndex = -1;
                for (int j = 0; j < dataGridViewAdd.Rows.Count; j++)
                {
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dataGridViewAdd.Rows[j].Cells[6];
                    comboCellIndex = -1;
                    if (comboCell.Value != null)
                        comboCellIndex = comboCell.Items.IndexOf(comboCell.Value);
                    // Set to null before the items are cleared, so the cell never holds a value
                    // that is missing from its list during the rebuild.
                    comboCell.Value = null;
                    comboCell.Items.Clear();
                    comboCell.Items.Add("1");
                    comboCell.Items.Add("2");
                    comboCell.Items.Add("3");
                    comboCell.Items.Add(m_ResourceManager.GetString("Infinite"));
                    // With no earlier choice, each row gets a default. Rows 0 and 2 get "1", rows
                    // 1 and 4 get "2", rows 3 and 5 get "Infinite", and any further row gets "1".
                    if (comboCellIndex == -1)
                    {
                        switch (j)
                        {
                            case 0:
                                comboCell.Value = comboCell.Items[0];
                                break;
                            case 1:
                                comboCell.Value = comboCell.Items[1];
                                break;
                            case 2:
                                comboCell.Value = comboCell.Items[0];
                                break;
                            case 3:
                                comboCell.Value = comboCell.Items[3];
                                break;
                            case 4:
                                comboCell.Value = comboCell.Items[1];
                                break;
                            case 5:
                                comboCell.Value = comboCell.Items[3];
                                break;
                            default:
                                comboCell.Value = comboCell.Items[0];
                                break;
                        }
                    }
                    else
                    {
                        // Positions 0 to 3 stand for "1", "2", "3" and "Infinite", the same
                        // mapping FillAddDataGridRow uses for an item's Repeat value.
                        comboCell.Value = comboCell.Items[comboCellIndex];
                    }
                }
                checkCol = (DataGridViewCheckBoxColumn)dataGridViewAdd.Columns[7];
                checkCol.HeaderText = m_ResourceManager.GetString("Encoded");
                typeCol = (DataGridViewTextBoxColumn)dataGridViewAdd.Columns[8];
                typeCol.HeaderText = m_ResourceManager.GetString("Total");
                DataGridViewImageColumn PlaySoundCol = (DataGridViewImageColumn)dataGridViewAdd.Columns[9];
                PlaySoundCol.HeaderText = m_ResourceManager.GetString("Play");


                //other texts
                buttonLoadAdd.Text = m_ResourceManager.GetString("ButtonLoad");
                labelCapAdd.Text = m_ResourceManager.GetString("UsedSpace");
                labelConfigAdd.Text = m_ResourceManager.GetString("labelConfig");
                labelDevicesAdd.Text = m_ResourceManager.GetString("labelDevices");


                //languages in tabs
                if (MainDB.nLanguage != tabControlAdd.TabPages.Count) // need to update only tabs count
                {
                    tabControlAdd.TabPages.Clear();
                    for (int tp = 0; tp < MaximumLanguages; tp++)
                    {
                        tabControlAdd.TabPages.Add("Language" + tp.ToString());
                        tabControlAdd.TabPages[tp].BackColor = System.Drawing.Color.White;
                    }
                    tabControlAdd.SelectedIndex = MaximumLanguages - 1;
                }
                //updating names
                for (int tc = 0; tc < MainDB.AddLanguages.Length; tc++)
                {
                    // Languages still carrying the placeholder name "Language" get the localised
                    // default tab name plus a number that counts down. With three tabs, tab 0
                    // shows 3, tab 1 shows 2 and tab 2 shows 1. Named languages show their own
                    // name.
                    if (MainDB.AddLanguages[tc].LanguageName.Equals("Language"))
                    {
                        if (tc < MainDB.AddLanguages.Length)
                            tabControlAdd.TabPages[tc].Text = m_ResourceManager.GetString("DEFAULT_TAB_LANG_NAME") + " " + (tabControlAdd.TabPages.Count - tc).ToString();
                    }
                    else
                        tabControlAdd.TabPages[tc].Text = MainDB.AddLanguages[tc].LanguageName;
                }
                // MainDB.Language counts from 1, so Language 1 takes the text of tab 0.
                checkBoxDefaultAdd.Text = m_ResourceManager.GetString("defaultLanguage") + ": " + tabControlAdd.TabPages[MainDB.Language - 1].Text;
            }// if (dataGridViewAdd.Rows.Count == Add.MaxAddFiles)

            if (oldAllowUpdates) Add.AllowUpdates = true;
        }// UpdateAddUI;

        /// <summary>
        /// Sums sizes over every addressable language, not just the current one. Each item counts
        /// its encoded size when Encoded is set and its input size otherwise, while TotalLength
        /// always adds the input size. Both sums are written back into every language config, so
        /// they all carry the same totals when saved. The bar and label then use AddConfig's
        /// TotalSize and MinMemSize. Returns false when usage passes 100%.
        /// </summary>
        private bool TotalAddCount()
        {
            long TotalSizeLocal = 0;
            long TotalLengthLocal = 0;
            foreach (DB.SounderConfig pLang in MainDB.AddLanguages)   // Adding file sizes to be in common for all languages
            {
                for (int i = 0; i < pLang.Files.Length; i++)
                {
                    if (pLang.Files[i].Encoded)
                        TotalSizeLocal = TotalSizeLocal + pLang.Files[i].encodedFileSize;
                    else
                        TotalSizeLocal = TotalSizeLocal + pLang.Files[i].inputFileSize;
                    TotalLengthLocal = TotalLengthLocal + pLang.Files[i].inputFileSize;
                }
            }
            //Update message config to save data.
            foreach (DB.SounderConfig pLang in MainDB.AddLanguages)
            {
                pLang.TotalSize = TotalSizeLocal;
                pLang.TotalLength = TotalLengthLocal;
            }
            // The two capacity marks and their labels appear only when MinMemSize is at least
            // Constants.MaximumMemorySizeValue.
            if (AddConfig.MinMemSize < Constants.MaximumMemorySizeValue)
            {
                labelAddMark500.Hide();
                labelAdd500.Hide();
                labelAddMark4M.Hide();
                labelAdd4M.Hide();
            }
            else
            {
                labelAddMark500.Show();
                labelAdd500.Show();
                labelAddMark4M.Show();
                labelAdd4M.Show();
            }
            if (AddConfig.TotalSize > 500000)
                labelAdd500.ForeColor = System.Drawing.Color.Orange;
            else
                labelAdd500.ForeColor = System.Drawing.Color.Black;
            // Multiplies before dividing so the integer percentage keeps its precision. Example:
            // TotalSize 250000 and MinMemSize 2000000 give 25000000 / 2000000 = 12. Fractions are
            // dropped, not rounded.
            int localPercentage = (int)((AddConfig.TotalSize * 100) / AddConfig.MinMemSize);
            // Colour bands follow the bar value: 80 shows orange, 90 shows red, and 75 or less
            // shows black. Usage above 100 takes the else branch instead.
            if (localPercentage <= 100)
            {
                progressBarCapacityAdd.Value = localPercentage;
                if (progressBarCapacityAdd.Value > 85)
                    labelPercentAdd.ForeColor = System.Drawing.Color.Red;
                else if (progressBarCapacityAdd.Value > 75)
                    labelPercentAdd.ForeColor = System.Drawing.Color.Orange;
                else
                    labelPercentAdd.ForeColor = System.Drawing.Color.Black;
                labelPercentAdd.Text = GetSizeString(AddConfig.TotalSize) + " - " + GetLengthString(AddConfig.TotalLength) + " - " + progressBarCapacityAdd.Value + "%";
                return true;
            }
            else
            {
                // The bar cannot show more than its maximum, so the value is clamped to 100 and
                // the label turns red.
                progressBarCapacityAdd.Value = 100;
                labelPercentAdd.ForeColor = System.Drawing.Color.Red;
                labelPercentAdd.Text = GetSizeString(AddConfig.TotalSize) + " - " + GetLengthString(AddConfig.TotalLength) + " - " + progressBarCapacityAdd.Value + "%";
                return false;
            }
        }//TotalAddCount

        /// <summary>
        /// Paths in AudioFile are relative to Add.AddWorkplacePath. An input that is missing or
        /// fails ValidWavFile makes the item Clean(). Otherwise the input size is refreshed, the
        /// decoder supplies the companion encoded and decoded paths, and those are stored as
        /// relative paths. A missing encoded file is rebuilt only when Encoded is set. A missing or
        /// invalid decoded file clears all derived paths and sizes. A fillIndex of -1 leaves the
        /// grid untouched, as CleanAddRow does.
        /// </summary>
        public void UpdateAddFile(DB.SounderConfig.SoundItem AudioFile, int fillIndex)
        {
            if (FileExists(Add.AddWorkplacePath + AudioFile.inputFilePath))
            {
                if (ValidWavFile(Add.AddWorkplacePath + AudioFile.inputFilePath, false))
                {
                    AudioFile.inputFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.inputFilePath);
                    AudioDecoder.getFilesPath(Add.AddWorkplacePath + AudioFile.inputFilePath,
                                               ref AudioFile.encodedFilePath,
                                               ref AudioFile.decodedFilePath);
                    // Only non-empty paths from the decoder are made relative; empty ones stay
                    // empty.
                    if (!AudioFile.encodedFilePath.Equals(""))
                        AudioFile.encodedFilePath = getRelativePath(Add.AddWorkplacePath, AudioFile.encodedFilePath);
                    if (!AudioFile.decodedFilePath.Equals(""))
                        AudioFile.decodedFilePath = getRelativePath(Add.AddWorkplacePath, AudioFile.decodedFilePath);
                    if (!FileExists(Add.AddWorkplacePath + AudioFile.encodedFilePath))  //If not exist, ecode file
                    {
                        if (AudioFile.Encoded)
                        {
                            // Playback is stopped first unless everything is already stopped. The
                            // input is then normalised and encoded.
                            if (!MainPlayer.isStopAll)
                                MainPlayer.stopAll();
                            AudioDecoder.UpdateNormalization(Add.AddWorkplacePath + AudioFile.inputFilePath);
                            // Removing "\System".Length (7) characters strips "System\" from the
                            // path. "...\AddressableConfig\System\" becomes
                            // "...\AddressableConfig\", so the encoder reads the input from the
                            // AddressableConfig folder, while normalisation above used the System
                            // folder.
                            AudioDecoder.EncodeFile(Add.AddWorkplacePath.Remove(Add.AddWorkplacePath.Length - "\\System".Length) + AudioFile.inputFilePath);
                            // The new paths are read from the decoder's encodedFilePath and
                            // decodedFilePath after EncodeFile returns, then made relative and
                            // their sizes measured.
                            AudioFile.encodedFilePath = getRelativePath(Add.AddWorkplacePath, AudioDecoder.encodedFilePath);
                            AudioFile.encodedFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.encodedFilePath);
                            AudioFile.decodedFilePath = getRelativePath(Add.AddWorkplacePath, AudioDecoder.decodedFilePath);
                            AudioFile.decodedFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.decodedFilePath);
                        }
                        else
                        {
                            AudioFile.decodedFilePath = "";
                            AudioFile.decodedFileSize = 0;
                            AudioFile.encodedFilePath = "";
                            AudioFile.encodedFileSize = 0;
                        }
                    }
                    else
                        AudioFile.encodedFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.encodedFilePath);
                    // This check runs whether or not encoding happened, so an item keeps derived
                    // paths only when its decoded file exists and is valid.
                    if (FileExists(Add.AddWorkplacePath + AudioFile.decodedFilePath) && ValidWavFile(Add.AddWorkplacePath + AudioFile.decodedFilePath, false))
                    {
                        AudioFile.decodedFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.decodedFilePath);
                    }
                    else
                    {
                        AudioFile.decodedFilePath = "";
                        AudioFile.decodedFileSize = 0;
                        AudioFile.encodedFilePath = "";
                        AudioFile.encodedFileSize = 0;
                    }
                    if (fillIndex != -1)
                        FillAddDataGridRow(AudioFile, fillIndex);
                }//if valid wav file, else remove from audio selection
                else
                {
                    AudioFile.Clean();
                }
            }//if file exist, else remove from audio selection
            else
                AudioFile.Clean();
        }//UpdateAddFile

        #region Fill columns on Add grid data
        //Operation: To load values from the respective config into the proper datagridview column
        private void FillAddDataGridRow(DB.SounderConfig.SoundItem AudioFile, int Index)
        {
            // Writes one config item into grid row Index and also changes the item to match that
            // row's role. Silence follows whether a file is set, Test is forced to play once, and
            // Tone falls back to "DEFAULT". Sizes are re-read from disk, so the total column
            // reflects files as they are now. Row 0 is styled and has its tone, repeat and encode
            // cells locked; row 2 has its repeat cell locked.
            if (dataGridViewAdd.RowCount == 0) // to dont crash if save occurs before file is loaded
                return;
            dataGridViewAdd[1, Index].Value = AudioFile.inputFilePath;
            dataGridViewAdd[4, Index].Value = GetLengthString(AudioFile.inputFileSize);
            dataGridViewAdd[5, Index].Value = AudioFile.PlayTone;
            if (!AudioFile.inputFilePath.Equals(""))
            {
                if (Index == 1) // Silence
                    AudioFile.isSilenceSound = true;
                DataGridViewComboBoxCell repeatCell = (DataGridViewComboBoxCell)dataGridViewAdd.Rows[Index].Cells[6];
                if (Index == 2) // Test
                    AudioFile.Repeat = 0; // repeat only one time
                // Repeat indexes the combo items built by UpdateAddUI: 0 gives "1" and 3 gives
                // "Infinite". A value outside 0 to 3 has no matching item.
                repeatCell.Value = repeatCell.Items[AudioFile.Repeat];
                dataGridViewAdd[7, Index].Value = AudioFile.Encoded;
                AudioFile.inputFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.inputFilePath);
                AudioFile.encodedFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.encodedFilePath);
                AudioFile.decodedFileSize = GetFileSize(Add.AddWorkplacePath + AudioFile.decodedFilePath);
                // The encoded size is shown only for encoded items outside row 0. Any other item
                // is set to unencoded and shows its input size, so Encoded cannot stay true on the
                // tone row.
                if (AudioFile.Encoded && Index != 0)
                    dataGridViewAdd[8, Index].Value = GetSizeString(AudioFile.encodedFileSize);
                else
                {
                    AudioFile.Encoded = false;
                    dataGridViewAdd[8, Index].Value = GetSizeString(AudioFile.inputFileSize);
                }
            }
            else //no audio file specified
            {
                if (Index == 1) // Silence
                    AudioFile.isSilenceSound = false;
                dataGridViewAdd[5, Index].Value = false; // no play tone
                if (Index == 2) // Test
                    AudioFile.Repeat = 0; // repeat only one time
                dataGridViewAdd[7, Index].Value = false; // no Encode
                dataGridViewAdd[8, Index].Value = GetSizeString(AudioFile.inputFileSize);
            }
            if (Index == 0) //tone selected
            {
                // isToneMessage is true only for a real file other than the "DEFAULT" marker. An
                // empty or default path is reset to "DEFAULT" with the localised text and marked
                // neither tone message nor encoded.
                if (!AudioFile.inputFilePath.Equals("DEFAULT") && !AudioFile.inputFilePath.Equals(""))
                    AudioFile.isToneMessage = true;
                else//no audio file specified
                {
                    AudioFile.inputFilePath = "DEFAULT";
                    dataGridViewAdd[1, 0].Value = m_ResourceManager.GetString("DEFAULT");
                    AudioFile.isToneMessage = false;
                    AudioFile.Encoded = false;
                }
                dataGridViewAdd.EndEdit(); //saving immediately

                //to set tone row color
                for (int i = 5; i < 8; i++)
                {
                    // Row 0 is drawn apart from the rest: brown backgrounds in columns 5 to 7 and
                    // brown text for the row. Alternating rows take the light blue style.
                    dataGridViewAdd[i, 0].Style.BackColor = System.Drawing.Color.Brown;
                }
                DataGridViewCellStyle defRow = new DataGridViewCellStyle();
                defRow.BackColor = System.Drawing.Color.FromArgb(237, 243, 254);
                DataGridViewCellStyle greyRow = new DataGridViewCellStyle();
                greyRow.ForeColor = System.Drawing.Color.Brown;
                dataGridViewAdd.AlternatingRowsDefaultCellStyle = defRow;
                dataGridViewAdd.Rows[0].DefaultCellStyle = greyRow;

                // Row 0 is fixed to no play tone, repeat "1" and not encoded, and those cells are
                // made read-only so the user cannot change them.
                dataGridViewAdd[5, 0].Value = false; // no play tone
                dataGridViewAdd[5, 0].ReadOnly = true;
                dataGridViewAdd[6, 0].Value = ((DataGridViewComboBoxCell)dataGridViewAdd[6, 0]).Items[0]; // repeat only one time
                dataGridViewAdd[6, 0].ReadOnly = true;
                dataGridViewAdd[7, 0].Value = false; // no Encode
                dataGridViewAdd[7, 0].ReadOnly = true;
                // The tone row's total always shows the input size, since encoding is never used
                // for it.
                dataGridViewAdd[8, Index].Value = GetSizeString(AudioFile.inputFileSize);
            }//tone message
            if (Index == 2) //test selected
            {
                // The test row's Repeat is pinned to the first choice ("1") and locked, matching
                // the Repeat = 0 set on the item above.
                dataGridViewAdd[6, 2].Value = ((DataGridViewComboBoxCell)dataGridViewAdd[6, 2]).Items[0]; // repeat only one time
                dataGridViewAdd[6, 2].ReadOnly = true;
            }//Test massage
        }//FillAddDataGridRow
        #endregion

        /// <summary>
        /// Operation: To clean the selected row
        /// </summary>
        private void CleanAddRow(int index)
        {
            // The config item is chosen by the grid's current row, while the refilled grid row is
            // the index argument. Its path is cleared and UpdateAddFile is called with -1 so it
            // does not redraw the row itself. Row 0 returns to the "DEFAULT" marker, unencoded.
            // Any exception, including a missing current cell, is swallowed and leaves the row as
            // it was at that point.
            try
            {
                AddConfig.Files[dataGridViewAdd.CurrentCell.RowIndex].inputFilePath = "";
                dataGridViewAdd[1, dataGridViewAdd.CurrentCell.RowIndex].Value = "";
                UpdateAddFile(AddConfig.Files[dataGridViewAdd.CurrentCell.RowIndex], -1);
                if (dataGridViewAdd.CurrentCell.RowIndex == 0)
                {
                    AddConfig.Files[0].Encoded = false;
                    AddConfig.Files[0].inputFilePath = "DEFAULT";
                }
                FillAddDataGridRow(AddConfig.Files[dataGridViewAdd.CurrentCell.RowIndex], index);
                UpdateAddUI();
            }
            catch { }
        }//CleanAddRow

        /// <summary>
        /// Operation: To restore the play image in the grid row named by the keycode
        /// </summary>
        private void ReplaceAddStringPlay(string keycode)
        {
            // The keycode is the "ADDPLAYBUTTON" prefix followed by a row number. For example,
            // "ADDPLAYBUTTON3" loses its 13-character prefix to give "3", and row 3's play cell in
            // column 9 gets the image back. A remainder that is not a number makes Convert.ToInt32
            // throw.
            if (keycode.Contains("ADDPLAYBUTTON"))
            {
                keycode = keycode.Remove(0, "ADDPLAYBUTTON".Length);
                int indexAddRow = Convert.ToInt32(keycode);
                // A fresh Image is built from the embedded playDataGrid.png stream on every call
                // and placed in the cell.
                Image im = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.playDataGrid.png"));
                ((DataGridViewImageCell)dataGridViewAdd.Rows[indexAddRow].Cells[9]).Value = im;
            }
        }//ReplaceAddStringPlay
        #endregion //ADDRESSABLE
    }
}
