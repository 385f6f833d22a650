namespace BelnoFen
{
	partial class StartForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.uSBDeviceListDataSet = new BelnoFen.USBDeviceListDataSet();
			this.uSBDevicesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.uSBDeviceListDataSet_Conv = new BelnoFen.USBDeviceListDataSet();
			this.convDataGridTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.uSB_DevicesBindingSource_Conv = new System.Windows.Forms.BindingSource(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.ExampleProjectsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.generateINH32ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.documentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.bootloaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LanguagetoolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
			this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuPlay = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip_Conv = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemAddDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddPlay = new System.Windows.Forms.ToolStripMenuItem();
			this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelDevices = new System.Windows.Forms.Label();
			this.deviceIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.deviceTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NFiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TotalTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.deviceVersionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.devicePathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataGridViewPlugged = new System.Windows.Forms.DataGridView();
			this.labelConfigConv = new System.Windows.Forms.Label();
			this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.fileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Search = new System.Windows.Forms.DataGridViewImageColumn();
			this.EditAudio = new System.Windows.Forms.DataGridViewImageColumn();
			this.timeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.playToneDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Repeat = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.encodedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.totalDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PlaySound = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewConv = new System.Windows.Forms.DataGridView();
			this.deviceIDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.deviceTypeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.uSB_DevicesDataGridView_Conv = new System.Windows.Forms.DataGridView();
			this.labelCapConv = new System.Windows.Forms.Label();
			this.labelConv500 = new System.Windows.Forms.Label();
			this.labelConv4M = new System.Windows.Forms.Label();
			this.labelConvMark500 = new System.Windows.Forms.Label();
			this.labelConvMark4M = new System.Windows.Forms.Label();
			this.pictureBoxConv = new System.Windows.Forms.PictureBox();
			this.progressBarConvCapacity = new System.Windows.Forms.ProgressBar();
			this.labelConvPercent = new System.Windows.Forms.Label();
			this.buttonPlayConv = new System.Windows.Forms.Button();
			this.buttonLoadConv = new System.Windows.Forms.Button();
			this.labelSMSConfig = new System.Windows.Forms.Label();
			this.ColumnCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewSMS_1 = new System.Windows.Forms.DataGridView();
			this.buttonReadConfigSMS = new System.Windows.Forms.Button();
			this.buttonWriteConfigSMS = new System.Windows.Forms.Button();
			this.labelReadSMS = new System.Windows.Forms.Label();
			this.labelSMS = new System.Windows.Forms.Label();
			this.progressBarSMS = new System.Windows.Forms.ProgressBar();
			this.buttonInterfaceRead = new System.Windows.Forms.Button();
			this.buttonInterfaceWrite = new System.Windows.Forms.Button();
			this.labelReadInterface = new System.Windows.Forms.Label();
			this.labelGPRS1 = new System.Windows.Forms.Label();
			this.textBoxGPRS1 = new System.Windows.Forms.TextBox();
			this.labelGPRS2 = new System.Windows.Forms.Label();
			this.textBoxGPRS2 = new System.Windows.Forms.TextBox();
			this.labelGPRS3 = new System.Windows.Forms.Label();
			this.textBoxGPRS3 = new System.Windows.Forms.TextBox();
			this.labelAPN = new System.Windows.Forms.Label();
			this.textBoxAPN = new System.Windows.Forms.TextBox();
			this.labelUSER = new System.Windows.Forms.Label();
			this.textBoxUSER = new System.Windows.Forms.TextBox();
			this.labelPASSWORD = new System.Windows.Forms.Label();
			this.textBoxPASS = new System.Windows.Forms.TextBox();
			this.buttonReadGPRSConfig = new System.Windows.Forms.Button();
			this.buttonWriteGPRSConfig = new System.Windows.Forms.Button();
			this.labelReadGPRS = new System.Windows.Forms.Label();
			this.buttonStartGPRS = new System.Windows.Forms.Button();
			this.buttonSendDataGPRS = new System.Windows.Forms.Button();
			this.labelDataSent = new System.Windows.Forms.Label();
			this.labelDataReceived = new System.Windows.Forms.Label();
			this.textBoxDataReceivedGPRS = new System.Windows.Forms.TextBox();
			this.labelLoggerData = new System.Windows.Forms.Label();
			this.textBoxLoggerData = new System.Windows.Forms.TextBox();
			this.buttonReadLogger = new System.Windows.Forms.Button();
			this.buttonReadLastLogger = new System.Windows.Forms.Button();
			this.buttonSaveLogger = new System.Windows.Forms.Button();
			this.buttonPrintLogger = new System.Windows.Forms.Button();
			this.buttonClearLogger = new System.Windows.Forms.Button();
			this.labelProgressLogger = new System.Windows.Forms.Label();
			this.progressBarLogger = new System.Windows.Forms.ProgressBar();
			this.tabPageVOICE = new System.Windows.Forms.TabPage();
			this.tabPageSMS = new System.Windows.Forms.TabPage();
			this.tabPageINTERFACE = new System.Windows.Forms.TabPage();
			this.tabPageGPRS = new System.Windows.Forms.TabPage();
			this.tabPageLOGGER = new System.Windows.Forms.TabPage();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.menuStrip1.SuspendLayout();
			this.contextMenuStrip_Conv.SuspendLayout();
			this.tabPageVOICE.SuspendLayout();
			this.tabPageSMS.SuspendLayout();
			this.tabPageINTERFACE.SuspendLayout();
			this.tabPageGPRS.SuspendLayout();
			this.tabPageLOGGER.SuspendLayout();
			this.tabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uSBDevicesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet_Conv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.convDataGridTableBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uSB_DevicesBindingSource_Conv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlugged)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewConv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uSB_DevicesDataGridView_Conv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSMS_1)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.SettingsToolStripMenuItem,
				this.helpToolStripMenuItem,
				this.LanguagetoolStripComboBox1});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(880, 24);
			this.menuStrip1.TabIndex = 3;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 22);
			this.fileToolStripMenuItem.Text = "File";
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newToolStripMenuItem,
				this.openToolStripMenuItem,
				this.toolStripMenuItemSave,
				this.toolStripMenuItemSaveAs,
				this.ExampleProjectsToolStripMenuItem2,
				this.toolStripSeparator2,
				this.generateINH32ToolStripMenuItem,
				this.exitToolStripMenuItem});
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.newToolStripMenuItem.Text = "New";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.openToolStripMenuItem.Text = "Open";
			// 
			// toolStripMenuItemSave
			// 
			this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
			this.toolStripMenuItemSave.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItemSave.Text = "Save";
			this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
			// 
			// toolStripMenuItemSaveAs
			// 
			this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
			this.toolStripMenuItemSaveAs.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItemSaveAs.Text = "Save As...";
			this.toolStripMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMenuItemSaveAs_Click);
			// 
			// ExampleProjectsToolStripMenuItem2
			// 
			this.ExampleProjectsToolStripMenuItem2.Name = "ExampleProjectsToolStripMenuItem2";
			this.ExampleProjectsToolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
			this.ExampleProjectsToolStripMenuItem2.Text = "Examples";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
			// 
			// generateINH32ToolStripMenuItem
			// 
			this.generateINH32ToolStripMenuItem.Name = "generateINH32ToolStripMenuItem";
			this.generateINH32ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.generateINH32ToolStripMenuItem.Text = "Generate INH32";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// SettingsToolStripMenuItem
			// 
			this.SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
			this.SettingsToolStripMenuItem.Size = new System.Drawing.Size(71, 22);
			this.SettingsToolStripMenuItem.Text = "Language";
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
			this.helpToolStripMenuItem.Text = "Help";
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.documentationToolStripMenuItem,
				this.aboutToolStripMenuItem1,
				this.bootloaderToolStripMenuItem});
			// 
			// documentationToolStripMenuItem
			// 
			this.documentationToolStripMenuItem.Name = "documentationToolStripMenuItem";
			this.documentationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.documentationToolStripMenuItem.Text = "Documentation";
			// 
			// aboutToolStripMenuItem1
			// 
			this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
			this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
			this.aboutToolStripMenuItem1.Text = "About";
			// 
			// bootloaderToolStripMenuItem
			// 
			this.bootloaderToolStripMenuItem.Name = "bootloaderToolStripMenuItem";
			this.bootloaderToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.bootloaderToolStripMenuItem.Text = "Bootloader";
			this.bootloaderToolStripMenuItem.Click += new System.EventHandler(this.bootloaderToolStripMenuItem_Click_1);
			// 
			// LanguagetoolStripComboBox1
			// 
			this.LanguagetoolStripComboBox1.Name = "LanguagetoolStripComboBox1";
			this.LanguagetoolStripComboBox1.Size = new System.Drawing.Size(121, 20);
			this.LanguagetoolStripComboBox1.Visible = false;
			// 
			// labelDevices
			// 
			this.labelDevices.AutoSize = true;
			this.labelDevices.Location = new System.Drawing.Point(12, 30);
			this.labelDevices.Name = "labelDevices";
			this.labelDevices.Size = new System.Drawing.Size(105, 13);
			this.labelDevices.TabIndex = 0;
			this.labelDevices.Text = "Plugged devices";
			// 
			// dataGridViewPlugged
			// 
			this.dataGridViewPlugged.AllowUserToAddRows = false;
			this.dataGridViewPlugged.AllowUserToDeleteRows = false;
			this.dataGridViewPlugged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top) | (System.Windows.Forms.AnchorStyles.Left) | (System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewPlugged.AutoGenerateColumns = false;
			this.dataGridViewPlugged.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewPlugged.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.deviceIDDataGridViewTextBoxColumn,
				this.deviceTypeDataGridViewTextBoxColumn,
				this.NFiles,
				this.TotalTime,
				this.deviceVersionDataGridViewTextBoxColumn,
				this.devicePathDataGridViewTextBoxColumn,
				this.checkDataGridViewCheckBoxColumn});
			this.dataGridViewPlugged.DataSource = this.uSBDevicesBindingSource;
			this.dataGridViewPlugged.Location = new System.Drawing.Point(12, 48);
			this.dataGridViewPlugged.Name = "dataGridViewPlugged";
			this.dataGridViewPlugged.RowHeadersVisible = false;
			this.dataGridViewPlugged.Size = new System.Drawing.Size(856, 90);
			this.dataGridViewPlugged.TabIndex = 1;
			// 
			// uSBDeviceListDataSet
			// 
			this.uSBDeviceListDataSet.DataSetName = "USBDeviceListDataSet";
			this.uSBDeviceListDataSet.Locale = new System.Globalization.CultureInfo("");
			// 
			// uSBDevicesBindingSource
			// 
			this.uSBDevicesBindingSource.DataMember = "USB_Devices";
			this.uSBDevicesBindingSource.DataSource = this.uSBDeviceListDataSet;
			// 
			// uSBDeviceListDataSet_Conv
			// 
			this.uSBDeviceListDataSet_Conv.DataSetName = "USBDeviceListDataSet";
			this.uSBDeviceListDataSet_Conv.Locale = new System.Globalization.CultureInfo("");
			// 
			// convDataGridTableBindingSource
			// 
			this.convDataGridTableBindingSource.DataMember = "ConvDataGridTable";
			this.convDataGridTableBindingSource.DataSource = this.uSBDeviceListDataSet_Conv;
			// 
			// uSB_DevicesBindingSource_Conv
			// 
			this.uSB_DevicesBindingSource_Conv.DataMember = "USB_Devices";
			this.uSB_DevicesBindingSource_Conv.DataSource = this.uSBDeviceListDataSet_Conv;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// addToolStripMenuItem
			// 
			this.addToolStripMenuItem.Name = "addToolStripMenuItem";
			this.addToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.addToolStripMenuItem.Text = "Add";
			this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
			// 
			// toolStripMenuDelete
			// 
			this.toolStripMenuDelete.Name = "toolStripMenuDelete";
			this.toolStripMenuDelete.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuDelete.Text = "Delete";
			this.toolStripMenuDelete.Click += new System.EventHandler(this.toolStripMenuDelete_Click);
			// 
			// toolStripMenuEdit
			// 
			this.toolStripMenuEdit.Name = "toolStripMenuEdit";
			this.toolStripMenuEdit.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuEdit.Text = "Edit";
			this.toolStripMenuEdit.Click += new System.EventHandler(this.toolStripMenuEdit_Click);
			// 
			// toolStripMenuPlay
			// 
			this.toolStripMenuPlay.Name = "toolStripMenuPlay";
			this.toolStripMenuPlay.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuPlay.Text = "Play";
			this.toolStripMenuPlay.Click += new System.EventHandler(this.toolStripMenuPlay_Click);
			// 
			// contextMenuStrip_Conv
			// 
			this.contextMenuStrip_Conv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addToolStripMenuItem,
				this.toolStripMenuDelete,
				this.toolStripMenuEdit,
				this.toolStripMenuPlay});
			this.contextMenuStrip_Conv.Name = "contextMenuStrip_Conv";
			this.contextMenuStrip_Conv.Size = new System.Drawing.Size(153, 92);
			// 
			// toolStripMenuItemAddDelete
			// 
			this.toolStripMenuItemAddDelete.Name = "toolStripMenuItemAddDelete";
			this.toolStripMenuItemAddDelete.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItemAddDelete.Text = "Delete";
			// 
			// toolStripMenuItemAddEdit
			// 
			this.toolStripMenuItemAddEdit.Name = "toolStripMenuItemAddEdit";
			this.toolStripMenuItemAddEdit.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItemAddEdit.Text = "Edit";
			// 
			// toolStripMenuItemAddPlay
			// 
			this.toolStripMenuItemAddPlay.Name = "toolStripMenuItemAddPlay";
			this.toolStripMenuItemAddPlay.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItemAddPlay.Text = "Play";
			// 
			// clearToolStripMenuItem
			// 
			this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
			this.clearToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.clearToolStripMenuItem.Text = "Clear";
			// 
			// clearAllToolStripMenuItem
			// 
			this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
			this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.clearAllToolStripMenuItem.Text = "Clear all";
			// 
			// renameToolStripMenuItem
			// 
			this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
			this.renameToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.renameToolStripMenuItem.Text = "Rename";
			// 
			// deviceIDDataGridViewTextBoxColumn
			// 
			this.deviceIDDataGridViewTextBoxColumn.DataPropertyName = "DeviceID";
			this.deviceIDDataGridViewTextBoxColumn.HeaderText = "ID";
			this.deviceIDDataGridViewTextBoxColumn.Name = "deviceIDDataGridViewTextBoxColumn";
			this.deviceIDDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// deviceTypeDataGridViewTextBoxColumn
			// 
			this.deviceTypeDataGridViewTextBoxColumn.DataPropertyName = "DeviceType";
			this.deviceTypeDataGridViewTextBoxColumn.HeaderText = "Type";
			this.deviceTypeDataGridViewTextBoxColumn.Name = "deviceTypeDataGridViewTextBoxColumn";
			this.deviceTypeDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// NFiles
			// 
			this.NFiles.DataPropertyName = "NFiles";
			this.NFiles.HeaderText = "Files";
			this.NFiles.Name = "NFiles";
			this.NFiles.ReadOnly = true;
			// 
			// TotalTime
			// 
			this.TotalTime.DataPropertyName = "TotalTime";
			this.TotalTime.HeaderText = "Total time";
			this.TotalTime.Name = "TotalTime";
			this.TotalTime.ReadOnly = true;
			// 
			// deviceVersionDataGridViewTextBoxColumn
			// 
			this.deviceVersionDataGridViewTextBoxColumn.DataPropertyName = "DeviceVersion";
			this.deviceVersionDataGridViewTextBoxColumn.HeaderText = "Version";
			this.deviceVersionDataGridViewTextBoxColumn.Name = "deviceVersionDataGridViewTextBoxColumn";
			this.deviceVersionDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// devicePathDataGridViewTextBoxColumn
			// 
			this.devicePathDataGridViewTextBoxColumn.DataPropertyName = "DevicePath";
			this.devicePathDataGridViewTextBoxColumn.HeaderText = "Device path";
			this.devicePathDataGridViewTextBoxColumn.Name = "devicePathDataGridViewTextBoxColumn";
			this.devicePathDataGridViewTextBoxColumn.ReadOnly = true;
			this.devicePathDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			// 
			// checkDataGridViewCheckBoxColumn
			// 
			this.checkDataGridViewCheckBoxColumn.DataPropertyName = "Check";
			this.checkDataGridViewCheckBoxColumn.HeaderText = "Check";
			this.checkDataGridViewCheckBoxColumn.Name = "checkDataGridViewCheckBoxColumn";
			// 
			// labelConfigConv
			// 
			this.labelConfigConv.AutoSize = true;
			this.labelConfigConv.Location = new System.Drawing.Point(6, 8);
			this.labelConfigConv.Name = "labelConfigConv";
			this.labelConfigConv.Size = new System.Drawing.Size(98, 13);
			this.labelConfigConv.TabIndex = 0;
			this.labelConfigConv.Text = "Voice messages";
			// 
			// typeDataGridViewTextBoxColumn
			// 
			this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
			this.typeDataGridViewTextBoxColumn.HeaderText = "Type";
			this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
			// 
			// fileDataGridViewTextBoxColumn
			// 
			this.fileDataGridViewTextBoxColumn.DataPropertyName = "File";
			this.fileDataGridViewTextBoxColumn.HeaderText = "File";
			this.fileDataGridViewTextBoxColumn.Name = "fileDataGridViewTextBoxColumn";
			this.fileDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle1.NullValue = null;
			dataGridViewCellStyle2.NullValue = null;
			// 
			// Search
			// 
			this.Search.HeaderText = "Search";
			this.Search.Name = "Search";
			this.Search.DefaultCellStyle = dataGridViewCellStyle1;
			this.Search.Width = 60;
			// 
			// EditAudio
			// 
			this.EditAudio.HeaderText = "Record";
			this.EditAudio.Name = "EditAudio";
			this.EditAudio.DefaultCellStyle = dataGridViewCellStyle2;
			this.EditAudio.Width = 60;
			// 
			// timeDataGridViewTextBoxColumn
			// 
			this.timeDataGridViewTextBoxColumn.DataPropertyName = "Time";
			this.timeDataGridViewTextBoxColumn.HeaderText = "Time";
			this.timeDataGridViewTextBoxColumn.Name = "timeDataGridViewTextBoxColumn";
			this.timeDataGridViewTextBoxColumn.ReadOnly = true;
			this.timeDataGridViewTextBoxColumn.Width = 70;
			// 
			// playToneDataGridViewCheckBoxColumn
			// 
			this.playToneDataGridViewCheckBoxColumn.DataPropertyName = "PlayTone";
			this.playToneDataGridViewCheckBoxColumn.HeaderText = "Play tone";
			this.playToneDataGridViewCheckBoxColumn.Name = "playToneDataGridViewCheckBoxColumn";
			this.playToneDataGridViewCheckBoxColumn.Width = 60;
			// 
			// Repeat
			// 
			this.Repeat.HeaderText = "Repeat";
			this.Repeat.Name = "Repeat";
			this.Repeat.Items.AddRange(new object[] {
				"1",
				"2",
				"3",
				"Infinite"});
			this.Repeat.Width = 70;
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
			this.totalDataGridViewTextBoxColumn.ReadOnly = true;
			this.totalDataGridViewTextBoxColumn.Width = 70;
			// 
			// PlaySound
			// 
			this.PlaySound.HeaderText = "Play";
			this.PlaySound.Name = "PlaySound";
			this.PlaySound.Width = 50;
			// 
			// dataGridViewConv
			// 
			this.dataGridViewConv.AllowUserToAddRows = false;
			this.dataGridViewConv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top) | (System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left) | (System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewConv.AutoGenerateColumns = false;
			this.dataGridViewConv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewConv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.typeDataGridViewTextBoxColumn,
				this.fileDataGridViewTextBoxColumn,
				this.Search,
				this.EditAudio,
				this.timeDataGridViewTextBoxColumn,
				this.playToneDataGridViewCheckBoxColumn,
				this.Repeat,
				this.encodedDataGridViewCheckBoxColumn,
				this.totalDataGridViewTextBoxColumn,
				this.PlaySound});
			this.dataGridViewConv.DataSource = this.convDataGridTableBindingSource;
			this.dataGridViewConv.Location = new System.Drawing.Point(6, 26);
			this.dataGridViewConv.Name = "dataGridViewConv";
			this.dataGridViewConv.Size = new System.Drawing.Size(836, 300);
			this.dataGridViewConv.TabIndex = 1;
			this.dataGridViewConv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConv_CellContentClick);
			this.dataGridViewConv.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConv_CellMouseClick);
			this.dataGridViewConv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConv_CellMouseDoubleClick);
			this.dataGridViewConv.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewConv_CellMouseMove);
			this.dataGridViewConv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConv_CellValueChanged);
			this.dataGridViewConv.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewConv_CurrentCellDirtyStateChanged);
			this.dataGridViewConv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewConv_KeyDown);
			this.dataGridViewConv.MouseLeave += new System.EventHandler(this.dataGridViewConv_MouseLeave);
			// 
			// deviceIDDataGridViewTextBoxColumn1
			// 
			this.deviceIDDataGridViewTextBoxColumn1.DataPropertyName = "DeviceID";
			this.deviceIDDataGridViewTextBoxColumn1.HeaderText = "DeviceID";
			this.deviceIDDataGridViewTextBoxColumn1.Name = "deviceIDDataGridViewTextBoxColumn1";
			this.deviceIDDataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// checkDataGridViewCheckBoxColumn1
			// 
			this.checkDataGridViewCheckBoxColumn1.DataPropertyName = "Check";
			this.checkDataGridViewCheckBoxColumn1.HeaderText = "Check";
			this.checkDataGridViewCheckBoxColumn1.Name = "checkDataGridViewCheckBoxColumn1";
			this.checkDataGridViewCheckBoxColumn1.Width = 50;
			// 
			// deviceTypeDataGridViewTextBoxColumn1
			// 
			this.deviceTypeDataGridViewTextBoxColumn1.DataPropertyName = "DeviceType";
			this.deviceTypeDataGridViewTextBoxColumn1.HeaderText = "DeviceType";
			this.deviceTypeDataGridViewTextBoxColumn1.Name = "deviceTypeDataGridViewTextBoxColumn1";
			this.deviceTypeDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.deviceTypeDataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// uSB_DevicesDataGridView_Conv
			// 
			this.uSB_DevicesDataGridView_Conv.AllowUserToAddRows = false;
			this.uSB_DevicesDataGridView_Conv.AllowUserToDeleteRows = false;
			this.uSB_DevicesDataGridView_Conv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.uSB_DevicesDataGridView_Conv.AutoGenerateColumns = false;
			this.uSB_DevicesDataGridView_Conv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.uSB_DevicesDataGridView_Conv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.deviceIDDataGridViewTextBoxColumn1,
				this.checkDataGridViewCheckBoxColumn1,
				this.deviceTypeDataGridViewTextBoxColumn1});
			this.uSB_DevicesDataGridView_Conv.DataSource = this.uSB_DevicesBindingSource_Conv;
			this.uSB_DevicesDataGridView_Conv.Location = new System.Drawing.Point(6, 334);
			this.uSB_DevicesDataGridView_Conv.Name = "uSB_DevicesDataGridView_Conv";
			this.uSB_DevicesDataGridView_Conv.RowHeadersVisible = false;
			this.uSB_DevicesDataGridView_Conv.Size = new System.Drawing.Size(300, 90);
			this.uSB_DevicesDataGridView_Conv.TabIndex = 2;
			this.uSB_DevicesDataGridView_Conv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.uSB_DevicesDataGridView_Conv_CellContentClick);
			// 
			// labelCapConv
			// 
			this.labelCapConv.AutoSize = true;
			this.labelCapConv.Location = new System.Drawing.Point(320, 334);
			this.labelCapConv.Name = "labelCapConv";
			this.labelCapConv.Size = new System.Drawing.Size(70, 13);
			this.labelCapConv.TabIndex = 3;
			this.labelCapConv.Text = "Used space";
			this.labelCapConv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			// 
			// labelConv500
			// 
			this.labelConv500.AutoSize = true;
			this.labelConv500.Location = new System.Drawing.Point(350, 352);
			this.labelConv500.Name = "labelConv500";
			this.labelConv500.Size = new System.Drawing.Size(42, 13);
			this.labelConv500.TabIndex = 4;
			this.labelConv500.Text = "500 Kb";
			this.labelConv500.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			// 
			// labelConv4M
			// 
			this.labelConv4M.AutoSize = true;
			this.labelConv4M.Location = new System.Drawing.Point(620, 352);
			this.labelConv4M.Name = "labelConv4M";
			this.labelConv4M.Size = new System.Drawing.Size(30, 13);
			this.labelConv4M.TabIndex = 5;
			this.labelConv4M.Text = "4 Mb";
			this.labelConv4M.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			// 
			// labelConvMark500
			// 
			this.labelConvMark500.AutoSize = true;
			this.labelConvMark500.Location = new System.Drawing.Point(380, 368);
			this.labelConvMark500.Name = "labelConvMark500";
			this.labelConvMark500.Size = new System.Drawing.Size(30, 13);
			this.labelConvMark500.TabIndex = 6;
			this.labelConvMark500.Text = "|";
			this.labelConvMark500.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			// 
			// labelConvMark4M
			// 
			this.labelConvMark4M.AutoSize = true;
			this.labelConvMark4M.Location = new System.Drawing.Point(645, 368);
			this.labelConvMark4M.Name = "labelConvMark4M";
			this.labelConvMark4M.Size = new System.Drawing.Size(30, 13);
			this.labelConvMark4M.TabIndex = 7;
			this.labelConvMark4M.Text = "|";
			this.labelConvMark4M.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			// 
			// pictureBoxConv
			// 
			this.pictureBoxConv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBoxConv.Location = new System.Drawing.Point(320, 382);
			this.pictureBoxConv.Name = "pictureBoxConv";
			this.pictureBoxConv.Size = new System.Drawing.Size(24, 20);
			this.pictureBoxConv.TabStop = false;
			// 
			// progressBarConvCapacity
			// 
			this.progressBarConvCapacity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.progressBarConvCapacity.Location = new System.Drawing.Point(350, 382);
			this.progressBarConvCapacity.Name = "progressBarConvCapacity";
			this.progressBarConvCapacity.Size = new System.Drawing.Size(300, 20);
			this.progressBarConvCapacity.TabIndex = 8;
			// 
			// labelConvPercent
			// 
			this.labelConvPercent.AutoSize = true;
			this.labelConvPercent.Location = new System.Drawing.Point(350, 408);
			this.labelConvPercent.Name = "labelConvPercent";
			this.labelConvPercent.Size = new System.Drawing.Size(112, 13);
			this.labelConvPercent.TabIndex = 9;
			this.labelConvPercent.Text = "0 Kb - 0:00 - 0%";
			this.labelConvPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			// 
			// buttonPlayConv
			// 
			this.buttonPlayConv.Location = new System.Drawing.Point(636, 334);
			this.buttonPlayConv.Name = "buttonPlayConv";
			this.buttonPlayConv.Size = new System.Drawing.Size(100, 28);
			this.buttonPlayConv.TabIndex = 10;
			this.buttonPlayConv.Text = "Play";
			this.buttonPlayConv.UseVisualStyleBackColor = true;
			this.buttonPlayConv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPlayConv.Click += new System.EventHandler(this.buttonPlayConv_Click);
			this.buttonPlayConv.MouseEnter += new System.EventHandler(this.buttonPlayConv_MouseEnter);
			this.buttonPlayConv.MouseLeave += new System.EventHandler(this.buttonPlayConv_MouseLeave);
			// 
			// buttonLoadConv
			// 
			this.buttonLoadConv.Location = new System.Drawing.Point(742, 334);
			this.buttonLoadConv.Name = "buttonLoadConv";
			this.buttonLoadConv.Size = new System.Drawing.Size(100, 28);
			this.buttonLoadConv.TabIndex = 11;
			this.buttonLoadConv.Text = "Load";
			this.buttonLoadConv.UseVisualStyleBackColor = true;
			this.buttonLoadConv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLoadConv.Click += new System.EventHandler(this.buttonLoadConv_Click);
			// 
			// labelSMSConfig
			// 
			this.labelSMSConfig.AutoSize = true;
			this.labelSMSConfig.Location = new System.Drawing.Point(6, 8);
			this.labelSMSConfig.Name = "labelSMSConfig";
			this.labelSMSConfig.Size = new System.Drawing.Size(84, 13);
			this.labelSMSConfig.TabIndex = 0;
			this.labelSMSConfig.Text = "SMS messages";
			// 
			// ColumnCode
			// 
			this.ColumnCode.HeaderText = "Code";
			this.ColumnCode.Name = "ColumnCode";
			this.ColumnCode.ReadOnly = true;
			this.ColumnCode.Width = 60;
			// 
			// ColumnOrder
			// 
			this.ColumnOrder.HeaderText = "Order";
			this.ColumnOrder.Name = "ColumnOrder";
			this.ColumnOrder.ReadOnly = true;
			this.ColumnOrder.Width = 250;
			// 
			// ColumnMessage
			// 
			this.ColumnMessage.HeaderText = "Message";
			this.ColumnMessage.Name = "ColumnMessage";
			this.ColumnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnMessage.MaxInputLength = 150;
			// 
			// ColumnAddress
			// 
			this.ColumnAddress.HeaderText = "Address";
			this.ColumnAddress.Name = "ColumnAddress";
			this.ColumnAddress.ReadOnly = true;
			this.ColumnAddress.Visible = false;
			// 
			// dataGridViewSMS_1
			// 
			this.dataGridViewSMS_1.AllowUserToAddRows = false;
			this.dataGridViewSMS_1.AllowUserToDeleteRows = false;
			this.dataGridViewSMS_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top) | (System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left) | (System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewSMS_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSMS_1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ColumnCode,
				this.ColumnOrder,
				this.ColumnMessage,
				this.ColumnAddress});
			this.dataGridViewSMS_1.Location = new System.Drawing.Point(6, 26);
			this.dataGridViewSMS_1.Name = "dataGridViewSMS_1";
			this.dataGridViewSMS_1.RowHeadersVisible = false;
			this.dataGridViewSMS_1.Size = new System.Drawing.Size(836, 340);
			this.dataGridViewSMS_1.TabIndex = 1;
			this.dataGridViewSMS_1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSMS_1_CellValueChanged);
			// 
			// buttonReadConfigSMS
			// 
			this.buttonReadConfigSMS.Location = new System.Drawing.Point(6, 374);
			this.buttonReadConfigSMS.Name = "buttonReadConfigSMS";
			this.buttonReadConfigSMS.Size = new System.Drawing.Size(100, 28);
			this.buttonReadConfigSMS.TabIndex = 2;
			this.buttonReadConfigSMS.Text = "Read";
			this.buttonReadConfigSMS.UseVisualStyleBackColor = true;
			this.buttonReadConfigSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.buttonReadConfigSMS.Click += new System.EventHandler(this.buttonReadConfigSMS_Click);
			// 
			// buttonWriteConfigSMS
			// 
			this.buttonWriteConfigSMS.Location = new System.Drawing.Point(112, 374);
			this.buttonWriteConfigSMS.Name = "buttonWriteConfigSMS";
			this.buttonWriteConfigSMS.Size = new System.Drawing.Size(100, 28);
			this.buttonWriteConfigSMS.TabIndex = 3;
			this.buttonWriteConfigSMS.Text = "Write";
			this.buttonWriteConfigSMS.UseVisualStyleBackColor = true;
			this.buttonWriteConfigSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.buttonWriteConfigSMS.Click += new System.EventHandler(this.buttonWriteConfigSMS_Click);
			// 
			// labelReadSMS
			// 
			this.labelReadSMS.AutoSize = true;
			this.labelReadSMS.Location = new System.Drawing.Point(218, 382);
			this.labelReadSMS.Name = "labelReadSMS";
			this.labelReadSMS.Size = new System.Drawing.Size(140, 13);
			this.labelReadSMS.TabIndex = 4;
			this.labelReadSMS.Text = "Read before writing.";
			this.labelReadSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.labelReadSMS.ForeColor = System.Drawing.Color.Red;
			this.labelReadSMS.Visible = false;
			// 
			// labelSMS
			// 
			this.labelSMS.AutoSize = true;
			this.labelSMS.Location = new System.Drawing.Point(6, 414);
			this.labelSMS.Name = "labelSMS";
			this.labelSMS.Size = new System.Drawing.Size(56, 13);
			this.labelSMS.TabIndex = 5;
			this.labelSMS.Text = "Progress";
			this.labelSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.labelSMS.Visible = false;
			// 
			// progressBarSMS
			// 
			this.progressBarSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.progressBarSMS.Location = new System.Drawing.Point(80, 410);
			this.progressBarSMS.Name = "progressBarSMS";
			this.progressBarSMS.Size = new System.Drawing.Size(300, 20);
			this.progressBarSMS.TabIndex = 6;
			this.progressBarSMS.Visible = false;
			// 
			// buttonInterfaceRead
			// 
			this.buttonInterfaceRead.Location = new System.Drawing.Point(6, 8);
			this.buttonInterfaceRead.Name = "buttonInterfaceRead";
			this.buttonInterfaceRead.Size = new System.Drawing.Size(100, 28);
			this.buttonInterfaceRead.TabIndex = 0;
			this.buttonInterfaceRead.Text = "Read";
			this.buttonInterfaceRead.UseVisualStyleBackColor = true;
			// 
			// buttonInterfaceWrite
			// 
			this.buttonInterfaceWrite.Location = new System.Drawing.Point(112, 8);
			this.buttonInterfaceWrite.Name = "buttonInterfaceWrite";
			this.buttonInterfaceWrite.Size = new System.Drawing.Size(100, 28);
			this.buttonInterfaceWrite.TabIndex = 1;
			this.buttonInterfaceWrite.Text = "Write";
			this.buttonInterfaceWrite.UseVisualStyleBackColor = true;
			// 
			// labelReadInterface
			// 
			this.labelReadInterface.AutoSize = true;
			this.labelReadInterface.Location = new System.Drawing.Point(218, 16);
			this.labelReadInterface.Name = "labelReadInterface";
			this.labelReadInterface.Size = new System.Drawing.Size(140, 13);
			this.labelReadInterface.TabIndex = 2;
			this.labelReadInterface.Text = "Read before writing.";
			this.labelReadInterface.ForeColor = System.Drawing.Color.Red;
			this.labelReadInterface.Visible = false;
			// 
			// labelGPRS1
			// 
			this.labelGPRS1.AutoSize = true;
			this.labelGPRS1.Location = new System.Drawing.Point(6, 11);
			this.labelGPRS1.Name = "labelGPRS1";
			this.labelGPRS1.Size = new System.Drawing.Size(56, 13);
			this.labelGPRS1.TabIndex = 0;
			this.labelGPRS1.Text = "Server 1";
			// 
			// textBoxGPRS1
			// 
			this.textBoxGPRS1.Location = new System.Drawing.Point(110, 8);
			this.textBoxGPRS1.Name = "textBoxGPRS1";
			this.textBoxGPRS1.Size = new System.Drawing.Size(260, 20);
			this.textBoxGPRS1.TabIndex = 1;
			this.textBoxGPRS1.MaxLength = 30;
			// 
			// labelGPRS2
			// 
			this.labelGPRS2.AutoSize = true;
			this.labelGPRS2.Location = new System.Drawing.Point(6, 39);
			this.labelGPRS2.Name = "labelGPRS2";
			this.labelGPRS2.Size = new System.Drawing.Size(56, 13);
			this.labelGPRS2.TabIndex = 2;
			this.labelGPRS2.Text = "Server 2";
			// 
			// textBoxGPRS2
			// 
			this.textBoxGPRS2.Location = new System.Drawing.Point(110, 36);
			this.textBoxGPRS2.Name = "textBoxGPRS2";
			this.textBoxGPRS2.Size = new System.Drawing.Size(260, 20);
			this.textBoxGPRS2.TabIndex = 3;
			this.textBoxGPRS2.MaxLength = 30;
			// 
			// labelGPRS3
			// 
			this.labelGPRS3.AutoSize = true;
			this.labelGPRS3.Location = new System.Drawing.Point(6, 67);
			this.labelGPRS3.Name = "labelGPRS3";
			this.labelGPRS3.Size = new System.Drawing.Size(56, 13);
			this.labelGPRS3.TabIndex = 4;
			this.labelGPRS3.Text = "Server 3";
			// 
			// textBoxGPRS3
			// 
			this.textBoxGPRS3.Location = new System.Drawing.Point(110, 64);
			this.textBoxGPRS3.Name = "textBoxGPRS3";
			this.textBoxGPRS3.Size = new System.Drawing.Size(260, 20);
			this.textBoxGPRS3.TabIndex = 5;
			this.textBoxGPRS3.MaxLength = 30;
			// 
			// labelAPN
			// 
			this.labelAPN.AutoSize = true;
			this.labelAPN.Location = new System.Drawing.Point(6, 95);
			this.labelAPN.Name = "labelAPN";
			this.labelAPN.Size = new System.Drawing.Size(30, 13);
			this.labelAPN.TabIndex = 6;
			this.labelAPN.Text = "APN";
			// 
			// textBoxAPN
			// 
			this.textBoxAPN.Location = new System.Drawing.Point(110, 92);
			this.textBoxAPN.Name = "textBoxAPN";
			this.textBoxAPN.Size = new System.Drawing.Size(260, 20);
			this.textBoxAPN.TabIndex = 7;
			// 
			// labelUSER
			// 
			this.labelUSER.AutoSize = true;
			this.labelUSER.Location = new System.Drawing.Point(6, 123);
			this.labelUSER.Name = "labelUSER";
			this.labelUSER.Size = new System.Drawing.Size(30, 13);
			this.labelUSER.TabIndex = 8;
			this.labelUSER.Text = "User";
			// 
			// textBoxUSER
			// 
			this.textBoxUSER.Location = new System.Drawing.Point(110, 120);
			this.textBoxUSER.Name = "textBoxUSER";
			this.textBoxUSER.Size = new System.Drawing.Size(260, 20);
			this.textBoxUSER.TabIndex = 9;
			// 
			// labelPASSWORD
			// 
			this.labelPASSWORD.AutoSize = true;
			this.labelPASSWORD.Location = new System.Drawing.Point(6, 151);
			this.labelPASSWORD.Name = "labelPASSWORD";
			this.labelPASSWORD.Size = new System.Drawing.Size(56, 13);
			this.labelPASSWORD.TabIndex = 10;
			this.labelPASSWORD.Text = "Password";
			// 
			// textBoxPASS
			// 
			this.textBoxPASS.Location = new System.Drawing.Point(110, 148);
			this.textBoxPASS.Name = "textBoxPASS";
			this.textBoxPASS.Size = new System.Drawing.Size(260, 20);
			this.textBoxPASS.TabIndex = 11;
			// 
			// buttonReadGPRSConfig
			// 
			this.buttonReadGPRSConfig.Location = new System.Drawing.Point(110, 180);
			this.buttonReadGPRSConfig.Name = "buttonReadGPRSConfig";
			this.buttonReadGPRSConfig.Size = new System.Drawing.Size(100, 28);
			this.buttonReadGPRSConfig.TabIndex = 12;
			this.buttonReadGPRSConfig.Text = "Read";
			this.buttonReadGPRSConfig.UseVisualStyleBackColor = true;
			this.buttonReadGPRSConfig.Click += new System.EventHandler(this.buttonReadGPRSConfig_Click);
			// 
			// buttonWriteGPRSConfig
			// 
			this.buttonWriteGPRSConfig.Location = new System.Drawing.Point(216, 180);
			this.buttonWriteGPRSConfig.Name = "buttonWriteGPRSConfig";
			this.buttonWriteGPRSConfig.Size = new System.Drawing.Size(100, 28);
			this.buttonWriteGPRSConfig.TabIndex = 13;
			this.buttonWriteGPRSConfig.Text = "Write";
			this.buttonWriteGPRSConfig.UseVisualStyleBackColor = true;
			this.buttonWriteGPRSConfig.Click += new System.EventHandler(this.buttonWriteGPRSConfig_Click);
			// 
			// labelReadGPRS
			// 
			this.labelReadGPRS.AutoSize = true;
			this.labelReadGPRS.Location = new System.Drawing.Point(110, 216);
			this.labelReadGPRS.Name = "labelReadGPRS";
			this.labelReadGPRS.Size = new System.Drawing.Size(140, 13);
			this.labelReadGPRS.TabIndex = 14;
			this.labelReadGPRS.Text = "Read before writing.";
			this.labelReadGPRS.ForeColor = System.Drawing.Color.Red;
			this.labelReadGPRS.Visible = false;
			// 
			// buttonStartGPRS
			// 
			this.buttonStartGPRS.Location = new System.Drawing.Point(420, 8);
			this.buttonStartGPRS.Name = "buttonStartGPRS";
			this.buttonStartGPRS.Size = new System.Drawing.Size(100, 28);
			this.buttonStartGPRS.TabIndex = 15;
			this.buttonStartGPRS.Text = "Start";
			this.buttonStartGPRS.UseVisualStyleBackColor = true;
			this.buttonStartGPRS.Click += new System.EventHandler(this.buttonStartGPRS_Click);
			// 
			// buttonSendDataGPRS
			// 
			this.buttonSendDataGPRS.Location = new System.Drawing.Point(526, 8);
			this.buttonSendDataGPRS.Name = "buttonSendDataGPRS";
			this.buttonSendDataGPRS.Size = new System.Drawing.Size(100, 28);
			this.buttonSendDataGPRS.TabIndex = 16;
			this.buttonSendDataGPRS.Text = "Send";
			this.buttonSendDataGPRS.UseVisualStyleBackColor = true;
			// 
			// labelDataSent
			// 
			this.labelDataSent.AutoSize = true;
			this.labelDataSent.Location = new System.Drawing.Point(420, 46);
			this.labelDataSent.Name = "labelDataSent";
			this.labelDataSent.Size = new System.Drawing.Size(63, 13);
			this.labelDataSent.TabIndex = 17;
			this.labelDataSent.Text = "Data sent";
			// 
			// labelDataReceived
			// 
			this.labelDataReceived.AutoSize = true;
			this.labelDataReceived.Location = new System.Drawing.Point(420, 68);
			this.labelDataReceived.Name = "labelDataReceived";
			this.labelDataReceived.Size = new System.Drawing.Size(91, 13);
			this.labelDataReceived.TabIndex = 18;
			this.labelDataReceived.Text = "Data received";
			// 
			// textBoxDataReceivedGPRS
			// 
			this.textBoxDataReceivedGPRS.Location = new System.Drawing.Point(420, 86);
			this.textBoxDataReceivedGPRS.Name = "textBoxDataReceivedGPRS";
			this.textBoxDataReceivedGPRS.Size = new System.Drawing.Size(422, 340);
			this.textBoxDataReceivedGPRS.TabIndex = 19;
			this.textBoxDataReceivedGPRS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top) | (System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left) | (System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDataReceivedGPRS.Multiline = true;
			this.textBoxDataReceivedGPRS.ReadOnly = true;
			this.textBoxDataReceivedGPRS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// labelLoggerData
			// 
			this.labelLoggerData.AutoSize = true;
			this.labelLoggerData.Location = new System.Drawing.Point(6, 8);
			this.labelLoggerData.Name = "labelLoggerData";
			this.labelLoggerData.Size = new System.Drawing.Size(77, 13);
			this.labelLoggerData.TabIndex = 0;
			this.labelLoggerData.Text = "Logger data";
			// 
			// textBoxLoggerData
			// 
			this.textBoxLoggerData.Location = new System.Drawing.Point(6, 26);
			this.textBoxLoggerData.Name = "textBoxLoggerData";
			this.textBoxLoggerData.Size = new System.Drawing.Size(836, 360);
			this.textBoxLoggerData.TabIndex = 1;
			this.textBoxLoggerData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top) | (System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left) | (System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLoggerData.Multiline = true;
			this.textBoxLoggerData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// buttonReadLogger
			// 
			this.buttonReadLogger.Location = new System.Drawing.Point(6, 394);
			this.buttonReadLogger.Name = "buttonReadLogger";
			this.buttonReadLogger.Size = new System.Drawing.Size(100, 28);
			this.buttonReadLogger.TabIndex = 2;
			this.buttonReadLogger.Text = "Read all";
			this.buttonReadLogger.UseVisualStyleBackColor = true;
			this.buttonReadLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.buttonReadLogger.Click += new System.EventHandler(this.buttonReadLogger_Click);
			// 
			// buttonReadLastLogger
			// 
			this.buttonReadLastLogger.Location = new System.Drawing.Point(112, 394);
			this.buttonReadLastLogger.Name = "buttonReadLastLogger";
			this.buttonReadLastLogger.Size = new System.Drawing.Size(100, 28);
			this.buttonReadLastLogger.TabIndex = 3;
			this.buttonReadLastLogger.Text = "Read last";
			this.buttonReadLastLogger.UseVisualStyleBackColor = true;
			this.buttonReadLastLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.buttonReadLastLogger.Click += new System.EventHandler(this.buttonReadLast_Click);
			// 
			// buttonSaveLogger
			// 
			this.buttonSaveLogger.Location = new System.Drawing.Point(218, 394);
			this.buttonSaveLogger.Name = "buttonSaveLogger";
			this.buttonSaveLogger.Size = new System.Drawing.Size(100, 28);
			this.buttonSaveLogger.TabIndex = 4;
			this.buttonSaveLogger.Text = "Save";
			this.buttonSaveLogger.UseVisualStyleBackColor = true;
			this.buttonSaveLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSaveLogger.Click += new System.EventHandler(this.buttonSaveLogger_Click);
			// 
			// buttonPrintLogger
			// 
			this.buttonPrintLogger.Location = new System.Drawing.Point(324, 394);
			this.buttonPrintLogger.Name = "buttonPrintLogger";
			this.buttonPrintLogger.Size = new System.Drawing.Size(100, 28);
			this.buttonPrintLogger.TabIndex = 5;
			this.buttonPrintLogger.Text = "Print";
			this.buttonPrintLogger.UseVisualStyleBackColor = true;
			this.buttonPrintLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.buttonPrintLogger.Click += new System.EventHandler(this.buttonPrintLogger_Click);
			// 
			// buttonClearLogger
			// 
			this.buttonClearLogger.Location = new System.Drawing.Point(430, 394);
			this.buttonClearLogger.Name = "buttonClearLogger";
			this.buttonClearLogger.Size = new System.Drawing.Size(100, 28);
			this.buttonClearLogger.TabIndex = 6;
			this.buttonClearLogger.Text = "Clear";
			this.buttonClearLogger.UseVisualStyleBackColor = true;
			this.buttonClearLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClearLogger.Click += new System.EventHandler(this.buttonClearLogger_Click);
			// 
			// labelProgressLogger
			// 
			this.labelProgressLogger.AutoSize = true;
			this.labelProgressLogger.Location = new System.Drawing.Point(540, 402);
			this.labelProgressLogger.Name = "labelProgressLogger";
			this.labelProgressLogger.Size = new System.Drawing.Size(56, 13);
			this.labelProgressLogger.TabIndex = 7;
			this.labelProgressLogger.Text = "Progress";
			this.labelProgressLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.labelProgressLogger.Visible = false;
			// 
			// progressBarLogger
			// 
			this.progressBarLogger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left)));
			this.progressBarLogger.Location = new System.Drawing.Point(600, 398);
			this.progressBarLogger.Name = "progressBarLogger";
			this.progressBarLogger.Size = new System.Drawing.Size(242, 20);
			this.progressBarLogger.TabIndex = 8;
			this.progressBarLogger.Visible = false;
			// 
			// tabPageVOICE
			// 
			this.tabPageVOICE.Controls.Add(this.labelConfigConv);
			this.tabPageVOICE.Controls.Add(this.dataGridViewConv);
			this.tabPageVOICE.Controls.Add(this.uSB_DevicesDataGridView_Conv);
			this.tabPageVOICE.Controls.Add(this.labelCapConv);
			this.tabPageVOICE.Controls.Add(this.labelConv500);
			this.tabPageVOICE.Controls.Add(this.labelConv4M);
			this.tabPageVOICE.Controls.Add(this.labelConvMark500);
			this.tabPageVOICE.Controls.Add(this.labelConvMark4M);
			this.tabPageVOICE.Controls.Add(this.pictureBoxConv);
			this.tabPageVOICE.Controls.Add(this.progressBarConvCapacity);
			this.tabPageVOICE.Controls.Add(this.labelConvPercent);
			this.tabPageVOICE.Controls.Add(this.buttonPlayConv);
			this.tabPageVOICE.Controls.Add(this.buttonLoadConv);
			this.tabPageVOICE.Location = new System.Drawing.Point(4, 22);
			this.tabPageVOICE.Name = "tabPageVOICE";
			this.tabPageVOICE.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageVOICE.Size = new System.Drawing.Size(848, 440);
			this.tabPageVOICE.TabIndex = 0;
			this.tabPageVOICE.Text = "Voice";
			this.tabPageVOICE.UseVisualStyleBackColor = true;
			// 
			// tabPageSMS
			// 
			this.tabPageSMS.Controls.Add(this.labelSMSConfig);
			this.tabPageSMS.Controls.Add(this.dataGridViewSMS_1);
			this.tabPageSMS.Controls.Add(this.buttonReadConfigSMS);
			this.tabPageSMS.Controls.Add(this.buttonWriteConfigSMS);
			this.tabPageSMS.Controls.Add(this.labelReadSMS);
			this.tabPageSMS.Controls.Add(this.labelSMS);
			this.tabPageSMS.Controls.Add(this.progressBarSMS);
			this.tabPageSMS.Location = new System.Drawing.Point(4, 22);
			this.tabPageSMS.Name = "tabPageSMS";
			this.tabPageSMS.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSMS.Size = new System.Drawing.Size(848, 440);
			this.tabPageSMS.TabIndex = 1;
			this.tabPageSMS.Text = "SMS";
			this.tabPageSMS.UseVisualStyleBackColor = true;
			// 
			// tabPageINTERFACE
			// 
			this.tabPageINTERFACE.Controls.Add(this.buttonInterfaceRead);
			this.tabPageINTERFACE.Controls.Add(this.buttonInterfaceWrite);
			this.tabPageINTERFACE.Controls.Add(this.labelReadInterface);
			this.tabPageINTERFACE.Location = new System.Drawing.Point(4, 22);
			this.tabPageINTERFACE.Name = "tabPageINTERFACE";
			this.tabPageINTERFACE.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageINTERFACE.Size = new System.Drawing.Size(848, 440);
			this.tabPageINTERFACE.TabIndex = 2;
			this.tabPageINTERFACE.Text = "Interface";
			this.tabPageINTERFACE.UseVisualStyleBackColor = true;
			// 
			// tabPageGPRS
			// 
			this.tabPageGPRS.Controls.Add(this.labelGPRS1);
			this.tabPageGPRS.Controls.Add(this.textBoxGPRS1);
			this.tabPageGPRS.Controls.Add(this.labelGPRS2);
			this.tabPageGPRS.Controls.Add(this.textBoxGPRS2);
			this.tabPageGPRS.Controls.Add(this.labelGPRS3);
			this.tabPageGPRS.Controls.Add(this.textBoxGPRS3);
			this.tabPageGPRS.Controls.Add(this.labelAPN);
			this.tabPageGPRS.Controls.Add(this.textBoxAPN);
			this.tabPageGPRS.Controls.Add(this.labelUSER);
			this.tabPageGPRS.Controls.Add(this.textBoxUSER);
			this.tabPageGPRS.Controls.Add(this.labelPASSWORD);
			this.tabPageGPRS.Controls.Add(this.textBoxPASS);
			this.tabPageGPRS.Controls.Add(this.buttonReadGPRSConfig);
			this.tabPageGPRS.Controls.Add(this.buttonWriteGPRSConfig);
			this.tabPageGPRS.Controls.Add(this.labelReadGPRS);
			this.tabPageGPRS.Controls.Add(this.buttonStartGPRS);
			this.tabPageGPRS.Controls.Add(this.buttonSendDataGPRS);
			this.tabPageGPRS.Controls.Add(this.labelDataSent);
			this.tabPageGPRS.Controls.Add(this.labelDataReceived);
			this.tabPageGPRS.Controls.Add(this.textBoxDataReceivedGPRS);
			this.tabPageGPRS.Location = new System.Drawing.Point(4, 22);
			this.tabPageGPRS.Name = "tabPageGPRS";
			this.tabPageGPRS.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGPRS.Size = new System.Drawing.Size(848, 440);
			this.tabPageGPRS.TabIndex = 3;
			this.tabPageGPRS.Text = "GPRS";
			this.tabPageGPRS.UseVisualStyleBackColor = true;
			// 
			// tabPageLOGGER
			// 
			this.tabPageLOGGER.Controls.Add(this.labelLoggerData);
			this.tabPageLOGGER.Controls.Add(this.textBoxLoggerData);
			this.tabPageLOGGER.Controls.Add(this.buttonReadLogger);
			this.tabPageLOGGER.Controls.Add(this.buttonReadLastLogger);
			this.tabPageLOGGER.Controls.Add(this.buttonSaveLogger);
			this.tabPageLOGGER.Controls.Add(this.buttonPrintLogger);
			this.tabPageLOGGER.Controls.Add(this.buttonClearLogger);
			this.tabPageLOGGER.Controls.Add(this.labelProgressLogger);
			this.tabPageLOGGER.Controls.Add(this.progressBarLogger);
			this.tabPageLOGGER.Location = new System.Drawing.Point(4, 22);
			this.tabPageLOGGER.Name = "tabPageLOGGER";
			this.tabPageLOGGER.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLOGGER.Size = new System.Drawing.Size(848, 440);
			this.tabPageLOGGER.TabIndex = 4;
			this.tabPageLOGGER.Text = "Logger";
			this.tabPageLOGGER.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageVOICE);
			this.tabControl1.Controls.Add(this.tabPageSMS);
			this.tabControl1.Controls.Add(this.tabPageINTERFACE);
			this.tabControl1.Controls.Add(this.tabPageGPRS);
			this.tabControl1.Controls.Add(this.tabPageLOGGER);
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top) | (System.Windows.Forms.AnchorStyles.Bottom) | (System.Windows.Forms.AnchorStyles.Left) | (System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Location = new System.Drawing.Point(12, 146);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(856, 466);
			this.tabControl1.TabIndex = 2;
			// 
			// StartForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(880, 624);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.dataGridViewPlugged);
			this.Controls.Add(this.labelDevices);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(760, 560);
			this.Name = "StartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GSM Loader";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartForm_FormClosing);
			this.Load += new System.EventHandler(this.StartForm_Load);
			this.Resize += new System.EventHandler(this.StartForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSMS_1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uSB_DevicesDataGridView_Conv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewConv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPlugged)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uSB_DevicesBindingSource_Conv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.convDataGridTableBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet_Conv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uSBDevicesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uSBDeviceListDataSet)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.contextMenuStrip_Conv.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageVOICE.ResumeLayout(false);
			this.tabPageVOICE.PerformLayout();
			this.tabPageSMS.ResumeLayout(false);
			this.tabPageSMS.PerformLayout();
			this.tabPageINTERFACE.ResumeLayout(false);
			this.tabPageINTERFACE.PerformLayout();
			this.tabPageGPRS.ResumeLayout(false);
			this.tabPageGPRS.PerformLayout();
			this.tabPageLOGGER.ResumeLayout(false);
			this.tabPageLOGGER.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private BelnoFen.USBDeviceListDataSet uSBDeviceListDataSet;
		private System.Windows.Forms.BindingSource uSBDevicesBindingSource;
		private BelnoFen.USBDeviceListDataSet uSBDeviceListDataSet_Conv;
		private System.Windows.Forms.BindingSource convDataGridTableBindingSource;
		private System.Windows.Forms.BindingSource uSB_DevicesBindingSource_Conv;
		private System.Windows.Forms.Timer timer1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
		private System.Windows.Forms.ToolStripMenuItem ExampleProjectsToolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem generateINH32ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem documentationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem bootloaderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox LanguagetoolStripComboBox1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuDelete;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuPlay;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Conv;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddDelete;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddPlay;
		private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
		private System.Windows.Forms.Label labelDevices;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceIDDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceTypeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn NFiles;
		private System.Windows.Forms.DataGridViewTextBoxColumn TotalTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceVersionDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn devicePathDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn checkDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridView dataGridViewPlugged;
		private System.Windows.Forms.Label labelConfigConv;
		private System.Windows.Forms.DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn fileDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewImageColumn Search;
		private System.Windows.Forms.DataGridViewImageColumn EditAudio;
		private System.Windows.Forms.DataGridViewTextBoxColumn timeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn playToneDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn Repeat;
		private System.Windows.Forms.DataGridViewCheckBoxColumn encodedDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn totalDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewImageColumn PlaySound;
		private System.Windows.Forms.DataGridView dataGridViewConv;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceIDDataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewCheckBoxColumn checkDataGridViewCheckBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn deviceTypeDataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridView uSB_DevicesDataGridView_Conv;
		private System.Windows.Forms.Label labelCapConv;
		private System.Windows.Forms.Label labelConv500;
		private System.Windows.Forms.Label labelConv4M;
		private System.Windows.Forms.Label labelConvMark500;
		private System.Windows.Forms.Label labelConvMark4M;
		private System.Windows.Forms.PictureBox pictureBoxConv;
		private System.Windows.Forms.ProgressBar progressBarConvCapacity;
		private System.Windows.Forms.Label labelConvPercent;
		private System.Windows.Forms.Button buttonPlayConv;
		private System.Windows.Forms.Button buttonLoadConv;
		private System.Windows.Forms.Label labelSMSConfig;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOrder;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMessage;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAddress;
		private System.Windows.Forms.DataGridView dataGridViewSMS_1;
		private System.Windows.Forms.Button buttonReadConfigSMS;
		private System.Windows.Forms.Button buttonWriteConfigSMS;
		private System.Windows.Forms.Label labelReadSMS;
		private System.Windows.Forms.Label labelSMS;
		private System.Windows.Forms.ProgressBar progressBarSMS;
		private System.Windows.Forms.Button buttonInterfaceRead;
		private System.Windows.Forms.Button buttonInterfaceWrite;
		private System.Windows.Forms.Label labelReadInterface;
		private System.Windows.Forms.Label labelGPRS1;
		private System.Windows.Forms.TextBox textBoxGPRS1;
		private System.Windows.Forms.Label labelGPRS2;
		private System.Windows.Forms.TextBox textBoxGPRS2;
		private System.Windows.Forms.Label labelGPRS3;
		private System.Windows.Forms.TextBox textBoxGPRS3;
		private System.Windows.Forms.Label labelAPN;
		private System.Windows.Forms.TextBox textBoxAPN;
		private System.Windows.Forms.Label labelUSER;
		private System.Windows.Forms.TextBox textBoxUSER;
		private System.Windows.Forms.Label labelPASSWORD;
		private System.Windows.Forms.TextBox textBoxPASS;
		private System.Windows.Forms.Button buttonReadGPRSConfig;
		private System.Windows.Forms.Button buttonWriteGPRSConfig;
		private System.Windows.Forms.Label labelReadGPRS;
		private System.Windows.Forms.Button buttonStartGPRS;
		private System.Windows.Forms.Button buttonSendDataGPRS;
		private System.Windows.Forms.Label labelDataSent;
		private System.Windows.Forms.Label labelDataReceived;
		private System.Windows.Forms.TextBox textBoxDataReceivedGPRS;
		private System.Windows.Forms.Label labelLoggerData;
		private System.Windows.Forms.TextBox textBoxLoggerData;
		private System.Windows.Forms.Button buttonReadLogger;
		private System.Windows.Forms.Button buttonReadLastLogger;
		private System.Windows.Forms.Button buttonSaveLogger;
		private System.Windows.Forms.Button buttonPrintLogger;
		private System.Windows.Forms.Button buttonClearLogger;
		private System.Windows.Forms.Label labelProgressLogger;
		private System.Windows.Forms.ProgressBar progressBarLogger;
		private System.Windows.Forms.TabPage tabPageVOICE;
		private System.Windows.Forms.TabPage tabPageSMS;
		private System.Windows.Forms.TabPage tabPageINTERFACE;
		private System.Windows.Forms.TabPage tabPageGPRS;
		private System.Windows.Forms.TabPage tabPageLOGGER;
		private System.Windows.Forms.TabControl tabControl1;

		private DB.SounderConfig ConvConfig;
		private Edit editForm;
		public StartForm.SystemREC SystemInformation;
		private bool Started = false;
		private bool AllowWriteSMS = false;
		private bool AllowWriteInterface = false;
		private bool AllowWriteLogger = false;
		private bool AllowWriteGPRS = false;
		private bool BlockRead = false;
		private bool LoggerRunning = false;
		private bool ButtonsEnableFirstTime = true;
		private System.Diagnostics.Process helpfileP;
		private System.Threading.Thread thrdEngine;
		private System.IO.StreamReader fileToPrint;
		private System.Drawing.Font printFont;
	}
}
