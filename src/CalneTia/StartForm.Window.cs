/*
 * Builds and drives the main window: the constructor reads program settings and a version table
 * from XML files under the common application data folder, recreates a scratch workspace folder,
 * finds the UI languages from satellite resource folders beside the executable and creates one tab
 * per language. The Load handler then makes sure there is one conventional and one addressable
 * config per language and loads each grid. A timer polls the USB device list, and updateUI
 * re-reads every localized string through m_ResourceManager, pausing that timer while it does.
 * BlockAll and UnBlockAll are handed to the Edit form as delegates so it can lock and later
 * restore the editing controls here. Opening a workspace replaces MainDB by deserialization but
 * carries the currently plugged devices over, and it can raise an older project's memory size and
 * language count.
 */
using System.Data;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.Reflection;
using System.Globalization;
using System.Resources;
using System.Diagnostics;
using log4net;
using log4net.Core;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using ZedGraph;


namespace CalneTia
{
    public partial class StartForm : Form
    {
        /// <summary>
        /// Stops any playback, moves the grid selection to cell [0,0], then adds a conventional row
        /// unless the current config already holds Conv.MAXCONVFILES files; in that case the
        /// "MaxFiles" text, with the limit formatted in, is shown as a warning and nothing is
        /// added.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MainPlayer.isStopAll == false)
            {
                MainPlayer.stopAll();
            }

            dataGridViewConv.CurrentCell.Selected = false;
            dataGridViewConv[0, 0].Selected = true;

