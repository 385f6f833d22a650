using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BelnoFen.Tests
{
	// the jobs that read and write the device memory, on a simulated device whose password is 1234
	public class MemoryJobTests
	{
		const string Config = "#Vr01\r\n#St00\r\n#Id15\r\n#Nf02\r\n#F0003e8002\r\n#F1001f4000\r\n";

		// plugs a device holding the password "1234" (after its four first characters) and the given memory
		static string PlugDevice()
		{
			string folder = Path.Combine(Window.Plug(Config), "dev0");
			byte[] memory = Enumerable.Repeat((byte)0xFF, 4 * 1024 * 1024).ToArray();
			File.WriteAllBytes(Path.Combine(folder, "memory.bin"), memory);
			Put(folder, 0x341000, "PW001234\0");
			Window.Unanswered();   // none left over from a failed test
			typeof(StartForm).GetField("PassValidated", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
			return folder;
		}

		// opens the window and lets its timer list the plugged device
		static StartForm Open()
		{
			StartForm form = Window.Open("en");
			Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
			return form;
		}

		static void Put(string device, int address, string text)
		{
			using (FileStream fs = File.OpenWrite(Path.Combine(device, "memory.bin")))
			{
				fs.Position = address;
				fs.Write(text.Select(c => (byte)c).ToArray(), 0, text.Length);
			}
		}

		static string Get(string device, int address, int length)
		{
			byte[] memory = File.ReadAllBytes(Path.Combine(device, "memory.bin"));
			return Encoding.ASCII.GetString(memory, address, length);
		}

		static void Click(StartForm form, string handler)
		{
			Window.Call(form, handler, null, EventArgs.Empty);
			Application.DoEvents();
		}

		static string Text(StartForm form, string box)
		{
			return Window.Field<TextBox>(form, box).Text;
		}

		// the next file dialog saves to this path
		static void SaveAs(string path)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
				if (dialog == null)
					return;
				timer.Stop();
				Control[] all = All(dialog).ToArray();
				all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				all.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			};
			timer.Start();
		}

		static System.Collections.Generic.IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in All(c))
					yield return child;
			}
		}

		[Fact]
		public void PasswordIsAskedOnceAndAWrongOneReadsNothing()
		{
			string device = PlugDevice();
			Put(device, 0x349000, "server.one");
			using (StartForm form = Open())
			{
				Window.Answer("1299", DialogResult.OK);
				Click(form, "buttonReadGPRSConfig_Click");
				Assert.Equal("", Text(form, "textBoxGPRS1"));

				Window.Answer("1234");
				Click(form, "buttonReadGPRSConfig_Click");
				Assert.Equal("server.one", Text(form, "textBoxGPRS1"));

				Put(device, 0x349000, "server.two");
				Click(form, "buttonReadGPRSConfig_Click");   // no second question
				Assert.Equal("server.two", Text(form, "textBoxGPRS1"));
				Assert.Equal(0, Window.Unanswered());
				form.Close();
			}
		}

		[Fact]
		public void SmsReadShowsTheMessagesAndWriteKeepsTheEditedOnes()
		{
			string device = PlugDevice();
			Put(device, 0x300000, "Fire in zone 1/");
			Put(device, 0x331000, "Last one\0");
			using (StartForm form = Open())
			{
				DataGridView grid = Window.Field<DataGridView>(form, "dataGridViewSMS_1");
				Window.Answer("1234");
				Click(form, "buttonReadConfigSMS_Click");
				Assert.Equal("Fire in zone 1", grid[2, 0].Value);
				Assert.Equal("Last one", grid[2, 49].Value);

				for (int i = 0; i < 50; i++)
					grid[2, i].Value = "Message " + i;
				grid[2, 48].Value = null;   // a cleared cell
				Window.Answer(DialogResult.OK);
				Click(form, "buttonWriteConfigSMS_Click");
				Assert.Equal("Message 7/", Get(device, 0x307000, 10));

				for (int i = 0; i < 50; i++)
					grid[2, i].Value = "";
				Click(form, "buttonReadConfigSMS_Click");
				Assert.Equal("Message 0", grid[2, 0].Value);
				Assert.Equal("", grid[2, 48].Value);
				Assert.Equal("Message 49", grid[2, 49].Value);
				Assert.Equal(0, Window.Unanswered());
				form.Close();
			}
		}

		[Fact]
		public void GprsReadWriteAndTheProjectKeepTheServersAndApn()
		{
			string device = PlugDevice();
			Put(device, 0x350000, "two.example.com");
			Put(device, 0x351000, "*internet+user+pass+");
			using (StartForm form = Open())
			{
				Window.Answer("1234");
				Click(form, "buttonReadGPRSConfig_Click");
				Assert.Equal("two.example.com", Text(form, "textBoxGPRS2"));
				Assert.Equal("internet", Text(form, "textBoxAPN"));
				Assert.Equal("user", Text(form, "textBoxUSER"));
				Assert.Equal("pass", Text(form, "textBoxPASS"));

				Window.Field<TextBox>(form, "textBoxGPRS1").Text = "one:9000";
				Window.Field<TextBox>(form, "textBoxGPRS3").Text = "three:9002";
				Window.Field<TextBox>(form, "textBoxAPN").Text = "web";
				Window.Answer(DialogResult.OK);
				Click(form, "buttonWriteGPRSConfig_Click");
				Assert.Equal("one:9000", Get(device, 0x349000, 30).TrimEnd('?'));
				Assert.Equal("three:9002", Get(device, 0x34B000, 30).TrimEnd('?'));
				Assert.StartsWith("*web+user+pass+", Get(device, 0x351000, 40));

				Window.Call(form, "updateGPRS_DB");
				foreach (string box in new[] { "textBoxGPRS1", "textBoxGPRS2", "textBoxGPRS3", "textBoxAPN" })
					Window.Field<TextBox>(form, box).Text = "";
				Window.Call(form, "fill_GPRS_With_DB");
				Assert.Equal("one:9000", Text(form, "textBoxGPRS1"));
				Assert.Equal("two.example.com", Text(form, "textBoxGPRS2"));
				Assert.Equal("three:9002", Text(form, "textBoxGPRS3"));
				Assert.Equal("web", Text(form, "textBoxAPN"));
				Assert.Equal(0, Window.Unanswered());
				form.Close();
			}
		}

		[Fact]
		public void GprsStartListensAndShowsWhatAClientSends()
		{
			PlugDevice();
			using (StartForm form = Open())
			{
				StartForm.mainAppClosing.Reset();   // an earlier window of this process closed
				Click(form, "buttonStartGPRS_Click");
				IPAddress address = Dns.Resolve(Dns.GetHostName()).AddressList[0];
				// the client runs beside the window, whose loop shows what the listener receives
				System.Threading.Tasks.Task<string> echo = System.Threading.Tasks.Task.Run(() =>
				{
					using (TcpClient client = new TcpClient())
					{
						for (int i = 0; !client.Connected; i++)
							try { client.Connect(address, 11000); }
							catch (SocketException) { if (i == 50) throw; System.Threading.Thread.Sleep(20); }
						byte[] data = Encoding.ASCII.GetBytes("ALARM 3<EOF>");
						client.GetStream().Write(data, 0, data.Length);
						byte[] reply = new byte[64];
						return Encoding.ASCII.GetString(reply, 0, client.GetStream().Read(reply, 0, reply.Length));
					}
				});
				for (int i = 0; i < 200 && !(echo.IsCompleted && Text(form, "textBoxDataReceivedGPRS").Contains("ALARM")); i++)
				{
					System.Threading.Thread.Sleep(10);
					Application.DoEvents();
				}
				Assert.Equal("ALARM 3<EOF>", echo.Result);
				Assert.EndsWith("\tALARM 3<EOF>" + Environment.NewLine, Text(form, "textBoxDataReceivedGPRS"));

				// closing with unsaved changes and Cancel keeps the window and its listener
				VoiceTests.Change(form, 0, 1, "Door");
				Window.Answer(DialogResult.Cancel);
				form.Close();
				Assert.True(Window.Field<System.Threading.Thread>(form, "thrdEngine").IsAlive);
				Window.Answer(DialogResult.No);
				form.Close();
				Assert.Equal(0, Window.Unanswered());
				Assert.False(Window.Field<System.Threading.Thread>(form, "thrdEngine").IsAlive);
			}
		}

		[Fact]
		public void LoggerReadsAllAndTheLastBlockSavesClearsAndIsKeptByTheProject()
		{
			string device = PlugDevice();
			Put(device, 0x332000, "\x33\x90\x00");
			Put(device, 0x338000, "<01/01 10:00 ALARM 1><01/01 10:05 ALARM 2><");
			Put(device, 0x339000, "01/02 08:00 POWER FAIL><01/02 09:00 RESTORE>");
			string saved = Path.Combine(Path.GetTempPath(), "logger" + Guid.NewGuid().ToString("N") + ".txt");
			using (StartForm form = Window.Open("en"))
			{
				// clicked before the device is listed: nothing is read, and the reads go on once it is
				Click(form, "buttonReadLast_Click");
				Click(form, "buttonReadLogger_Click");
				Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
				Window.Answer("1234");
				Click(form, "buttonReadLogger_Click");
				Assert.Equal(" *** START *** \r\n01/01 10:00 ALARM 1\r\n01/01 10:05 ALARM 2\r\n01/02 08:00 POWER FAIL\r\n01/02 09:00 RESTORE\r\n *** END ***\r\n",
				             Text(form, "textBoxLoggerData"));

				Click(form, "buttonReadLast_Click");
				Assert.Equal(" *** START *** \r\n01/02 08:00 POWER FAIL\r\n01/02 09:00 RESTORE\r\n *** END ***\r\n", Text(form, "textBoxLoggerData"));

				SaveAs(saved);
				Click(form, "buttonSaveLogger_Click");
				Assert.Equal(Text(form, "textBoxLoggerData"), File.ReadAllText(saved));

				Window.Call(form, "updateDataLoggerDB");
				Click(form, "buttonClearLogger_Click");
				Assert.Equal("", Text(form, "textBoxLoggerData"));
				Window.Call(form, "fill_LOGGER_With_DB");
				Assert.Contains("RESTORE", Text(form, "textBoxLoggerData"));
				Assert.Equal(0, Window.Unanswered());
				form.Close();
			}
			File.Delete(saved);
		}

		[Fact]
		public void LoggerReadLastNearTheEndOfTheLoggerKeepsItsProgressWithinTheBar()
		{
			string device = PlugDevice();
			Put(device, 0x332000, "\x3F\xF0\x00");
			Put(device, 0x3FF000, "<12/31 23:59 LAST>");
			using (StartForm form = Open())
			{
				Window.Answer("1234");
				Click(form, "buttonReadLast_Click");
				Assert.Equal(" *** START *** \r\n12/31 23:59 LAST\r\n *** END ***\r\n", Text(form, "textBoxLoggerData"));
				Assert.False(Window.Field<ProgressBar>(form, "progressBarLogger").Visible);

				// the device unplugged during the next read: the read ends, and does not wait for it to be plugged again
				bool replugged = false;
				string away = Path.Combine(Path.GetTempPath(), "unplugged" + Guid.NewGuid().ToString("N"));
				System.Threading.Tasks.Task unplug = System.Threading.Tasks.Task.Run(() =>
				{
					System.Threading.Thread.Sleep(150);
					Directory.Move(device, away);
					System.Threading.Thread.Sleep(2000);
					Directory.Move(away, device);
					replugged = true;
				});
				Click(form, "buttonReadLast_Click");
				Assert.False(replugged);
				unplug.Wait();
				form.Close();
			}
		}

		[Fact]
		public void BootloaderResetsTheDeviceAndStartsTheBootloader()
		{
			PlugDevice();
			string started = Path.Combine(Path.GetTempPath(), "bootloader" + Guid.NewGuid().ToString("N"));
			File.WriteAllText("Bootloader.exe", "#!/bin/sh\ntouch " + started + "\n");
			System.Diagnostics.Process.Start("chmod", "+x Bootloader.exe").WaitForExit();
			try
			{
				using (StartForm form = Open())
				{
					Window.Answer(DialogResult.OK);
					Window.Field<ToolStripMenuItem>(form, "bootloaderToolStripMenuItem").PerformClick();
					Assert.True(File.Exists(started));
					Assert.Equal(0, Window.Unanswered());
					form.Close();
				}
			}
			finally
			{
				File.Delete("Bootloader.exe");
				File.Delete(started);
			}
		}
	}
}
