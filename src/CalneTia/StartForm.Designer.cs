namespace CalneTia
{
    partial class StartForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateINH32ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.ExampleProjectsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LanguagetoolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelDevices = new System.Windows.Forms.Label();
            this.dataGridViewPlugged = new System.Windows.Forms.DataGridView();
            this.deviceIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NFiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceVersionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.devicePathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.deviceUIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uSBDevicesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.uSBDeviceListDataSet = new CalneTia.USBDeviceListDataSet();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageAddressable = new System.Windows.Forms.TabPage();
            this.tabPageConventional = new System.Windows.Forms.TabPage();
            this.labelDevicesAdd = new System.Windows.Forms.Label();
            this.USBDataGridView_Add = new System.Windows.Forms.DataGridView();
            this.deviceIDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.uSB_DevicesBindingSource_Add = new System.Windows.Forms.BindingSource(this.components);
            this.uSBDeviceListDataSet_Add = new CalneTia.USBDeviceListDataSet();
            this.buttonLoadAdd = new System.Windows.Forms.Button();
            this.labelConfigAdd = new System.Windows.Forms.Label();
            this.tabControlAdd = new System.Windows.Forms.TabControl();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.dataGridViewAdd = new System.Windows.Forms.DataGridView();
            this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.EditNew = new System.Windows.Forms.DataGridViewImageColumn();
            this.timeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.playToneDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.encodedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.totalDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.addDataGridTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip_Add = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBoxDefaultAdd = new System.Windows.Forms.CheckBox();
            this.pictureBoxAdd = new System.Windows.Forms.PictureBox();
            this.labelCapAdd = new System.Windows.Forms.Label();
            this.progressBarCapacityAdd = new System.Windows.Forms.ProgressBar();
            this.labelPercentAdd = new System.Windows.Forms.Label();
            this.labelAddMark500 = new System.Windows.Forms.Label();
            this.labelAdd500 = new System.Windows.Forms.Label();
            this.labelAddMark4M = new System.Windows.Forms.Label();
            this.labelAdd4M = new System.Windows.Forms.Label();
            this.labelDevicesConv = new System.Windows.Forms.Label();
            this.USBDataGridView_Conv = new System.Windows.Forms.DataGridView();
            this.deviceIDDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkDataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.uSB_DevicesBindingSource_Conv = new System.Windows.Forms.BindingSource(this.components);
            this.uSBDeviceListDataSet_Conv = new CalneTia.USBDeviceListDataSet();
            this.buttonLoadConv = new System.Windows.Forms.Button();
            this.labelConfigConv = new System.Windows.Forms.Label();
            this.tabControlConv = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridViewConv = new System.Windows.Forms.DataGridView();
            this.typeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Search = new System.Windows.Forms.DataGridViewImageColumn();
            this.Edit = new System.Windows.Forms.DataGridViewImageColumn();
            this.timeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.playToneDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Repeat = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.encodedDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.totalDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlaySound = new System.Windows.Forms.DataGridViewImageColumn();
            this.convDataGridTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip_Conv = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBoxDefaultConv = new System.Windows.Forms.CheckBox();
            this.label2Conv = new System.Windows.Forms.Label();
            this.pictureBoxConv = new System.Windows.Forms.PictureBox();
            this.labelCapConv = new System.Windows.Forms.Label();
            this.progressBarConvCapacity = new System.Windows.Forms.ProgressBar();
            this.labelConvPercent = new System.Windows.Forms.Label();
            this.labelConvMark500 = new System.Windows.Forms.Label();
            this.labelConv500 = new System.Windows.Forms.Label();
            this.labelConvMark4M = new System.Windows.Forms.Label();
            this.labelConv4M = new System.Windows.Forms.Label();
            this.contextMenuStripLanguage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlugged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageAddressable.SuspendLayout();
            this.tabPageConventional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.USBDataGridView_Add)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet_Add)).BeginInit();
            this.tabControlAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdd)).BeginInit();
            this.contextMenuStrip_Add.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.USBDataGridView_Conv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet_Conv)).BeginInit();
            this.tabControlConv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConv)).BeginInit();
            this.contextMenuStrip_Conv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConv)).BeginInit();
            this.contextMenuStripLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.SettingsToolStripMenuItem,
                this.LanguagetoolStripComboBox1,
                this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.newToolStripMenuItem,
                this.openToolStripMenuItem,
                this.toolStripSeparator,
                this.generateINH32ToolStripMenuItem,
                this.toolStripMenuItemSave,
                this.toolStripMenuItemSaveAs,
                this.ExampleProjectsToolStripMenuItem2,
                this.toolStripSeparator2,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.newToolStripMenuItem.Visible = false;
            this.newToolStripMenuItem.Text = "&New";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.openToolStripMenuItem.Text = "&Open";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // generateINH32ToolStripMenuItem
            // 
            this.generateINH32ToolStripMenuItem.Name = "generateINH32ToolStripMenuItem";
            this.generateINH32ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.generateINH32ToolStripMenuItem.Text = "Generate INH32";
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
            this.toolStripMenuItemSave.Text = "&Save";
            // 
            // toolStripMenuItemSaveAs
            // 
            this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
            this.toolStripMenuItemSaveAs.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMenuItemSaveAs_Click);
            this.toolStripMenuItemSaveAs.Text = "Save &As";
            // 
            // ExampleProjectsToolStripMenuItem2
            // 
            this.ExampleProjectsToolStripMenuItem2.Name = "ExampleProjectsToolStripMenuItem2";
            this.ExampleProjectsToolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            this.ExampleProjectsToolStripMenuItem2.Text = "Example projects";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Text = "E&xit";
            // 
            // SettingsToolStripMenuItem
            // 
            this.SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
            this.SettingsToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.SettingsToolStripMenuItem.Text = "&Language";
            // 
            // LanguagetoolStripComboBox1
            // 
            this.LanguagetoolStripComboBox1.Name = "LanguagetoolStripComboBox1";
            this.LanguagetoolStripComboBox1.Size = new System.Drawing.Size(121, 20);
            this.LanguagetoolStripComboBox1.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contentsToolStripMenuItem,
                this.toolStripSeparator7,
                this.aboutToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.contentsToolStripMenuItem.Text = "&Contents";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(119, 6);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.aboutToolStripMenuItem1.Text = "&About";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.labelDevices);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewPlugged);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(984, 637);
            this.splitContainer1.SplitterDistance = 140;
            this.splitContainer1.TabIndex = 1;
            // 
            // labelDevices
            // 
            this.labelDevices.AutoSize = true;
            this.labelDevices.Location = new System.Drawing.Point(3, 4);
            this.labelDevices.Name = "labelDevices";
            this.labelDevices.Size = new System.Drawing.Size(43, 13);
            this.labelDevices.TabIndex = 0;
            this.labelDevices.Text = "Devices";
            // 
            // uSBDevicesBindingSource
            // 
            this.uSBDevicesBindingSource.DataMember = "USB_Devices";
            this.uSBDevicesBindingSource.DataSource = this.uSBDeviceListDataSet;
            // 
            // uSBDeviceListDataSet
            // 
            this.uSBDeviceListDataSet.DataSetName = "USBDeviceListDataSet";
            // 
            // deviceIDDataGridViewTextBoxColumn
            // 
            this.deviceIDDataGridViewTextBoxColumn.DataPropertyName = "DeviceID";
            this.deviceIDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.deviceIDDataGridViewTextBoxColumn.Name = "deviceIDDataGridViewTextBoxColumn";
            this.deviceIDDataGridViewTextBoxColumn.Width = 80;
            // 
            // deviceTypeDataGridViewTextBoxColumn
            // 
            this.deviceTypeDataGridViewTextBoxColumn.DataPropertyName = "DeviceType";
            this.deviceTypeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.deviceTypeDataGridViewTextBoxColumn.Name = "deviceTypeDataGridViewTextBoxColumn";
            this.deviceTypeDataGridViewTextBoxColumn.Width = 160;
            // 
            // NFiles
            // 
            this.NFiles.DataPropertyName = "NFiles";
            this.NFiles.HeaderText = "Files";
            this.NFiles.Name = "NFiles";
            this.NFiles.Width = 60;
            // 
            // TotalTime
            // 
            this.TotalTime.DataPropertyName = "TotalTime";
            this.TotalTime.HeaderText = "Total time";
            this.TotalTime.Name = "TotalTime";
            this.TotalTime.Width = 80;
            // 
            // deviceVersionDataGridViewTextBoxColumn
            // 
            this.deviceVersionDataGridViewTextBoxColumn.DataPropertyName = "DeviceVersion";
            this.deviceVersionDataGridViewTextBoxColumn.HeaderText = "Version";
            this.deviceVersionDataGridViewTextBoxColumn.Name = "deviceVersionDataGridViewTextBoxColumn";
            this.deviceVersionDataGridViewTextBoxColumn.Width = 70;
            // 
            // devicePathDataGridViewTextBoxColumn
            // 
            this.devicePathDataGridViewTextBoxColumn.DataPropertyName = "DevicePath";
            this.devicePathDataGridViewTextBoxColumn.HeaderText = "Device path";
            this.devicePathDataGridViewTextBoxColumn.Name = "devicePathDataGridViewTextBoxColumn";
            this.devicePathDataGridViewTextBoxColumn.Width = 420;
            // 
            // checkDataGridViewCheckBoxColumn
            // 
            this.checkDataGridViewCheckBoxColumn.DataPropertyName = "Check";
            this.checkDataGridViewCheckBoxColumn.HeaderText = "Check";
            this.checkDataGridViewCheckBoxColumn.Name = "checkDataGridViewCheckBoxColumn";
            this.checkDataGridViewCheckBoxColumn.Width = 50;
            // 
            // deviceUIDDataGridViewTextBoxColumn
            // 
            this.deviceUIDDataGridViewTextBoxColumn.DataPropertyName = "DeviceUID";
            this.deviceUIDDataGridViewTextBoxColumn.HeaderText = "DeviceUID";
            this.deviceUIDDataGridViewTextBoxColumn.Name = "deviceUIDDataGridViewTextBoxColumn";
            this.deviceUIDDataGridViewTextBoxColumn.Visible = false;
            this.deviceUIDDataGridViewTextBoxColumn.Width = 60;
            // 
            // dataGridViewPlugged
            // 
            this.dataGridViewPlugged.AllowUserToAddRows = false;
            this.dataGridViewPlugged.AllowUserToDeleteRows = false;
            this.dataGridViewPlugged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.dataGridViewPlugged.AutoGenerateColumns = false;
            this.dataGridViewPlugged.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewPlugged.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPlugged.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.deviceIDDataGridViewTextBoxColumn,
                this.deviceTypeDataGridViewTextBoxColumn,
                this.NFiles,
                this.TotalTime,
                this.deviceVersionDataGridViewTextBoxColumn,
                this.devicePathDataGridViewTextBoxColumn,
                this.checkDataGridViewCheckBoxColumn,
                this.deviceUIDDataGridViewTextBoxColumn});
            this.dataGridViewPlugged.DataSource = this.uSBDevicesBindingSource;
            this.dataGridViewPlugged.Location = new System.Drawing.Point(3, 20);
            this.dataGridViewPlugged.Name = "dataGridViewPlugged";
            this.dataGridViewPlugged.RowHeadersVisible = false;
            this.dataGridViewPlugged.Size = new System.Drawing.Size(978, 117);
            this.dataGridViewPlugged.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageAddressable);
            this.tabControl1.Controls.Add(this.tabPageConventional);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(984, 493);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageAddressable
            // 
            this.tabPageAddressable.Controls.Add(this.labelDevicesAdd);
            this.tabPageAddressable.Controls.Add(this.USBDataGridView_Add);
            this.tabPageAddressable.Controls.Add(this.buttonLoadAdd);
            this.tabPageAddressable.Controls.Add(this.labelConfigAdd);
            this.tabPageAddressable.Controls.Add(this.tabControlAdd);
            this.tabPageAddressable.Controls.Add(this.dataGridViewAdd);
            this.tabPageAddressable.Controls.Add(this.checkBoxDefaultAdd);
            this.tabPageAddressable.Controls.Add(this.pictureBoxAdd);
            this.tabPageAddressable.Controls.Add(this.labelCapAdd);
            this.tabPageAddressable.Controls.Add(this.labelAddMark500);
            this.tabPageAddressable.Controls.Add(this.labelAddMark4M);
            this.tabPageAddressable.Controls.Add(this.progressBarCapacityAdd);
            this.tabPageAddressable.Controls.Add(this.labelAdd500);
            this.tabPageAddressable.Controls.Add(this.labelAdd4M);
            this.tabPageAddressable.Controls.Add(this.labelPercentAdd);
            this.tabPageAddressable.Location = new System.Drawing.Point(4, 22);
            this.tabPageAddressable.Name = "tabPageAddressable";
            this.tabPageAddressable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAddressable.Size = new System.Drawing.Size(976, 467);
            this.tabPageAddressable.TabIndex = 0;
            this.tabPageAddressable.Text = "Addressable";
            this.tabPageAddressable.UseVisualStyleBackColor = true;
            // 
            // labelDevicesAdd
            // 
            this.labelDevicesAdd.AutoSize = true;
            this.labelDevicesAdd.Location = new System.Drawing.Point(6, 6);
            this.labelDevicesAdd.Name = "labelDevicesAdd";
            this.labelDevicesAdd.Size = new System.Drawing.Size(43, 13);
            this.labelDevicesAdd.TabIndex = 0;
            this.labelDevicesAdd.Text = "Devices";
            // 
            // uSB_DevicesBindingSource_Add
            // 
            this.uSB_DevicesBindingSource_Add.DataMember = "USB_Devices";
            this.uSB_DevicesBindingSource_Add.DataSource = this.uSBDeviceListDataSet_Add;
            // 
            // uSBDeviceListDataSet_Add
            // 
            this.uSBDeviceListDataSet_Add.DataSetName = "USBDeviceListDataSet";
            // 
            // deviceIDDataGridViewTextBoxColumn1
            // 
            this.deviceIDDataGridViewTextBoxColumn1.DataPropertyName = "DeviceID";
            this.deviceIDDataGridViewTextBoxColumn1.HeaderText = "ID";
            this.deviceIDDataGridViewTextBoxColumn1.Name = "deviceIDDataGridViewTextBoxColumn1";
            this.deviceIDDataGridViewTextBoxColumn1.Width = 120;
            // 
            // checkDataGridViewCheckBoxColumn1
            // 
            this.checkDataGridViewCheckBoxColumn1.DataPropertyName = "Check";
            this.checkDataGridViewCheckBoxColumn1.HeaderText = "Check";
            this.checkDataGridViewCheckBoxColumn1.Name = "checkDataGridViewCheckBoxColumn1";
            this.checkDataGridViewCheckBoxColumn1.Width = 50;
            // 
            // USBDataGridView_Add
            // 
            this.USBDataGridView_Add.AllowUserToAddRows = false;
            this.USBDataGridView_Add.AllowUserToDeleteRows = false;
            this.USBDataGridView_Add.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            this.USBDataGridView_Add.AutoGenerateColumns = false;
            this.USBDataGridView_Add.BackgroundColor = System.Drawing.Color.White;
            this.USBDataGridView_Add.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.USBDataGridView_Add.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.deviceIDDataGridViewTextBoxColumn1,
                this.checkDataGridViewCheckBoxColumn1});
            this.USBDataGridView_Add.DataSource = this.uSB_DevicesBindingSource_Add;
            this.USBDataGridView_Add.Location = new System.Drawing.Point(6, 22);
            this.USBDataGridView_Add.Name = "USBDataGridView_Add";
            this.USBDataGridView_Add.RowHeadersVisible = false;
            this.USBDataGridView_Add.Size = new System.Drawing.Size(200, 160);
            this.USBDataGridView_Add.TabIndex = 1;
            // 
            // buttonLoadAdd
            // 
            this.buttonLoadAdd.Location = new System.Drawing.Point(6, 190);
            this.buttonLoadAdd.Name = "buttonLoadAdd";
            this.buttonLoadAdd.Size = new System.Drawing.Size(200, 30);
            this.buttonLoadAdd.TabIndex = 2;
            this.buttonLoadAdd.Text = "Load";
            this.buttonLoadAdd.UseVisualStyleBackColor = true;
            // 
            // labelConfigAdd
            // 
            this.labelConfigAdd.AutoSize = true;
            this.labelConfigAdd.Location = new System.Drawing.Point(214, 6);
            this.labelConfigAdd.Name = "labelConfigAdd";
            this.labelConfigAdd.Size = new System.Drawing.Size(79, 13);
            this.labelConfigAdd.TabIndex = 3;
            this.labelConfigAdd.Text = "Configuration";
            // 
            // tabControlAdd
            // 
            this.tabControlAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tabControlAdd.Controls.Add(this.tabPage11);
            this.tabControlAdd.Controls.Add(this.tabPage12);
            this.tabControlAdd.Location = new System.Drawing.Point(214, 22);
            this.tabControlAdd.Name = "tabControlAdd";
            this.tabControlAdd.SelectedIndex = 0;
            this.tabControlAdd.Size = new System.Drawing.Size(756, 24);
            this.tabControlAdd.TabIndex = 4;
            // 
            // tabPage11
            // 
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Size = new System.Drawing.Size(748, 0);
            this.tabPage11.TabIndex = 0;
            this.tabPage11.Text = "Language0";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // tabPage12
            // 
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Size = new System.Drawing.Size(748, 0);
            this.tabPage12.TabIndex = 1;
            this.tabPage12.Text = "Language1";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // addDataGridTableBindingSource
            // 
            this.addDataGridTableBindingSource.DataMember = "AddDataGridTable";
            this.addDataGridTableBindingSource.DataSource = this.uSBDeviceListDataSet_Add;
            // 
            // typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            this.typeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            this.typeDataGridViewTextBoxColumn.Width = 110;
            // 
            // fileDataGridViewTextBoxColumn
            // 
            this.fileDataGridViewTextBoxColumn.DataPropertyName = "File";
            this.fileDataGridViewTextBoxColumn.HeaderText = "File";
            this.fileDataGridViewTextBoxColumn.Name = "fileDataGridViewTextBoxColumn";
            this.fileDataGridViewTextBoxColumn.Width = 220;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle1.NullValue = null;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImageColumn1.HeaderText = "Search";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // EditNew
            // 
            dataGridViewCellStyle2.NullValue = null;
            this.EditNew.DefaultCellStyle = dataGridViewCellStyle2;
            this.EditNew.HeaderText = "Record";
            this.EditNew.Name = "EditNew";
            this.EditNew.Width = 50;
            // 
            // timeDataGridViewTextBoxColumn
            // 
            this.timeDataGridViewTextBoxColumn.DataPropertyName = "Time";
            this.timeDataGridViewTextBoxColumn.HeaderText = "Time";
            this.timeDataGridViewTextBoxColumn.Name = "timeDataGridViewTextBoxColumn";
            this.timeDataGridViewTextBoxColumn.Width = 60;
            // 
            // playToneDataGridViewCheckBoxColumn
            // 
            this.playToneDataGridViewCheckBoxColumn.DataPropertyName = "PlayTone";
            this.playToneDataGridViewCheckBoxColumn.HeaderText = "Play tone";
            this.playToneDataGridViewCheckBoxColumn.Name = "playToneDataGridViewCheckBoxColumn";
            this.playToneDataGridViewCheckBoxColumn.Width = 60;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Repeat";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 70;
            // 
            // encodedDataGridViewCheckBoxColumn
            // 
            this.encodedDataGridViewCheckBoxColumn.DataPropertyName = "Encoded";
            this.encodedDataGridViewCheckBoxColumn.HeaderText = "Encoded";
            this.encodedDataGridViewCheckBoxColumn.Name = "encodedDataGridViewCheckBoxColumn";
            this.encodedDataGridViewCheckBoxColumn.Width = 60;
            // 
            // totalDataGridViewTextBoxColumn
            // 
            this.totalDataGridViewTextBoxColumn.DataPropertyName = "Total";
            this.totalDataGridViewTextBoxColumn.HeaderText = "Total";
            this.totalDataGridViewTextBoxColumn.Name = "totalDataGridViewTextBoxColumn";
            this.totalDataGridViewTextBoxColumn.Width = 60;
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewCellStyle3.NullValue = null;
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewImageColumn2.HeaderText = "Play";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 50;
            // 
            // dataGridViewAdd
            // 
            this.dataGridViewAdd.AllowUserToAddRows = false;
            this.dataGridViewAdd.AllowUserToDeleteRows = false;
            this.dataGridViewAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.dataGridViewAdd.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAdd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAdd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.typeDataGridViewTextBoxColumn,
                this.fileDataGridViewTextBoxColumn,
                this.dataGridViewImageColumn1,
                this.EditNew,
                this.timeDataGridViewTextBoxColumn,
                this.playToneDataGridViewCheckBoxColumn,
                this.dataGridViewComboBoxColumn1,
                this.encodedDataGridViewCheckBoxColumn,
                this.totalDataGridViewTextBoxColumn,
                this.dataGridViewImageColumn2});
            this.dataGridViewAdd.DataSource = this.addDataGridTableBindingSource;
            this.dataGridViewAdd.Location = new System.Drawing.Point(214, 46);
            this.dataGridViewAdd.Name = "dataGridViewAdd";
            this.dataGridViewAdd.RowHeadersVisible = false;
            this.dataGridViewAdd.Size = new System.Drawing.Size(756, 320);
            this.dataGridViewAdd.TabIndex = 5;
            // 
            // contextMenuStrip_Add
            // 
            this.contextMenuStrip_Add.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemAddDelete,
                this.toolStripMenuItemAddEdit,
                this.toolStripMenuItemAddPlay});
            this.contextMenuStrip_Add.Name = "contextMenuStrip_Add";
            this.contextMenuStrip_Add.Size = new System.Drawing.Size(108, 70);
            // 
            // toolStripMenuItemAddDelete
            // 
            this.toolStripMenuItemAddDelete.Name = "toolStripMenuItemAddDelete";
            this.toolStripMenuItemAddDelete.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemAddDelete.Text = "Delete";
            // 
            // toolStripMenuItemAddEdit
            // 
            this.toolStripMenuItemAddEdit.Name = "toolStripMenuItemAddEdit";
            this.toolStripMenuItemAddEdit.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemAddEdit.Text = "Edit";
            // 
            // toolStripMenuItemAddPlay
            // 
            this.toolStripMenuItemAddPlay.Name = "toolStripMenuItemAddPlay";
            this.toolStripMenuItemAddPlay.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemAddPlay.Text = "Play";
            // 
            // checkBoxDefaultAdd
            // 
            this.checkBoxDefaultAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.checkBoxDefaultAdd.AutoSize = true;
            this.checkBoxDefaultAdd.Location = new System.Drawing.Point(214, 372);
            this.checkBoxDefaultAdd.Name = "checkBoxDefaultAdd";
            this.checkBoxDefaultAdd.Size = new System.Drawing.Size(106, 17);
            this.checkBoxDefaultAdd.TabIndex = 6;
            this.checkBoxDefaultAdd.Text = "Default language";
            this.checkBoxDefaultAdd.UseVisualStyleBackColor = true;
            // 
            // pictureBoxAdd
            // 
            this.pictureBoxAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.pictureBoxAdd.Location = new System.Drawing.Point(214, 404);
            this.pictureBoxAdd.Name = "pictureBoxAdd";
            this.pictureBoxAdd.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxAdd.TabIndex = 8;
            this.pictureBoxAdd.TabStop = false;
            // 
            // labelCapAdd
            // 
            this.labelCapAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelCapAdd.AutoSize = true;
            this.labelCapAdd.Location = new System.Drawing.Point(244, 396);
            this.labelCapAdd.Name = "labelCapAdd";
            this.labelCapAdd.Size = new System.Drawing.Size(61, 13);
            this.labelCapAdd.TabIndex = 9;
            this.labelCapAdd.Text = "Used space";
            // 
            // labelAddMark500
            // 
            this.labelAddMark500.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelAddMark500.AutoSize = true;
            this.labelAddMark500.Location = new System.Drawing.Point(319, 396);
            this.labelAddMark500.Name = "labelAddMark500";
            this.labelAddMark500.Size = new System.Drawing.Size(7, 13);
            this.labelAddMark500.TabIndex = 10;
            this.labelAddMark500.Text = "|";
            // 
            // labelAddMark4M
            // 
            this.labelAddMark4M.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelAddMark4M.AutoSize = true;
            this.labelAddMark4M.Location = new System.Drawing.Point(839, 396);
            this.labelAddMark4M.Name = "labelAddMark4M";
            this.labelAddMark4M.Size = new System.Drawing.Size(7, 13);
            this.labelAddMark4M.TabIndex = 11;
            this.labelAddMark4M.Text = "|";
            // 
            // progressBarCapacityAdd
            // 
            this.progressBarCapacityAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.progressBarCapacityAdd.Location = new System.Drawing.Point(244, 410);
            this.progressBarCapacityAdd.Name = "progressBarCapacityAdd";
            this.progressBarCapacityAdd.Size = new System.Drawing.Size(600, 20);
            this.progressBarCapacityAdd.TabIndex = 12;
            // 
            // labelAdd500
            // 
            this.labelAdd500.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelAdd500.AutoSize = true;
            this.labelAdd500.Location = new System.Drawing.Point(305, 434);
            this.labelAdd500.Name = "labelAdd500";
            this.labelAdd500.Size = new System.Drawing.Size(37, 13);
            this.labelAdd500.TabIndex = 13;
            this.labelAdd500.Text = "500 KB";
            // 
            // labelAdd4M
            // 
            this.labelAdd4M.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelAdd4M.AutoSize = true;
            this.labelAdd4M.Location = new System.Drawing.Point(828, 434);
            this.labelAdd4M.Name = "labelAdd4M";
            this.labelAdd4M.Size = new System.Drawing.Size(25, 13);
            this.labelAdd4M.TabIndex = 14;
            this.labelAdd4M.Text = "4 MB";
            // 
            // labelPercentAdd
            // 
            this.labelPercentAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelPercentAdd.AutoSize = true;
            this.labelPercentAdd.Location = new System.Drawing.Point(852, 414);
            this.labelPercentAdd.Name = "labelPercentAdd";
            this.labelPercentAdd.Size = new System.Drawing.Size(103, 13);
            this.labelPercentAdd.TabIndex = 15;
            this.labelPercentAdd.Text = "0 Kb - 00:00 - 0%";
            // 
            // tabPageConventional
            // 
            this.tabPageConventional.Controls.Add(this.labelDevicesConv);
            this.tabPageConventional.Controls.Add(this.USBDataGridView_Conv);
            this.tabPageConventional.Controls.Add(this.buttonLoadConv);
            this.tabPageConventional.Controls.Add(this.labelConfigConv);
            this.tabPageConventional.Controls.Add(this.tabControlConv);
            this.tabPageConventional.Controls.Add(this.dataGridViewConv);
            this.tabPageConventional.Controls.Add(this.checkBoxDefaultConv);
            this.tabPageConventional.Controls.Add(this.label2Conv);
            this.tabPageConventional.Controls.Add(this.pictureBoxConv);
            this.tabPageConventional.Controls.Add(this.labelCapConv);
            this.tabPageConventional.Controls.Add(this.labelConvMark500);
            this.tabPageConventional.Controls.Add(this.labelConvMark4M);
            this.tabPageConventional.Controls.Add(this.progressBarConvCapacity);
            this.tabPageConventional.Controls.Add(this.labelConv500);
            this.tabPageConventional.Controls.Add(this.labelConv4M);
            this.tabPageConventional.Controls.Add(this.labelConvPercent);
            this.tabPageConventional.Location = new System.Drawing.Point(4, 22);
            this.tabPageConventional.Name = "tabPageConventional";
            this.tabPageConventional.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConventional.Size = new System.Drawing.Size(976, 467);
            this.tabPageConventional.TabIndex = 1;
            this.tabPageConventional.Text = "Conventional";
            this.tabPageConventional.UseVisualStyleBackColor = true;
            // 
            // labelDevicesConv
            // 
            this.labelDevicesConv.AutoSize = true;
            this.labelDevicesConv.Location = new System.Drawing.Point(6, 6);
            this.labelDevicesConv.Name = "labelDevicesConv";
            this.labelDevicesConv.Size = new System.Drawing.Size(43, 13);
            this.labelDevicesConv.TabIndex = 0;
            this.labelDevicesConv.Text = "Devices";
            // 
            // uSB_DevicesBindingSource_Conv
            // 
            this.uSB_DevicesBindingSource_Conv.DataMember = "USB_Devices";
            this.uSB_DevicesBindingSource_Conv.DataSource = this.uSBDeviceListDataSet_Conv;
            // 
            // uSBDeviceListDataSet_Conv
            // 
            this.uSBDeviceListDataSet_Conv.DataSetName = "USBDeviceListDataSet";
            // 
            // deviceIDDataGridViewTextBoxColumn2
            // 
            this.deviceIDDataGridViewTextBoxColumn2.DataPropertyName = "DeviceID";
            this.deviceIDDataGridViewTextBoxColumn2.HeaderText = "ID";
            this.deviceIDDataGridViewTextBoxColumn2.Name = "deviceIDDataGridViewTextBoxColumn2";
            this.deviceIDDataGridViewTextBoxColumn2.Width = 120;
            // 
            // checkDataGridViewCheckBoxColumn2
            // 
            this.checkDataGridViewCheckBoxColumn2.DataPropertyName = "Check";
            this.checkDataGridViewCheckBoxColumn2.HeaderText = "Check";
            this.checkDataGridViewCheckBoxColumn2.Name = "checkDataGridViewCheckBoxColumn2";
            this.checkDataGridViewCheckBoxColumn2.Width = 50;
            // 
            // USBDataGridView_Conv
            // 
            this.USBDataGridView_Conv.AllowUserToAddRows = false;
            this.USBDataGridView_Conv.AllowUserToDeleteRows = false;
            this.USBDataGridView_Conv.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            this.USBDataGridView_Conv.AutoGenerateColumns = false;
            this.USBDataGridView_Conv.BackgroundColor = System.Drawing.Color.White;
            this.USBDataGridView_Conv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.USBDataGridView_Conv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.deviceIDDataGridViewTextBoxColumn2,
                this.checkDataGridViewCheckBoxColumn2});
            this.USBDataGridView_Conv.DataSource = this.uSB_DevicesBindingSource_Conv;
            this.USBDataGridView_Conv.Location = new System.Drawing.Point(6, 22);
            this.USBDataGridView_Conv.Name = "USBDataGridView_Conv";
            this.USBDataGridView_Conv.RowHeadersVisible = false;
            this.USBDataGridView_Conv.Size = new System.Drawing.Size(200, 160);
            this.USBDataGridView_Conv.TabIndex = 1;
            // 
            // buttonLoadConv
            // 
            this.buttonLoadConv.Location = new System.Drawing.Point(6, 190);
            this.buttonLoadConv.Name = "buttonLoadConv";
            this.buttonLoadConv.Size = new System.Drawing.Size(200, 30);
            this.buttonLoadConv.TabIndex = 2;
            this.buttonLoadConv.Text = "Load";
            this.buttonLoadConv.UseVisualStyleBackColor = true;
            // 
            // labelConfigConv
            // 
            this.labelConfigConv.AutoSize = true;
            this.labelConfigConv.Location = new System.Drawing.Point(214, 6);
            this.labelConfigConv.Name = "labelConfigConv";
            this.labelConfigConv.Size = new System.Drawing.Size(79, 13);
            this.labelConfigConv.TabIndex = 3;
            this.labelConfigConv.Text = "Configuration";
            // 
            // tabControlConv
            // 
            this.tabControlConv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tabControlConv.Controls.Add(this.tabPage1);
            this.tabControlConv.Controls.Add(this.tabPage2);
            this.tabControlConv.Location = new System.Drawing.Point(214, 22);
            this.tabControlConv.Name = "tabControlConv";
            this.tabControlConv.SelectedIndex = 0;
            this.tabControlConv.Size = new System.Drawing.Size(756, 24);
            this.tabControlConv.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(748, 0);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Language0";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(748, 0);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Language1";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // convDataGridTableBindingSource
            // 
            this.convDataGridTableBindingSource.DataMember = "ConvDataGridTable";
            this.convDataGridTableBindingSource.DataSource = this.uSBDeviceListDataSet_Conv;
            // 
            // typeDataGridViewTextBoxColumn1
            // 
            this.typeDataGridViewTextBoxColumn1.DataPropertyName = "Type";
            this.typeDataGridViewTextBoxColumn1.HeaderText = "Type";
            this.typeDataGridViewTextBoxColumn1.Name = "typeDataGridViewTextBoxColumn1";
            this.typeDataGridViewTextBoxColumn1.Width = 110;
            // 
            // fileDataGridViewTextBoxColumn1
            // 
            this.fileDataGridViewTextBoxColumn1.DataPropertyName = "File";
            this.fileDataGridViewTextBoxColumn1.HeaderText = "File";
            this.fileDataGridViewTextBoxColumn1.Name = "fileDataGridViewTextBoxColumn1";
            this.fileDataGridViewTextBoxColumn1.Width = 220;
            // 
            // Search
            // 
            dataGridViewCellStyle4.NullValue = null;
            this.Search.DefaultCellStyle = dataGridViewCellStyle4;
            this.Search.HeaderText = "Search";
            this.Search.Name = "Search";
            this.Search.Width = 50;
            // 
            // Edit
            // 
            dataGridViewCellStyle5.NullValue = null;
            this.Edit.DefaultCellStyle = dataGridViewCellStyle5;
            this.Edit.HeaderText = "Record";
            this.Edit.Name = "Edit";
            this.Edit.Width = 50;
            // 
            // timeDataGridViewTextBoxColumn1
            // 
            this.timeDataGridViewTextBoxColumn1.DataPropertyName = "Time";
            this.timeDataGridViewTextBoxColumn1.HeaderText = "Time";
            this.timeDataGridViewTextBoxColumn1.Name = "timeDataGridViewTextBoxColumn1";
            this.timeDataGridViewTextBoxColumn1.Width = 60;
            // 
            // playToneDataGridViewCheckBoxColumn1
            // 
            this.playToneDataGridViewCheckBoxColumn1.DataPropertyName = "PlayTone";
            this.playToneDataGridViewCheckBoxColumn1.HeaderText = "Play tone";
            this.playToneDataGridViewCheckBoxColumn1.Name = "playToneDataGridViewCheckBoxColumn1";
            this.playToneDataGridViewCheckBoxColumn1.Width = 60;
            // 
            // Repeat
            // 
            this.Repeat.HeaderText = "Repeat";
            this.Repeat.Name = "Repeat";
            this.Repeat.Width = 70;
            // 
            // encodedDataGridViewCheckBoxColumn1
            // 
            this.encodedDataGridViewCheckBoxColumn1.DataPropertyName = "Encoded";
            this.encodedDataGridViewCheckBoxColumn1.HeaderText = "Encoded";
            this.encodedDataGridViewCheckBoxColumn1.Name = "encodedDataGridViewCheckBoxColumn1";
            this.encodedDataGridViewCheckBoxColumn1.Width = 60;
            // 
            // totalDataGridViewTextBoxColumn1
            // 
            this.totalDataGridViewTextBoxColumn1.DataPropertyName = "Total";
            this.totalDataGridViewTextBoxColumn1.HeaderText = "Total";
            this.totalDataGridViewTextBoxColumn1.Name = "totalDataGridViewTextBoxColumn1";
            this.totalDataGridViewTextBoxColumn1.Width = 60;
            // 
            // PlaySound
            // 
            dataGridViewCellStyle6.NullValue = null;
            this.PlaySound.DefaultCellStyle = dataGridViewCellStyle6;
            this.PlaySound.HeaderText = "Play";
            this.PlaySound.Name = "PlaySound";
            this.PlaySound.Width = 50;
            // 
            // dataGridViewConv
            // 
            this.dataGridViewConv.AllowUserToAddRows = false;
            this.dataGridViewConv.AllowUserToDeleteRows = false;
            this.dataGridViewConv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.dataGridViewConv.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewConv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewConv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.typeDataGridViewTextBoxColumn1,
                this.fileDataGridViewTextBoxColumn1,
                this.Search,
                this.Edit,
                this.timeDataGridViewTextBoxColumn1,
                this.playToneDataGridViewCheckBoxColumn1,
                this.Repeat,
                this.encodedDataGridViewCheckBoxColumn1,
                this.totalDataGridViewTextBoxColumn1,
                this.PlaySound});
            this.dataGridViewConv.DataSource = this.convDataGridTableBindingSource;
            this.dataGridViewConv.Location = new System.Drawing.Point(214, 46);
            this.dataGridViewConv.Name = "dataGridViewConv";
            this.dataGridViewConv.RowHeadersVisible = false;
            this.dataGridViewConv.Size = new System.Drawing.Size(756, 320);
            this.dataGridViewConv.TabIndex = 5;
            this.dataGridViewConv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConv_CellContentClick);
            this.dataGridViewConv.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewConv_CellFormatting);
            this.dataGridViewConv.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConv_CellMouseClick);
            this.dataGridViewConv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConv_CellMouseDoubleClick);
            this.dataGridViewConv.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConv_CellMouseMove);
            this.dataGridViewConv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConv_CellValueChanged);
            this.dataGridViewConv.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewConv_CurrentCellDirtyStateChanged);
            this.dataGridViewConv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewConv_KeyDown);
            this.dataGridViewConv.MouseLeave += new System.EventHandler(this.dataGridViewConv_MouseLeave);
            // 
            // contextMenuStrip_Conv
            // 
            this.contextMenuStrip_Conv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.addToolStripMenuItem,
                this.toolStripMenuDelete,
                this.toolStripMenuEdit,
                this.toolStripMenuPlay});
            this.contextMenuStrip_Conv.Name = "contextMenuStrip_Conv";
            this.contextMenuStrip_Conv.Size = new System.Drawing.Size(108, 92);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            this.addToolStripMenuItem.Text = "Add";
            // 
            // toolStripMenuDelete
            // 
            this.toolStripMenuDelete.Name = "toolStripMenuDelete";
            this.toolStripMenuDelete.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuDelete.Click += new System.EventHandler(this.toolStripMenuDelete_Click);
            this.toolStripMenuDelete.Text = "Delete";
            // 
            // toolStripMenuEdit
            // 
            this.toolStripMenuEdit.Name = "toolStripMenuEdit";
            this.toolStripMenuEdit.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuEdit.Click += new System.EventHandler(this.toolStripMenuEdit_Click);
            this.toolStripMenuEdit.Text = "Edit";
            // 
            // toolStripMenuPlay
            // 
            this.toolStripMenuPlay.Name = "toolStripMenuPlay";
            this.toolStripMenuPlay.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuPlay.Click += new System.EventHandler(this.toolStripMenuPlay_Click);
            this.toolStripMenuPlay.Text = "Play";
            // 
            // checkBoxDefaultConv
            // 
            this.checkBoxDefaultConv.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.checkBoxDefaultConv.AutoSize = true;
            this.checkBoxDefaultConv.Location = new System.Drawing.Point(214, 372);
            this.checkBoxDefaultConv.Name = "checkBoxDefaultConv";
            this.checkBoxDefaultConv.Size = new System.Drawing.Size(106, 17);
            this.checkBoxDefaultConv.TabIndex = 6;
            this.checkBoxDefaultConv.Text = "Default language";
            this.checkBoxDefaultConv.UseVisualStyleBackColor = true;
            // 
            // label2Conv
            // 
            this.label2Conv.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.label2Conv.AutoSize = true;
            this.label2Conv.Location = new System.Drawing.Point(500, 373);
            this.label2Conv.Name = "label2Conv";
            this.label2Conv.Size = new System.Drawing.Size(79, 13);
            this.label2Conv.TabIndex = 7;
            this.label2Conv.Text = "All languages";
            // 
            // pictureBoxConv
            // 
            this.pictureBoxConv.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.pictureBoxConv.Location = new System.Drawing.Point(214, 404);
            this.pictureBoxConv.Name = "pictureBoxConv";
            this.pictureBoxConv.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxConv.TabIndex = 8;
            this.pictureBoxConv.TabStop = false;
            // 
            // labelCapConv
            // 
            this.labelCapConv.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelCapConv.AutoSize = true;
            this.labelCapConv.Location = new System.Drawing.Point(244, 396);
            this.labelCapConv.Name = "labelCapConv";
            this.labelCapConv.Size = new System.Drawing.Size(61, 13);
            this.labelCapConv.TabIndex = 9;
            this.labelCapConv.Text = "Used space";
            // 
            // labelConvMark500
            // 
            this.labelConvMark500.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelConvMark500.AutoSize = true;
            this.labelConvMark500.Location = new System.Drawing.Point(319, 396);
            this.labelConvMark500.Name = "labelConvMark500";
            this.labelConvMark500.Size = new System.Drawing.Size(7, 13);
            this.labelConvMark500.TabIndex = 10;
            this.labelConvMark500.Text = "|";
            // 
            // labelConvMark4M
            // 
            this.labelConvMark4M.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelConvMark4M.AutoSize = true;
            this.labelConvMark4M.Location = new System.Drawing.Point(839, 396);
            this.labelConvMark4M.Name = "labelConvMark4M";
            this.labelConvMark4M.Size = new System.Drawing.Size(7, 13);
            this.labelConvMark4M.TabIndex = 11;
            this.labelConvMark4M.Text = "|";
            // 
            // progressBarConvCapacity
            // 
            this.progressBarConvCapacity.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.progressBarConvCapacity.Location = new System.Drawing.Point(244, 410);
            this.progressBarConvCapacity.Name = "progressBarConvCapacity";
            this.progressBarConvCapacity.Size = new System.Drawing.Size(600, 20);
            this.progressBarConvCapacity.TabIndex = 12;
            // 
            // labelConv500
            // 
            this.labelConv500.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelConv500.AutoSize = true;
            this.labelConv500.Location = new System.Drawing.Point(305, 434);
            this.labelConv500.Name = "labelConv500";
            this.labelConv500.Size = new System.Drawing.Size(37, 13);
            this.labelConv500.TabIndex = 13;
            this.labelConv500.Text = "500 KB";
            // 
            // labelConv4M
            // 
            this.labelConv4M.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelConv4M.AutoSize = true;
            this.labelConv4M.Location = new System.Drawing.Point(828, 434);
            this.labelConv4M.Name = "labelConv4M";
            this.labelConv4M.Size = new System.Drawing.Size(25, 13);
            this.labelConv4M.TabIndex = 14;
            this.labelConv4M.Text = "4 MB";
            // 
            // labelConvPercent
            // 
            this.labelConvPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelConvPercent.AutoSize = true;
            this.labelConvPercent.Location = new System.Drawing.Point(852, 414);
            this.labelConvPercent.Name = "labelConvPercent";
            this.labelConvPercent.Size = new System.Drawing.Size(103, 13);
            this.labelConvPercent.TabIndex = 15;
            this.labelConvPercent.Text = "0 Kb - 00:00 - 0%";
            // 
            // contextMenuStripLanguage
            // 
            this.contextMenuStripLanguage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.clearToolStripMenuItem,
                this.clearAllToolStripMenuItem,
                this.renameToolStripMenuItem});
            this.contextMenuStripLanguage.Name = "contextMenuStripLanguage";
            this.contextMenuStripLanguage.Size = new System.Drawing.Size(118, 70);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.clearAllToolStripMenuItem.Text = "Clear all";
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // StartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1000, 700);
            this.Name = "StartForm";
            this.Text = "Voice Loader";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartForm_FormClosing);
            this.Load += new System.EventHandler(this.StartForm_Load);
            this.Resize += new System.EventHandler(this.StartForm_Resize);
            this.contextMenuStripLanguage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConv)).EndInit();
            this.contextMenuStrip_Conv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConv)).EndInit();
            this.tabControlConv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet_Conv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.USBDataGridView_Conv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdd)).EndInit();
            this.contextMenuStrip_Add.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdd)).EndInit();
            this.tabControlAdd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet_Add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.USBDataGridView_Add)).EndInit();
            this.tabPageConventional.ResumeLayout(false);
            this.tabPageConventional.PerformLayout();
            this.tabPageAddressable.ResumeLayout(false);
            this.tabPageAddressable.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlugged)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
