/*
 * Builds and runs the main window's start-up, shutdown, localisation, control blocking and SMS
 * page. The constructor prepares the program-data folders, reads or recreates the ProgramData and
 * VersionData XML files, picks the UI culture, and wires the grids, menus and the Edit form before
 * setting Started. StartForm_Load then builds one configuration per language and calls each page
 * loader, and updateUI reapplies every localised text whenever the culture or size changes. Block
 * and unblock methods save and restore button states around device work. The SMS code keeps 50
 * message slots in MainDB in step with a grid and reads or writes them over USB.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace BelnoFen
{
    public partial class StartForm : Form
    {
        #region variables
        
        /// <summary>
        /// Looks up every localised text in this file; the culture it returns depends on
        /// Thread.CurrentThread.CurrentUICulture at the time of each GetString call.
        /// </summary>
        private ResourceManager m_ResourceManager = new ResourceManager("BelnoFen.App", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Starts from the constants; the constructor replaces both with the last entry of the
        /// version table.
        /// </summary>
        private long MaximumMemorySizeValue = Constants.MaximumMemorySizeValue;
        private byte MaximumLanguages = Constants.MaximumLanguages;

        private ADPCMCodec                AudioDecoder = new ADPCMCodec("");
        private ToolTip                    toolTip2    = new ToolTip();
        /// <summary>
        /// Snapshot of control states filled by BlockAllExcept and read back by UnBlockAllExcept.
        /// </summary>
        private BackupFormState            BakState    = new BackupFormState();

        #region conventional
        /// <summary>
        /// Filled by LoadLanguages with the CultureInfo objects the language menu offers; the
        /// constructor searches it for the saved idiom.
        /// </summary>
        private ArrayList                LanguagesArray = new ArrayList();
        #endregion
        
        /// <summary>
        /// Relative path; its file name without the four-character extension names the scratch
        /// folder made under System, e.g. "Generic.xml" gives "_Generic".
        /// </summary>
        private string                   WorkspacePATH           = "System\\Generic.xml";
        private string                   selectedType            = "";
        /// <summary>
        /// Read by UnblockButtonsExcept to decide whether the voice load button is enabled.
        /// </summary>
        private bool                     AllowWriteVoice         = true;

        #endregion

        #region constructor

        /// <summary>
        /// args[0], when present and not empty, is a culture name that overrides the saved idiom
        /// for this and later runs.
        /// </summary>
        public StartForm(String[] args)
        {
            InitializeComponent();
            string cultureName = "";
            // Stays false until construction has finished setting up grids, menus and tool tips.
            Started = false;

            XmlSerializer SerializerObj = new XmlSerializer(typeof(ProgramData));
            XmlSerializer vSerializerObj = new XmlSerializer(typeof(VersionsDetails));
            
            // Shared folder for settings, logs and copies of the examples and documentation, under
            // the machine-wide application data folder.
            String ProgramDataLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QUANOMEX\\GSM_LOADER";
            
            if (args.Length > 0)
            {
                cultureName = args[0];
                if (!cultureName.Equals(""))
                {
                    // Accepts underscore culture names, e.g. "en_US" becomes "en-US", the form
                    // CultureInfo names use.
                    cultureName = cultureName.Replace("_", "-");
                    try
                    {
                        // Saving before ProgramData.xml is read below means the deserialised
                        // object carries this idiom, so the argument wins over the stored one.
                        programData.LastWorkspace = this.WorkspacePATH;
                        programData.Idiom = cultureName;
                        programData.Save(ProgramDataLocation + "\\ProgramData.xml");
                    }
                    catch
                    {
                        // A failed save is only logged; start-up goes on with whatever idiom the
                        // file already holds.
                        log.Debug("Didn't Save ProgramData"); 
                    }
                }
            }

            editForm = new Edit(this.MaximumMemorySizeValue, false);
            FileInfo WorkspaceFI = new FileInfo(this.WorkspacePATH);
            DirectoryInfo ProgramDataDIR = new DirectoryInfo(ProgramDataLocation);
            // CreateSubdirectory also creates the program-data folder itself if missing, and does
            // nothing if the folder already exists.
            System.IO.DirectoryInfo DI = ProgramDataDIR.CreateSubdirectory("Logger");
            DI = ProgramDataDIR.CreateSubdirectory("System");

            DirectoryInfo SystemDir = new DirectoryInfo(ProgramDataLocation + "\\System\\");
            DirectoryInfo ultimo = new DirectoryInfo(ProgramDataLocation + "\\System\\_" + WorkspaceFI.Name.Remove(WorkspaceFI.Name.Length - 4));
            // The scratch folder is removed with all contents and recreated, so each start begins
            // with it empty; ClearAttributes is applied to the tree before the recursive delete.
            if (ultimo.Exists)
            {
                ClearAttributes(ultimo.FullName);
                ultimo.Delete(true);
            }
            DI = SystemDir.CreateSubdirectory("_" + WorkspaceFI.Name.Remove(WorkspaceFI.Name.Length - 4));
            // The database works on the Generic.xml copy in the program-data System folder, not on
            // the relative WorkspacePATH.
            MainDB.WorkspacePath = SystemDir.FullName + "Generic.xml";

            //--------------------Dropdowns for Language menu-------------
            LoadLanguages();
            
            // LoadLanguages must already have filled LanguagesArray; if no entry matches the saved
            // idiom, the UI culture is left as it was.
            try
            {
                using (XmlReader reader = XmlReader.Create(ProgramDataLocation + "\\ProgramData.xml"))
                {
                    programData = (ProgramData)SerializerObj.Deserialize(reader);
                }
                
                foreach (CultureInfo localCulture in LanguagesArray)
                {
                    if (programData.Idiom.Equals(localCulture.Name))
                    {
                        Thread.CurrentThread.CurrentUICulture = localCulture;
                    }
                }
                
                // updateUI runs inside the try, so a failure there also leads to the catch below
                // and rewrites ProgramData.xml.
                updateUI();
            }
            catch
            {
                // Any failure to open or deserialise the file, including a missing file, replaces
                // it with defaults using the current UI culture.
                programData.LastWorkspace = this.WorkspacePATH;
                programData.Idiom = Thread.CurrentThread.CurrentUICulture.ToString();
                programData.Save(ProgramDataLocation + "\\ProgramData.xml");
                log.Debug("ProgramData didn't open: Created New");
            }
            //--------------------End Dropdowns for Language menu-------------

            //-----------Read Languages from Version file--------------
            try
            {
                using (XmlReader reader = XmlReader.Create(ProgramDataLocation + "\\VersionData.xml"))
                {
                    VersionsDB = (VersionsDetails)vSerializerObj.Deserialize(reader);
                }
            }
            catch
            {
                // A missing or unreadable VersionData.xml is replaced by the contents of the
                // existing VersionsDB object.
                VersionsDB.SaveToFile(ProgramDataLocation + "\\VersionData.xml");
                log.Debug("Created VersionData");
            }

            // Uses the last version entry, so VersionTable needs at least one entry; the limits
            // then drive updateSelectedLanguage.
            MaximumMemorySizeValue = VersionsDB.VersionTable[VersionsDB.VersionTable.Length - 1].Memory;
            MaximumLanguages = VersionsDB.VersionTable[VersionsDB.VersionTable.Length - 1].nLanguage;
            updateSelectedLanguage();
            //-----------End Read Languages from Version file--------------

            //--------------------Examples-------------
            ultimo = new DirectoryInfo(Application.StartupPath + "\\Examples\\");

            // The Examples menu is offered only when the installation has an Examples folder; it
            // is copied to program data once, the first time the copy is missing.
            if (!ultimo.Exists)
            {
                ExampleProjectsToolStripMenuItem2.Visible = false;
            }
            else
            {
                ultimo = new DirectoryInfo(ProgramDataLocation + "\\Examples\\");

                if (!ultimo.Exists)
                {//create destendir if not there
                    CopyDir.Copy(Application.StartupPath + "\\Examples\\", ProgramDataLocation + "\\Examples\\");
                }
                ExampleProjectsToolStripMenuItem2.Visible = true;
            }

            // Documentation follows the same rule: hidden when absent from the installation,
            // copied once into program data otherwise.
            ultimo = new DirectoryInfo(Application.StartupPath + "\\Documentation\\");

            if (!ultimo.Exists)
            {
                documentationToolStripMenuItem.Visible = false;
            }
            else
            {
                ultimo = new DirectoryInfo(ProgramDataLocation + "\\Documentation\\");

                if (!ultimo.Exists)
                {//create destendir if not there
                    CopyDir.Copy(Application.StartupPath + "\\Documentation\\", ProgramDataLocation + "\\Documentation\\");
                }
                documentationToolStripMenuItem.Visible = true;
            }
            
            //--------------------End Examples-------------
            

            //---Initialize Grids
            MaximumLanguages = Constants.MaximumLanguages;
            // Start-up always begins with one language selected out of one; MaximumLanguages was
            // just set back to the constant, and the check below applies that limit.
            MainDB.Language = 1;
            MainDB.nLanguage = 1;

            contextMenuStrip_Conv.Items[0].Visible = false;
            dataGridViewConv.AllowUserToAddRows        = false;
            dataGridViewConv.RowHeadersVisible        = false;
            
            toolStripSeparator2.Visible = false;
            generateINH32ToolStripMenuItem.Visible = false;
            generateINH32ToolStripMenuItem.Enabled = false;
            toolStripMenuItemSave.Enabled                = true;
            toolStripMenuItemSaveAs.Enabled                = true;

            SystemInformation.Language = MainDB.Language;
            SystemInformation.nLanguages = MainDB.nLanguage;

            // Resets both values to 1 when the count exceeds the limit or the selected language
            // lies beyond the count.
            if((MainDB.nLanguage > MaximumLanguages) || (MainDB.Language > MainDB.nLanguage))
            {
                MainDB.Language = 1;
                MainDB.nLanguage = 1;
            }

            SystemInformation.nullVal = 0x00;
            LoadUSB_DB();
            // Falls back to the relative workspace path if the database path ended up empty.
            if(MainDB.WorkspacePath == "") { MainDB.WorkspacePath = WorkspacePATH; }
            // Starts the USB polling done in timer1_Tick.
            timer1.Enabled = true;

            menuStrip1.BackColor = Color.OrangeRed;
            // The Edit form shares this form's player and gets delegates, so it can block and
            // unblock this form's controls while it works.
            editForm.player = MainPlayer;
            editForm.Block = new Edit.BlockAll(DelegateBlockAll);
            editForm.UnBlock = new Edit.UnBlockAll(DelegateUnBlockAll);

            // Tool tips are set on the column cell templates by index, so they depend on the
            // column order built by the designer: 2, 3, 5, 6 and 7.
            dataGridViewConv.Columns[2].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttImportFile");
            dataGridViewConv.Columns[3].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEditAudio");
            dataGridViewConv.Columns[5].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttPlayTone");
            dataGridViewConv.Columns[6].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttRepeatAudio");
            dataGridViewConv.Columns[7].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEncode");
            
            Started = true;
            labelCapConv.Hide();

            #region Tool Tips

            // Tool tips appear after half a second and vanish after one second, and ShowAlways
            // shows them even when the form is not active.
            toolTip2.AutoPopDelay = 1000;
            toolTip2.InitialDelay = 500;
            toolTip2.ReshowDelay = 500;
            toolTip2.ShowAlways = true;

            toolTip2.SetToolTip(this.pictureBoxConv, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.progressBarConvCapacity, m_ResourceManager.GetString("UsedSpace"));
            toolTip2.SetToolTip(this.labelConvPercent, m_ResourceManager.GetString("UsedSpace"));
            #endregion
        }

        #endregion
        
        
        
        #region OverridesAndStandardEvents

        /// <summary>
        /// Runs after the constructor; it centres the window, loads every page and leaves only the
        /// bootloader menu usable until a device state is known.
        /// </summary>
        void StartForm_Load(object sender, System.EventArgs e)
        {
            InterruptLoggerFlag = false;
            Rectangle ScreenSize = Screen.GetBounds(this.Bounds);

            // Centres by client size, e.g. a 1920x1080 screen and an 800x600 client area give
            // (560, 240).
            this.Location = new Point(ScreenSize.Width / 2 - this.ClientSize.Width / 2, ScreenSize.Height / 2 - this.ClientSize.Height / 2);

            //Software upgrade, contains older GENE language file
            if ((MainDB.ConvLanguages.Length != MainDB.nLanguage)
                || (MainDB.ConvLanguages.Length != MainDB.nLanguage))
            {
                // When the stored configurations do not match the language count, they are
                // discarded and replaced by one blank SounderConfig per language.
                MainDB.ClearConvLanguages();
                for (int i = 0; i < MainDB.nLanguage; i++)
                {
                    MainDB.AddConvLanguage(new DB.SounderConfig());
                }
            }

            // Each pass points ConvConfig at one language's configuration before the page loaders
            // run; with the count fixed at 1 this runs once.
            for (int i = 0; i < MainDB.nLanguage; i++)
            {
                ConvConfig = MainDB.ConvLanguages[i];
                Conventional_Load();
                SMS_Load();
                Interface_Load();
                Logger_Load();
                GPRS_Load();
            }

            // The icon is read from the embedded resource stream, so the resource name must match
            // the assembly's default namespace and folder.
            this.Icon = new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("BelnoFen.Resources.icon.ico"));
            UpdateUSB_DB();
            ButtonsEnableFirstTime = true;
            // Disables device buttons except the bootloader menu; its state is set just below from
            // whether the file exists.
            BlockButtonsExcept(BlockOptions.BootloaderMenu);

            updateUI();

            String bootloaderFile = "Bootloader.exe"; 

            // The relative path is resolved against the current working directory, not the
            // application folder.
            if (File.Exists(bootloaderFile))
            {
                bootloaderToolStripMenuItem.Enabled = true;
            }
            else
            {
                bootloaderToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Closing stops the help viewer and audio, offers to save, then signals the engine thread
        /// and waits for it before the logger is told to stop.
        /// </summary>
        void StartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult selection = DialogResult.No;

            // Only a help process this form started is killed, and only when a process named hh is
            // running.
            if (IsProcessOpen("hh") && (helpfileP != null))
            {
                helpfileP.Kill();
                helpfileP.Dispose();
                helpfileP = null;
            }

            MainPlayer.stopAll();
            
            //-------------Save project----------------
            if (Conv.HasBeenClicked)
            {
                // Yes saves and aborts closing if the save fails; No closes without saving; Cancel
                // or closing the dialog keeps the form open.
                selection = MessageBox.Show(m_ResourceManager.GetString("SaveDevice"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (selection.Equals(DialogResult.Yes))
                {
                    if (!SaveProject()) { e.Cancel = true; }
                }
                else if (!selection.Equals(DialogResult.No))
                {// it's CANCEL
                    e.Cancel = true;
                }
            }
            //-----------End Save project--------------
            if (e.Cancel)
                return;   // the form stays open: its engine and logger go on

            // The engine thread watches this event; Join blocks the UI thread until the thread has
            // exited.
            mainAppClosing.Set();
            if (thrdEngine != null)
            {   
                //      wait for thrd to ack the event
                thrdEngine.Join();
            }
            // Set last, after the engine has stopped, so the logger is interrupted only once the
            // close is certain.
            InterruptLoggerFlag = true;

        }

        /// <summary>
        /// Reapplies every localised text for the current UI culture, then asks each page to do the
        /// same.
        /// </summary>
        void updateUI()
        {
            // The timer is paused while texts are redone and restarted at the end; the early
            // return on an empty WorkspacePATH leaves it disabled.
            timer1.Enabled = false;

            bootloaderToolStripMenuItem.Text = m_ResourceManager.GetString("tBootloader");
            tabPageVOICE.Text = m_ResourceManager.GetString("BConfigVoice");
            tabPageSMS.Text = m_ResourceManager.GetString("BConfigSMS");
            tabPageINTERFACE.Text = m_ResourceManager.GetString("BConfigInterface");
            tabPageGPRS.Text = m_ResourceManager.GetString("BConfigGPRS");
            tabPageLOGGER.Text = m_ResourceManager.GetString("BConfigLogger");
            
            if (this.WorkspacePATH == "") { return ;}
            FileInfo WorkspaceFI = new FileInfo(this.WorkspacePATH);

            // Title shape: a space, the product name, the localised form word, " - ", then the
            // workspace file name, e.g. "... - Generic.xml".
            this.Text = " " + ProductName + " " + m_ResourceManager.GetString("Form") + " - " + WorkspaceFI.Name;
            fileToolStripMenuItem.Text                    = m_ResourceManager.GetString("FileMenu");
            SettingsToolStripMenuItem.Text                = m_ResourceManager.GetString("Language");
            newToolStripMenuItem.Text                    = m_ResourceManager.GetString("New");
            openToolStripMenuItem.Text                    = m_ResourceManager.GetString("Open");
            toolStripMenuItemSaveAs.Text                = m_ResourceManager.GetString("Save");
            exitToolStripMenuItem.Text                    = m_ResourceManager.GetString("Exit");
            aboutToolStripMenuItem1.Text                = m_ResourceManager.GetString("AboutMenu");
            helpToolStripMenuItem.Text                    = m_ResourceManager.GetString("HelpMenu");
            toolStripMenuItemSave.Text                    = m_ResourceManager.GetString("SaveMenu");
            documentationToolStripMenuItem.Text            = m_ResourceManager.GetString("DocumentationMenu");
            DataGridViewTextBoxColumn columnG;

            // The casts assume the first six columns of the device grid are text box columns, in
            // this order.
            columnG = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[0];
            columnG.HeaderText                    = m_ResourceManager.GetString("H_ID");
            columnG = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[1];
            columnG.HeaderText                    = m_ResourceManager.GetString("H_Type");
            columnG = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[2];
            columnG.HeaderText                    = m_ResourceManager.GetString("H_Files");
            columnG = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[3];
            columnG.HeaderText                    = m_ResourceManager.GetString("H_TotalTime");
            columnG = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[4];
            columnG.HeaderText                    = m_ResourceManager.GetString("H_Version");
            columnG = (DataGridViewTextBoxColumn)dataGridViewPlugged.Columns[5];
            columnG.HeaderText                    = m_ResourceManager.GetString("H_DevicePath");

            labelDevices.Text = m_ResourceManager.GetString("labelDevices");

            // Each page refreshes its own texts; UpdateSMSUI also rebuilds the SMS grid.
            UpdateConvUI();
            UpdateSMSUI();
            UpdateINTERFACEUI();
            UpdateLOGGERUI();
            UpdateGPRSUI();

            this.toolTip2.SetToolTip(this.pictureBoxConv, m_ResourceManager.GetString("UsedSpace"));
            this.toolTip2.SetToolTip(this.progressBarConvCapacity, m_ResourceManager.GetString("UsedSpace"));
            this.toolTip2.SetToolTip(this.labelConvPercent, m_ResourceManager.GetString("UsedSpace"));

            timer1.Enabled = true;
        }

        /// <summary>
        /// Every resize relabels the whole UI, including the full SMS grid refill.
        /// </summary>
        void StartForm_Resize(object sender, EventArgs e)
        {
            updateUI();
        }


        #endregion

        #region USB_COMM
        #region TIMER
        /// <summary>
        /// Polls the device list and the voice page state on each tick while the timer is enabled.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            UpdateUSB_DB();
            UpdateConvUSB();
        }
        #endregion

        /// <summary>
        /// Reloads the device grid from the device database.
        /// </summary>
        void RefreshDatagridViewUSBD()
        {
            LoadUSB_DB();
        }
        #endregion

        #region Blocking
        /// <summary>
        /// Saves the current enabled states, then disables every device button and makes the voice
        /// grid read-only; pair it with UnBlockAllExcept.
        /// </summary>
        void BlockAllExcept(BlockOptions Ignore)
        {
            bool enabled = Enabled;
            Enabled = true;   // Mono disables the owner of a dialog, and with it what each control reads
            BakState.ConvAllowUpdates           = Conv.AllowUpdates;
            BakState.buttonLoadConvEnabled      = buttonLoadConv.Enabled;
            BakState.dataGridViewConvReadOnly   = dataGridViewConv.ReadOnly;
            BakState.buttonSMSRead              = buttonReadConfigSMS.Enabled;
            BakState.buttonSMSWrite             = buttonWriteConfigSMS.Enabled;
            BakState.buttonInterfaceWrite       = buttonInterfaceWrite.Enabled;
            BakState.buttonInterfaceRead        = buttonInterfaceRead.Enabled;

            // An Ignore flag only keeps that control's previous saved state; since
            // BlockButtonsExcept is called below with None, the control is still disabled.
            if ((Ignore & BlockOptions.LoggerReadBtn) != BlockOptions.LoggerReadBtn)
            {
                BakState.buttonLoggerRead = buttonReadLogger.Enabled;
            }
            // Flag test example: with Ignore = LoggerReadBtn | BootloaderMenu, this bit is clear,
            // so the last-logger button state is saved.
            if ((Ignore & BlockOptions.LoggerReadLastBtn) != BlockOptions.LoggerReadLastBtn)
            {
                BakState.buttonLoggerReadLast = buttonReadLastLogger.Enabled;
            }
            if ((Ignore & BlockOptions.BootloaderMenu) != BlockOptions.BootloaderMenu)
            {
                BakState.bootloaderMenu = bootloaderToolStripMenuItem.Enabled;
            }

            BakState.buttonGPRSWrite            = buttonWriteGPRSConfig.Enabled;
            BakState.buttonGPRSRead             = buttonReadGPRSConfig.Enabled;
            Enabled = enabled;

            // Turning off Conv.AllowUpdates makes handlers such as the SMS cell handler ignore
            // grid edits while blocked.
            Conv.AllowUpdates = false;
            BlockButtonsExcept(BlockOptions.None);
            dataGridViewConv.ReadOnly = true;
        }

        /// <summary>
        /// Matches the Edit.UnBlockAll delegate so the Edit form can restore this form's controls.
        /// </summary>
        void DelegateUnBlockAll()
        {
            UnBlockAllExcept(BlockOptions.None);
        }

        /// <summary>
        /// Matches the Edit.BlockAll delegate, blocking with no exceptions.
        /// </summary>
        void DelegateBlockAll()
        {
            BlockAllExcept(BlockOptions.None);
        }

        /// <summary>
        /// Restores the states saved by BlockAllExcept; called without a prior block it applies
        /// whatever BakState holds, its defaults on first use.
        /// </summary>
        void UnBlockAllExcept(BlockOptions Ignore)
        {
            Conv.AllowUpdates                   = BakState.ConvAllowUpdates;
            buttonLoadConv.Enabled              = BakState.buttonLoadConvEnabled;
            dataGridViewConv.ReadOnly           = BakState.dataGridViewConvReadOnly;
            buttonReadConfigSMS.Enabled         = BakState.buttonSMSRead;
            buttonWriteConfigSMS.Enabled        = BakState.buttonSMSWrite;
            buttonInterfaceWrite.Enabled        = BakState.buttonInterfaceWrite;
            buttonInterfaceRead.Enabled         = BakState.buttonInterfaceRead;

            // Controls whose flag is set in Ignore keep their current state instead of the saved
            // one.
            if ((Ignore & BlockOptions.LoggerReadBtn) != BlockOptions.LoggerReadBtn)
            {
                buttonReadLogger.Enabled = BakState.buttonLoggerRead;
            }
            if ((Ignore & BlockOptions.LoggerReadLastBtn) != BlockOptions.LoggerReadLastBtn)
            {
                buttonReadLastLogger.Enabled = BakState.buttonLoggerReadLast;
            }
            if ((Ignore & BlockOptions.BootloaderMenu) != BlockOptions.BootloaderMenu)
            {
                bootloaderToolStripMenuItem.Enabled = BakState.bootloaderMenu;
            }

            buttonWriteGPRSConfig.Enabled       = BakState.buttonGPRSWrite;
            buttonReadGPRSConfig.Enabled        = BakState.buttonGPRSRead;
        }

        /// <summary>
        /// Only disables; it saves nothing, so a later UnBlockAllExcept restores the last snapshot,
        /// not the states from before this call.
        /// </summary>
        public void BlockButtonsExcept(BlockOptions Ignore)
        {
            buttonLoadConv.Enabled          = false;
            buttonReadConfigSMS.Enabled     = false;
            buttonWriteConfigSMS.Enabled    = false;
            buttonInterfaceRead.Enabled     = false;
            buttonInterfaceWrite.Enabled    = false;
            buttonReadGPRSConfig.Enabled    = false;
            buttonWriteGPRSConfig.Enabled   = false;

            if ((Ignore & BlockOptions.LoggerReadBtn) != BlockOptions.LoggerReadBtn)
            {
                buttonReadLogger.Enabled = false;
            }
            if ((Ignore & BlockOptions.LoggerReadLastBtn) != BlockOptions.LoggerReadLastBtn)
            {
                buttonReadLastLogger.Enabled = false;
            }
            if ((Ignore & BlockOptions.BootloaderMenu) != BlockOptions.BootloaderMenu)
            {
                bootloaderToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Read buttons are always enabled, while write buttons are only turned on when the
        /// matching AllowWrite flag is set; it never turns a write button off.
        /// </summary>
        public void UnblockButtonsExcept(BlockOptions Ignore)
        {
            if (AllowWriteSMS) { buttonWriteConfigSMS.Enabled = true; }
            buttonReadConfigSMS.Enabled = true;

            if (AllowWriteInterface) { buttonInterfaceWrite.Enabled = true; }
            buttonInterfaceRead.Enabled = true;

            if ((Ignore & BlockOptions.LoggerReadBtn) != BlockOptions.LoggerReadBtn)
            {
                buttonReadLogger.Enabled = true;
            }
            if ((Ignore & BlockOptions.LoggerReadLastBtn) != BlockOptions.LoggerReadLastBtn)
            {
                buttonReadLastLogger.Enabled = true;
            }
            if ((Ignore & BlockOptions.BootloaderMenu) != BlockOptions.BootloaderMenu)
            {
                bootloaderToolStripMenuItem.Enabled = true;
            }

            if (AllowWriteGPRS) { buttonWriteGPRSConfig.Enabled = true; }
            buttonReadGPRSConfig.Enabled = true;

            // Unlike the other write buttons, the voice load button is set either way from
            // AllowWriteVoice.
            buttonLoadConv.Enabled = AllowWriteVoice;

            // The read-before-write hints show exactly when writing is still not allowed.
            labelReadSMS.Visible = !AllowWriteSMS;
            labelReadInterface.Visible = !AllowWriteInterface;
            labelReadGPRS.Visible = !AllowWriteGPRS;
        }
        #endregion

        #region SMS
        /// <summary>
        /// Styles the SMS grid, alternating row colour and a blue italic underlined Verdana 8
        /// message column, then fills it.
        /// </summary>
        public void SMS_Load()
        {
            //First, we'll define some rather plain styles.
            //The alternating style is only different in background color.
            //The font style inherits the grid's font.
            //
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = Color.FromArgb(237, 243, 254);
            
            
            DataGridViewCellStyle myDataGridViewCellStyle8 = new DataGridViewCellStyle();
            myDataGridViewCellStyle8.ForeColor = Color.Blue;
            FontFamily myFontFamily = new FontFamily("Verdana");
            myDataGridViewCellStyle8.Font = new Font(myFontFamily, 8, FontStyle.Italic | FontStyle.Underline);

            dataGridViewSMS_1.Columns[2].DefaultCellStyle = myDataGridViewCellStyle8;
            dataGridViewSMS_1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            
            fill_SMS_Datagrid();
        }

        /// <summary>
        /// The grid is rebuilt first so the per-slot descriptions come from the current culture.
        /// </summary>
        public void UpdateSMSUI()
        {
            fill_SMS_Datagrid();

            labelSMSConfig.Text = m_ResourceManager.GetString("tSMSConfig");
            buttonReadConfigSMS.Text = m_ResourceManager.GetString("bReadConfig");
            buttonWriteConfigSMS.Text = m_ResourceManager.GetString("bWriteConfig");
            labelSMS.Text = m_ResourceManager.GetString("lProgress");
            this.labelReadSMS.Text = m_ResourceManager.GetString("ReadBeforeWrite");
            dataGridViewSMS_1.Columns[0].HeaderText = m_ResourceManager.GetString("smsCODE");
            dataGridViewSMS_1.Columns[1].HeaderText = m_ResourceManager.GetString("smsORDER");
            dataGridViewSMS_1.Columns[2].HeaderText = m_ResourceManager.GetString("smsMESSAGE");
        }
        /// <summary>
        /// Rebuilds the 50 SMS rows from MainDB and creates any missing slot entries.
        /// </summary>
        public void fill_SMS_Datagrid()
        {
            // Updates are switched off so that adding rows does not run the cell-changed handler
            // and write back into MainDB; the timer is also paused, and both are restored at the
            // end.
            Boolean updates = Conv.AllowUpdates;
            Conv.AllowUpdates = false;
            Boolean saved = timer1.Enabled;
            timer1.Enabled = false;
            
            dataGridViewSMS_1.Rows.Clear();
            //f3145728 >> address of sms #1
            //f3145728 + 4096  >> address of sms #2
            //[...]
            //f3145728 + 49*4096 = 3346432  >> address of sms #50

            String nombre = "";
            // Slots are numbered 1 to 50; code "XCF3", for instance, uses description key
            // "DES_XCF3" and address SMS_BASE_ADDRESS + 8192.
            for (int i=1; i < 51; i++)
            {
                nombre = "DES_XCF" + i.ToString();
                // While fewer than 50 entries exist, a default entry is appended on each pass;
                // from an empty list this yields slots 1 to 50 in order, so index i-1 matches row
                // i.
                if (MainDB.SMS_Config.Length < 50)
                {
                    DB.SMSConfig addSMS = new DB.SMSConfig("XCF" + i.ToString(), m_ResourceManager.GetString(nombre), "SMS Message", Defines.SMS_BASE_ADDRESS + ((i - 1) * 4096));
                    MainDB.AddSMS(addSMS);
                }
                // Columns are code, localised description, message text and flash address; only
                // the message column is copied back into MainDB.
                dataGridViewSMS_1.Rows.Add("XCF" + i.ToString(), m_ResourceManager.GetString(nombre), MainDB.SMS_Config[i-1].SMS_MSG, Defines.SMS_BASE_ADDRESS + ((i - 1) * 4096));

            }
            Conv.AllowUpdates = updates;
            timer1.Enabled = saved;
        }

        /// <summary>
        /// Copies an edited message into MainDB; edits made while updates are off are ignored.
        /// </summary>
        private void dataGridViewSMS_1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!Conv.AllowUpdates) { return; }
            //        This columns contains the message
            int i = e.RowIndex;
             
            if ((i >= 0) && (i < 51))
                {
                    // Convert.ToString turns an emptied cell (null value) into an empty string.
                    MainDB.SMS_Config[e.RowIndex].SMS_MSG = Convert.ToString(dataGridViewSMS_1.Rows[e.RowIndex].Cells[2].Value);
                }


        }

        /// <summary>
        /// Reads every slot's text from the first plugged device into MainDB and the grid, then
        /// allows writing.
        /// </summary>
        private void buttonReadConfigSMS_Click(object sender, EventArgs e)
        {
           // Does nothing when no device is listed, and refuses when the password check fails.
           if (uSBDeviceListDataSet_Conv.USB_Devices.Count == 0)
           {
            return;
            }
            
            if (!ValidatePass())
            {
                MessageBox.Show(m_ResourceManager.GetString("PassNotValid"));
                return;
            }

            byte[] RxBuffer = new byte[4096];
            ASCIIEncoding ascii = new ASCIIEncoding();
            //GSCT: SMS CODES  GET
            byte[] SMSCMD = new byte[4];
            int ADDRESSSTART = 0;
            int MESSAGELENGTH = 0x1000;

            // Device buttons stay disabled during the read and are enabled again by
            // UnblockButtonsExcept at the end.
            BlockButtonsExcept(BlockOptions.None);
            labelSMS.Visible = true;
            progressBarSMS.Visible = true;
            for (int i = 0; i < 50; i++)
            {
                // The bar moves 2 per slot, from 0 up to 98.
                progressBarSMS.Value = i * 2;
                ADDRESSSTART = MainDB.SMS_Config[i].SMS_ADDRESS;
                // Each request asks for 160 bytes at the slot's address with the four-byte command
                // "GSCT"; the length is passed by reference to the call.
                MESSAGELENGTH = 160;
                SMSCMD[0] = Convert.ToByte('G');
                SMSCMD[1] = Convert.ToByte('S');
                SMSCMD[2] = Convert.ToByte('C');
                SMSCMD[3] = Convert.ToByte('T');
                usbMainInterface.QUANOMEXProtocol_GetDataStruct(ref RxBuffer, ref MESSAGELENGTH, ref SMSCMD, 4, ADDRESSSTART, 4, MainDB.PluggedDevices[0].USBINDEX);
                int MessageTerminator = 0;
                // The text ends at the first '/' or zero byte, e.g. "ALARM/..." gives "ALARM";
                // with neither, the whole returned length is used.
                for (MessageTerminator = 0; MessageTerminator < MESSAGELENGTH; MessageTerminator++)
                {
                    if (RxBuffer[MessageTerminator] == Convert.ToByte('/') || RxBuffer[MessageTerminator] == 0)
                    {
                        RxBuffer[MessageTerminator] = 0;
                        break;
                    }
                }
                             
                // Bytes are decoded as ASCII; in .NET bytes above 127 become '?'.
                MainDB.SMS_Config[i].SMS_MSG = ascii.GetString(RxBuffer, 0, MessageTerminator);
                dataGridViewSMS_1.Rows[i].Cells[2].Value = ascii.GetString(RxBuffer, 0, MessageTerminator);
            }

            labelSMS.Visible = false;
            progressBarSMS.Visible = false;
            // A completed read is what sets AllowWriteSMS, so writing needs one read first.
            AllowWriteSMS = true;
            UnblockButtonsExcept(BlockOptions.None);     
        }


        /// <summary>
        /// Writes every slot's text to the first plugged device after the password check and an
        /// OK/Cancel warning.
        /// </summary>
        private void buttonWriteConfigSMS_Click(object sender, EventArgs e)
        {
            if (uSBDeviceListDataSet_Conv.USB_Devices.Count == 0)
            {
                return;
            }
            if (!ValidatePass())
            {
                MessageBox.Show(m_ResourceManager.GetString("PassNotValid"));
                return;
            }

            if (MessageBox.Show(m_ResourceManager.GetString("EraseDevice"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            ASCIIEncoding ascii = new ASCIIEncoding();
            //GSCT: SMS CODES SET
            byte[] TxBuffer = new byte[4096];
            byte[] SMSCMD = new byte[4];
            int ADDRESSSTART;
            BlockButtonsExcept(BlockOptions.None);
            labelSMS.Visible = true;
            progressBarSMS.Visible = true;
            // Each slot gets two calls at its address: a "CSCT" SetVar call, then an "SSCT" data
            // send carrying the text.
            for (int i = 0; i < 50; i++)
            {
                progressBarSMS.Value = i * 2;
                ADDRESSSTART = MainDB.SMS_Config[i].SMS_ADDRESS;
                SMSCMD[0] = Convert.ToByte('C');
                SMSCMD[1] = Convert.ToByte('S');
                SMSCMD[2] = Convert.ToByte('C');
                SMSCMD[3] = Convert.ToByte('T');
                usbMainInterface.QUANOMEXProtocol_SetVar(4, ref SMSCMD, 4, ADDRESSSTART, 0, ref TxBuffer, MainDB.PluggedDevices[0].USBINDEX);
                SMSCMD[0] = Convert.ToByte('S');
                SMSCMD[1] = Convert.ToByte('S');
                SMSCMD[2] = Convert.ToByte('C');
                SMSCMD[3] = Convert.ToByte('T');

                // The text is encoded as ASCII, with characters outside that range sent as '?',
                // and copied to the start of the shared 4096-byte buffer.
                byte[] aaux = ascii.GetBytes(MainDB.SMS_Config[i].SMS_MSG);

                aaux.CopyTo(TxBuffer, 0);
                int MessageTerminator = aaux.Length;
                // The '/' marker goes right after the text or at index 150 for longer text, e.g.
                // "FIRE" puts '/' at index 4.
                if (aaux.Length > 150) { MessageTerminator = 150; }
                TxBuffer[MessageTerminator] = Convert.ToByte('/');

                // The length sent is marker position plus 2: the text, the '/' and the byte after
                // it, e.g. 6 bytes for "FIRE".
                usbMainInterface.QUANOMEXProtocol_SendDataStruct(ref TxBuffer, MessageTerminator + 2, ref SMSCMD, 4, ADDRESSSTART, 4, MainDB.PluggedDevices[0].USBINDEX);
            }
            labelSMS.Visible = false;
            progressBarSMS.Visible = false;
            UnblockButtonsExcept(BlockOptions.None);
        }

        #endregion
    }
}
