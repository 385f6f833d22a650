/*
 * Detects the plugged USB HID device and drives the grid for the conventional audio configuration,
 * both on this form. UpdateUSB_DB does a light scan into a local DB. It calls LoadUSB_DB only when
 * the device count no longer matches the grid. LoadUSB_DB queries each device over the protocol,
 * rebuilds MainDB and refills the USB_Devices table. On the audio side, LoadConvInitDataToGrid
 * sets up the workspace folder, default items and rows, then hands off to UpdateConvUI,
 * FillConvDataGridRow and TotalConvCount. These share MainDB, ConvConfig and the Conv.AllowUpdates
 * flag, which is cleared while the code itself writes grid cells.
 */
using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using HidLibrary;

namespace BelnoFen
{
    public partial class StartForm : System.Windows.Forms.Form
    {
        #region USB_Devices

        /// <summary>
        /// Builds a throwaway DB from the current HID enumeration, only to check device counts and
        /// show warnings. It then either rebuilds everything through LoadUSB_DB, when the count
        /// differs from the grid's row count, or only copies each MainDB device's DeviceCheck into
        /// column 6 of the row whose column 5 holds the same path.
        /// </summary>
        private void UpdateUSB_DB()
        {
            // timer1 stays off while the scan runs and is switched back on as the last step of the
            // method.
            timer1.Enabled = false;
            // UsbDevices is local and discarded at the end. MainDB remains the list the grid and
            // the rest of the form use.
            DB UsbDevices = new DB();
            DataGridViewCellStyle alt = new DataGridViewCellStyle();

            alt.BackColor = Color.FromArgb(237, 243, 254);
            dataGridViewPlugged.AlternatingRowsDefaultCellStyle = alt;

            //Using HIDLIBRARY, connect to USB devices plugged into the PC.
            usbMainInterface.Connect();
            // The same 1024-byte buffer is handed to every USBDevice built here. Nothing in this
            // method writes into it first.
            byte[] a = new byte[1024];
            // cont goes up only for devices actually added to UsbDevices, so it counts accepted
            // entries rather than positions in HidDeviceList.
            short cont = 0;

            foreach (HidDevice hd in usbMainInterface.HidDeviceList)
            {
                // set flags a path already present in UsbDevices. Because UsbDevices starts empty
                // in each call, this only catches a path repeated within the same enumeration.
                bool set = false;
                for (int i = 0; i < UsbDevices.PluggedDevices.Length; i++)
                {
                    if (hd.DevicePath.Equals(UsbDevices.PluggedDevices[i].USBPath))
                        set = true;
                }
                if (!set)
                {
                    bool check = false;
                    UsbDevices.AddDeviceUSB(new DB.USBDevice(check, hd.DevicePath, hd.Attributes.VendorHexId, hd.Attributes.ProductHexId, "0", ref a, a.Length, cont, programData));

                    // Both tests read entry 0, the first device in the list, not the one just
                    // added. Example: the first device has UID "14" and a second is added, so
                    // Length is 2. The first test fails because the UID is "14", and the else-if
                    // shows ConnectOnlyOne and clears the list. If the first entry's UID is
                    // something else and Length is 2, WrongDevice is shown instead. A lone
                    // unlisted device with Length 1 passes silently.
                    if (UsbDevices.PluggedDevices[0].DeviceUID != "14" &&
                        UsbDevices.PluggedDevices[0].DeviceUID != "15" &&
                        UsbDevices.PluggedDevices.Length != 1)
                    {
                        MessageBox.Show(m_ResourceManager.GetString("WrongDevice"));
                        // After clearing, the next device added becomes entry 0 again, so index 0
                        // is always valid at the next check.
                        UsbDevices.ClearDeviceUSBList();
                    }
                    else if (UsbDevices.PluggedDevices[0].DeviceUID == "14" ||
                             UsbDevices.PluggedDevices[0].DeviceUID == "15")
                    {
                        if (UsbDevices.PluggedDevices.Length != 1)
                        {
                            MessageBox.Show(m_ResourceManager.GetString("ConnectOnlyOne"));
                            UsbDevices.ClearDeviceUSBList();
                        }
                    }
                    cont++;
                }
            }
            // With nothing plugged, PassValidated is reset and MainDB is emptied, so no previously
            // validated device survives the unplug.
            if (UsbDevices.PluggedDevices.Length == 0)
            {
                PassValidated = false;
                MainDB.ClearDeviceUSBList();
            }

            // Compares the local scan's count with the grid, not with MainDB. A plug or unplug
            // changes the count and forces a full reload.
            if (UsbDevices.PluggedDevices.Length != dataGridViewPlugged.Rows.Count)
            {
                LoadUSB_DB();
            }
            else
            {
                // Same count: only the check column is refreshed. Rows are matched to MainDB
                // devices by the path shown in column 5.
                for (int i = 0; i < dataGridViewPlugged.Rows.Count; i++)
                {
                    foreach (DB.USBDevice USBDevice in MainDB.PluggedDevices)
                    {
                        if (USBDevice.USBPath.Equals(dataGridViewPlugged.Rows[i].Cells[5].EditedFormattedValue))
                            dataGridViewPlugged.Rows[i].Cells[6].Value = USBDevice.DeviceCheck;
                    }
                }
            }

            timer1.Enabled = true;
        }

