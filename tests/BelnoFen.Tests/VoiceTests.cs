using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BelnoFen.Tests
{
	public class VoiceTests
	{
		/// <summary>
		/// Two file rows: 0x3e80 bytes, which count four times in the total audio, and 0x1f40
		/// bytes, for 72000 in all.
		/// </summary>
		public const string Device15 = "#Vr01\r\n#St00\r\n#Id15\r\n#Nf02\r\n#F0003e8002\r\n#F1001f4000\r\n";

		// a WAV file of silence with the given format
		public static string Wav(string name, int rate, short bits, short channels, int seconds)
		{
			// A new folder for each file keeps the given name as the file name, which the grid
			// shows, so two imports with one name never clash.
			string path = Path.Combine(Path.GetTempPath(), "wav" + Guid.NewGuid().ToString("N"), name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// Bytes per second times seconds. For example, 8000 Hz, 16 bits, mono and 20 s give
			// 320000 bytes, shown as "320 Kb" and "00:20".
			int data = rate * bits / 8 * channels * seconds;
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				// A 44-byte PCM header: the RIFF size is 36 plus the data, then a 16-byte fmt
				// chunk (format 1, channels, rate, byte rate, block align, bits). Samples start at
				// byte 44.
				w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
				w.Write(16); w.Write((short)1); w.Write(channels); w.Write(rate); w.Write(rate * bits / 8 * channels);
				w.Write((short)(bits / 8 * channels)); w.Write(bits); w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data);
				// Writes data/2 two-byte samples on a sine of amplitude 1000, so the first sample
				// is 0 and the data length must be even.
				for (int i = 0; i < data / 2; i++)
					w.Write((short)(1000 * Math.Sin(i / 4.0)));
			}
			return path;
		}

		// the window as a user finds it on start: no voice rows kept from an earlier window
		public static StartForm Open(params string[] devices)
		{
			Window.Plug(devices);
			// MainDB is static, so its languages would carry over from a window opened by an
			// earlier test.
			MainDB().ClearConvLanguages();
			// Static too, so it is reset to false before each window.
			typeof(StartForm).GetField("PassValidated", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
			StartForm form = Window.Open("en");
			Window.Call(form, "timer1_Tick", null, EventArgs.Empty);   // the device list is read again each second
			return form;
		}

		public static DB MainDB()
		{
			return (DB)typeof(StartForm).GetField("MainDB", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}

		// answers the next file or folder dialog with a path, as a user picking it would
		static bool picked;
		/// <summary>
		/// The dialog is modal and blocks the caller, so this timer answers it from the dialog's
		/// own message loop. It relies on private member names of the Windows Forms implementation
		/// the tests run on.
		/// </summary>
		internal static void Pick(string path)
		{
			Timer picking = new Timer();
			picking.Interval = 50;
			picking.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (open.GetType().Name != "DialogForm")
						continue;
					object dialog = open.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open);
					if (dialog is FolderBrowserDialog)
					{
						typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, path);
						open.DialogResult = DialogResult.OK;
					}
					else
					{
						((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
						((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
					}
					picked = true;
					// The timer stops after one answer, so it never answers a later dialog.
					picking.Stop();
					picking.Dispose();
				}
			};
			picking.Start();
		}

		static DataGridView Grid(StartForm form)
		{
			return Window.Field<DataGridView>(form, "dataGridViewConv");
		}

		static DB.SounderConfig Config(StartForm form)
		{
			return Window.Field<DB.SounderConfig>(form, "ConvConfig");
		}

		// clicks a cell of the voice grid
		static void Click(StartForm form, int column, int row)
		{
			// The current cell is set as a real click sets it, then the handler is called
			// directly.
			Grid(form).CurrentCell = Grid(form)[column, row];
			Window.Call(form, "dataGridViewConv_CellContentClick", Grid(form), new DataGridViewCellEventArgs(column, row));
		}

		// checks or sets a cell of the voice grid, as a click on it does under Mono: the grid raises
		// CellValueChanged for the new value, then CellContentClick, and no CurrentCellDirtyStateChanged
		internal static void Change(StartForm form, int column, int row, object value)
		{
			Grid(form).CurrentCell = Grid(form)[column, row];
			Grid(form)[column, row].Value = value;
			Window.Call(form, "dataGridViewConv_CellContentClick", Grid(form), new DataGridViewCellEventArgs(column, row));
		}

		internal static void Import(StartForm form, int row, string wav)
		{
			// Armed before the click, because the click opens the dialog and returns only after it
			// closes.
			Pick(wav);
			Click(form, 2, row);
		}

		// opens the Edit form of a row, does the steps on it one at a time, then closes it
		static void EditRow(StartForm form, int row, params Action<Form>[] steps)
		{
			// Each 300 ms tick runs one step, so a step gets that long before the next one (for
			// example, Rec to Stop). Ticks do nothing until the Edit form is open.
			int step = 0;
			Timer editing = new Timer();
			editing.Interval = 300;
			editing.Tick += delegate
			{
				Form edit = Application.OpenForms.OfType<Edit>().FirstOrDefault();
				if (edit == null)
					return;
				if (step < steps.Length)
					steps[step++](edit);
				else
				{
					editing.Stop();
					edit.Close();
				}
			};
			editing.Start();
			Click(form, 3, row);
			// Disposed only after Click returns, once the Edit form has closed.
			editing.Dispose();
		}

		[Fact]
		public void PluggedDeviceIsListedAndItsCheckBoxFollows()
		{
			using (StartForm form = Open(Device15))
			{
				Assert.Equal(1, Window.Field<DataGridView>(form, "dataGridViewPlugged").Rows.Count);
				Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
				USBDeviceListDataSet conv = Window.Field<USBDeviceListDataSet>(form, "uSBDeviceListDataSet_Conv");
				Assert.Equal(1, conv.USB_Devices.Count);
				Assert.True(MainDB().PluggedDevices[0].DeviceCheck);
				Assert.True(Window.Field<Button>(form, "buttonLoadConv").Enabled);

				// Column 1 of the device list is its check box. The next tick copies the unchecked
				// state into the data set row.
				Window.Call(form, "uSB_DevicesDataGridView_Conv_CellContentClick", null, new DataGridViewCellEventArgs(1, 0));
				Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
				Assert.False(MainDB().PluggedDevices[0].DeviceCheck);
				Assert.Equal(false, conv.USB_Devices.Rows[0]["Check"]);
				form.Close();
			}
		}

		static string Percent(StartForm form)
		{
			return Window.Field<Label>(form, "labelConvPercent").Text;
		}

		[Fact]
		public void ImportedWavFillsItsRowAndTheCapacity()
		{
			using (StartForm form = Open(Device15))
			{
				Import(form, 1, Wav("in.wav", 8000, 16, 1, 20));
				Assert.Equal(0, Window.Unanswered());
				Assert.Equal("in.wav", Config(form).Files[1].inputFilePath);
				Assert.Equal("in.wav", Grid(form)[1, 1].Value);
				Assert.Equal("00:20", Grid(form)[4, 1].Value);
				Assert.Equal("320 Kb", Grid(form)[8, 1].Value);
				Assert.Equal(8, Window.Field<ProgressBar>(form, "progressBarConvCapacity").Value);
				Assert.Equal("320 Kb - 00:20 - 8%", Percent(form));
				// Answers No to the prompt that Close shows, so the changes are not saved.
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void WavOfAnotherFormatIsRefused()
		{
			using (StartForm form = Open(Device15))
			{
				// Queued before the import so the refusal message is dismissed. Unanswered() of 0
				// shows the message came.
				Window.Answer(DialogResult.OK);
				Import(form, 1, Wav("cd.wav", 44100, 16, 2, 1));
				Assert.Equal(0, Window.Unanswered());
				Assert.Equal("", Config(form).Files[1].inputFilePath);
				Assert.Equal("0 Kb - 00:00 - 0%", Percent(form));
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void EncodingARowShrinksItAndTheCapacity()
		{
			using (StartForm form = Open(Device15))
			{
				Import(form, 1, Wav("enc.wav", 8000, 16, 1, 20));
				Change(form, 7, 1, true);
				DB.SounderConfig.SoundItem row = Config(form).Files[1];
				Assert.True(row.Encoded);
				Assert.True(row.encodedFileSize > 0 && row.encodedFileSize < row.inputFileSize);
				// Kb is thousands of bytes, rounded down.
				Assert.Equal((row.encodedFileSize / 1000) + " Kb", Grid(form)[8, 1].Value);
				Assert.Equal((row.encodedFileSize / 1000) + " Kb - 00:20 - 2%", Percent(form));
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void PlayToneAndRepeatAreKeptForTheRow()
		{
			using (StartForm form = Open(Device15))
			{
				Import(form, 1, Wav("tone.wav", 8000, 16, 1, 1));
				Change(form, 5, 1, true);
				DataGridViewComboBoxCell repeat = (DataGridViewComboBoxCell)Grid(form)[6, 1];
				// The third item gives Repeat 2.
				Change(form, 6, 1, repeat.Items[2]);
				Assert.True(Config(form).Files[1].PlayTone);
				Assert.Equal(2, Config(form).Files[1].Repeat);
				Assert.Equal(repeat.Items[2], Grid(form)[6, 1].Value);
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void TypingATypeRenamesTheRow()
		{
			using (StartForm form = Open(Device15))
			{
				Change(form, 0, 1, "Door bell");
				Assert.Equal("Door bell", Config(form).Files[1].FileType);
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void PlayingARowAndAllRowsPlaysTheirFiles()
		{
			using (StartForm form = Open(Device15))
			{
				Import(form, 1, Wav("one.wav", 8000, 16, 1, 1));
				Import(form, 2, Wav("two.wav", 8000, 16, 1, 1));
				System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
				Click(form, 9, 1);
				// A 1 s row takes 0.9–3 s, so playing waits for the file to end. Two 1 s rows take
				// at least 1.8 s, one after the other.
				Assert.InRange(watch.ElapsedMilliseconds, 900, 3000);

				watch.Restart();
				Window.Call(form, "buttonPlayConv_Click", null, EventArgs.Empty);
				Assert.InRange(watch.ElapsedMilliseconds, 1800, 5000);

				// a second play plays its own file, not the one opened before
				Player player = Window.Field<Player>(form, "MainPlayer");
				player.play(Wav("short.wav", 8000, 16, 1, 1));
				player.play(Wav("long.wav", 8000, 16, 1, 3));
				// After 1.5 s the 1 s file would have ended, so "playing" means the 3 s file
				// replaced it.
				System.Threading.Thread.Sleep(1500);
				Assert.Equal("playing", player.getStatus());
				player.stopAll();
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void RowsAreDeletedButNoneAddedBeyondTheLimit()
		{
			using (StartForm form = Open(Device15))
			{
				// the program hides Add: the eleven rows are more than its ten files already
				Assert.False(Window.Field<ContextMenuStrip>(form, "contextMenuStrip_Conv").Items[0].Available);
				Grid(form).CurrentCell = Grid(form)[0, 10];
				// OK dismisses the message that refuses the add, and the count stays at 11.
				Window.Answer(DialogResult.OK);
				Window.Call(form, "addToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				Assert.Equal(11, Config(form).Files.Length);

				Import(form, 10, Wav("door.wav", 8000, 16, 1, 20));
				Assert.Equal("320 Kb - 00:20 - 8%", Percent(form));
				Window.Answer(DialogResult.OK);
				// Deletes the current row set above. The row keeps its place and only loses its
				// file.
				Window.Call(form, "toolStripMenuDelete_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				Assert.Equal("", Config(form).Files[10].inputFilePath);
				Assert.Equal("", Grid(form)[1, 10].Value);
				Assert.Equal("0 Kb - 00:00 - 0%", Percent(form));
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void EditFormRecordsTheRowAndTheCapacityFollows()
		{
			using (StartForm form = Open(Device15))
			{
				EditRow(form, 2, edit => Window.Field<Button>(edit, "buttonRec").PerformClick(), edit => Window.Field<Button>(edit, "buttonStop").PerformClick());
				DB.SounderConfig.SoundItem row = Config(form).Files[2];
				Assert.StartsWith("Record", row.inputFilePath);
				Assert.True(row.inputFileSize > 0);
				Assert.Equal(row.inputFilePath, Grid(form)[1, 2].Value);
				Assert.StartsWith(form.GetSizeString(row.inputFileSize) + " - ", Percent(form));
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void ButtonsAreEnabledAgainAfterTheEditFormPlays()
		{
			using (StartForm form = Open(Device15))
			{
				Import(form, 1, Wav("hear.wav", 8000, 16, 1, 1));
				EditRow(form, 1, edit => Window.Field<Button>(edit, "buttonPlay").PerformClick());
				Assert.True(Window.Field<Button>(form, "buttonLoadConv").Enabled);
				Assert.True(Window.Field<Button>(form, "buttonReadConfigSMS").Enabled);
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void EditFormEncodedChoiceEncodesTheRow()
		{
			using (StartForm form = Open(Device15))
			{
				Import(form, 1, Wav("bell.wav", 8000, 16, 1, 2));
				EditRow(form, 1, edit => Window.Field<RadioButton>(edit, "radioButtonEncoded").Checked = true);
				DB.SounderConfig.SoundItem row = Config(form).Files[1];
				Assert.True(row.Encoded);
				Assert.True(row.encodedFileSize > 0 && row.encodedFileSize < row.inputFileSize);
				Assert.Equal(true, Grid(form)[7, 1].Value);
				Assert.Equal(form.GetSizeString(row.encodedFileSize), Grid(form)[8, 1].Value);

				// a message whose first sample is negative is drawn from below zero
				string wav = Wav("low.wav", 8000, 16, 1, 1);
				byte[] data = File.ReadAllBytes(wav);
				// Byte 45 is the high byte of the first 16-bit sample at byte 44. That sample is
				// sin(0) = 0, so it becomes 0xFC00, read as -1024.
				data[45] = 0xFC;
				File.WriteAllBytes(wav, data);
				using (Edit edit = new Edit(4000000, false))
				{
					edit.LoadNewData(wav, Path.GetDirectoryName(wav) + "\\");
					object curve = Window.Field<ZedGraph.ZedGraphControl>(edit, "zedGraphControl").GraphPane.CurveList[0];
					Assert.Equal(-1024, Window.Field<ZedGraph.PointPairList>(curve, "points")[0].Y);
				}
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}
	}
}
