/*
 * Lets the user maintain a grid of conventional sound entries, shows a receive terminal, and
 * handles a GPRS listener and its device settings. Each grid row matches ConvConfig.Files at the
 * same index. Grid events are routed by column index to helpers that change that SoundItem, save
 * it with UpdateConvFile(…, -1) and redraw it with FillConvDataGridRow, while TotalConvCount
 * checks the size limit and a failed check rolls the change back. Conv.AllowUpdates is the shared
 * flag that every guarded handler checks, and it is cleared while dialogs and row removals run. A
 * background thread accepts TCP clients, collects ASCII text until "<EOF>", writes it to the
 * terminal through the static GPRSForm, echoes it back and closes the connection. GPRS settings
 * move between text boxes, MainDB.GPRS_Config and device memory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using ZedGraph;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.Net;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Security.Principal;

namespace BelnoFen
{
    public partial class StartForm : Form
    {

        #region Conventional DataGrid

        // Repeat column selected
        private bool RepeatConvColumnSelected()
        {
            // Returns false when there is no current row. The caller then does nothing further.
            if (this.dataGridViewConv.CurrentCell.RowIndex == -1) return false;

            // Column 6 must be a combo box column, otherwise this cast throws.
            DataGridViewComboBoxCell combobox = (DataGridViewComboBoxCell)this.dataGridViewConv.Rows[this.dataGridViewConv.CurrentCell.RowIndex].Cells[6];
            for (short reg = 0; reg < combobox.Items.Count; reg++)
            {
                // EditedFormattedValue holds the choice still being edited. Repeat becomes that
                // item's position in Items, so choosing the third item stores 2. If no item
                // matches, Repeat keeps its old value.
                if (combobox.EditedFormattedValue.Equals(combobox.Items[reg]))
                {
                    ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = reg;
                    // Writing Value commits the chosen item into the cell.
                    combobox.Value = combobox.Items[reg];
                }
            }
            // Write new Data of Row in Conventionalgrid
            FillConvDataGridRow(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], this.dataGridViewConv.CurrentCell.RowIndex);

            // Returns true even when no item matched.
            return true;
        }

        // Encoded column selected
        private bool EncodedConvColumnSelected()
        {
            if (this.dataGridViewConv.CurrentCell.RowIndex == -1) return false;

            // Ends the edit so the checkbox's new state is in Value before it is read.
            dataGridViewConv.EndEdit();
            try
            {
                // If the cell value is not a bool, the cast throws and the empty catch leaves the
                // row unchanged.
                ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Encoded = (bool)dataGridViewConv[7, this.dataGridViewConv.CurrentCell.RowIndex].Value;
                dataGridViewConv[7, this.dataGridViewConv.CurrentCell.RowIndex].Value = ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Encoded;
                // Repaints the checkbox so the grid shows the stored state.
                dataGridViewConv.InvalidateCell(7, dataGridViewConv.CurrentCell.RowIndex);

                // Write in DB Changes
                if(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Encoded)
                    UpdateConvFile(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], -1);

                // Write new Data of Row in Conventionalgrid
                FillConvDataGridRow(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], this.dataGridViewConv.CurrentCell.RowIndex);
            }
            catch { }

            // Returns true whether or not the update succeeded.
            return true;
        }

        // Search selected
        private bool SearchConvClicked()
        {
            if (this.dataGridViewConv.CurrentCell.RowIndex == -1) return false;

            // Browse handler: copies a chosen WAV into the folder above the workplace and into the
            // workplace, normalises the copies, then points the current row at the workplace copy.
            OpenFileDialog searchDialog = new OpenFileDialog();

            // Trims the trailing "System\" from the workplace path, so "X\System\" opens the
            // dialog in "X\".
            searchDialog.InitialDirectory = Conv.ConvWorkplacePath.Remove(Conv.ConvWorkplacePath.Length - "System\\".Length);
            searchDialog.Filter = "Wav files (*.wav)|*.wav";
            searchDialog.Title = m_ResourceManager.GetString("Import");

            if (searchDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(searchDialog.FileName);

                // When the dialog is cancelled or the file no longer exists, the method falls
                // through and returns false.
                if (fileInfo.Exists)
                {
                    // Validating WAV file
                    if (!ValidWavFile(fileInfo.FullName, true))
                        return false;

                    // Target path in the parent folder. When the chosen file already sits there,
                    // the copy and the first normalisation are skipped.
                    string rAux = Conv.ConvWorkplacePath.Remove(Conv.ConvWorkplacePath.Length - "System\\".Length) + fileInfo.Name;
                    if (!fileInfo.FullName.Equals(rAux))
                    {
                        // Ask if want to overwrite if file exists
                        if (FileExists(rAux))
                        {
                            DialogResult overwriteDialog = MessageBox.Show(m_ResourceManager.GetString("FileExists"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            // Any answer other than OK keeps the existing file and aborts.
                            if (!overwriteDialog.Equals(DialogResult.OK))
                                return false;
                        }

                        fileInfo.CopyTo(rAux, true);

                        // This parent-folder copy is normalised only when GetNormalization returns
                        // more than 90.
                        short norm = AudioDecoder.GetNormalization(rAux);
                        if (norm > 90)
                            AudioDecoder.NormalizeFile(rAux, norm);
                    }

                    // Copy file to Workplace
                    FileInfo nFileInfo = new FileInfo(rAux);
                    // Always overwrites the workplace copy, so a re-import replaces the previous
                    // file of the same name.
                    nFileInfo.CopyTo(Conv.ConvWorkplacePath + nFileInfo.Name, true);
                    rAux = Conv.ConvWorkplacePath + nFileInfo.Name;

                    // Apply normalization if parameter is setted
                    short normAux = AudioDecoder.GetNormalization(rAux);
                    // The workplace copy is normalised unless GetNormalization returns exactly 99.
                    if (normAux != 99)
                        AudioDecoder.NormalizeFile(rAux, normAux);

                    // Get relative path
                    string relativePath = getRelativePath(Conv.ConvWorkplacePath, rAux);
                    // If no relative path can be built, the row stores the absolute path of the
                    // file the user picked.
                    if (relativePath.Equals(""))
                        relativePath = fileInfo.FullName;

                    // Clears the row first so no old fields remain beside the new path.
                    CleanConvRow(this.dataGridViewConv.CurrentCell.RowIndex);

                    ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].inputFilePath = relativePath;

                    // Every branch sets Repeat to 0, so a newly imported file always starts with
                    // Repeat 0.
                    switch (this.dataGridViewConv.CurrentCell.RowIndex)
                    {
                        case 0: ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                        case 1: ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                        case 2: ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                        default: ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                    }

                    // Write in DB Changes
                    UpdateConvFile(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], -1);

                    // Write new Data of Row in Conventionalgrid
                    FillConvDataGridRow(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], this.dataGridViewConv.CurrentCell.RowIndex);

                    return true;
                }
            }

            // Reached on cancel or when the chosen file is missing.
            return false;
        }

        // Callback for the file selected by user
        private void recordedConvFileLocation(string path, bool encoded, bool recorded)
        {
            // Called by the Edit form through RecordedFileLocation (assigned in EditConvClicked).
            // The returned path is stored relative to the workplace.
            this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].inputFilePath = this.getRelativePath(Conv.ConvWorkplacePath, path);
            this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Encoded = encoded;
            // Repeat is reset to 0 only for a newly recorded file. An edited one keeps its
            // setting.
            if (recorded)
            {
                switch (this.dataGridViewConv.CurrentCell.RowIndex)
                {
                    case 0: this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                    case 1: this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                    case 2: this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                    default: this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Repeat = 0; break;
                }
            }

            this.UpdateConvFile(this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], -1);
            this.FillConvDataGridRow(this.ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], this.dataGridViewConv.CurrentCell.RowIndex);

            // If the new file pushes the total over the limit, the user is told, the row is
            // cleared and the total is checked again for the cleaned row.
            if (!TotalConvCount())
            {
                MessageBox.Show(m_ResourceManager.GetString("totalsizemessage"));
                CleanConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
                TotalConvCount();
            }
        }
        
        // Edit selected
        private bool EditConvClicked()
        {
            // Opens the Edit form modally for the current row. It stops playback first and passes
            // a memory limit that depends on the plugged devices.
            int countConvEnabledDevices = 0;

            if (this.dataGridViewConv.CurrentCell.RowIndex == -1) return false;

            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }

            // Counts plugged devices whose DeviceClass is "Conventional".
            foreach (DB.USBDevice device in MainDB.PluggedDevices)
            {
                if (device.DeviceClass == "Conventional")
                    countConvEnabledDevices++;
            }

            if (countConvEnabledDevices == 0)
            {
                // With no such device, the editor gets MaximumMemorySizeValue as its limit instead
                // of the stored minimum.
                ConvConfig.MinMemSize = MaximumMemorySizeValue;
            }

            Edit editForm = new Edit(ConvConfig.MinMemSize, ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Encoded);
            // The Edit form gets the full path (workplace plus the stored relative path) and the
            // workplace folder.
            editForm.LoadNewData(Conv.ConvWorkplacePath + ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].inputFilePath, Conv.ConvWorkplacePath);
                        
            editForm.RecordedFileLocation = this.recordedConvFileLocation;
            
            // The local editForm hides the form's field of the same name. These three lines copy
            // the player and the Block/UnBlock handlers from that field into the new dialog.
            editForm.player = this.editForm.player;
            editForm.Block = this.editForm.Block;
            editForm.UnBlock = this.editForm.UnBlock;
            // Places the dialog one third of the main form's width to the right, level with its
            // top.
            editForm.SetDesktopLocation(this.Location.X + this.Size.Width / 3, this.Location.Y);
            // Runs modally, so recordedConvFileLocation, if the editor calls it, completes before
            // this method returns.
            editForm.ShowDialog();
            return true;
        }

        // Play selected
        private bool PlayConvClicked()
        {
            if (this.dataGridViewConv.CurrentCell.RowIndex == -1) return false;

            // Acts as a toggle: a click while audio is playing only stops it.
            if (MainPlayer.IsPlaying())
            {
                MainPlayer.stopAll();
                return true;
            }

            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }

            // A row with an empty file cell has nothing to play.
            if (((DataGridViewTextBoxCell)this.dataGridViewConv.Rows[this.dataGridViewConv.CurrentCell.RowIndex].Cells[1]).Value.Equals(""))
                return true;

            DB.SounderConfig.SoundItem[] items = this.ConvConfig.Files;
            // Shows the stop image in column 9 while the row plays. The PNG is read from the
            // assembly's embedded resources.
            Image stop = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("BelnoFen.Resources.stopDataGrid.png"));
            ((DataGridViewImageCell)this.dataGridViewConv.Rows[this.dataGridViewConv.CurrentCell.RowIndex].Cells[9]).Value = stop;

            // When Repeat is 3, the sound is started again each time the loop runs while the
            // player reports it is playing. DoEvents keeps the UI responsive, so a second click on
            // this row can reach the stop branch above and end the loop.
            if (items[this.dataGridViewConv.CurrentCell.RowIndex].Repeat == 3)
            {
                AuxiliaryConvPlay(items, this.dataGridViewConv.CurrentCell.RowIndex, "SINGLEBUTTON" + this.dataGridViewConv.CurrentCell.RowIndex.ToString(), ReplaceConvStringPlay);
                Application.DoEvents();
                while (MainPlayer.IsPlaying())
                {
                    AuxiliaryConvPlay(items, this.dataGridViewConv.CurrentCell.RowIndex, "SINGLEBUTTON" + this.dataGridViewConv.CurrentCell.RowIndex.ToString(), ReplaceConvStringPlay);
                    Application.DoEvents();
                }
            }
            else
            {
                AuxiliaryConvPlay(items, this.dataGridViewConv.CurrentCell.RowIndex, "SINGLEBUTTON" + this.dataGridViewConv.CurrentCell.RowIndex.ToString(), ReplaceConvStringPlay);
            }

            // Stops the player once the loop or the single play has returned.
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }

            return true;
        }

        // Edit File Type of current grid row
        private bool EditTypeConvRow()
        {
            // Applies the edited type only when the cell is not DBNull and the row has a matching
            // entry in Files. Otherwise the row is cleared.
            if (this.dataGridViewConv[0, this.dataGridViewConv.CurrentCell.RowIndex].Value != DBNull.Value &&
                ConvConfig.Files.Length - 1 >= this.dataGridViewConv.CurrentCell.RowIndex)
            {
                ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].FileType =
                        (string)this.dataGridViewConv[0, this.dataGridViewConv.CurrentCell.RowIndex].Value;
                this.FillConvDataGridRow(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], this.dataGridViewConv.CurrentCell.RowIndex);
                return true;
            }

            // Clean Row if not Valid string
            CleanConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
            // Returns true on both paths, so callers cannot tell an update from a clear.
            return true;
        }

        // Edit File Location and Size of current grid row
        // and Validate it
        private bool EditFileConvRow()
        {
            // Handles a typed file path. It is accepted only if it names an existing file under
            // the workplace; otherwise the row is cleared.
            if (this.dataGridViewConv[1, this.dataGridViewConv.CurrentCell.RowIndex].Value != DBNull.Value &&
                ConvConfig.Files.Length > this.dataGridViewConv.CurrentCell.RowIndex)
            {
                // An empty string leaves the row as it is.
                if (((string)this.dataGridViewConv[1, this.dataGridViewConv.CurrentCell.RowIndex].Value).Equals(""))
                    return true;
                try
                {
                    // The cell text is taken as relative to the workplace. Invalid path characters
                    // throw and send control to the catch that clears the row.
                    System.IO.FileInfo note = new System.IO.FileInfo(Conv.ConvWorkplacePath + (string)this.dataGridViewConv[1, this.dataGridViewConv.CurrentCell.RowIndex].Value);
                    if (note.Exists)
                    {
                        ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].inputFilePath =
                            (string)this.dataGridViewConv[1, this.dataGridViewConv.CurrentCell.RowIndex].Value;

                        // Write in DB Changes
                        UpdateConvFile(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], -1);

                        // Write new Data of Row in Conventionalgrid
                        FillConvDataGridRow(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], this.dataGridViewConv.CurrentCell.RowIndex);

                        return true;
                    }
                    else
                    {
                        // Clean Row if doesnt exists
                        CleanConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
                    }
                }
                catch
                {
                    // Clean Row if not Valid string
                    CleanConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
                }
            }

            // Clean Row if not Valid string
            CleanConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
            return true;
        }

        // Click Event of any Element
        private void dataGridViewConv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Handler for changes in editable cells. It does nothing while AllowUpdates is false.
            if (Conv.AllowUpdates)
            {
                // Records that the user has touched the grid.
                Conv.HasBeenClicked = true;

                // An index past the end of Files means the grid's extra new row is being edited.
                if (this.dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length)
                {
                    // When the limit is reached, the guard is cleared so the grid events raised by
                    // EndEdit and RemoveAt are ignored. The new row is then removed from the
                    // binding source and the guard is restored.
                    if (ConvConfig.Files.Length >= Conv.MAXCONVFILES)
                    {
                        // Message if cant add more
                        Conv.AllowUpdates = false;
                        MessageBox.Show(String.Format(m_ResourceManager.GetString("MaxFiles"), Conv.MAXCONVFILES.ToString()),
                                        m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.dataGridViewConv.EndEdit();
                        // Moves selection to the first cell before the last table row is removed.
                        this.dataGridViewConv[0, 0].Selected = true;
                        this.convDataGridTableBindingSource.RemoveAt(this.uSBDeviceListDataSet_Conv.ConvDataGridTable.Rows.Count - 1);
                        Conv.AllowUpdates = true;
                    }
                    else
                        AddConvRow();
                    return;
                }

                // Column specific code
                switch (this.dataGridViewConv.CurrentCell.ColumnIndex)
                {
                    case 0: return;
                    case 1: return;
                    case 2: return;
                    case 3: return;
                    case 4: return;
                    case 5: PlayToneConvColumnSelected(); return;
                    case 6: RepeatConvColumnSelected(); return;
                    // After the Encoded toggle, if the total is too large the box is forced back
                    // to ticked and saved. For example, unticking Encoded on a large file that
                    // pushes the total over the limit re-ticks it.
                    case 7: EncodedConvColumnSelected(); 
                        if (!TotalConvCount())
                        {
                            MessageBox.Show(m_ResourceManager.GetString("totalsizemessage"));
                            ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Encoded = true;
                            this.dataGridViewConv.EndEdit();
                            dataGridViewConv[7, this.dataGridViewConv.CurrentCell.RowIndex].Value = true;
                            dataGridViewConv.InvalidateCell(7, dataGridViewConv.CurrentCell.RowIndex);

                            // Write in DB Changes
                            if (ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex].Encoded)
                                UpdateConvFile(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], -1);

                            // Write new Data of Row in Conventionalgrid
                            FillConvDataGridRow(ConvConfig.Files[this.dataGridViewConv.CurrentCell.RowIndex], this.dataGridViewConv.CurrentCell.RowIndex);
                            // Checks the total again after the forced change.
                            TotalConvCount();
                        }
                        return;
                    case 8: return;
                    case 9: return;
                }
            }
        }

        // Click Event of any Element
        private void dataGridViewConv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Conv.AllowUpdates)
            {
                Conv.HasBeenClicked = true;

                // Ignores the new row and header clicks (RowIndex -1).
                if (this.dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length || e.RowIndex == -1)
                    return;

                // Column specific code
                switch (this.dataGridViewConv.CurrentCell.ColumnIndex)
                {
                    case 0: return;
                    case 1: return;
                    // Browse column. Updates stay disabled for the whole import so the grid events
                    // it raises are not handled again.
                    case 2: Conv.AllowUpdates = false;
                        SearchConvClicked();
                        // If the imported file is too large, the row is switched to Encoded. If it
                        // still does not fit, the row is deleted.
                        if (!TotalConvCount())
                        {
                            dataGridViewConv[7, this.dataGridViewConv.CurrentCell.RowIndex].Value = true;
                            EncodedConvColumnSelected();
                            if (!TotalConvCount())
                            {
                                MessageBox.Show(m_ResourceManager.GetString("totalsizemessage"));
                                DeletedConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
                                TotalConvCount();
                            }

                        }
                        // Lets pending messages run for about 0.6 s (6 × 100 ms) while
                        // AllowUpdates is still false, so grid events queued by the import are
                        // ignored.
                        for(int i = 0; i < 6; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }

                        Conv.AllowUpdates = true;
                        return;
                    // Edit column opens the editor.
                    case 3: EditConvClicked(); return;
                    case 4: return;
                    case 5: dataGridViewConv_CurrentCellDirtyStateChanged(sender, e); return;   // Mono raises no CurrentCellDirtyStateChanged for a ticked box
                    case 6: return;
                    // Sends checkbox clicks in column 7 through the same logic as a dirty-state
                    // change.
                    case 7: dataGridViewConv_CurrentCellDirtyStateChanged(sender, e); return;
                    case 8: return;
                    // Column 9 holds the play/stop image.
                    case 9: PlayConvClicked(); return;
                }
            }
        }

        // Event Listener for pressed key in the dataGrid
        private void dataGridViewConv_KeyDown(object sender, KeyEventArgs e){
            if (Conv.AllowUpdates){
                Conv.HasBeenClicked = true;

                // Delete
                if (e.KeyCode.Equals(Keys.Delete))
                {
                    // The Delete key removes the current row only after the user confirms.
                    DialogResult confirmDelete = MessageBox.Show(m_ResourceManager.GetString("mDelete"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (confirmDelete.Equals(DialogResult.OK))
                    {
                        DeletedConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
                        // The total is recounted, then Conventional_Load reloads the grid from the
                        // stored data.
                        TotalConvCount();
                        // Refresh dataGridView
                        Conventional_Load();
                    }
                }
            }
        }

        // For when edit text in dataGrid
        private void dataGridViewConv_CellValueChanged(object sender, DataGridViewCellEventArgs e){
            if (Conv.AllowUpdates)
            {
                // Ignores changes when Files is empty, on the new row, or on headers.
                if (ConvConfig.Files.Length == 0 || this.dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length || e.RowIndex == -1)
                    return;

                if (this.dataGridViewConv.CurrentCell.RowIndex == ConvConfig.Files.Length)
                {
                    if (ConvConfig.Files.Length >= Conv.MAXCONVFILES)
                    {
                        // Message if cant add more
                        MessageBox.Show(String.Format(m_ResourceManager.GetString("MaxFiles"), Conv.MAXCONVFILES.ToString()),
                                        m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Add Empty Row
                    AddConvRow();
                    return;
                }

                // Column specific code
                switch (this.dataGridViewConv.CurrentCell.ColumnIndex)
                {
                    // Column 0 holds the file type and column 1 the relative file path.
                    case 0: EditTypeConvRow(); return;
                    case 1: EditFileConvRow(); return;
                    case 2: return;
                    case 3: return;
                    case 4: return;
                    case 5: return;
                    case 6: RepeatConvColumnSelected(); return;   // Mono raises no CurrentCellDirtyStateChanged for a chosen Repeat
                    case 7: return;
                    case 8: return;
                    case 9: return;
                }
            }
        }

        // For when double click in dataGrid
        private void dataGridViewConv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e){
            if (Conv.AllowUpdates)
            {
                Conv.HasBeenClicked = true;

                if (this.dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length || e.RowIndex == -1)
                    return;

                // Column specific code
                switch (this.dataGridViewConv.CurrentCell.ColumnIndex)
                {
                    case 0: return;
                    // Double-clicking the file column opens the editor.
                    case 1: EditConvClicked(); return;
                    case 2: return;
                    case 3: return;
                    case 4: return;
                    case 5: return;
                    case 6: return;
                    case 7: return;
                    case 8: return;
                    case 9: return;
                }
            }
        }

        // For when is a right click
        private void dataGridViewConv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e){
            // Only right clicks while updates are allowed show the context menu.
            if (e.Button.Equals(MouseButtons.Right) && Conv.AllowUpdates){
                if (e.RowIndex == -1) //right click a column, not a row
                    return;
                this.dataGridViewConv.CurrentCell.Selected = false;
                // On the new row (index equal to Files.Length), Delete, Edit and Play are disabled
                // because there is no entry behind them.
                if (e.RowIndex == ConvConfig.Files.Length){
                    // Block Delete, Edit, Play menu
                    this.toolStripMenuDelete.Enabled = false;
                    this.toolStripMenuEdit.Enabled = false;
                    this.toolStripMenuPlay.Enabled = false;
                    this.dataGridViewConv[0, 0].Selected = true;
                }
                else{
                    this.dataGridViewConv[0, e.RowIndex].Selected = true;
                    this.toolStripMenuDelete.Enabled = true;
                    this.toolStripMenuEdit.Enabled = true;
                    this.toolStripMenuPlay.Enabled = true;
                }
                // Commits any pending edit before the menu appears.
                this.dataGridViewConv.EndEdit();
                // Opens the menu at the mouse's screen position.
                this.contextMenuStrip_Conv.Show(Control.MousePosition);
            }
        }

        // Delete Selected
        private void toolStripMenuDelete_Click(object sender, EventArgs e){
            // Stops playback before the confirmation is shown.
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }

            DialogResult confirmDelete = MessageBox.Show(m_ResourceManager.GetString("mDelete"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (confirmDelete.Equals(DialogResult.OK))
            {
                // Deletes the row of the grid's current cell.
                DeletedConvRow(this.dataGridViewConv.CurrentCell.RowIndex);
                TotalConvCount();
            }
        }

        // Edit Selected
        private void toolStripMenuEdit_Click(object sender, EventArgs e){
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }
         
            EditConvClicked();
        }

        // Play Selected
        private void toolStripMenuPlay_Click(object sender, EventArgs e){
            PlayConvClicked();
        }

        // Add New Row
        private void addToolStripMenuItem_Click(object sender, EventArgs e){
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }

            // Moves selection to the first cell before the limit check.
            this.dataGridViewConv.CurrentCell.Selected = false;
            this.dataGridViewConv[0, 0].Selected = true;

            // At the limit, a message is shown and no row is added.
            if (ConvConfig.Files.Length >= Conv.MAXCONVFILES)
            {
                MessageBox.Show(String.Format(m_ResourceManager.GetString("MaxFiles"), Conv.MAXCONVFILES.ToString()),
                                m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AddConvRow();
        }

        // Change cursor depending on cell
        private void dataGridViewConv_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sets the cursor by column: an I-beam over the type column, and a hand over browse
            // (2), edit (3) and play (9).
            if (!(e.RowIndex == -1))
            {
                // When nLanguage is above 1, the comparisons use RowCount and include the last
                // grid row. Otherwise they use RowCount - 1 and leave out the last row: with 5
                // rows, row 4 gets the default cursor.
                if (MainDB.nLanguage > 1)
                {
                    // If cell is file, browse, edit or play
                    if (e.ColumnIndex < 1 && e.ColumnIndex >= 0 && e.RowIndex < dataGridViewConv.RowCount)
                        this.Cursor = Cursors.IBeam;
                    else if ((e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 9) && e.RowIndex != this.dataGridViewConv.RowCount)
                        this.Cursor = Cursors.Hand;
                    // In any other case
                    else
                        this.Cursor = Cursors.Default;
                }
                else
                {
                    // If cell is file, browse, edit or play
                    if (e.ColumnIndex < 1 && e.ColumnIndex >= 0 && e.RowIndex < dataGridViewConv.RowCount - 1)
                        this.Cursor = Cursors.IBeam;
                    else if ((e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 9) && e.RowIndex != this.dataGridViewConv.RowCount - 1)
                        this.Cursor = Cursors.Hand;
                    // In any other case
                    else
                        this.Cursor = Cursors.Default;
                }
            }
            else
                this.Cursor = Cursors.Default;
        }

        // Change Cursor if mouse leave grid
        private void dataGridViewConv_MouseLeave(object sender, EventArgs e)
        {
            // Restores the default cursor when the pointer leaves the grid.
            this.Cursor = Cursors.Default;
        }

        #endregion // Conventional DataGrid

        #region Terminal
        /// <summary>
        /// Adds a time-stamped line to the GPRS receive box and can be called from any thread.
        /// Calls with debug set to true are dropped.
        /// </summary>
        public void AppendText(String what, bool debug = false)
        {
            if (debug)
                return;
            // Off the UI thread, the call is re-run on the UI thread through Invoke, which blocks
            // the caller until the text has been added.
            if (this.InvokeRequired)
            {
                MethodInvoker inv = delegate
                {
                    // Passes debug as false because debug calls have already been dropped above.
                    this.AppendText(what, false);
                };
                this.Invoke(inv);
                return;
            }
            DateTime time = DateTime.Now;
            // Each line is the local long time, a tab, the text and a newline.
            this.textBoxDataReceivedGPRS.AppendText(time.ToLongTimeString() + "\t" + what + Environment.NewLine);
        }
        #endregion // Terminal

        #region GPRS

        /// <summary>
        /// Runs on the thread started by buttonStartGPRS_Click. It accepts TCP clients on port
        /// 11000 until mainAppClosing is signalled.
        /// </summary>
        public static void StartListening()
        {
            // Establish the local endpoint for the socket.
            IPHostEntry ipHostInfo = Dns.Resolve(Dns.GetHostName());
            // Uses the first address that DNS returns for the local host name.
            IPAddress ipAddress = ipHostInfo.AddressList[0];
            IPEndPoint localEndPoint = new IPEndPoint(ipAddress, 11000);

            // Create a TCP/IP socket.
            Socket listener = new Socket(AddressFamily.InterNetwork,
                SocketType.Stream, ProtocolType.Tcp);

            // Bind the socket to the local endpoint and listen for incoming connections.
            try
            {
                listener.Bind(localEndPoint);
                // Allows up to 100 pending connections in the queue.
                listener.Listen(100);

                // WaitOne(0) checks the event without waiting, so the loop ends soon after
                // mainAppClosing is set.
                while (!mainAppClosing.WaitOne(0))
                {
                    // Set the event to nonsignaled state.
                    allDone.Reset();

                    // Start an asynchronous socket to listen for connections.
                    listener.BeginAccept(
                        new AsyncCallback(AcceptCallback),
                        listener);

                    // Keeps checking until AcceptCallback sets allDone or the app closes, so only
                    // one BeginAccept is pending at a time.
                    while ((!mainAppClosing.WaitOne(0)) && (!allDone.WaitOne(0)))
                    {
                    }
                }
  
            }
            catch (Exception e)
            {
                // A bind or listen failure is written to the console and the listener thread ends.
                Console.WriteLine(e.ToString());
                return;
            }
        }
        /// <summary>
        /// Completes an accept and starts reading from the new client.
        /// </summary>
        public static void AcceptCallback(IAsyncResult ar)
        {
            // Signal the main thread to continue.
            allDone.Set();

            // Get the socket that handles the client request.
            Socket listener = (Socket)ar.AsyncState;
            // Setting allDone first lets the listener loop post the next accept while this client
            // is served.
            Socket handler = listener.EndAccept(ar);

            // Create the state object.
            StateObject state = new StateObject();
            // Each connection gets its own StateObject, so buffers and text are not shared between
            // clients.
            state.workSocket = handler;
            handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                new AsyncCallback(ReadCallback), state);
        }
        /// <summary>
        /// Reads one chunk and adds it to the connection's text. It reads again until "&lt;EOF&gt;"
        /// appears, then shows and echoes the whole text.
        /// </summary>
        public static void ReadCallback(IAsyncResult ar)
        {
            String content = String.Empty;

            // Retrieve the state object and the handler socket
            // from the asynchronous state object.
            StateObject state = (StateObject)ar.AsyncState;
            Socket handler = state.workSocket;

            // Read data from the client socket.
            int bytesRead = 0;
            try
            {
                // If the receive fails, the error is logged and bytesRead stays 0, so no further
                // read is started.
                bytesRead = handler.EndReceive(ar);
            }
            catch (Exception e)
            {
                // the client reset or dropped the connection
                Console.WriteLine(e.ToString());
            }

            // Zero bytes means the client closed the connection or the receive failed. Nothing
            // more is read on this connection.
            if (bytesRead > 0)
            {
                // There  might be more data, so store the data received so far.
                state.sb.Append(Encoding.ASCII.GetString(
                    state.buffer, 0, bytesRead));

                // Check for end-of-file tag. If it is not there, read
                // more data.
                content = state.sb.ToString();
                // The tag is searched in all text received so far, so it may be split across
                // chunks. For example, "AB" followed by "C<EOF>" gives "ABC<EOF>".
                if (content.IndexOf("<EOF>") > -1)
                {
                    // GPRSForm is the static form set when Start was clicked. AppendText moves the
                    // call onto the UI thread.
                    GPRSForm.AppendText(content);
                    // All the data has been read from the
                    // client. Echo the data back to the client.
                    Send(handler, content);
                }
                else
                {
                    // Not all data received. Get more.
                    handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReadCallback), state);
                }
            }
        }

        /// <summary>
        /// Encodes the text as ASCII and sends it asynchronously. SendCallback then closes the
        /// socket, so each connection carries one message.
        /// </summary>
        private static void Send(Socket handler, String data)
        {
            // Convert the string data to byte data using ASCII encoding.
            byte[] byteData = Encoding.ASCII.GetBytes(data);

            // Begin sending the data to the remote device.
            handler.BeginSend(byteData, 0, byteData.Length, 0,
                new AsyncCallback(SendCallback), handler);
        }

        /// <summary>
        /// Completes the send, then shuts the socket down in both directions and closes it.
        /// </summary>
        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                Socket handler = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                int bytesSent = handler.EndSend(ar);

                handler.Shutdown(SocketShutdown.Both);
                handler.Close();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Loads the stored GPRS settings into the text boxes.
        /// </summary>
        public void GPRS_Load()
        {
            fill_GPRS_With_DB();
        }

        // Update GPRS UI Labels
        public void UpdateGPRSUI()
        {
            // Sets GPRS captions from the resource manager so they follow the current language.
            this.buttonReadGPRSConfig.Text = m_ResourceManager.GetString("bReadConfig");
            this.buttonWriteGPRSConfig.Text = m_ResourceManager.GetString("bWriteConfig");
            this.labelGPRS1.Text = m_ResourceManager.GetString("lGPRS1");
            this.labelGPRS2.Text = m_ResourceManager.GetString("lGPRS2");
            this.labelGPRS3.Text = m_ResourceManager.GetString("lGPRS3");
            this.labelAPN.Text = m_ResourceManager.GetString("lAPN");
            this.labelUSER.Text = m_ResourceManager.GetString("lUSER");
            this.labelPASSWORD.Text = m_ResourceManager.GetString("lPASSWORD");
            this.labelDataSent.Text = m_ResourceManager.GetString("lDataSent");
            this.labelDataReceived.Text = m_ResourceManager.GetString("lDataReceived");
            this.buttonStartGPRS.Text = m_ResourceManager.GetString("bSTART");
            this.buttonSendDataGPRS.Text = m_ResourceManager.GetString("bSEND");
            this.labelReadGPRS.Text = m_ResourceManager.GetString("ReadBeforeWrite");
        }

        /// <summary>
        /// Copies the six text boxes into MainDB.GPRS_Config. It is the reverse of
        /// fill_GPRS_With_DB.
        /// </summary>
        public void updateGPRS_DB()
        {
            MainDB.GPRS_Config.Server_GPRS1 = this.textBoxGPRS1.Text;
            MainDB.GPRS_Config.Server_GPRS2 = this.textBoxGPRS2.Text;
            MainDB.GPRS_Config.Server_GPRS3 = this.textBoxGPRS3.Text;
            MainDB.GPRS_Config.APN = this.textBoxAPN.Text;
            MainDB.GPRS_Config.User = this.textBoxUSER.Text;
            MainDB.GPRS_Config.Password = this.textBoxPASS.Text;
        }

        /// <summary>
        /// Copies MainDB.GPRS_Config into the text boxes.
        /// </summary>
        public void fill_GPRS_With_DB()
        {
            this.textBoxGPRS1.Text = MainDB.GPRS_Config.Server_GPRS1;
            this.textBoxGPRS2.Text = MainDB.GPRS_Config.Server_GPRS2;
            this.textBoxGPRS3.Text = MainDB.GPRS_Config.Server_GPRS3;
            this.textBoxAPN.Text = MainDB.GPRS_Config.APN;
            this.textBoxUSER.Text = MainDB.GPRS_Config.User;
            this.textBoxPASS.Text = MainDB.GPRS_Config.Password;
        }

        #region GPRS Click Events

        /// <summary>
        /// Gives the static socket callbacks a form instance for terminal output. It is set on each
        /// click of the Start button.
        /// </summary>
        private static StartForm GPRSForm;

        private void buttonStartGPRS_Click(object sender, EventArgs e)
        {
            GPRSForm = this;
            // StartListening runs on this new thread so the UI stays responsive.
            thrdEngine = new Thread(new ThreadStart(StartListening));
            thrdEngine.Start();
        }

        private void buttonReadGPRSConfig_Click(object sender, EventArgs e)
        {
            // Does nothing when no USB device is listed.
            if (this.uSBDeviceListDataSet_Conv.USB_Devices.Count == 0)
                return;

            // Check there is a password
            if (!ValidatePass())
            {
                MessageBox.Show(m_ResourceManager.GetString("PassNotValid"));
                return;
            }

            // Buttons stay blocked while device memory is read and are unblocked at the end.
            BlockButtonsExcept(BlockOptions.None);

            // Read APNs
            this.textBoxGPRS1.Text = GetMemData(Defines.SERVER_GPRS1, 30);
            this.textBoxGPRS2.Text = GetMemData(Defines.SERVER_GPRS2, 30);
            this.textBoxGPRS3.Text = GetMemData(Defines.SERVER_GPRS3, 30);
            string userString = GetMemData(Defines.APN, 40);

            // If there is APN for User 
            if (userString.Contains("*"))
            {
                // Drops the first character, the '*' marker.
                userString = userString.Remove(0, 1);
                char[] splitter = { '+' };
                string[] parts = userString.Split(splitter);
                // At least three parts are needed. For example, "a+b+c+" splits into "a", "b", "c"
                // and "". With fewer parts, the boxes keep their previous text.
                if (parts.Length > 2)
                {
                    this.textBoxAPN.Text = parts[0];
                    this.textBoxUSER.Text = parts[1];
                    this.textBoxPASS.Text = parts[2];
                }
            }

            // Marks that a read has been done.
            this.AllowWriteGPRS = true;
            UnblockButtonsExcept(BlockOptions.None);
        }

        private void buttonWriteGPRSConfig_Click(object sender, EventArgs e)
        {
            // Needs a device and a valid password, like the read handler.
            if (this.uSBDeviceListDataSet_Conv.USB_Devices.Count == 0)
                return;

            // Check there is a password
            if (!ValidatePass())
            {
                MessageBox.Show(m_ResourceManager.GetString("PassNotValid"));
                return;
            }

            // Cancelling the erase warning aborts before anything is written.
            if (MessageBox.Show(m_ResourceManager.GetString("EraseDevice"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                return;
            
            BlockButtonsExcept(BlockOptions.None);
            // Write APNs
            SetDataMEM(textBoxGPRS1.Text, Defines.SERVER_GPRS1, 30);
            // Each server field is written with a length of 30.
            SetDataMEM(textBoxGPRS2.Text, Defines.SERVER_GPRS2, 30);
            SetDataMEM(textBoxGPRS3.Text, Defines.SERVER_GPRS3, 30);
            // If there is APN for user -> Write
            string userString = "*" + textBoxAPN.Text + "+" + textBoxUSER.Text + "+" + textBoxPASS.Text + "+";
            // The trailing '+' gives the read side an extra empty part after the password, and the
            // leading '*' is the marker it checks for.
            SetDataMEM(userString, Defines.APN, 40);
            UnblockButtonsExcept(BlockOptions.None);
        }

        #endregion // GPRS Click Events
        #endregion // GPRS
    }
}