        /// <summary>
        /// Rebuilds MainDB from the HID devices and refills the USB_Devices table. It does nothing
        /// beyond hiding row headers until Started is true. At most one device is accepted: the
        /// first one whose UID is "14" or "15" while MainDB is still empty. Any later device only
        /// produces a ConnectOnlyOne message.
        /// </summary>
        private void LoadUSB_DB()
        {
            // info is shared by all devices in the loop. Each device's protocol reply lands here
            // before it is passed to the USBDevice constructor.
            byte[] info = new byte[1024];

            dataGridViewPlugged.RowHeadersVisible = false;
            if(!Started)
                return;

            usbMainInterface.Connect();
            // MainDB is emptied before the loop, so it reflects only this enumeration.
            MainDB.ClearDeviceUSBList();
            // cont1 rises for every enumerated device, skipped ones included. It therefore equals
            // the device's position in HidDeviceList and is what the protocol calls and the
            // USBDevice constructor receive.
            short cont1 = 0;

            //Getting all the hid devices connected
            foreach (HidDevice hid in usbMainInterface.HidDeviceList)
            {
                byte count = 0;
                bool set = false;

                // Every pass compares with entry 0 of MainDB, so only the first stored device's
                // path can set set.
                for (int i = 0; i < MainDB.PluggedDevices.Length; i++)
                {
                    if (hid.DevicePath.Equals(MainDB.PluggedDevices[0].USBPath))
                        set = true;
                }
                if (!set)
                {
                    byte[] ext_buffer = new byte[64];
                    byte[] int_buffer = new byte[64];
                    byte ext_length = 0, int_length = 0;
                    // check defaults to true for a device with no existing grid row. A matching
                    // row replaces it with the user's current checkbox value.
                    bool check = true;

                    //"Priming the pump"
                    usbMainInterface.QUANOMEXProtocol_SendDummy(ext_length, ref ext_buffer, int_length, ref int_buffer, cont1);

                    // A successful GetID selects the structured query with the four field codes.
                    // Otherwise the code falls back to Transmitt. Both branches then carry over
                    // the checkbox and apply the same acceptance rules.
                    if (usbMainInterface.QUANOMEXProtocol_GetID(ext_length, ref ext_buffer, int_length, ref int_buffer, cont1))
                    {
                        // Four single-byte field codes, passed by ref together with their count to
                        // GetDataStruct.
                        byte[] myfields = { System.Convert.ToByte('G'), System.Convert.ToByte('C'), System.Convert.ToByte('F'), System.Convert.ToByte('G') };
                        ext_buffer[2] = 0;
                        int_buffer[2] = 0;
                        string Output = System.Text.Encoding.UTF8.GetString(ext_buffer, 0, ext_length);
                        string Output2 = System.Text.Encoding.UTF8.GetString(int_buffer, 0, int_length);

                        // len starts at info's full capacity, 1024, and is passed by ref.
                        int len = info.Length;
                        usbMainInterface.QUANOMEXProtocol_GetDataStruct(ref info, ref len, ref myfields, myfields.Length, 0, 0, cont1);

                        // Keeps the user's tick across reloads by reading column 6 of the row
                        // whose column 5 shows this device's path.
                        for (int i = 0; i < dataGridViewPlugged.Rows.Count; i++)
                        {
                            if (hid.DevicePath.Equals(dataGridViewPlugged.Rows[i].Cells[5].EditedFormattedValue))
                                check = (bool)dataGridViewPlugged.Rows[i].Cells[6].EditedFormattedValue;
                        }

                        // MydB exists only to read the DeviceUID of a USBDevice built from info.
                        // The device is then built a second time for MainDB.
                        DB MydB = new DB();
                        MydB.ClearDeviceUSBList();
                        MydB.AddDeviceUSB(new DB.USBDevice(check, hid.DevicePath, hid.Attributes.VendorHexId, hid.Attributes.ProductHexId, "0", ref info, info.Length, cont1, programData));

                        // Acceptance rule: MainDB must still be empty and the UID must be "14" or
                        // "15". A wrong UID gives WrongDevice. Any device arriving after one was
                        // accepted gives ConnectOnlyOne.
                        if (MainDB.PluggedDevices.Length == 0)
                        {
                            if (MydB.PluggedDevices[0].DeviceUID == "14" ||
                                MydB.PluggedDevices[0].DeviceUID == "15")
                            {
                                MainDB.AddDeviceUSB(new DB.USBDevice(check, hid.DevicePath, hid.Attributes.VendorHexId, hid.Attributes.ProductHexId, "0", ref info, info.Length, cont1, programData));
                            }
                            else
                            {
                                MessageBox.Show(m_ResourceManager.GetString("WrongDevice"));
                            }
                        }
                        else
                        {
                            MessageBox.Show(m_ResourceManager.GetString("ConnectOnlyOne"));
                        }
                    }
                    else
                    {
                        // Fallback query when GetID fails. info and count are passed by ref, and
                        // the result is handled exactly like the structured branch.
                        usbMainInterface.Transmitt(0, ref count, ref info, info.Length, cont1);

                        for (int i = 0; i < dataGridViewPlugged.Rows.Count; i++)
                        {
                            if (hid.DevicePath.Equals(dataGridViewPlugged.Rows[i].Cells[5].EditedFormattedValue))
                                check = (bool)dataGridViewPlugged.Rows[i].Cells[6].EditedFormattedValue;
                        }

                        DB MydB = new DB();
                        MydB.ClearDeviceUSBList();
                        MydB.AddDeviceUSB(new DB.USBDevice(check, hid.DevicePath, hid.Attributes.VendorHexId, hid.Attributes.ProductHexId, "0", ref info, info.Length, cont1, programData));

                        if (MainDB.PluggedDevices.Length == 0)
                        {
                            if (MydB.PluggedDevices[0].DeviceUID == "14" ||
                                MydB.PluggedDevices[0].DeviceUID == "15")
                            {
                                MainDB.AddDeviceUSB(new DB.USBDevice(check, hid.DevicePath, hid.Attributes.VendorHexId, hid.Attributes.ProductHexId, "0", ref info, info.Length, cont1, programData));
                            }
                            else
                            {
                                MessageBox.Show(m_ResourceManager.GetString("WrongDevice"));
                            }
                        }
                        else
                        {
                            MessageBox.Show(m_ResourceManager.GetString("ConnectOnlyOne"));
                        }
                    }
                }
                cont1++;
            }

            if (usbMainInterface.HidDeviceList.Length == 0)
            {
                MainDB.ClearDeviceUSBList();
            }

            // plain starts as a copy of the grid's current default style, so only the foreground
            // colour changes when the first device's UID is not "14" or "15".
            DataGridViewCellStyle plain = new DataGridViewCellStyle(dataGridViewPlugged.DefaultCellStyle);
            DataGridViewCellStyle alt = new DataGridViewCellStyle();

            alt.BackColor = Color.FromArgb(237, 243, 254);
            if (MainDB.PluggedDevices.Length > 0)
            {
                if (MainDB.PluggedDevices[0].DeviceUID != "15" && MainDB.PluggedDevices[0].DeviceUID != "14")
                {
                    plain.ForeColor = Color.Red;
                    MessageBox.Show(m_ResourceManager.GetString("DeviceNot"));
                }
            }
            dataGridViewPlugged.AlternatingRowsDefaultCellStyle = alt;
            dataGridViewPlugged.DefaultCellStyle = plain;


            // The table is rebuilt from MainDB. The display name comes from the resource key
            // "UID_" plus the UID. DeviceTotalAudio is parsed with Int64.Parse and formatted by
            // GetLengthString. A parse failure or any other exception while adding a row silently
            // drops that device from the table.
            uSBDeviceListDataSet.USB_Devices.Clear();
            foreach (DB.USBDevice USBDevice in MainDB.PluggedDevices)
            {
                try
                {
                    uSBDeviceListDataSet.USB_Devices.AddUSB_DevicesRow(USBDevice.USBVID, USBDevice.USBPID, USBDevice.USBPath, USBDevice.USBDeviceID, USBDevice.DeviceCheck, m_ResourceManager.GetString("UID_" + USBDevice.DeviceUID), USBDevice.DeviceUID, USBDevice.DeviceVersion, USBDevice.DeviceNFiles, GetLengthString(Int64.Parse(USBDevice.DeviceTotalAudio)));
                }
                catch
                {
                }
            }

            dataGridViewPlugged.RowHeadersVisible = false;
            // AcceptChanges marks the freshly added rows as unchanged, so the table holds no
            // pending edits after a reload.
            uSBDeviceListDataSet.AcceptChanges();
        }
        #endregion

