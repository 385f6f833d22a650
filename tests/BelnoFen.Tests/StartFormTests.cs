using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BelnoFen.Tests
{
	public class StartFormTests
	{
		static T Field<T>(object form, string name)
		{
			return (T)typeof(StartForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		// the program lists its languages from the culture folders beside the running
		// executable, which here is the test host: give it the program's en folder
		static void CultureFolderBesideHost()
		{
			string en = Path.Combine(Application.StartupPath, "en");
			if (!File.Exists(Path.Combine(en, "App.resources.dll")))
			{
				Directory.CreateDirectory(en);
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "en", "App.resources.dll"), Path.Combine(en, "App.resources.dll"));
			}
		}

		[Fact]
		public void MainWindowOpensWithItsTabsGridsAndLanguage()
		{
			CultureFolderBesideHost();
			using (StartForm form = new StartForm(new string[] { "en" }))
			{
				form.Show();   // raises Load
				Application.DoEvents();

				Assert.Equal("Voice", Field<TabPage>(form, "tabPageVOICE").Text);
				Assert.Equal("SMS", Field<TabPage>(form, "tabPageSMS").Text);
				Assert.Equal("Interface", Field<TabPage>(form, "tabPageINTERFACE").Text);
				Assert.Equal("GPRS", Field<TabPage>(form, "tabPageGPRS").Text);
				Assert.Equal("Logger", Field<TabPage>(form, "tabPageLOGGER").Text);

				DataGridView voice = Field<DataGridView>(form, "dataGridViewConv");
				Assert.Equal(11, voice.Rows.Count);
				Assert.Equal("Startup", voice[0, 0].Value);
				Assert.Equal(50, Field<DataGridView>(form, "dataGridViewSMS_1").Rows.Count);
				Assert.Equal(7, Field<DataGridView>(form, "dataGridViewPlugged").Columns.Count);

				ToolStripMenuItem language = Field<ToolStripMenuItem>(form, "SettingsToolStripMenuItem");
				Assert.Equal("Language", language.Text);
				Assert.NotNull(language.DropDownItems[0].Image);

				string programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\QUANOMEX\\GSM_LOADER\\ProgramData.xml";
				Assert.Contains("<IDIOM>en</IDIOM>", File.ReadAllText(programData));

				form.Close();
				Assert.True(form.IsDisposed);
			}
		}
	}
}
