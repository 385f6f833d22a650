/*
 * Keeps the conventional sounder grid (dataGridViewConv) and the ConvConfig.Files array in step,
 * one SoundItem per row by index: row 0 is the Tone, and rows 1 and 2 are labelled Alarm and
 * Pre-alarm. Grid events are gated by Conv.AllowUpdates and dispatch on the current cell's column
 * (0 type, 1 file path, 2 import, 3 edit, 4 length, 5 play tone, 6 repeat, 7 encoded, 8 size, 9
 * play button). The handlers change the matching SoundItem, usually call UpdateConvFile, and then
 * redraw the row through FillConvDataGridRow, which clears AllowUpdates while it writes cells so
 * its own writes do not re-enter the handlers. Playback goes through MainPlayer in loops that pump
 * Application.DoEvents until the sound ends or isStopAll is set. After changes that alter file
 * sizes, TotalConvCount is checked and, when it reports false, the row is encoded, restored,
 * cleaned or deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using ZedGraph;

namespace CalneTia
{
    public partial class StartForm : Form
    {
        /// <summary>
        /// Fill the Grid View with the log and convValuesList information
        /// </summary>
        private void FillConvDataGridRow(DB.SounderConfig.SoundItem AudioFile, int Index)
        {
            // Writes one SoundItem into grid row Index, but also changes the item: it refreshes
            // its three file sizes from disk and can clear Encoded, isToneMessage and the row 0
            // path. Callers therefore pass the live ConvConfig.Files entry together with that
            // entry's own row index.
            System.Windows.Forms.DataGridViewComboBoxCell cell;	// used to hold selected index in the Repeat column

            // With an empty grid there is nothing to write, and returning here before AllowUpdates
            // is touched means nothing needs restoring.
            if (dataGridViewConv.RowCount == 0)
            {
                return;
            }
            // The previous value is saved and restored at the end instead of being forced to true,
            // so a caller that has already cleared AllowUpdates (such as the import path in
            // CellContentClick) still has it cleared when this returns.
            bool oldAllowUpdates = Conv.AllowUpdates;
            Conv.AllowUpdates = false; // the grid raises CellValueChanged for the values set here

            // Column 0 holds the file type text that EditTypeConvRow later reads back into
            // FileType.
            dataGridViewConv[0, Index].Value = AudioFile.FileType;

            // The literal "DEFAULT" is kept out of column 1 so that row 0 can show the localized
            // DEFAULT text that is written further down.
            if (!AudioFile.inputFilePath.Equals("DEFAULT"))
            {
                dataGridViewConv[1, Index].Value = AudioFile.inputFilePath;
            }
            // Column 4 is formatted from the inputFileSize held before the refresh below, while
            // column 8 further down uses the refreshed sizes.
            dataGridViewConv[4, Index].Value = GetLengthString(AudioFile.inputFileSize);

            // Stored paths are relative to Conv.ConvWorkplacePath, so each size is read from the
            // workplace folder joined with the item's relative path.
            AudioFile.inputFileSize = StartForm.GetFileSize(Conv.ConvWorkplacePath + AudioFile.inputFilePath);
            AudioFile.encodedFileSize = StartForm.GetFileSize(Conv.ConvWorkplacePath + AudioFile.encodedFilePath);
            AudioFile.decodedFileSize = StartForm.GetFileSize(Conv.ConvWorkplacePath + AudioFile.decodedFilePath);

            // An empty inputFilePath marks a row with no file and takes the else branch; "DEFAULT"
            // is not empty, so a default Tone row still comes through here before the Index 0
            // block resets it.
            if (!AudioFile.inputFilePath.Equals(""))
            {
                dataGridViewConv[5, Index].Value = AudioFile.PlayTone;

                // Repeat is used directly as an index into the combo's Items, so it must stay
                // below Items.Count. RepeatConvColumnSelected stores exactly that matched index.
                cell = (System.Windows.Forms.DataGridViewComboBoxCell)(dataGridViewConv.Rows[Index].Cells[6]);
                cell.Value = cell.Items[AudioFile.Repeat];

                dataGridViewConv[7, Index].Value = AudioFile.Encoded;
                // Only rows other than 0 that have Encoded set show the encoded size. For every
                // other row the input size is shown and Encoded is cleared on the item itself,
                // which is why row 0 can never keep Encoded set after a refill.
                if (AudioFile.Encoded && Index != 0)
                {
                    dataGridViewConv[8, Index].Value = GetSizeString(AudioFile.encodedFileSize);
                }
                else
                {
                    AudioFile.Encoded = false;
                    dataGridViewConv[8, Index].Value = GetSizeString(AudioFile.inputFileSize);
                }
            }
            else
            {
                // DEFAULT sound file, allow for editing the filter and play
                try
                {
                    // A row without a file gets both check boxes cleared. If writing these cells
                    // throws, the form is closed rather than left half filled.
                    dataGridViewConv[5, Index].Value = false;
                    dataGridViewConv[7, Index].Value = false;
                    dataGridViewConv[8, Index].Value = GetSizeString(AudioFile.inputFileSize);
                }
                catch
                {
                    this.Close();
                }
            }

            // Tone is always in the first row
            // Tone cannot have a sound file and the fields cannot be changed
            if (Index == 0)
            {
                // A Tone row holding a real file is flagged as a tone message. Otherwise the item
                // is reset to "DEFAULT", unencoded and non-tone, and column 1 shows the localized
                // label.
                if (!AudioFile.inputFilePath.Equals("DEFAULT") && !AudioFile.inputFilePath.Equals(""))
                {
                    AudioFile.isToneMessage = true;
                }
                else
                {
                    AudioFile.inputFilePath = "DEFAULT";
                    dataGridViewConv[1, 0].Value = m_ResourceManager.GetString("DEFAULT");
                    AudioFile.isToneMessage = false;
                    AudioFile.Encoded = false;
                }

                // Columns 5, 6 and 7 of the Tone row (play tone, repeat, encoded) get a brown
                // background to mark them as fixed.
                for (int i = 5; i < 8; i++)
                {
                    dataGridViewConv[i, 0].Style.BackColor = Color.Brown;
                }

                // set the first row to a specific color for that row
                DataGridViewCellStyle nonReminder = new DataGridViewCellStyle();
                // These styles are reassigned every time row 0 is refilled: alternating rows get
                // the light blue background and row 0 gets brown text.
                nonReminder.BackColor = Color.FromArgb(237, 243, 254);
                DataGridViewCellStyle StartFields = new DataGridViewCellStyle();
                StartFields.ForeColor = Color.Brown;
                dataGridViewConv.AlternatingRowsDefaultCellStyle = nonReminder;
                dataGridViewConv.Rows[0].DefaultCellStyle = StartFields;

                // fill in the Tone information
                dataGridViewConv[0, 0].Value = m_ResourceManager.GetString("Tone");
                // The Tone row's type, play tone, repeat and encoded cells are locked read-only
                // and set to fixed values.
                dataGridViewConv[0, 0].ReadOnly = true;

                dataGridViewConv[5, 0].Value = false;
                dataGridViewConv[5, 0].ReadOnly = true;

                // Repeat item 0 is selected; for AuxiliaryConvPlay a Repeat of 0 means the file is
                // played once.
                dataGridViewConv[6, 0].Value = ((System.Windows.Forms.DataGridViewComboBoxCell)(dataGridViewConv[6, 0])).Items[0];
                dataGridViewConv[6, 0].ReadOnly = true;

                dataGridViewConv[7, 0].Value = false;
                dataGridViewConv[7, 0].ReadOnly = true;

                // This overwrites column 8 for row 0 with the input size even if the branch above
                // showed something else, because the Tone row is never encoded.
                dataGridViewConv[8, Index].Value = GetSizeString(AudioFile.inputFileSize);
            }

            //Fill in the Alarm and Pre-alarm information
            if (Index == 1 || Index == 2)
            {
                // Both labels are written whenever either row 1 or row 2 is refilled, so the grid
                // must already have at least three rows when row 1 is filled.
                dataGridViewConv[0, 1].Value = m_ResourceManager.GetString("ConvAlarm");
                dataGridViewConv[0, 2].Value = m_ResourceManager.GetString("ConvPreAlarm");
            }
            // Restores whatever AllowUpdates value the caller had, including false.
            Conv.AllowUpdates = oldAllowUpdates;
        }

        // This resets the play icon on the DataGridView when playback is stopped
        private void ReplaceConvStringPlay(string keycode)
        {
            // Stop callback registered by AuxiliaryConvPlay. Keys without the prefix are ignored;
            // a key such as "SINGLEBUTTON4" has the prefix stripped, leaving "4", and row 4's play
            // button in column 9 gets the play image back. A non-numeric remainder makes
            // Convert.ToInt32 throw.
            if (keycode.Contains("SINGLEBUTTON"))
            {
                keycode = keycode.Remove(0, "SINGLEBUTTON".Length);
                int Index = System.Convert.ToInt32(keycode);
                Stream image_Stream = null;
                // The icon is loaded from the embedded resources of the running assembly, the same
                // way PlayConvClicked loads the stop icon.
                image_Stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.playDataGrid.png");
                System.Drawing.Image img = System.Drawing.Image.FromStream(image_Stream);
                dataGridViewConv.Rows[Index].Cells[9].Value = img;
            }
        }

        // An auxiliary function that will reuse this code multiple times to playback the sound messages.
        private void AuxiliaryConvPlay(DB.SounderConfig.SoundItem[] Addfiles, int i, string KEYCODE, Player.StoppedFile funcStop)
        {
            // The stop callback is registered before anything plays, so the icon reset is in place
            // however playback ends. The outer loop runs Repeat + 1 passes; for example, Repeat 1
            // with PlayTone set plays the tone, the file, the tone, the file.
            MainPlayer.AddStopFunc(funcStop, KEYCODE);
            for (int j = 0; j < Addfiles[i].Repeat + 1; j++)
            {
                // Each play is preceded by closePlay so the next file starts from a closed player.
                MainPlayer.closePlay();
                if (Addfiles[i].PlayTone)
                {
                    // The tone is always taken from row 0 (Addfiles[0]), whichever row is being
                    // played.
                    MainPlayer.play(Conv.ConvWorkplacePath + Addfiles[0].inputFilePath);
                    // The wait pumps UI messages so the grid stays responsive and a stop request
                    // can set isStopAll while the file is still playing.
                    while (MainPlayer.getStatus().Equals("playing") && !MainPlayer.isStopAll)
                    {
                        Application.DoEvents();
                    }
                    // A stop during the tone ends the whole sequence and skips the row's own file.
                    if (MainPlayer.isStopAll)
                    {
                        return;
                    }
                }
                MainPlayer.closePlay();
                // if encoded play the decoded file
                if (Addfiles[i].Encoded)
                {
                    // Encoded rows are auditioned from their decoded file rather than their input
                    // file.
                    MainPlayer.play(Conv.ConvWorkplacePath + Addfiles[i].decodedFilePath);
                }
                else
                {
                    MainPlayer.play(Conv.ConvWorkplacePath + Addfiles[i].inputFilePath);
                }
                // Same wait as for the tone; once isStopAll is seen, the remaining repeats are
                // abandoned.
                while (MainPlayer.getStatus().Equals("playing") && !MainPlayer.isStopAll)
                {
                    Application.DoEvents();
                }
                if (MainPlayer.isStopAll)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Play Tone Column Selected
        /// </summary>
        private bool PlayToneConvColumnSelected()
        {
            // A row index of -1 means no row is current, so nothing is changed and false is
            // returned.
            if (dataGridViewConv.CurrentCell.RowIndex == -1)
            {
                return false;
            }

            // EndEdit commits the pending check box edit, so the Value read below is the new
            // ticked state and not the old one.
            dataGridViewConv.EndEdit();

            try
            {
                // Row 0 cannot use a leading tone, so both the cell and the item are forced back
                // to false and the cell is repainted.
                if (dataGridViewConv.CurrentCell.RowIndex == 0)
                {
                    dataGridViewConv[5, 0].Value = false;
                    dataGridViewConv.InvalidateCell(5, 0);
                    ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].PlayTone = false;
                }
                else
                {
                    // The committed check box value is copied into the item and the row is
                    // redrawn. Any exception in this block is swallowed and true is still
                    // returned.
                    ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].PlayTone = (bool)dataGridViewConv[5, dataGridViewConv.CurrentCell.RowIndex].Value;
                    this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
                }
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Repeat Column Selected
        /// </summary>
        private bool RepeatConvColumnSelected()
        {
            if (dataGridViewConv.CurrentCell.RowIndex == -1)
            {
                return false;
            }

            // get the cell to manipulate it
            System.Windows.Forms.DataGridViewComboBoxCell Repeatcell = (System.Windows.Forms.DataGridViewComboBoxCell)(this.dataGridViewConv.Rows[dataGridViewConv.CurrentCell.RowIndex].Cells[6]);
            // EditedFormattedValue includes an uncommitted selection, so it is matched against
            // each combo item and the matching index becomes Repeat. For example, choosing the
            // third item stores Repeat 2, which gives three plays. If nothing matches, Repeat
            // stays as it was.
            for (short j = 0; j < Repeatcell.Items.Count; j++)
            {
                if (Repeatcell.EditedFormattedValue.Equals(Repeatcell.Items[j]))
                {
                    ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = j;
                    Repeatcell.Value = Repeatcell.Items[j];
                }
            }

            // The row is redrawn from the item, which puts the combo back onto Items[Repeat].
            this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
            return true;
        }

        /// <summary>
        /// Encoded Column Selected
        /// </summary>
        private bool EncodedConvColumnSelected()
        {
            if (dataGridViewConv.CurrentCell.RowIndex == -1)
            {
                return false;
            }

            // As in PlayToneConvColumnSelected, EndEdit makes the check box value readable before
            // it is used.
            dataGridViewConv.EndEdit();
            try
            {
                // The Tone row can never be encoded, so its cell and item are reset to false.
                if (dataGridViewConv.CurrentCell.RowIndex == 0)
                {
                    dataGridViewConv[7, 0].Value = false;
                    dataGridViewConv.InvalidateCell(7, 0);
                    ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded = false;
                }
                else
                {
                    ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded = (bool)dataGridViewConv[7, dataGridViewConv.CurrentCell.RowIndex].Value;
                    // The value is written back and the cell invalidated so the check box repaints
                    // in its committed state.
                    dataGridViewConv[7, dataGridViewConv.CurrentCell.RowIndex].Value = ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded;
                    dataGridViewConv.InvalidateCell(7, dataGridViewConv.CurrentCell.RowIndex);

                    // UpdateConvFile is called only when encoding is turned on; turning it off
                    // just redraws the row, which then shows the input size.
                    if (ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded)
                    {
                        this.UpdateConvFile(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], -1);
                    }
                    this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
                }
            }
            catch { }
            return true;
        }

        /// <summary>
        /// Search file click method
        /// </summary>
        private bool SearchConvClicked()
        {
            // Imports a WAV chosen by the user for the current row. It returns false on cancel, an
            // invalid file, or a declined overwrite, and true once the row has been filled.
            if (dataGridViewConv.CurrentCell.RowIndex == -1)
            {
                return false;
            }

            OpenFileDialog OpenFile = new OpenFileDialog();
            // ConvWorkplacePath is expected to end in "System\", and those seven characters are
            // removed to open the dialog in the parent folder. For example, "...\Work\System\"
            // becomes "...\Work\".
            OpenFile.InitialDirectory = Conv.ConvWorkplacePath.Remove(Conv.ConvWorkplacePath.Length - "System\\".Length);
            OpenFile.Filter = "Wav files (*.wav)|*.wav";
            OpenFile.Title = m_ResourceManager.GetString("Import");

            if (OpenFile.ShowDialog() == DialogResult.OK)
            {
                FileInfo systemObject = new FileInfo(OpenFile.FileName);
                if (systemObject.Exists)
                {
                    // ValidWavFile is given true as its second argument; a file it rejects aborts
                    // the import.
                    if (!ValidWavFile(systemObject.FullName, true))
                    {
                        return false;
                    }
                    // newFile is the same file name placed in the parent of the workplace folder.
                    string newFile = Conv.ConvWorkplacePath.Remove(Conv.ConvWorkplacePath.Length - "System\\".Length) + systemObject.Name;

                    // does the file need to be copied to the working folder
                    if (!systemObject.FullName.Equals(newFile) && !systemObject.FullName.Equals(Conv.ConvWorkplacePath + systemObject.Name))
                    {
                        bool keepWaveFile = false; // automatically delete unnecessary files
                        // If a file of that name already exists in the parent folder, the user
                        // must confirm the overwrite. Confirming sets keepWaveFile so that the
                        // copy is not deleted afterwards.
                        if (FileExists(newFile))
                        {
                            // Display an OK/Cancel, returning the user response.
                            DialogResult EditMessageBox = System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("FileExists"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                            if (EditMessageBox != DialogResult.OK)
                            {
                                return false;
                            }
                            keepWaveFile = true;
                        }

                        // The copy overwrites any existing file, and the normalization result is
                        // read from the copy, not from the file the user chose.
                        systemObject.CopyTo(newFile, true);
                        short resultsWave = AudioDecoder.GetNormalization(newFile);

                        // For the Tone row, the copy is normalized when the result is non-zero and
                        // then amplified into USER_TONE.WAV in the same folder. The temporary copy
                        // is deleted unless it replaced a file the user chose to keep, and newFile
                        // then points at USER_TONE.WAV.
                        if (dataGridViewConv.CurrentCell.RowIndex == 0)
                        {
                            if (resultsWave != 0)
                            {
                                AudioDecoder.NormalizeFile(newFile, resultsWave);
                            }
                            AudioDecoder.FileAmplification(newFile, newFile.Remove(newFile.Length - systemObject.Name.Length) + "USER_TONE.WAV", 300);

                            // remove unnecessary files
                            if (!keepWaveFile)
                            {
                                FileInfo copyWAV = new FileInfo(newFile);
                                copyWAV.Delete();
                            }
                            newFile = newFile.Remove(newFile.Length - systemObject.Name.Length) + "USER_TONE.WAV";
                        }
                        else if (resultsWave > 90) // dont normalize low volume files
                        {
                            AudioDecoder.NormalizeFile(newFile, resultsWave);
                        }
                    }
                    else if (dataGridViewConv.CurrentCell.RowIndex == 0 && !systemObject.FullName.Equals(newFile.Remove(newFile.Length - systemObject.Name.Length) + "USER_TONE.WAV"))
                    {
                        // Make sure to also normalize and reamplify when grab from the "System" folder
                        short resultsWave = AudioDecoder.GetNormalization(systemObject.FullName);
                        if (resultsWave != 99)
                        {
                            AudioDecoder.NormalizeFile(systemObject.FullName, resultsWave);
                        }
                        AudioDecoder.FileAmplification(systemObject.FullName, newFile.Remove(newFile.Length - systemObject.Name.Length) + "USER_TONE.WAV", 300);
                        newFile = newFile.Remove(newFile.Length - systemObject.Name.Length) + "USER_TONE.WAV";
                    }

                    // Copy the file to Conv.ConvWorkplacePath
                    FileInfo updateWAV = new FileInfo(newFile);
                    // Whatever newFile now names is copied into the workplace folder, overwriting
                    // any file there, and newFile is repointed at that copy.
                    updateWAV.CopyTo(Conv.ConvWorkplacePath + updateWAV.Name, true);
                    newFile = Conv.ConvWorkplacePath + updateWAV.Name;
                    // Non-Tone files are checked for normalization again after being copied into
                    // the workplace folder.
                    if (dataGridViewConv.CurrentCell.RowIndex != 0 && !newFile.Contains("USER_TONE.WAV"))
                    {
                        // Double check normalized files
                        short results = AudioDecoder.GetNormalization(newFile);
                        if (results != 99)
                        {
                            AudioDecoder.NormalizeFile(newFile, results);
                        }
                    }
                    // The item stores the path relative to the workplace folder. When
                    // getRelativePath returns an empty string, the absolute path the user chose is
                    // stored instead.
                    string inputFile = getRelativePath(Conv.ConvWorkplacePath, newFile);
                    if (inputFile.Equals(""))
                    {
                        inputFile = systemObject.FullName;
                    }
                    // The row is cleaned before the new path is set, so no settings from the
                    // previous file remain on the item.
                    this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);

                    ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath = inputFile;

                    // New files get a default Repeat by row: Tone 0 (one play), Alarm 3 (which
                    // PlayConvClicked treats as play until stopped), Pre-alarm 1 (two plays), and
                    // 0 for every other row.
                    switch (dataGridViewConv.CurrentCell.RowIndex)
                    {
                        case 0:
                            ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 0;
                            break;
                        case 1:
                            ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 3;
                            break;
                        case 2:
                            ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 1;
                            break;
                        default:
                            ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 0;
                            break;
                    }

                    this.UpdateConvFile(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], -1);

                    if (dataGridViewConv.CurrentCell.RowIndex == 0)
                    {
                        // Encoded is cleared for the Tone row after UpdateConvFile, so that call
                        // cannot leave the Tone encoded.
                        ConvConfig.Files[0].Encoded = false;
                    }
                    this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
                    return true;
                }
            }
            return false;
        }

        // Separated this function so it can be called everywhere
        private void recordedConvFileLocation(string path, bool encoded, bool recorded)
        {
            // Callback given to the Edit dialog through RecordedFileLocation. It stores the
            // returned path relative to the workplace folder and copies the encoded flag, except
            // for the Tone row, which is kept unencoded.
            ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath = getRelativePath(Conv.ConvWorkplacePath, path);
            ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded = encoded;

            if (dataGridViewConv.CurrentCell.RowIndex == 0)
            {
                ConvConfig.Files[0].Encoded = false;
            }

            // Default repeat counts are applied only for a freshly recorded file; an edited
            // existing file keeps its Repeat.
            if (recorded)
            {
                switch (dataGridViewConv.CurrentCell.RowIndex)
                {
                    case 0:
                        ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 0;
                        break;
                    case 1:
                        ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 3;
                        break;
                    case 2:
                        ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 1;
                        break;
                    default:
                        ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Repeat = 0;
                        break;
                }
            }

            this.UpdateConvFile(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], -1);
            this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);

            // If the new file makes TotalConvCount report false, the user is told, the row is
            // cleaned, and the total is computed again for the reduced set.
            if (!this.TotalConvCount())
            {
                System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("totalsizemessage"));
                this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);
                this.TotalConvCount();
            }
        }

        // Separated this function so it can be called everywhere
        private bool EditConvClicked()
        {
            // Opens the Edit dialog for the current row after stopping any playback. Only plugged
            // devices whose DeviceClass is "Conventional" are counted.
            short UsbDevices = 0;

            if (dataGridViewConv.CurrentCell.RowIndex == -1)
            {
                return false;
            }

            //Set the lesser value at run time
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }
            foreach (DB.USBDevice usbStart in MainDB.PluggedSounders)
            {
                if (usbStart.DeviceClass == "Conventional")
                {
                    UsbDevices++;
                }
            }
            // When none are plugged in, MinMemSize is replaced by MaximumMemorySizeValue;
            // otherwise the value already in ConvConfig is kept and passed to the dialog.
            if (UsbDevices == 0) //If there are not sounders plugged in use the maximum hardcoded value
            {
                ConvConfig.MinMemSize = MaximumMemorySizeValue;
            }


            Edit EditForm = new Edit(ConvConfig.MinMemSize, ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded);

            // Always send the full inputFilePath
            EditForm.LoadNewData(Conv.ConvWorkplacePath + ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath, Conv.ConvWorkplacePath);

            // Send the delegate, the player, the Block and Unblock function.
            EditForm.RecordedFileLocation = new Edit.RecordedFile(this.recordedConvFileLocation);
            // The dialog reuses the player and the Block and UnBlock delegates held by the
            // editForm field, not new ones.
            EditForm.player = editForm.player;
            EditForm.Block = editForm.Block;
            EditForm.UnBlock = editForm.UnBlock;


            // The dialog is placed a third of this form's width to the right, at the same top
            // edge, then shown modally and disposed once it closes.
            EditForm.SetDesktopLocation(this.Location.X + this.Size.Width / 3, this.Location.Y);

            EditForm.ShowDialog();
            EditForm.Dispose();
            return true;
        }

        // Separated this function so it can be called everywhere
        private bool PlayConvClicked()
        {
            // exit if nothing was selected
            if (dataGridViewConv.CurrentCell.RowIndex == -1)
            {
                return false;
            }

            // The play button toggles: if something is playing, this click only stops it.
            if (MainPlayer.IsPlaying())
            {
                MainPlayer.stopAll();
                return true;
            }
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }

            // An empty file cell in column 1 means there is nothing to play.
            if (((DataGridViewTextBoxCell)(dataGridViewConv.Rows[dataGridViewConv.CurrentCell.RowIndex].Cells[1])).Value.Equals(""))
            {
                return true;
            }

            // Change the picture to a stop picture
            DB.SounderConfig.SoundItem[] Addfiles = ConvConfig.Files;
            Stream image_Stream = null;
            image_Stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.stopDataGrid.png");
            System.Drawing.Image img = System.Drawing.Image.FromStream(image_Stream);
            // The button shows the stop icon while playing; ReplaceConvStringPlay puts the play
            // icon back when the player reports the stop for this row's key.
            dataGridViewConv.Rows[dataGridViewConv.CurrentCell.RowIndex].Cells[9].Value = img;

            // If repeat will be forever (infinite) play the sound file until the stop button is pressed
            if (Addfiles[dataGridViewConv.CurrentCell.RowIndex].Repeat == 3)
            {
                // Delegate to replace the icon on the button on the DataGridView
                AuxiliaryConvPlay(Addfiles, dataGridViewConv.CurrentCell.RowIndex, "SINGLEBUTTON" + dataGridViewConv.CurrentCell.RowIndex, new Player.StoppedFile(this.ReplaceConvStringPlay));

                // For a Repeat of 3, the sequence is started again for as long as MainPlayer
                // reports playing, so it only ends through a stop.
                Application.DoEvents();

                while (MainPlayer.IsPlaying())
                {
                    AuxiliaryConvPlay(Addfiles, dataGridViewConv.CurrentCell.RowIndex, "SINGLEBUTTON" + dataGridViewConv.CurrentCell.RowIndex, new Player.StoppedFile(this.ReplaceConvStringPlay));
                    Application.DoEvents();
                }
            }
            else
            {
                AuxiliaryConvPlay(Addfiles, dataGridViewConv.CurrentCell.RowIndex, "SINGLEBUTTON" + dataGridViewConv.CurrentCell.RowIndex, new Player.StoppedFile(this.ReplaceConvStringPlay));
            }

            // Playback is stopped at the end unless it has already been stopped, so the player
            // does not stay open after the sequence.
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }
            return true;
        }

        // Separated this function so it can be called everywhere
        private bool EditTypeConvRow()
        {
            // A Tone row with no file of its own is cleaned, with updates off, instead of taking a
            // new type.
            if (dataGridViewConv.CurrentCell.RowIndex == 0)
            {
                if (ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath.Equals("DEFAULT") || ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath.Equals(""))
                {
                    Conv.AllowUpdates = false;
                    this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);
                    Conv.AllowUpdates = true;
                    return true;
                }
            }
            // The new type is stored only when the cell is not DBNull and the row has a matching
            // Files entry; otherwise the row is cleaned.
            if (dataGridViewConv[0, dataGridViewConv.CurrentCell.RowIndex].Value != DBNull.Value && ConvConfig.Files.Length - 1 >= dataGridViewConv.CurrentCell.RowIndex)
            {
                ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].FileType = (string)dataGridViewConv[0, dataGridViewConv.CurrentCell.RowIndex].Value;
                this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
                return true;
            }
            else
            {
                this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);
            }
            return true;
        }

        // Separated this function so it can be called everywhere
        private bool EditFileConvRow()
        {
            // Handles a path typed into column 1, which is read relative to the workplace folder.
            if (dataGridViewConv[1, dataGridViewConv.CurrentCell.RowIndex].Value != DBNull.Value)
            {
                if (dataGridViewConv.CurrentCell.RowIndex == 0)
                {
                    // For the Tone row without a file of its own, the row is cleaned and put back
                    // to DEFAULT with the localized label, with updates off so these writes are
                    // not handled again.
                    if (ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath.Equals("DEFAULT") || ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath.Equals(""))
                    {
                        Conv.AllowUpdates = false;
                        this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);
                        ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath = "DEFAULT";
                        dataGridViewConv[1, dataGridViewConv.CurrentCell.RowIndex].Value = m_ResourceManager.GetString("DEFAULT");
                        Conv.AllowUpdates = true;
                        return true;
                    }
                }
                if (ConvConfig.Files.Length > dataGridViewConv.CurrentCell.RowIndex)
                {
                    // An empty path leaves the item unchanged.
                    if (((string)dataGridViewConv[1, dataGridViewConv.CurrentCell.RowIndex].Value).Equals(""))
                    {
                        return true;
                    }
                    try
                    {
                        FileInfo systemObject = new FileInfo(Conv.ConvWorkplacePath + (string)dataGridViewConv[1, dataGridViewConv.CurrentCell.RowIndex].Value);
                        // Only an existing file is accepted: the item takes the typed path,
                        // UpdateConvFile runs, and the Tone row is kept unencoded before the row
                        // is redrawn.
                        if (systemObject.Exists)
                        {
                            ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].inputFilePath = (string)dataGridViewConv[1, dataGridViewConv.CurrentCell.RowIndex].Value;
                            this.UpdateConvFile(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], -1);

                            if (dataGridViewConv.CurrentCell.RowIndex == 0)
                            {
                                ConvConfig.Files[0].Encoded = false;
                            }
                            this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
                            return true;
                        }
                        else
                        {
                            this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);
                        }
                    }
                    catch
                    {
                        this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);
                    }
                }
            }
            // Reached when column 1 is DBNull, the row has no Files entry, or the file was missing
            // or threw; in the last two cases CleanConvRow runs a second time.
            this.CleanConvRow(dataGridViewConv.CurrentCell.RowIndex);
            return true;
        }

        #region The Events for the Conventional Grid View
        /// <summary>
        /// When any cell in the grid view is changed
        /// </summary>
        private void dataGridViewConv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Handles edits to the check box and combo columns as soon as the cell becomes dirty;
            // nothing happens while AllowUpdates is false.
            if (Conv.AllowUpdates)
            {
                Conv.HasBeenClicked = true;

                // add a row if we are clicking the re-marque row'
                if (dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length)
                {
                    //Validate the provided file(macximum number of files exeeded)
                    if (ConvConfig.Files.Length >= Conv.MAXCONVFILES)
                    {
                        Conv.AllowUpdates = false;
                        System.Windows.Forms.MessageBox.Show(String.Format(m_ResourceManager.GetString("MaxFiles"), Conv.MAXCONVFILES.ToString()), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dataGridViewConv.EndEdit();
                        dataGridViewConv[0, 0].Selected = true;
                        // Delete the line attached if greater then maximum numbers allowed
                        convDataGridTableBindingSource.RemoveAt(uSBDeviceListDataSet_Conv.ConvDataGridTable.Rows.Count - 1);
                        Conv.AllowUpdates = true;
                    }
                    else
                    {
                        AddConvRow();
                    }
                }
                else
                {
                    // Columns 5, 6 and 7 are handled here; columns 0 and 1 are handled in
                    // CellValueChanged.
                    switch (dataGridViewConv.CurrentCell.ColumnIndex)
                    {
                        case 5:
                            PlayToneConvColumnSelected();
                            break;
                        case 6:
                            RepeatConvColumnSelected();
                            break;
                        case 7:
                            EncodedConvColumnSelected();
                            // If the encoded change makes TotalConvCount report false (for
                            // example, after unticking Encoded), the user is told, Encoded is
                            // forced back on in both the item and the cell, the row is updated and
                            // redrawn, and the total is recomputed.
                            if (!this.TotalConvCount())
                            {
                                System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("totalsizemessage"));
                                ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded = true;
                                dataGridViewConv.EndEdit();
                                dataGridViewConv[7, dataGridViewConv.CurrentCell.RowIndex].Value = true;
                                dataGridViewConv.InvalidateCell(7, dataGridViewConv.CurrentCell.RowIndex);
                                if (ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex].Encoded)
                                {
                                    this.UpdateConvFile(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], -1);
                                }
                                this.FillConvDataGridRow(ConvConfig.Files[dataGridViewConv.CurrentCell.RowIndex], dataGridViewConv.CurrentCell.RowIndex);
                                this.TotalConvCount();
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// If various cells are clicked in the grid view
        /// </summary>
        private void dataGridViewConv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Conv.AllowUpdates)
            {
                Conv.HasBeenClicked = true;

                // ignore the new row and the header
                if (dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length || e.RowIndex == -1)
                {
                    return;
                }

                switch (dataGridViewConv.CurrentCell.ColumnIndex)
                {
                    // Import runs with updates off. If the total then reports false, the row is
                    // tried as encoded first, and it is deleted only if it still does not fit.
                    case 2:
                        Conv.AllowUpdates = false;
                        SearchConvClicked();
                        if (!this.TotalConvCount())
                        {
                            dataGridViewConv[7, dataGridViewConv.CurrentCell.RowIndex].Value = true;
                            EncodedConvColumnSelected();
                            if (!this.TotalConvCount())
                            {
                                System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("totalsizemessage"));
                                this.DeletedConvRow(dataGridViewConv.CurrentCell.RowIndex);
                                this.TotalConvCount();
                            }
                        }

                        // About 600 ms of message pumping, in six steps of 100 ms, lets events
                        // queued by the dialog and the row redraw be processed while AllowUpdates
                        // is still false, so the handlers ignore them.
                        for (int i = 0; i < 6; i++)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                        }
                        Conv.AllowUpdates = true;
                        break;
                    case 3:
                        EditConvClicked();
                        break;
                    case 5:
                    case 7:
                        // Mono raises no CurrentCellDirtyStateChanged: the ticked box is handled here
                        dataGridViewConv_CurrentCellDirtyStateChanged(sender, e);
                        break;
                    case 9:
                        // Column 9 is the play and stop button handled by PlayConvClicked.
                        PlayConvClicked();
                        break;
                }
            }
        }

        /// <summary>
        /// If keydown is called on the grid view
        /// </summary>
        private void dataGridViewConv_KeyDown(object sender, KeyEventArgs e)
        {
            if (Conv.AllowUpdates)
            {
                Conv.HasBeenClicked = true;

                // Delete removes the current row only after confirmation, then recomputes the
                // total and reloads the whole grid through Conventional_Load.
                if (e.KeyCode.Equals(Keys.Delete))
                {
                    // Display an OK/Cancel, returning the user response.
                    DialogResult EditMessageBox = System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("mDelete"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (EditMessageBox.Equals(DialogResult.OK))
                    {
                        this.DeletedConvRow(dataGridViewConv.CurrentCell.RowIndex);
                        TotalConvCount();
                        // force the refrash of the datagridview because sometimes there are JUNK rows.
                        Conventional_Load();
                    }
                }
            }
        }

        /// <summary>
        /// If the cell has a valuechanged event
        /// </summary>
        private void dataGridViewConv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (Conv.AllowUpdates)
            {
                // Nothing is handled when there are no items, when the current row has no Files
                // entry, or for the header row.
                if (ConvConfig.Files.Length == 0 || dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length || e.RowIndex == -1)
                {
                    return;
                }

                // add a row if we are clicking the re-marque row
                if (dataGridViewConv.CurrentCell.RowIndex == ConvConfig.Files.Length)
                {
                    //Validate the provided file(macximum number of files exeeded)
                    if (ConvConfig.Files.Length >= Conv.MAXCONVFILES)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format(m_ResourceManager.GetString("MaxFiles"), Conv.MAXCONVFILES.ToString()), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        AddConvRow();
                    }
                }
                else
                {
                    // Type, path and repeat changes are routed by column; other columns are
                    // handled by the dirty-state and click handlers.
                    switch (dataGridViewConv.CurrentCell.ColumnIndex)
                    {
                        case 0:
                            this.EditTypeConvRow();
                            break;
                        case 1:
                            this.EditFileConvRow();
                            break;
                        case 6:
                            this.RepeatConvColumnSelected();
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// If a cell is double clicked in the grid view
        /// </summary>
        private void dataGridViewConv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Conv.AllowUpdates)
            {
                // A double click on the file path cell opens the Edit dialog for that row.
                Conv.HasBeenClicked = true;

                // ignore the new row and the header
                if (dataGridViewConv.CurrentCell.RowIndex >= ConvConfig.Files.Length || e.RowIndex == -1)
                {
                    return;
                }

                switch (dataGridViewConv.CurrentCell.ColumnIndex)
                {
                    case 0:
                        break;
                    case 1:
                        EditConvClicked();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// If a cell is clicked in the grid view
        /// </summary>
        private void dataGridViewConv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click shows the context menu. On the new-entry row (index equal to
            // Files.Length), Delete, Edit and Play are disabled and the first cell is selected
            // instead.
            if (e.Button.Equals(MouseButtons.Right))
            {
                if (Conv.AllowUpdates)
                {
                    if (e.RowIndex == -1)
                    {
                        return;
                    }

                    this.dataGridViewConv.CurrentCell.Selected = false;
                    if (e.RowIndex == ConvConfig.Files.Length)
                    {
                        toolStripMenuDelete.Enabled = false;
                        toolStripMenuEdit.Enabled = false;
                        toolStripMenuPlay.Enabled = false;
                        dataGridViewConv[0, 0].Selected = true;
                    }
                    else
                    {
                        // For an existing row, its first cell is selected and all three menu items
                        // are enabled before the menu opens at the mouse position.
                        dataGridViewConv[0, e.RowIndex].Selected = true;
                        toolStripMenuDelete.Enabled = true;
                        toolStripMenuEdit.Enabled = true;
                        toolStripMenuPlay.Enabled = true;
                    }
                    dataGridViewConv.EndEdit();
                    contextMenuStrip_Conv.Show(Control.MousePosition);
                }
            }
        }
        #endregion

        #region Context menu strip functions for the grid view
        // Delete the current row
        private void toolStripMenuDelete_Click(Object sender, EventArgs e)
        {
            // Playback is stopped before the delete confirmation, and the total is recomputed
            // after a confirmed delete.
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }
            // Display an OK/Cancel, returning the user response.
            DialogResult EditMessageBox = System.Windows.Forms.MessageBox.Show(m_ResourceManager.GetString("mDelete"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (EditMessageBox.Equals(DialogResult.OK))
            {
                this.DeletedConvRow(dataGridViewConv.CurrentCell.RowIndex);
                this.TotalConvCount();
            }
        }

        // Edit the current row
        private void toolStripMenuEdit_Click(Object sender, EventArgs e)
        {
            // Playback is stopped before the Edit dialog opens, although EditConvClicked also
            // stops it.
            if (!MainPlayer.isStopAll)
            {
                MainPlayer.stopAll();
            }
            this.EditConvClicked();
        }

        // Play the current file on the current row
        private void toolStripMenuPlay_Click(Object sender, EventArgs e)
        {
            // Same toggle as the play button in column 9: it stops playback if something is
            // playing, otherwise it plays the current row.
            this.PlayConvClicked();
        }
        #endregion
    }
}
