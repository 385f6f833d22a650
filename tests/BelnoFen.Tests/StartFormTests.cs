using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BelnoFen.Tests
{
	public class StartFormTests
	{
		[Fact]
		public void MainWindowOpensWithItsTabsGridsAndLanguage()
		{
			using (StartForm form = Window.Open("en"))
			{
				Assert.Equal("Voice", Window.Field<TabPage>(form, "tabPageVOICE").Text);
				Assert.Equal("SMS", Window.Field<TabPage>(form, "tabPageSMS").Text);
				Assert.Equal("Interface", Window.Field<TabPage>(form, "tabPageINTERFACE").Text);
				Assert.Equal("GPRS", Window.Field<TabPage>(form, "tabPageGPRS").Text);
				Assert.Equal("Logger", Window.Field<TabPage>(form, "tabPageLOGGER").Text);

				DataGridView voice = Window.Field<DataGridView>(form, "dataGridViewConv");
				Assert.Equal(11, voice.Rows.Count);
				Assert.Equal("Startup", voice[0, 0].Value);
				Assert.Equal(50, Window.Field<DataGridView>(form, "dataGridViewSMS_1").Rows.Count);
				Assert.Equal(7, Window.Field<DataGridView>(form, "dataGridViewPlugged").Columns.Count);

				ToolStripMenuItem language = Window.Field<ToolStripMenuItem>(form, "SettingsToolStripMenuItem");
				Assert.Equal("Language", language.Text);
				Assert.NotNull(language.DropDownItems[0].Image);

				// The language choice is kept in this machine-wide file, so every test run on the
				// machine shares it.
				string programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QUANOMEX\\GSM_LOADER\\ProgramData.xml";
				Assert.Contains("<IDIOM>en</IDIOM>", File.ReadAllText(programData));

				form.Close();
				// A form shown without ShowDialog is disposed by Close.
				Assert.True(form.IsDisposed);
			}

			// with no language folder beside the program the window opens with no language to choose
			string en = Path.Combine(Application.StartupPath, "en");
			Directory.Move(en, en + "-");
			try
			{
				// Not shown, so Load is not raised.
				using (StartForm bare = new StartForm(new string[0]))
					Assert.Empty(Window.Field<ToolStripMenuItem>(bare, "SettingsToolStripMenuItem").DropDownItems);
			}
			finally
			{
				// Moved back in finally: an en- folder left behind would make the Move above throw
				// on the next run.
				Directory.Move(en + "-", en);
			}
		}
	}
}