            if ( ConvConfig.Files.Length >= Conv.MAXCONVFILES ) {
                MessageBox.Show(string.Format(m_ResourceManager.GetString("MaxFiles"), Conv.MAXCONVFILES.ToString()), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AddConvRow();
        }

        /// <summary>
        /// Picks the cursor from the hovered cell: column 0 gets an I-beam as an editable file
        /// name, columns 2, 3 and 9 get a hand as buttons, and columns 5 to 7 on row 0 get the "No"
        /// cursor; row 0 of column 0 falls through to the default.
        /// </summary>
        private void dataGridViewConv_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Row -1 means the header, so no column rule applies there.
            if (e.RowIndex == -1) // hovering starting row
            {
                Cursor = Cursors.Default;
                return;
            }
            

            // For all Languages
            if (MainDB.nLanguage > 1) {
                // File edit fields
                if (e.ColumnIndex < 1 && e.ColumnIndex >= 0 && e.RowIndex < dataGridViewConv.RowCount && e.RowIndex != 0) {
                    Cursor = Cursors.IBeam;
                }

                // Buttons fields
                else if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 9) {
                    // A cell's RowIndex stays below RowCount, so in the multi-language grid every
                    // row of a button column shows the hand.
                    if (e.RowIndex != dataGridViewConv.RowCount) {
                        Cursor = Cursors.Hand;
                    } else {
                        Cursor = Cursors.Default;
                    }
                } else if (e.RowIndex == 0
                        && (e.ColumnIndex == 5 || e.ColumnIndex == 6 || e.ColumnIndex == 7)) // Editing disabled fields
                {
                    Cursor = Cursors.No;
                } else {
                    Cursor = Cursors.Default;
                }

            } else // Only INT language
            {
                // File edit fields
                if (e.ColumnIndex < 1 && e.ColumnIndex >= 0 && e.RowIndex < dataGridViewConv.RowCount - 1 && e.RowIndex != 0) {
                    Cursor = Cursors.IBeam;
                } else if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 9) {
                    if (e.RowIndex != dataGridViewConv.RowCount - 1) {
                        Cursor = Cursors.Hand;
                    } else {
                        Cursor = Cursors.Default;
                    }
                }
                else if (e.RowIndex == 0 && (e.ColumnIndex == 5 || e.ColumnIndex == 6 || e.ColumnIndex == 7))
                // Editing disabled fields
                {
                    Cursor = Cursors.No;
                } else {
                    Cursor = Cursors.Default;
                }
            }


        }

        /// <summary>
        /// CellMouseMove only fires over cells, so the cursor chosen there is reset once the mouse
        /// leaves the grid.
        /// </summary>
        private void dataGridViewConv_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        #region Language
        /// <summary>
        /// Rebuilds the language menu from LanguagesArray, one item per culture under its
        /// NativeName, and puts the embedded check image on the item matching the current UI
        /// culture. The menu is cleared first, so index i always points at the item just added.
        /// </summary>
        private void updateSelectedLanguage()
        {
            int i = 0;
            bool done = false;

            // Reset to default
            SettingsToolStripMenuItem.DropDownItems.Clear();
            LanguagetoolStripComboBox1.Items.Clear();

            foreach (CultureInfo lang in LanguagesArray)
            {
                SettingsToolStripMenuItem.DropDownItems.Add(lang.NativeName);
             
                if (Thread.CurrentThread.CurrentUICulture.Name.Equals(lang.Name))
                {
                    SettingsToolStripMenuItem.DropDownItems[i].Image = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.check.png"));
                    done = true;
                }
                else
                {
                    SettingsToolStripMenuItem.DropDownItems[i].Image = null;
                }
                i++;
            }

            // After the loop i always equals the count, so this marks the first language when no
            // culture matched and the list is not empty.
            if( i.Equals(LanguagesArray.Count) && !done && i > 0 )
            {
                SettingsToolStripMenuItem.DropDownItems[0].Image = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.check.png"));
            }
        }
        /// <summary>
        /// Treats each subfolder of the startup folder that contains App.resources.dll as a
        /// language, taking the folder name as the culture name; e.g. a folder "fr-FR" adds French
        /// (France). A name the CultureInfo constructor rejects throws and is skipped by the empty
        /// catch, and a culture already in the list is not added twice.
        /// </summary>
        private void LoadLanguages()
        {
            string name = "App.resources.dll";   // search pattern

            LanguagesArray.Clear();

            DirectoryInfo directoryInfo = new DirectoryInfo(Application.StartupPath);

            foreach (DirectoryInfo directory in directoryInfo.GetDirectories())
            {
                if (File.Exists(directory.FullName + "\\" + name))   // file exists in this subdirectory
                {
                    try
                    {
                        CultureInfo CurrentLang = new CultureInfo(directory.Name);

                        bool Exists = false;
                        foreach (CultureInfo lang in LanguagesArray)
                        {
                            if (lang.Equals(CurrentLang)) Exists = true;
                        }

                        if (Exists == false)
                        {
                            LanguagesArray.Add(CurrentLang);
                        }
                    }
                    catch { }
                }
            }

            updateSelectedLanguage();
        
        }
        #endregion

        /// <summary>
        /// Lookups go through the current UI culture, so the strings returned follow
        /// Thread.CurrentThread.CurrentUICulture; that is why the constructor sets the culture
        /// before updateUI.
        /// </summary>
        ResourceManager m_ResourceManager = new ResourceManager("CalneTia.App", Assembly.GetExecutingAssembly());

        // Maximum memory configuration
        private long MaximumMemorySizeValue = Constants.MaximumMemorySizeValue;
        /// <summary>
        /// This value is overwritten three times: from the last version table entry, then reset to
        /// Constants.MaximumLanguages in the constructor, and set to the project's nLanguage when a
        /// workspace is opened.
        /// </summary>
        private byte MaximumLanguages = Constants.MaximumLanguages;

        private ADPCMCodec AudioDecoder = new ADPCMCodec("");

        /// <summary>
        /// Extra tooltip for the capacity controls of both tabs; its delays are set in the
        /// constructor and its texts are set again in updateUI.
        /// </summary>
        private ToolTip toolTip2 = new ToolTip();

        // Backup for Blocking speed
        BackupFormState BakState = new BackupFormState();
        // Languages
        private ArrayList LanguagesArray = new ArrayList();

        /// <summary>
        /// Stays relative until a workspace is opened. Its file name without the 4-character
        /// extension names the scratch folder, e.g. "Generic.xml" (11 chars) minus 4 gives
        /// "Generic", so the folder is "_Generic".
        /// </summary>
        private String WorkspacePATH = "System\\Generic.xml";

        private string selectedType = "";

        /// <summary>
        /// Order matters here: settings are written and read before the culture is applied,
        /// languages are found before the stored Idiom is matched, and the version table is read
        /// before the memory limit is taken from it.
        /// </summary>
        public StartForm(string[] args)
        {

            InitializeComponent();

            string def = "";

            Started = false;

            XmlSerializer serializer = new XmlSerializer(typeof(ProgramData));
            XmlSerializer serializerVersion = new XmlSerializer(typeof(VersionsDetails));

            String wrkPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QUANOMEX\\VOXLOADER";
            // An optional first argument names the UI culture, with underscores turned into
            // hyphens, e.g. "pt_BR" becomes "pt-BR". It is saved into ProgramData.xml before that
            // file is read below, so it overrides the stored language; a failed save is only
            // logged.
            if (args.Length > 0)
            {
                def = args[0];
                if (!def.Equals(""))
                {
                    def = def.Replace("_", "-");
                    try
                    {
                        programData.LastWorkspace = "System\\Generic.xml";
                        programData.Idiom = def;
                        programData.Save(wrkPath + "\\ProgramData.xml");
                    }
                    catch
                    {
                        log.Debug("Didn't Save ProgramData");
                    }
                }
            }

            
            // The edit form gets the memory size from Constants, because the version table has not
            // been read yet at this point.
            editForm = new Edit(MaximumMemorySizeValue, false);

            FileInfo f = new FileInfo(WorkspacePATH);
            DirectoryInfo directory = new DirectoryInfo(wrkPath);
            directory.CreateSubdirectory("System");
            DirectoryInfo directory2 = new DirectoryInfo(wrkPath + "\\System\\");
            // Scratch folder System\_Generic under the data folder; it is deleted with all its
            // contents and recreated, so each start begins with it empty.
            DirectoryInfo directory3 = new DirectoryInfo(wrkPath + "\\System\\" + "_" + f.Name.Remove(f.Name.Length - 4));


            if (directory3.Exists)
            {
                ClearAttributes(directory3.FullName);
                directory3.Delete(true);
            }

            directory2.CreateSubdirectory("_" + f.Name.Remove(f.Name.Length - 4));

            // MainDB gets the absolute path of Generic.xml in System, while WorkspacePATH keeps
            // the relative default.
            MainDB.WorkspacePath = directory2.FullName + "Generic.xml";


            // Must run before ProgramData is read, since the stored Idiom is only applied if it
            // names a culture in LanguagesArray; an unknown Idiom leaves the culture unchanged.
            LoadLanguages();
            try
            {
                using (XmlReader reader = XmlReader.Create(wrkPath + "\\ProgramData.xml"))
                {
                    programData = (ProgramData)serializer.Deserialize(reader);
                }

                foreach (CultureInfo lang in LanguagesArray)
                {
                    if (programData.Idiom.Equals(lang.Name))
                    {
                        Thread.CurrentThread.CurrentUICulture = lang;
                    }
                }

                updateUI();
            }
            catch
            {
                programData.LastWorkspace = "System\\Generic.xml";
                programData.Idiom = Thread.CurrentThread.CurrentUICulture.ToString();
                programData.Save(wrkPath + "\\ProgramData.xml");

                log.Debug("ProgramData didn't open: Created New");
            }


            try
            {
                using (XmlReader reader = XmlReader.Create(wrkPath + "\\VersionData.xml"))
                {
                    VersionsDB = (VersionsDetails)serializerVersion.Deserialize(reader);
                }
            }
            catch
            {
                // When VersionData.xml can't be read, the table already in VersionsDB is written
                // out and used.
                VersionsDB.SaveToFile(wrkPath + "\\VersionData.xml");
                log.Debug("Created VersionData");
            }

            // The last table entry supplies the memory size and language limit, so the table needs
            // at least one entry; with none the index is -1 and this throws.
            MaximumMemorySizeValue = VersionsDB.VersionTable[VersionsDB.VersionTable.Length - 1].Memory;
            MaximumLanguages = VersionsDB.VersionTable[VersionsDB.VersionTable.Length - 1].nLanguage;

            // Run again because the culture may have changed since LoadLanguages marked the menu.
            updateSelectedLanguage(); // Highlights selected language


            // The example menu only shows if the startup folder has Examples; those are copied
            // into the data folder only when no copy exists there yet, so a copy already there is
            // never overwritten.
            directory3 = new DirectoryInfo( Application.StartupPath + "\\Examples\\");
            if( directory3.Exists == false ) {
                ExampleProjectsToolStripMenuItem2.Visible = false;
            } else {
                directory3 = new DirectoryInfo(wrkPath + "\\Examples\\");
                if (directory3.Exists == false) {
                    CopyDir.Copy(Application.StartupPath + "\\Examples\\", wrkPath + "\\Examples\\");
                }
                ExampleProjectsToolStripMenuItem2.Visible = true;
            }

            // The version table's language count is replaced by the constant, and both Language
            // and nLanguage start at it, so the default language is the last one.
            MaximumLanguages = Constants.MaximumLanguages;

            MainDB.Language = MaximumLanguages;
            MainDB.nLanguage = MaximumLanguages;

            contextMenuStrip_Conv.Items[0].Visible = false;
            dataGridViewConv.AllowUserToAddRows = false;
            dataGridViewConv.RowHeadersVisible = false;
            checkBoxDefaultAdd.Visible = true;
            checkBoxDefaultConv.Visible = true;
            tabControlAdd.Visible = true;
            tabControlConv.Visible = true;
            toolStripSeparator2.Visible = false;
            generateINH32ToolStripMenuItem.Visible = false;
            generateINH32ToolStripMenuItem.Enabled = false;

            toolStripMenuItemSave.Enabled = true;
            toolStripMenuItemSaveAs.Enabled = true;

            tabControlAdd.TabPages.Clear();
            tabControlConv.TabPages.Clear();
            // One tab per language in both tab controls, e.g. 3 languages give Language0,
            // Language1 and Language2.
            for (int i = 0; i < MaximumLanguages; i++)
            {
                tabControlAdd.TabPages.Add("Language" + i);
                tabControlAdd.TabPages[i].BackColor = Color.White;
                tabControlConv.TabPages.Add("Language" + i);
                tabControlConv.TabPages[i].BackColor = Color.White;
            }
            SystemInformation.Language = MainDB.Language;
            SystemInformation.nLanguages = MainDB.nLanguage;

            // Falls back to a single language whenever the count exceeds the limit or the default
            // language lies beyond the count.
            if (MainDB.nLanguage > MaximumLanguages || MainDB.Language > MainDB.nLanguage)
            {
                MainDB.Language = 1; MainDB.nLanguage = 1;
            }
            SystemInformation.nullVal = 0;

            // Language is 1-based and tab indexes are 0-based, so Language 3 checks the box only
            // when tab 2 is selected.
            if (tabControlAdd.SelectedIndex == SystemInformation.Language - 1)
            {
                checkBoxDefaultAdd.Checked = true;
            }
            else
            {
                checkBoxDefaultAdd.Checked = false;
            }

            if (tabControlConv.SelectedIndex == SystemInformation.Language - 1)
            {
                checkBoxDefaultConv.Checked = true;
            }
            else
            {
                checkBoxDefaultConv.Checked = false;
            }

            LoadUSB_DB();
            // An empty path left after LoadUSB_DB falls back to the relative default.
            if (MainDB.WorkspacePath == "")
            {
                // if the save didn't work. save as
                MainDB.WorkspacePath = WorkspacePATH;
            }

            timer1.Enabled = true;
            menuStrip1.BackColor = Color.OrangeRed;

            // The edit form shares this player and gets BlockAll and UnBlockAll so it can lock
            // this form's editing while it works.
            editForm.player = MainPlayer;

            editForm.Block = new CalneTia.Edit.BlockAll(BlockAll );
            editForm.UnBlock = new Edit.UnBlockAll(UnBlockAll);


            // Cell templates only affect cells created afterwards, so these tooltips apply to rows
            // added from here on.
            dataGridViewConv.Columns[2].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttImportFile");
            dataGridViewConv.Columns[3].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEditAudio");
            dataGridViewConv.Columns[5].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttPlayTone");
            dataGridViewConv.Columns[6].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttRepeatAudio");
            dataGridViewConv.Columns[7].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEncode");


            dataGridViewAdd.Columns[2].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttImportFile");
            dataGridViewAdd.Columns[3].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEditAudio");
            dataGridViewAdd.Columns[5].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttPlayTone");
            dataGridViewAdd.Columns[6].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttRepeatAudio");
            dataGridViewAdd.Columns[7].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEncode");


            // Started stays false during all the setup above and becomes true only here.
            Started = true;


            labelCapAdd.Hide();
            labelCapConv.Hide();


            // Delays are in milliseconds: the tip shows after 0.5 s and hides after 1 s.
            toolTip2.AutoPopDelay = 1000;
            toolTip2.InitialDelay = 500;
            toolTip2.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            toolTip2.ShowAlways = true;

            // Set up the ToolTip text for the Button and Checkbox.
            toolTip2.SetToolTip(this.pictureBoxAdd, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.pictureBoxConv, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.progressBarCapacityAdd, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.progressBarConvCapacity, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.labelConvPercent, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.labelPercentAdd, m_ResourceManager.GetString("UsedSpace"));
            
        }

        /// <summary>
        /// Centers the window on its screen. If either per-language config list doesn't match
        /// nLanguage, both are rebuilt with empty configs, so stored settings are lost; e.g.
        /// nLanguage 3 with 2 conventional configs leaves 3 fresh configs in each list.
        /// </summary>
        private void StartForm_Load(object sender, EventArgs e)
        {
            Rectangle result = Screen.GetBounds(this.Bounds);
            this.Location = new System.Drawing.Point((result.Width / 2) - (this.ClientSize.Width / 2), (result.Height / 2) - (this.ClientSize.Height / 2));
 

            if (MainDB.ConvLanguages.Length != MainDB.nLanguage || MainDB.AddLanguages.Length != MainDB.nLanguage )
            {
                MainDB.ClearConvLanguages();
                MainDB.ClearAddLanguages();
                for (int i = 0; i < MainDB.nLanguage; i++)
                {
                    MainDB.AddAddLanguage(new DB.SounderConfig());
                    MainDB.AddConvLanguage(new DB.SounderConfig());              
                }
            }

            
            tabControlAdd.SelectedIndex = MainDB.nLanguage - 1;
            tabControlConv.SelectedIndex = MainDB.nLanguage - 1;
            // Each language is loaded in turn through the shared ConvConfig and AddConfig fields;
            // afterwards they point at the last language, matching the tab selected above.
            for (int i = 0; i < MainDB.nLanguage; i++)
            {
                ConvConfig = MainDB.ConvLanguages[i];
                AddConfig = MainDB.AddLanguages[i];
                

                Conventional_Load();
                Addressable_Load();
            }
            // Captures the addressable label and grid layout after loading, before any resize
            // changes it.
            oldPointConfigLabel = labelConfigAdd.Location;
            oldSizeConfigLabel = labelConfigAdd.Size;
            oldPointDataGrid = dataGridViewAdd.Location;
            oldSizeDataGrid = dataGridViewAdd.Size;

            this.Icon = new Icon(global::System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.icon.ico"));

            UpdateUSB_DB();
            updateUI();
        }

        /// <summary>
        /// Closes the help viewer if an "hh" process is running and one was started here, stops
        /// playback, and asks to save only if either side was changed. Cancel, or Yes with a failed
        /// save, keeps the form open; No, or no prompt at all, lets it close.
        /// </summary>
        private void StartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult Resp = System.Windows.Forms.DialogResult.No;
            if (IsProcessOpen("hh") && helpfileP != null)
            {
                helpfileP.Kill();
                helpfileP.Dispose();
                helpfileP = null;
            }

            MainPlayer.stopAll();

            if (Add.HasBeenClicked || Conv.HasBeenClicked)
            {
                Resp = System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("SaveDevice"), m_ResourceManager.GetString("Attention"), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            if (Resp.Equals(System.Windows.Forms.DialogResult.Yes))
            {
                if (SaveProject() == false) e.Cancel = true;
            }
            else if (Resp.Equals(System.Windows.Forms.DialogResult.No))
            {
                
            }else
            {
                e.Cancel = true;
            }
           
        }

        /// <summary>
        /// timer1 is paused so the USB poll cannot run while labels and grids are rebuilt. The
        /// title combines ProductName, the "Form" string and the workspace file name. Because
        /// Resize calls this, every resize re-reads all strings.
        /// </summary>
        private void updateUI()  // update the user interface
        {

            timer1.Enabled = false;
            tabPageAddressable.Text = m_ResourceManager.GetString("BConfigAdd");
            tabPageConventional.Text = m_ResourceManager.GetString("BConfigConv");

            FileInfo f = new FileInfo(WorkspacePATH);
            this.Text = " " + ProductName + " " + m_ResourceManager.GetString("Form") + " - " + f.Name;

            // Menu
            fileToolStripMenuItem.Text = m_ResourceManager.GetString("FileMenu");

            SettingsToolStripMenuItem.Text = m_ResourceManager.GetString("Language");

            newToolStripMenuItem.Text = m_ResourceManager.GetString("New");
            openToolStripMenuItem.Text = m_ResourceManager.GetString("Open");
            toolStripMenuItemSaveAs.Text = m_ResourceManager.GetString("Save");
            exitToolStripMenuItem.Text = m_ResourceManager.GetString("Exit");
            aboutToolStripMenuItem1.Text = m_ResourceManager.GetString("AboutMenu");
            helpToolStripMenuItem.Text = m_ResourceManager.GetString("HelpMenu");
            contentsToolStripMenuItem.Text = m_ResourceManager.GetString("ContentsMenu");
            toolStripMenuItemSave.Text = m_ResourceManager.GetString("SaveMenu");

            // Update Devices

            DataGridViewTextBoxColumn c = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[0];
            c.HeaderText = m_ResourceManager.GetString("H_ID");

            c = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[1];
            c.HeaderText = m_ResourceManager.GetString("H_Type");

            c = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[2];
            c.HeaderText = m_ResourceManager.GetString("H_Files");

            c = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[3];
            c.HeaderText = m_ResourceManager.GetString("H_TotalTime");

            c = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[4];
            c.HeaderText = m_ResourceManager.GetString("H_Version");

            c = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[5];
            c.HeaderText = m_ResourceManager.GetString("H_DevicePath");

            this.labelDevices.Text = m_ResourceManager.GetString("labelDevices");


            UpdateAddUI();
            UpdateConvUI();


            // Set up the ToolTip text for the Button and Checkbox.
            toolTip2.SetToolTip(this.pictureBoxAdd, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.pictureBoxConv, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.progressBarCapacityAdd, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.progressBarConvCapacity, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.labelConvPercent, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.labelPercentAdd, m_ResourceManager.GetString("UsedSpace"));

            timer1.Enabled = true;
        }

        /// <summary>
        /// The device list is refreshed first so both panels then read the updated list.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateUSB_DB();
            UpdateConvUSB();
            UpdateAddUSB();
        }

        private void StartForm_Resize(object sender, EventArgs e)
        {
            updateUI();
        }

        private void RefreshDatagridViewUSBD()
        {
            // also called RefreshtoolStripMenuItem
            LoadUSB_DB();
        }
  

        /// <summary>
        /// Snapshots the update flags, load buttons and grid read-only states into BakState, then
        /// locks them all. Calls must not nest: a second BlockAll before UnBlockAll stores the
        /// locked values, and UnBlockAll would then restore the locked state.
        /// </summary>
        private void BlockAll()
        {
            // Save States
            bool enabled = Enabled;
            Enabled = true; // Mono disables the owner of a dialog, and with it what each control reads
            BakState.AddAllowUpdates = Add.AllowUpdates;
            BakState.ConvAllowUpdates = Conv.AllowUpdates;
            BakState.buttonLoadAddEnabled = buttonLoadAdd.Enabled;
            BakState.buttonLoadConvEnabled = buttonLoadConv.Enabled;
            BakState.dataGridViewAddReadOnly = dataGridViewAdd.ReadOnly;
            BakState.dataGridViewConvReadOnly = dataGridViewConv.ReadOnly; 
            Enabled = enabled;
            // Block all
        
            Add.AllowUpdates = false;
            Conv.AllowUpdates = false;

            buttonLoadAdd.Enabled = false;
            buttonLoadConv.Enabled = false;

            dataGridViewAdd.ReadOnly = true;
            dataGridViewConv.ReadOnly = true;
        }

        /// <summary>
        /// Puts back exactly what the last BlockAll stored.
        /// </summary>
        private void UnBlockAll() {
            // Retrieve States
            Add.AllowUpdates = BakState.AddAllowUpdates;
            Conv.AllowUpdates = BakState.ConvAllowUpdates;

            buttonLoadAdd.Enabled = BakState.buttonLoadAddEnabled;
            buttonLoadConv.Enabled = BakState.buttonLoadConvEnabled;

            dataGridViewAdd.ReadOnly = BakState.dataGridViewAddReadOnly;
            dataGridViewConv.ReadOnly = BakState.dataGridViewConvReadOnly;
        
        }

        /// <summary>
        /// Offers to save unsaved changes first (Cancel, or a failed save, aborts), then lets the
        /// user pick an XML workspace. The plugged devices are copied into a temporary DB because
        /// deserialization replaces MainDB, and they are put back afterwards.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            DialogResult Resp = System.Windows.Forms.DialogResult.No;

            if (Add.HasBeenClicked || Conv.HasBeenClicked)
            {
                Resp = System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("SaveDevice"), m_ResourceManager.GetString("Attention"), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            if (Resp.Equals(System.Windows.Forms.DialogResult.Yes))
            {
                if( SaveProject() == false) return;
            }
            else if (Resp.Equals(System.Windows.Forms.DialogResult.No))
            {
                 
            }else
            {
                return; // cancel
            }


            dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            dialog.Filter = "Workspace files (*.xml)|*.xml";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                #region Serializer

                XmlSerializer deserializer = new XmlSerializer(typeof(DB));

                DB db = new DB();
                // keep used devices
                foreach (DB.USBDevice s in MainDB.PluggedSounders)
                {
                    db.AddSounder(s);
                }

                // Open other workspace
                String ws = dialog.FileName;
                FileInfo f = new FileInfo(dialog.FileName);
                String wrkPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QUANOMEX\\VOXLOADER";

                // A missing or unreadable file keeps the current MainDB: a "_name" folder is
                // created under System, e.g. "_Site" for Site.xml, while the data is saved to
                // System\Generic.xml, which becomes the workspace.
                if (!f.Exists)
                {
                    DirectoryInfo directory3 = new DirectoryInfo(wrkPath + "\\System\\");

                    directory3.CreateSubdirectory("_" + f.Name.Remove(f.Name.Length - 4));
                    WorkspacePATH = directory3.FullName + "Generic.xml";
                    MainDB.WorkspacePath = WorkspacePATH;
                    MainDB.Save(MainDB.WorkspacePath);
                    System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("FileNotValid"));
                }
                else
                {

                    try
                    {
                        using (XmlReader reader = XmlReader.Create(ws))
                        {
                            // When deserialization throws, this assignment never happens, so the
                            // catch below still works on the previous MainDB.
                            MainDB = (DB)deserializer.Deserialize(reader);
                        }
                        MainDB.WorkspacePath = ws;
                        WorkspacePATH = MainDB.WorkspacePath;
                    }
                    catch
                    {
                        DirectoryInfo directory3 = new DirectoryInfo(wrkPath +"\\System\\");
                        
                        directory3.CreateSubdirectory("_" + f.Name.Remove(f.Name.Length - 4));
                        WorkspacePATH = directory3.FullName + "Generic.xml";
                        MainDB.WorkspacePath = WorkspacePATH;
                        MainDB.Save(MainDB.WorkspacePath);
                        System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("FileNotValid"));

                        log.Debug("Invalid xml File opened");
                    }
                }

                #endregion

                #region Memory compatible with Older versions
                // Offers to raise an older project's memory size. Both sizes are shown in the
                // message, the limit in whole MB by long division; e.g. 16,500,000 shows as 16 MB.
                // On Yes every config gets the limit, and languages are added up to
                // MaximumLanguages. An empty AddLanguages list throws and is only logged.
                try
                {
                    if (MainDB.AddLanguages[0].MinMemSize < MaximumMemorySizeValue)
                    {
                        DialogResult dialogResult = MessageBox.Show(m_ResourceManager.GetString("OldProject1") + " " + MainDB.AddLanguages[0].MinMemSize / 1000  + " KB \n\r\n\r" + m_ResourceManager.GetString("OldProject2") + " " + MaximumMemorySizeValue / 1000000 + " MB ", m_ResourceManager.GetString("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            foreach (DB.SounderConfig sc in MainDB.AddLanguages)
                            {
                                sc.MinMemSize = MaximumMemorySizeValue;
                            }
                            foreach (DB.SounderConfig sc in MainDB.ConvLanguages)
                            {
                                sc.MinMemSize = MaximumMemorySizeValue;
                            }

                            for (int i = MainDB.nLanguage; i < MaximumLanguages; i++)
                            {

                                MainDB.AddAddLanguage(new DB.SounderConfig());
                                MainDB.AddConvLanguage(new DB.SounderConfig());

                            }
                            MainDB.nLanguage = MaximumLanguages;

                        }

                    }
                }
                catch
                {
                    log.Debug("Invalid Project openning with small mem");
                }

                #endregion

                // The limit becomes the project's own count, so the first clamp condition below
                // can't hold here; only a default language beyond the count resets both to 1.
                MaximumLanguages = MainDB.nLanguage;
                LoadLanguages(); // languages per workspace


                MainDB.ClearPluggedSounders();
                foreach (DB.USBDevice s in db.PluggedSounders)
                {
                    MainDB.AddSounder(s);
                }
                if (MainDB.WorkspacePath == "")
                {
                    // if the save didn't work. save as
                    MainDB.WorkspacePath = WorkspacePATH;
                }
                if (MainDB.nLanguage > MaximumLanguages || MainDB.Language > MainDB.nLanguage)
                {
                    MainDB.Language = 1; MainDB.nLanguage = 1;
                }
                SystemInformation.Language = MainDB.Language;
                SystemInformation.nLanguages = MainDB.nLanguage;
                SystemInformation.nullVal = 0;

                tabControlConv.SelectedIndex = 0;
                tabControlAdd.SelectedIndex = 0;
                // The configs point at the last language. The tabs sit at 0 while the default
                // boxes are set, so those are checked only when Language is 1; the tabs then move
                // to the last language below.
                ConvConfig = MainDB.ConvLanguages[MainDB.nLanguage - 1];
                AddConfig = MainDB.AddLanguages[MainDB.nLanguage - 1];
                // With a single language the tab controls, default checkboxes and conventional
                // context menu are hidden or disabled.
                if (MainDB.nLanguage == 1)
                {
                    contextMenuStrip_Conv.Enabled = false;
                    dataGridViewConv.AllowUserToAddRows = false;
                    dataGridViewConv.RowHeadersVisible = false;
                    checkBoxDefaultAdd.Visible = false;
                    checkBoxDefaultConv.Visible = false;
                    tabControlAdd.Visible = false;
                    tabControlConv.Visible = false;

                }
                else
                {
                    contextMenuStrip_Conv.Enabled = true;
                    contextMenuStrip_Conv.Items[0].Visible = false;
                    dataGridViewConv.AllowUserToAddRows = false;
                    dataGridViewConv.RowHeadersVisible = false;
                    checkBoxDefaultAdd.Visible = true;
                    checkBoxDefaultConv.Visible = true;
                    tabControlAdd.Visible = true;
                    tabControlConv.Visible = true;
                }

                // Both grid tables are emptied before reloading so rows from the previous
                // workspace don't remain.
                uSBDeviceListDataSet_Conv.ConvDataGridTable.Clear();
                uSBDeviceListDataSet_Add.ConvDataGridTable.Clear();

                Conventional_Load();
                Addressable_Load();

                if (tabControlAdd.SelectedIndex == SystemInformation.Language - 1)
                {
                    checkBoxDefaultAdd.Checked = true;
                }
                else
                {
                    checkBoxDefaultAdd.Checked = false;
                }

                if (tabControlConv.SelectedIndex == SystemInformation.Language - 1)
                {
                    checkBoxDefaultConv.Checked = true;
                }
                else
                {
                    checkBoxDefaultConv.Checked = false;
                }

                tabControlAdd.SelectedIndex = MainDB.nLanguage - 1;
                tabControlConv.SelectedIndex = MainDB.nLanguage - 1;

                updateUI();

            }
        }

    }
}
