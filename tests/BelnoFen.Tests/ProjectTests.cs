using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelnoFen.Tests
{
	public class ProjectTests
	{
		static string Memory(string device, string password)
		{
			byte[] memory = Enumerable.Repeat((byte)0xFF, 4 * 1024 * 1024).ToArray();
			byte[] text = System.Text.Encoding.ASCII.GetBytes("PASS" + password);
			Array.Copy(text, 0, memory, 0x341000, text.Length);
			File.WriteAllBytes(Path.Combine(device, "memory.bin"), memory);
			return device;
		}

		[Fact]
		public void LoadSendsTheSystemRecordAndUploadsToTheCheckedDevice()
		{
			using (StartForm form = VoiceTests.Open(VoiceTests.Device15))
			{
				string device = Memory(Path.Combine(Environment.GetEnvironmentVariable("HIDLIBRARY_DEVICES"), "dev0"), "1234");
				VoiceTests.Import(form, 1, VoiceTests.Wav("up.wav", 8000, 16, 1, 1));
				Window.Answer("1234", DialogResult.OK);
				Window.Call(form, "buttonLoadConv_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				Assert.Equal(new byte[] { 1, 1, 0 }, File.ReadAllBytes(Path.Combine(device, "SYS")).Take(3).ToArray());
				string config = File.ReadAllText(Path.Combine(device, "CFG"));
				Assert.StartsWith("#Vr01\r\n#Stff\r\n#Id15\r\n#Nf0b\r\n#F000000000\r\n#F1" + Window.Field<DB.SounderConfig>(form, "ConvConfig").Files[1].inputFileSize.ToString("x6") + "00\r\n", config);
				Assert.Equal(1, Window.Field<DataGridView>(form, "dataGridViewPlugged").Rows.Count);
				Assert.Equal("Load", Window.Field<Button>(form, "buttonLoadConv").Text);
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void DeviceUntickedAndTickedAgainInTheVoiceListTakesTheUpload()
		{
			using (StartForm form = VoiceTests.Open(VoiceTests.Device15))
			{
				string device = Memory(Path.Combine(Environment.GetEnvironmentVariable("HIDLIBRARY_DEVICES"), "dev0"), "1234");
				DataGridView list = Window.Field<DataGridView>(form, "uSB_DevicesDataGridView_Conv");
				foreach (bool check in new[] { false, true })
				{
					// a click on the box as the grid raises it: the box is edited, then CellContentClick
					list.CurrentCell = list[1, 0];
					Window.Call(list, "OnCellContentClick", new DataGridViewCellEventArgs(1, 0));
					Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
					Assert.Equal(1, list.Rows.Count);
					Assert.Equal(check, list[1, 0].Value);
				}
				Window.Answer("1234", DialogResult.OK);
				Window.Call(form, "buttonLoadConv_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				Assert.Contains("#Nf0b", File.ReadAllText(Path.Combine(device, "CFG")));
				form.Close();
			}
		}

		[Fact]
		public void LoadWithNoDeviceCheckedSaysSo()
		{
			using (StartForm form = VoiceTests.Open(VoiceTests.Device15))
			{
				Memory(Path.Combine(Environment.GetEnvironmentVariable("HIDLIBRARY_DEVICES"), "dev0"), "1234");
				Button load = Window.Field<Button>(form, "buttonLoadConv");
				Timer timer = Window.Field<Timer>(form, "timer1");
				// the erase question cancelled: Load is enabled again by the next job that frees the buttons
				Window.Answer("1234", DialogResult.Cancel);
				Window.Call(form, "buttonLoadConv_Click", null, EventArgs.Empty);
				Window.Call(form, "buttonReadGPRSConfig_Click", null, EventArgs.Empty);
				Assert.True(load.Enabled);

				Window.Call(form, "uSB_DevicesDataGridView_Conv_CellContentClick", null, new DataGridViewCellEventArgs(1, 0));
				Window.Answer(DialogResult.OK, DialogResult.OK);
				Window.Call(form, "buttonLoadConv_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				Assert.Equal("Load", load.Text);
				Assert.True(load.Enabled && timer.Enabled);

				// more audio than the device's memory (516499 bytes) holds
				VoiceTests.Import(form, 1, VoiceTests.Wav("long.wav", 8000, 16, 1, 40));
				Window.Answer(DialogResult.OK, DialogResult.OK);
				Window.Call(form, "buttonLoadConv_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				Assert.True(load.Enabled && timer.Enabled);
				Window.Answer(DialogResult.No);
				form.Close();
			}
		}

		[Fact]
		public void SaveWritesTheProjectAndItsAudioWhereTheUserChose()
		{
			string folder = Path.Combine(Path.GetTempPath(), "project" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			using (StartForm form = VoiceTests.Open(VoiceTests.Device15))
			{
				VoiceTests.Import(form, 1, VoiceTests.Wav("saved.wav", 8000, 16, 1, 1));
				Window.Answer("Site");
				VoiceTests.Pick(folder);
				Window.Call(form, "toolStripMenuItemSaveAs_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				string xml = Path.Combine(folder, "Site", "Site.xml");
				string text = File.ReadAllText(xml);
				Assert.Contains("<inputFilePath>saved.wav</inputFilePath>", text);
				Assert.Contains("<SMS_Config_List>", text);
				Assert.Contains("<GPRS_Config>", text);
				Assert.Contains("<Logger_Config>", text);
				Assert.True(File.Exists(Path.Combine(folder, "Site", "_Site", "ConventionalConfig", "System", "saved.wav")));

				// a WAV chosen after the save goes into the saved project
				VoiceTests.Import(form, 2, VoiceTests.Wav("later.wav", 8000, 16, 1, 1));
				Assert.True(File.Exists(Path.Combine(folder, "Site", "_Site", "ConventionalConfig", "System", "later.wav")));

				// Save As asks again and goes on in the new project, with its audio
				Window.Answer("Copy");
				VoiceTests.Pick(folder);
				Window.Call(form, "toolStripMenuItemSaveAs_Click", null, EventArgs.Empty);
				Assert.Equal(0, Window.Unanswered());
				Assert.EndsWith("Copy.xml", form.Text);
				Assert.True(File.Exists(Path.Combine(folder, "Copy", "_Copy", "ConventionalConfig", "System", "later.wav")));
				VoiceTests.Change(form, 7, 2, true);
				Assert.True(File.Exists(Path.Combine(folder, "Copy", "_Copy", "ConventionalConfig", "System", Window.Field<DB.SounderConfig>(form, "ConvConfig").Files[2].encodedFilePath)));

				// the question on closing saves to the same project without asking where
				xml = Path.Combine(folder, "Copy", "Copy.xml");
				File.Delete(xml);
				Window.Answer(DialogResult.Yes);
				form.Close();
				Assert.Equal(0, Window.Unanswered());
				Assert.Contains("<Encoded>true</Encoded>", File.ReadAllText(xml));
			}
		}
	}
}
