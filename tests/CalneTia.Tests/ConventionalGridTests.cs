/*
 * Drives the Conventional tab's sound grid through the main window as a user would. Each test
 * starts from Project.Open, so the project's static state is empty and one conventional sounder is
 * plugged. Cell clicks go through Project.Click, and imports go through a file dialog answered by
 * Project.AnswerDialog. Message boxes and the name query take replies queued with Window.Answer,
 * in the order they will appear. Project.Wav writes 2 bytes per sample, so 8000 Hz for 2 s gives
 * 32000 bytes. Each test queues a No just before closing, so the save question on closing is
 * answered without writing the project.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalneTia.Tests
{
    public class ConventionalGridTests
    {
        [Fact]
        public void SearchImportsIntoTheProjectAndRefusesOtherFormats()
        {
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");

                Project.Import(form, 1, Project.Wav("alarm.wav", 8000, 2));
                Project.Import(form, 0, Project.Wav("mytone.wav", 8000, 1));
                // This OK is queued just before the 44100 Hz import, which is expected to show one
                // box and leave row 2 empty; the two 8000 Hz imports show none.
                Window.Answer(DialogResult.OK);
                Project.Import(form, 2, Project.Wav("cd.wav", 44100, 1));

                // Zero left means the queued OK was taken, so the refusing box did appear.
                Assert.Equal(0, Window.Unanswered());
                // Row 0 shows USER_TONE.WAV instead of mytone.wav, and the work folder holds the
                // file under that name, as checked below.
                Assert.Equal(new object[] { "USER_TONE.WAV", "alarm.wav", "" }, new[] { grid[1, 0].Value, grid[1, 1].Value, grid[1, 2].Value });
                Assert.Equal("00:02", grid[4, 1].Value);
                Assert.Equal("32 Kb", grid[8, 1].Value);
                Assert.True(File.Exists(Project.ConvFolder() + "alarm.wav"));
                Assert.True(File.Exists(Project.ConvFolder() + "USER_TONE.WAV"));
                // The footer sums both imported rows: 32000 + 16000 bytes give 48 Kb, and 2 s + 1
                // s give 00:03.
                Assert.Equal("48 Kb - 00:03 - 1%", Window.Field<Label>(form, "labelConvPercent").Text);
                Window.Answer(DialogResult.No);   // do not save the changes
                form.Close();
            }
        }

        [Fact]
        public void EncodedBoxEncodesTheRow()
        {
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                Project.Import(form, 1, Project.Wav("alarm.wav", 8000, 2));

                // Column 7 is the encoded check box; Click makes the cell current and then raises
                // CellContentClick as the grid itself would.
                Project.Click(grid, 7, 1);

                Assert.Equal(true, grid[7, 1].Value);
                Assert.Equal("8 Kb", grid[8, 1].Value);
                // Encoding keeps a quarter of the size, so the 32000-byte alarm becomes an
                // 8000-byte file, named by encodedFilePath inside the work folder.
                Assert.Equal(8000, new FileInfo(Project.ConvFolder() + Project.Conv().Files[1].encodedFilePath).Length);
                // The footer now counts the encoded 8 Kb, while the duration stays 00:02.
                Assert.Equal("8 Kb - 00:02 - 0%", Window.Field<Label>(form, "labelConvPercent").Text);
                Window.Answer(DialogResult.No);   // do not save the changes
                form.Close();
            }
        }

        [Fact]
        public void OverCapacityTheImportIsEncodedOrRefusedWithAWarning()
        {
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                // Lowering every language's capacity to 30000 bytes makes a 32000-byte import too
                // large unless it is encoded.
                foreach (DB.SounderConfig language in Project.Data().ConvLanguages)
                    language.MinMemSize = 30000;

                // 32 KB do not fit: the import encodes them to 8 KB
                Project.Import(form, 1, Project.Wav("alarm.wav", 8000, 2));
                Assert.Equal(true, grid[7, 1].Value);
                // 8000 encoded bytes of 30000 is 26.7 percent, and the bar shows 26.
                Assert.Equal(26, Window.Field<ProgressBar>(form, "progressBarConvCapacity").Value);

                // 128 KB do not fit even encoded: refused with the warning
                Window.Answer(DialogResult.OK);
                // 8 s at 8000 Hz is 128000 bytes; a quarter of that, 32000, is still above the
                // 30000 capacity.
                Project.Import(form, 2, Project.Wav("prealarm.wav", 8000, 8));
                Assert.Equal(0, Window.Unanswered());
                Assert.Equal("", grid[1, 2].Value);
                // The bar is unchanged because the refused file added nothing.
                Assert.Equal(26, Window.Field<ProgressBar>(form, "progressBarConvCapacity").Value);
                Window.Answer(DialogResult.No);   // do not save the changes
                form.Close();
            }
        }

        [Fact]
        public void PlayPlaysToneAndRepeatsWithTheStopIcon()
        {
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                // 0.3 s at 8000 Hz gives a 4800-byte message in row 2.
                Project.Import(form, 2, Project.Wav("prealarm.wav", 8000, 0.3));
                Project.Click(grid, 5, 2);       // play the tone first
                Assert.True(Project.Conv().Files[2].PlayTone);
                Assert.Equal(1, Project.Conv().Files[2].Repeat);   // Pre-alarm plays twice

                // idle keeps the play cell's image from before the click, to compare with the
                // image shown while playing.
                object idle = grid[9, 2].Value;
                object playing = null;
                Timer look = new Timer();
                look.Interval = 100;
                // The look timer fires once, about 100 ms in, while the play click below is still
                // running. It can only fire if window messages are processed during playback.
                look.Tick += delegate { look.Stop(); playing = grid[9, 2].Value; };
                look.Start();
                Stopwatch watch = Stopwatch.StartNew();
                // The stopwatch times the whole play click, which returns only after playback
                // ends.
                Project.Click(grid, 9, 2);
                watch.Stop();

                Assert.IsAssignableFrom<Image>(playing);
                Assert.NotSame(idle, playing);
                // Once the click returns, the cell no longer holds the playing image.
                Assert.NotSame(playing, grid[9, 2].Value);
                // two rounds of the tone (0.2 s) and the message (0.3 s)
                Assert.InRange(watch.ElapsedMilliseconds, 900, 3000);
                Window.Answer(DialogResult.No);   // do not save the changes
                form.Close();
            }
        }

        [Fact]
        public void RepeatChoiceIsKeptForTheRow()
        {
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                Project.Import(form, 2, Project.Wav("prealarm.wav", 8000, 0.3));

                grid.CurrentCell = grid[6, 2];
                grid[6, 2].Value = "3";

                // The repeat count is stored one lower than the choice shown, so choosing 3 gives
                // Repeat 2.
                Assert.Equal(2, Project.Conv().Files[2].Repeat);
                Window.Answer(DialogResult.No);   // do not save the changes
                form.Close();
            }
        }

        [Fact]
        public void RowsAreAddedUpToTheMaximumRenamedFilledAndDeleted()
        {
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                // Seven adds from row 1 take the grid from three rows to ten, and the new row at
                // index 3 is named Audio 1.
                for (int i = 3; i < 10; i++)
                {
                    grid.CurrentCell = grid[0, 1];
                    Window.Call(form, "addToolStripMenuItem_Click", null, EventArgs.Empty);
                }
                Assert.Equal(10, grid.Rows.Count);
                Assert.Equal("Audio 1", grid[0, 3].Value);
                grid.CurrentCell = grid[0, 1];
                // An eleventh add must raise a box, answered OK, and leave the file list at ten
                // entries.
                Window.Answer(DialogResult.OK);
                Window.Call(form, "addToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(0, Window.Unanswered());
                Assert.Equal(10, Project.Conv().Files.Length);

                grid.CurrentCell = grid[0, 3];
                grid[0, 3].Value = "Fire";
                Assert.Equal("Fire", Project.Conv().Files[3].FileType);

                // fire.wav is copied straight into the work folder and its name typed into column
                // 1, so no file dialog is needed. At 8000 Hz for 1 s it is 16000 bytes.
                File.Copy(Project.Wav("fire.wav", 8000, 1), Project.ConvFolder() + "fire.wav");
                grid.CurrentCell = grid[1, 3];
                grid[1, 3].Value = "fire.wav";
                Assert.Equal("fire.wav", Project.Conv().Files[3].inputFilePath);
                Assert.Equal("16 Kb", grid[8, 3].Value);
                // Encoding the 16000-byte file leaves a quarter, 4000 bytes.
                Project.Click(grid, 7, 3);
                Assert.Equal("4 Kb", grid[8, 3].Value);   // encoded from the work folder's own file

                // with several languages a deleted row keeps its place and loses its file
                grid.CurrentCell = grid[0, 3];
                Window.Answer(DialogResult.OK);
                // The Delete key handler is called directly with the grid as sender, and it asks
                // for a confirmation, answered OK.
                Window.Call(form, "dataGridViewConv_KeyDown", grid, new KeyEventArgs(Keys.Delete));
                Assert.Equal(0, Window.Unanswered());
                Assert.Equal("", Project.Conv().Files[3].inputFilePath);
                Assert.Equal("", grid[1, 3].Value);
                Window.Answer(DialogResult.No);   // do not save the changes
                form.Close();
            }
        }

        [Fact]
        public void EditRecordsAMessageIntoTheRow()
        {
            using (StartForm form = Project.Open(Project.Conventional))
            {
                DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewConv");
                int step = 0;
                Timer user = new Timer();
                user.Interval = 300;
                // The user timer drives the Edit form. It skips ticks until the form is open,
                // presses Rec on the first tick it sees, and presses Stop four ticks (about 1.2 s)
                // later. It then chooses Encoded and closes the form.
                user.Tick += delegate
                {
                    Edit edit = Application.OpenForms.OfType<Edit>().FirstOrDefault();
                    if (edit == null)
                        return;
                    if (step == 0)
                        Window.Call(edit, "buttonRec_Click", null, EventArgs.Empty);
                    else if (step == 4)
                        Window.Call(edit, "buttonStop_Click", null, EventArgs.Empty);
                    else if (step == 5)
                        Window.Field<RadioButton>(edit, "radioButtonEncoded").Checked = true;
                    else if (step == 6)
                    {
                        user.Stop();
                        edit.Close();
                    }
                    step++;
                };
                user.Start();
                // Column 3 opens the Edit form. The checks below rely on this call returning only
                // after the timer has closed that form.
                Project.Click(grid, 3, 1);

                DB.SounderConfig.SoundItem row = Project.Conv().Files[1];
                Assert.StartsWith("Record", (string)grid[1, 1].Value);
                Assert.Equal(row.inputFilePath, grid[1, 1].Value);
                Assert.InRange(row.inputFileSize, 16000, 24000);      // 1.2 s of silence
                Assert.Equal("00:01", grid[4, 1].Value);
                Assert.True(row.Encoded);
                Assert.Equal(true, grid[7, 1].Value);
                // The encoded copy must be smaller than the recording, and its size cell uses the
                // form's own GetSizeString format.
                Assert.True(row.encodedFileSize > 0 && row.encodedFileSize < row.inputFileSize);
                Assert.Equal(form.GetSizeString(row.encodedFileSize), grid[8, 1].Value);
                Assert.True(Window.Field<Button>(form, "buttonLoadConv").Enabled);   // the Edit form hands the buttons back
                Window.Answer(DialogResult.No);   // do not save the changes
                form.Close();
            }
        }
    }
}