        #region Conventional_Data

        /// <summary>
        /// Derives a sibling folder from the workspace file name. Example: WorkspacePath
        /// D:\proj\site.abc gives file.Name "site.abc", and dropping the last 4 characters gives
        /// "site". The folder D:\proj\_site gets ConventionalConfig\System created under it, and
        /// ConvWorkplacePath becomes D:\proj\_site\ConventionalConfig\System\. A file name shorter
        /// than 4 characters makes Remove throw.
        /// </summary>
        public void LoadConvInitDataToGrid()
        {
            FileInfo file = new FileInfo(MainDB.WorkspacePath);
            DirectoryInfo dir = new DirectoryInfo(file.DirectoryName + "\\_" + file.Name.Remove((file.Name.Length - 4)));
            dir.CreateSubdirectory("ConventionalConfig" + "\\" + "System");
            Conv.ConvWorkplacePath = file.DirectoryName + "\\_" + file.Name.Remove((file.Name.Length - 4)) + "\\" + "ConventionalConfig" + "\\" + "System" + "\\";

            Conv.CheckedDevices = -1;

            DB.SounderConfig.SoundItem soundFile;
            foreach (DB.SounderConfig config in MainDB.ConvLanguages)
            {
                // Any language config with fewer than 11 files gets all 11 default items appended,
                // not just the missing ones. A config holding 3 files ends with 14.
                if (config.Files.Length < 11)
                {
                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vStartup"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vInputs"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vOutputs"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vFire"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vFault"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vConfirmation"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vIO1"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vIO2"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vIO3"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vON"));
                    config.AddSoundFile(soundFile);

                    soundFile = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("vOFF"));
                    config.AddSoundFile(soundFile);
                }
            }

            // Rows are built from ConvConfig, the current configuration, one per item.
            DB.SounderConfig.SoundItem[] Addfiles = ConvConfig.Files;

            uSBDeviceListDataSet_Conv.ConvDataGridTable.Clear();
            for (int i = 0; i < Addfiles.Length; i++)
            {
                try
                {
                    // The name suffix is the table's row count before the add, so the rows read
                    // DefaultAudio 0, 1, 2 and so on. These names are overwritten by UpdateConvUI
                    // and FillConvDataGridRow.
                    uSBDeviceListDataSet_Conv.ConvDataGridTable.AddConvDataGridTableRow(m_ResourceManager.GetString("DefaultAudio") + " " + uSBDeviceListDataSet_Conv.ConvDataGridTable.Count.ToString(), "", "", true, true, "");
                }
                catch
                {
                    // On a failed add, the item's FileType is set to "Generic_" and the same add
                    // is tried once more. A second failure propagates out of the method.
                    Addfiles[i].FileType = "Generic_";
                    uSBDeviceListDataSet_Conv.ConvDataGridTable.AddConvDataGridTableRow(m_ResourceManager.GetString("DefaultAudio") + " " + uSBDeviceListDataSet_Conv.ConvDataGridTable.Count.ToString(), "", "", true, true, "");
                }
            }

            // UpdateConvUI restores AllowUpdates to its previous value. The next line then turns
            // it off, and FillConvDataGridRow restores whatever it found, so AllowUpdates is still
            // false when this method returns.
            UpdateConvUI();
            Conv.AllowUpdates = false;

            for (int i = 0; i < Addfiles.Length; i++)
            {
                FillConvDataGridRow(Addfiles[i], i);
            }

            TotalConvCount();
        }

        /// <summary>
        /// Relabels the conventional grid from the resource manager: headers, tooltips, the Repeat
        /// choices, event names, play icons and menu texts. It also positions the capacity-bar
        /// marks. AllowUpdates is off during the work and turned back on only if it was on before.
        /// With an empty grid, only EndEdit runs. Otherwise the grid needs at least 11 rows,
        /// because rows 0 to 10 of column 0 are written.
        /// </summary>
        public void UpdateConvUI()
        {
            bool aux = Conv.AllowUpdates;
            Conv.AllowUpdates = false;
            // Commits any open cell edit first, so EditedFormattedValue and Value agree before the
            // cells are rewritten.
            dataGridViewConv.EndEdit();

            if (dataGridViewConv.Rows.Count != 0)
            {
                dataGridViewConv.Columns[2].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttImportFile");
                dataGridViewConv.Columns[3].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEditAudio");
                dataGridViewConv.Columns[5].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttPlayTone");
                dataGridViewConv.Columns[6].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttRepeatAudio");
                dataGridViewConv.Columns[7].CellTemplate.ToolTipText = m_ResourceManager.GetString("ttEncode");


                DataGridViewTextBoxColumn headerType = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[0];
                headerType.HeaderText = m_ResourceManager.GetString("Type");

                headerType = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[1];
                headerType.HeaderText = m_ResourceManager.GetString("File");
                // Row 0's File cell shows the localized DEFAULT text when the first item's path is
                // the literal "DEFAULT". FillConvDataGridRow never writes the File cell for that
                // marker, so this text stays.
                DataGridViewTextBoxCell cellType = (DataGridViewTextBoxCell)dataGridViewConv.Rows[0].Cells[1];
                if (ConvConfig.Files.Length > 0)
                {
                    if (ConvConfig.Files[0].inputFilePath.Equals("DEFAULT"))
                    {
                        cellType.Value = m_ResourceManager.GetString("DEFAULT");
                    }
                }

                DataGridViewImageColumn imageType = (DataGridViewImageColumn)dataGridViewConv.Columns[2];
                imageType.HeaderText = m_ResourceManager.GetString("Search");

                imageType = (DataGridViewImageColumn)dataGridViewConv.Columns[3];
                imageType.HeaderText = m_ResourceManager.GetString("Record");

                headerType = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[4];
                headerType.HeaderText = m_ResourceManager.GetString("Time");

                DataGridViewCheckBoxColumn pt = (DataGridViewCheckBoxColumn)dataGridViewConv.Columns[5];
                pt.HeaderText = m_ResourceManager.GetString("Playtone");

                DataGridViewComboBoxColumn words = (DataGridViewComboBoxColumn)dataGridViewConv.Columns[6];
                words.HeaderText = m_ResourceManager.GetString("Repeat");
                // Each Repeat combo's selection is kept by position across a rebuild of its items.
                // The index is taken from the old items before they are cleared, so a language
                // change still finds the old localized Infinite entry. Positions line up with
                // SoundItem.Repeat: index 2 is item "3", and AuxiliaryConvPlay plays that item
                // Repeat+1 = 3 times.
                int index = -1;
                for (int i = 0; i < dataGridViewConv.Rows.Count; i++)
                {
                    DataGridViewComboBoxCell txt = (DataGridViewComboBoxCell)dataGridViewConv.Rows[i].Cells[(Int32)AudioFilesListViewColumns.Repeat];
                    index = -1;
                    if (txt.Value != null)
                        index = txt.Items.IndexOf( txt.EditedFormattedValue);
                    txt.Value = null;
                    txt.Items.Clear();
                    txt.Items.Add("1");
                    txt.Items.Add("2");
                    txt.Items.Add("3");
                    txt.Items.Add(m_ResourceManager.GetString("Infinite"));
                    // With no previous selection, every row, whatever its position, starts on the
                    // first item "1".
                    if (index == -1)
                    {
                        switch (i)
                        {
                            case 0:
                                txt.Value = txt.Items[0]; break;
                            case 1:
                                txt.Value = txt.Items[0]; break;
                            case 2:
                                txt.Value = txt.Items[0]; break;
                            default:
                                txt.Value = txt.Items[0]; break;
                        }
                    }
                    else
                        txt.Value = txt.Items[index];
                }

                // The marks are placed from the bar's geometry minus a 5-pixel correction.
                // Example: a bar with Left 20 and Width 400 puts the first mark at 20 + 50 - 5 =
                // 65 and the second at 20 + 400 - 5 = 415. Each caption sits a third of its own
                // width left of its mark.
                Int32 iCorrection = 5;
                labelConvMark500.Left = progressBarConvCapacity.Left + (progressBarConvCapacity.Size.Width / 8) - iCorrection;
                labelConv500.Left = labelConvMark500.Left - (labelConv500.Size.Width / 3);

                labelConvMark4M.Left = progressBarConvCapacity.Left + progressBarConvCapacity.Size.Width - iCorrection;
                labelConv4M.Left = labelConvMark4M.Left - (labelConv4M.Size.Width / 3);

                pt = (DataGridViewCheckBoxColumn)dataGridViewConv.Columns[7];
                pt.HeaderText = m_ResourceManager.GetString("Encoded");

                headerType = (DataGridViewTextBoxColumn)dataGridViewConv.Columns[8];
                headerType.HeaderText = m_ResourceManager.GetString("Total");

                DataGridViewImageColumn imagePlay = (DataGridViewImageColumn)dataGridViewConv.Columns[9];
                imagePlay.HeaderText = m_ResourceManager.GetString("Play");
                Image play = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("BelnoFen.Resources.playDataGrid.png"));
                // A null NullValue on the Play column stops the grid from drawing its default
                // image in cells whose value is null.
                imagePlay.DefaultCellStyle.NullValue = null;

                // The loop stops one short of Rows.Count, so the last row gets no play icon and
                // keeps its Search and Record images.
                for (int i = 0; i < dataGridViewConv.Rows.Count - 1; i++)
                {
                    ((DataGridViewImageCell)dataGridViewConv.Rows[i].Cells[9]).Value = play;
                    ((DataGridViewImageCell)dataGridViewConv.Rows[i].Cells[2]).Value = null;
                    ((DataGridViewImageCell)dataGridViewConv.Rows[i].Cells[3]).Value = null;
                }

                imagePlay = (DataGridViewImageColumn)dataGridViewConv.Columns[3];

                buttonLoadConv.Text = m_ResourceManager.GetString("ButtonLoad");

                // The 11 event names overwrite column 0 of rows 0 to 10 in the same order as the
                // default items added by LoadConvInitDataToGrid.
                dataGridViewConv[0, 0].Value = m_ResourceManager.GetString("vStartup");
                dataGridViewConv[0, 1].Value = m_ResourceManager.GetString("vInputs");
                dataGridViewConv[0, 2].Value = m_ResourceManager.GetString("vOutputs");
                dataGridViewConv[0, 3].Value = m_ResourceManager.GetString("vFire");
                dataGridViewConv[0, 4].Value = m_ResourceManager.GetString("vFault");
                dataGridViewConv[0, 5].Value = m_ResourceManager.GetString("vConfirmation");
                dataGridViewConv[0, 6].Value = m_ResourceManager.GetString("vIO1");
                dataGridViewConv[0, 7].Value = m_ResourceManager.GetString("vIO2");
                dataGridViewConv[0, 8].Value = m_ResourceManager.GetString("vIO3");
                dataGridViewConv[0, 9].Value = m_ResourceManager.GetString("vON");
                dataGridViewConv[0, 10].Value = m_ResourceManager.GetString("vOFF");

                toolStripMenuDelete.Text = m_ResourceManager.GetString("tsDelete");
                toolStripMenuEdit.Text = m_ResourceManager.GetString("tsEdit");
                toolStripMenuPlay.Text = m_ResourceManager.GetString("tsPlay");
                addToolStripMenuItem.Text = m_ResourceManager.GetString("tsAdd");
                toolStripMenuItemAddDelete.Text = m_ResourceManager.GetString("tsDelete");
                toolStripMenuItemAddEdit.Text = m_ResourceManager.GetString("tsEdit");
                toolStripMenuItemAddPlay.Text = m_ResourceManager.GetString("tsPlay");
                clearToolStripMenuItem.Text = m_ResourceManager.GetString("tsClear");
                clearAllToolStripMenuItem.Text = m_ResourceManager.GetString("tsClearAll");
                renameToolStripMenuItem.Text = m_ResourceManager.GetString("tsRename");
                labelCapConv.Text = m_ResourceManager.GetString("UsedSpace");
                labelConfigConv.Text = m_ResourceManager.GetString("labelConfig");
            }
            if (aux) Conv.AllowUpdates = true;
        }

        /// <summary>
        /// Sums sizes over every language config, counting the encoded size for encoded items and
        /// the input size otherwise. TotalLength always uses input sizes. Both totals are stored in
        /// every config. It then shows usage against ConvConfig.MinMemSize and returns false when
        /// usage exceeds 100 percent. MinMemSize must be non-zero, because the percentage is a long
        /// division.
        /// </summary>
        private bool TotalConvCount()
        {
            Int64 TotalSize = 0, TotalLength = 0;

            foreach (DB.SounderConfig config in MainDB.ConvLanguages)
            {
                for (int i = 0; i < config.Files.Length; i++)
                {
                    if (config.Files[i].Encoded)
                        TotalSize += config.Files[i].encodedFileSize;
                    else
                        TotalSize += config.Files[i].inputFileSize;
                    TotalLength += config.Files[i].inputFileSize;
                }
            }

            foreach (DB.SounderConfig config in MainDB.ConvLanguages)
            {
                config.TotalSize = TotalSize;
                config.TotalLength = TotalLength;
            }

            // The marks and their captions are shown only when the minimum memory size reaches
            // Constants.MaximumMemorySizeValue.
            if (ConvConfig.MinMemSize < Constants.MaximumMemorySizeValue)
            {
                labelConvMark500.Hide();
                labelConv500.Hide();
                labelConvMark4M.Hide();
                labelConv4M.Hide();
            }
            else
            {
                labelConvMark500.Show();
                labelConv500.Show();
                labelConvMark4M.Show();
                labelConv4M.Show();
            }
            // The first caption turns orange once TotalSize passes 500,000 bytes.
            if (ConvConfig.TotalSize > (Int64)(0.5 * Math.Pow(10, 6)))
            {
                labelConv500.ForeColor = System.Drawing.Color.Orange;
            }
            else
            {
                labelConv500.ForeColor = System.Drawing.Color.Black;
            }
            // Integer percentage, truncated. Example: TotalSize 1,700,000 with MinMemSize
            // 2,000,000 gives 85, which shows orange because red needs more than 85. 1,999,999
            // bytes gives 99.
            int MemoryPercentage = (int)((ConvConfig.TotalSize * 100) / ConvConfig.MinMemSize);

            if (MemoryPercentage <= 100)
            {
                progressBarConvCapacity.Value = MemoryPercentage;
                if (progressBarConvCapacity.Value > 85)
                    labelConvPercent.ForeColor = Color.Red;
                else if (progressBarConvCapacity.Value > 75)
                    labelConvPercent.ForeColor = Color.Orange;
                else
                    labelConvPercent.ForeColor = Color.Black;
                labelConvPercent.Text = GetSizeString(ConvConfig.TotalSize) + " - " + GetLengthString(ConvConfig.TotalLength) + " - " + progressBarConvCapacity.Value + "%";
                return true;
            }
            else
            {
                // Over capacity, the bar is clamped to 100, since a ProgressBar with the default
                // maximum rejects larger values, and the text shows 100% in red.
                progressBarConvCapacity.Value = 100;
                labelConvPercent.ForeColor = Color.Red;
                labelConvPercent.Text = GetSizeString(ConvConfig.TotalSize) + " - " + GetLengthString(ConvConfig.TotalLength) + " - " + progressBarConvCapacity.Value + "%";
                return false;
            }
        }

        /// <summary>
        /// Picks a number for a new item's name: the smallest i from 1 that no row from 1 to
        /// Count-1 contains in column 0. Contains is a substring test, so a row named "... 12"
        /// blocks both 1 and 2. If every i is blocked, i ends at the table's Count. The item is
        /// added to ConvConfig, the grid is reloaded through Conventional_Load, and the method
        /// always returns true.
        /// </summary>
        private bool AddConvRow()
        {
            int i;
            bool ret = false;

            for (i = 1; i < uSBDeviceListDataSet_Conv.ConvDataGridTable.Count; i++)
            {
                for (int e = 1; e < uSBDeviceListDataSet_Conv.ConvDataGridTable.Count; e++)
                {
                    // ret ends true only when the inner loop finishes without a hit, because any
                    // row containing i resets it to false and breaks. With one row or none, the
                    // inner loop never runs and i runs on to Count.
                    if (!((string)dataGridViewConv[0, e].Value).Contains(i.ToString()))
                        ret = true;
                    else
                    {
                        ret = false;
                        break;
                    }
                }
                if (ret)
                    break;
            }

            DB.SounderConfig.SoundItem voice = new DB.SounderConfig.SoundItem(m_ResourceManager.GetString("DefaultAudio") + " " + i.ToString());

            ConvConfig.AddSoundFile(voice);

            Conventional_Load();

            return true;
        }

        /// <summary>
        /// Clears the file of the row holding the current cell, then redraws the row at index. With
        /// a single language, an index that points past the rows or at the new-row placeholder
        /// returns without change. Any exception during the clear is swallowed.
        /// </summary>
        private void CleanConvRow(int index)
        {
            if (!dataGridViewConv.AllowUserToAddRows)
            {
                if (MainDB.nLanguage == 1)
                {
                    if (index == dataGridViewConv.Rows.Count)
                        return;
                }
            }
            else
            {
                if (MainDB.nLanguage == 1)
                {
                    if (index == dataGridViewConv.Rows.Count - 1)
                        return;
                }
            }
            try
            {
                ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath = "";
                dataGridViewConv[1, dataGridViewConv.CurrentCell.RowIndex].Value = "";
                // Index -1 keeps UpdateConvFile from redrawing. The next line redraws the row at
                // index itself.
                UpdateConvFile(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], -1);
                FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], index);
                UpdateConvUI();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both branches do the same thing. Deleting only clears the item's file, the item stays in
        /// ConvConfig.Files, and the method always returns true.
        /// </summary>
        private bool DeletedConvRow(int index)
        {
            if (MainDB.nLanguage == 1)
            {
                CleanConvRow(index);
            }
            else
            {
                CleanConvRow(index);
            }
            return true;
        }

        /// <summary>
        /// Refreshes one item's sizes and companion paths from disk. All paths are stored relative
        /// to ConvWorkplacePath. A missing or invalid input file cleans the item. For a valid
        /// input, a missing encoded file is regenerated when Encoded is set and cleared otherwise.
        /// A missing or invalid decoded file then clears both companions, even one just produced.
        /// Index -1 skips the grid redraw.
        /// </summary>
        public void UpdateConvFile(DB.SounderConfig.SoundItem AudioFile, int Index)
        {
            if (FileExists(Conv.ConvWorkplacePath + AudioFile.inputFilePath))
            {
                if (ValidWavFile(Conv.ConvWorkplacePath + AudioFile.inputFilePath, false))
                {
                    AudioFile.inputFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.inputFilePath);
                    AudioDecoder.getFilesPath(Conv.ConvWorkplacePath + AudioFile.inputFilePath, ref AudioFile.encodedFilePath, ref AudioFile.decodedFilePath);

                    if (!AudioFile.encodedFilePath.Equals(""))
                        AudioFile.encodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioFile.encodedFilePath);

                    if (!AudioFile.decodedFilePath.Equals(""))
                        AudioFile.decodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioFile.decodedFilePath);

                    if (!FileExists(Conv.ConvWorkplacePath + AudioFile.encodedFilePath))
                    {
                        if (AudioFile.Encoded)
                        {
                            // Playback is stopped before encoding unless everything is already
                            // stopped.
                            if (!MainPlayer.isStopAll) MainPlayer.stopAll();

                            AudioDecoder.UpdateNormalization(Conv.ConvWorkplacePath + AudioFile.inputFilePath);
                            // Removing the last 7 characters turns ...\ConventionalConfig\System\
                            // into ...\ConventionalConfig\, so the encoder gets the input path
                            // under ConventionalConfig rather than under System.
                            AudioDecoder.EncodeFile(Conv.ConvWorkplacePath.Remove(Conv.ConvWorkplacePath.Length - "\\System".Length) + AudioFile.inputFilePath);

                            AudioFile.encodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioDecoder.encodedFilePath);

                            AudioFile.encodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.encodedFilePath);

                            AudioFile.decodedFilePath = getRelativePath(Conv.ConvWorkplacePath, AudioDecoder.decodedFilePath);

                            AudioFile.decodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.decodedFilePath);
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
                    {
                        AudioFile.encodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.encodedFilePath);
                    }

                    // Decoded and encoded files are kept only as a pair. Without a valid decoded
                    // file, the encoded path and size are reset as well.
                    if (FileExists(Conv.ConvWorkplacePath + AudioFile.decodedFilePath) && ValidWavFile(Conv.ConvWorkplacePath + AudioFile.decodedFilePath, false))
                    {
                        AudioFile.decodedFileSize = GetFileSize(Conv.ConvWorkplacePath + AudioFile.decodedFilePath);
                    }
                    else
                    {
                        AudioFile.decodedFilePath = "";
                        AudioFile.decodedFileSize = 0;
                        AudioFile.encodedFilePath = "";
                        AudioFile.encodedFileSize = 0;
                    }
                    if (Index != -1)
                        FillConvDataGridRow(AudioFile, Index);
                }
                else
                {
                    AudioFile.Clean();
                }
            }
            else
            {
                AudioFile.Clean();
            }
        }

        /// <summary>
        /// Writes one item into grid row Index. It does nothing on an empty grid, and it restores
        /// AllowUpdates to its previous value at the end. The File cell is left alone for the
        /// "DEFAULT" marker. Duration comes from the input size through GetLengthString. Repeat
        /// must be a valid index into the row's combo items, 0 to 3 after UpdateConvUI, or the
        /// lookup throws.
        /// </summary>
        private void FillConvDataGridRow(DB.SounderConfig.SoundItem AudioFile, int Index)
        {
            if (dataGridViewConv.RowCount == 0)
                return;
            bool oldAllowUpdates = Conv.AllowUpdates;
            Conv.AllowUpdates = false; // the grid raises CellValueChanged for the values set here
            dataGridViewConv[(int)AudioFilesListViewColumns.Type, Index].Value = AudioFile.FileType;
            if (!AudioFile.inputFilePath.Equals("DEFAULT"))
            {
                dataGridViewConv[(int)AudioFilesListViewColumns.File, Index].Value = AudioFile.inputFilePath;
            }
            dataGridViewConv[(int)AudioFilesListViewColumns.Duration, Index].Value = GetLengthString(AudioFile.inputFileSize);
            DataGridViewComboBoxCell cbox;
            if (!AudioFile.inputFilePath.Equals(""))
            {
                dataGridViewConv[(int)AudioFilesListViewColumns.PlayTone, Index].Value = AudioFile.PlayTone;

                cbox = (DataGridViewComboBoxCell)dataGridViewConv.Rows[Index].Cells[(int)AudioFilesListViewColumns.Repeat];
                cbox.Value = cbox.Items[AudioFile.Repeat];

                dataGridViewConv[(int)AudioFilesListViewColumns.Encoded, Index].Value = AudioFile.Encoded;
                // The Total column shows the encoded size for encoded items and the input size
                // otherwise, matching what TotalConvCount adds up.
                if (AudioFile.Encoded)
                    dataGridViewConv[(int)AudioFilesListViewColumns.sTotal, Index].Value = GetSizeString(AudioFile.encodedFileSize);
                else
                {
                    AudioFile.Encoded = false;
                    dataGridViewConv[(int)AudioFilesListViewColumns.sTotal, Index].Value = GetSizeString(AudioFile.inputFileSize);
                }
            }
            else
            {
                // An item with no file shows unticked PlayTone and Encoded cells. A failure
                // writing these cells closes the form.
                try
                {
                    dataGridViewConv[(int)AudioFilesListViewColumns.PlayTone, Index].Value = false;
                    dataGridViewConv[(int)AudioFilesListViewColumns.Encoded, Index].Value = false;
                    dataGridViewConv[(int)AudioFilesListViewColumns.sTotal, Index].Value = GetSizeString(AudioFile.inputFileSize);
                }
                catch
                {
                    this.Close();
                }
            }

            DataGridViewCellStyle alt = new DataGridViewCellStyle();
            dataGridViewConv.AlternatingRowsDefaultCellStyle = alt;
            alt.BackColor = Color.FromArgb(237, 243, 254);
            Conv.AllowUpdates = oldAllowUpdates;
        }

        /// <summary>
        /// Puts the play icon back on a row after playback stops. The keycode must start with
        /// SINGLEBUTTON followed by the row number, so "SINGLEBUTTON3" restores row 3. A
        /// non-numeric suffix makes Convert.ToInt32 throw.
        /// </summary>
        private void ReplaceConvStringPlay(string keycode)
        {
            if (keycode.Contains("SINGLEBUTTON"))
            {
                keycode = keycode.Remove(0, "SINGLEBUTTON".Length);
                Int32 numFile = Convert.ToInt32(keycode);

                Image Noplay = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("BelnoFen.Resources.playDataGrid.png"));
                ((DataGridViewImageCell)dataGridViewConv.Rows[numFile].Cells[(int)AudioFilesListViewColumns.Test]).Value = Noplay;
            }
        }

        /// <summary>
        /// Registers funcStop under KEYCODE, then plays item i Repeat+1 times. When PlayTone is
        /// set, the input file of item 0 plays before each repetition. Example: Repeat 1 with
        /// PlayTone gives tone, file, tone, file. Encoded items play their decoded file. Setting
        /// isStopAll ends the loop after the current wait.
        /// </summary>
        private void AuxiliaryConvPlay(DB.SounderConfig.SoundItem[] Addfiles, int i, string KEYCODE, Player.StoppedFile funcStop)
        {
            MainPlayer.AddStopFunc(funcStop, KEYCODE);
            for (int repeat = 0; repeat < Addfiles[i].Repeat + 1; repeat++)
            {
                MainPlayer.closePlay();

                //////If PLay Tone...
                if (Addfiles[i].PlayTone)
                {
                    MainPlayer.play(Conv.ConvWorkplacePath + Addfiles[0].inputFilePath);
                    // Waits until the player leaves the "playing" state. DoEvents keeps the form
                    // processing messages meanwhile, so a stop request can set isStopAll.
                    while (MainPlayer.getStatus().Equals("playing") && !MainPlayer.isStopAll)
                        Application.DoEvents();
                    if (MainPlayer.isStopAll)
                        break;
                }

                MainPlayer.closePlay();
                if (Addfiles[i].Encoded)
                    MainPlayer.play(Conv.ConvWorkplacePath + Addfiles[i].decodedFilePath);
                else
                    MainPlayer.play(Conv.ConvWorkplacePath + Addfiles[i].inputFilePath);

                while (MainPlayer.getStatus().Equals("playing") && !MainPlayer.isStopAll)
                    Application.DoEvents();
                if (MainPlayer.isStopAll)
                    break;
            }
        }

        /// <summary>
        /// Copies the PlayTone checkbox of the current row into its item and redraws the row.
        /// EndEdit commits the click first, so Value holds the new state. CurrentCell must be set.
        /// RowIndex -1 returns false. Errors inside the try are swallowed, and the method still
        /// returns true.
        /// </summary>
        private bool PlayToneConvColumnSelected()
        {
            if (dataGridViewConv.CurrentCell.RowIndex == -1)
                return false;

            dataGridViewConv.EndEdit();
            try
            {
                ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].PlayTone = (bool)dataGridViewConv[(int)AudioFilesListViewColumns.PlayTone, dataGridViewConv.CurrentCell.RowIndex].Value;
                FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
            }
            catch { }

            return true;
        }
        #endregion
    }
}
