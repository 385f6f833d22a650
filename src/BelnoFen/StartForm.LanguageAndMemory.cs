/*
 * Builds the Settings language menu from the culture subfolders found next to the program, and
 * reads and writes text blocks in device memory over the USB protocol object. LoadLanguages fills
 * LanguagesArray and then calls updateSelectedLanguage, which rebuilds the menu from that list and
 * puts a check mark on the entry for the current UI culture. GetMemData and SetDataMEM share one
 * layout: text padded with 0xFF bytes, so a block that was written reads back up to its first
 * 0xFF. Every memory call goes to the first entry of MainDB.PluggedDevices.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;

namespace BelnoFen
{
	public partial class StartForm : System.Windows.Forms.Form
	{
		#region Language
		private void updateSelectedLanguage()
		{
			int i = 0;
			bool done = false;

			// Reset to default
			SettingsToolStripMenuItem.DropDownItems.Clear();
			LanguagetoolStripComboBox1.Items.Clear();

			// Menu items are added in the same order as LanguagesArray, so index i refers to the
			// item just added for lang.
			foreach (CultureInfo lang in LanguagesArray)
			{
				SettingsToolStripMenuItem.DropDownItems.Add(lang.NativeName);

				if (Thread.CurrentThread.CurrentUICulture.Name.Equals(lang.Name))
				{
					// The check image is loaded again from the embedded resource each time a
					// culture matches.
					SettingsToolStripMenuItem.DropDownItems[i].Image = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("BelnoFen.Resources.check.png"));
					done = true;
				}
				else
				{
					SettingsToolStripMenuItem.DropDownItems[i].Image = null;
				}
				i++;
			}

			// After the loop, i equals the list size. If the list is not empty and no culture
			// matched the current UI culture, the first entry gets the check, so a non-empty menu
			// still shows one.
			if( i.Equals(LanguagesArray.Count) && i > 0 && !done )
			{
				SettingsToolStripMenuItem.DropDownItems[0].Image = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("BelnoFen.Resources.check.png"));
			}
		}

		private void LoadLanguages()
		{
			string name = "App.resources.dll";   // search pattern

			LanguagesArray.Clear();

			DirectoryInfo directoryInfo = new DirectoryInfo(Application.StartupPath);

			// A subfolder of the startup folder counts as a language only if it holds
			// App.resources.dll. Its folder name, for example "de", is read as the culture name.
			foreach (DirectoryInfo directory in directoryInfo.GetDirectories())
			{
				if (File.Exists(directory.FullName + "\\" + name))   // file exists in this subdirectory
				{
					try
					{
						// A folder name that is not a culture name throws here, and the empty
						// catch skips that folder.
						CultureInfo CurrentLang = new CultureInfo(directory.Name);

						bool Exists = false;
						// A culture already in the list is not added again, so each culture
						// appears once in the menu.
						foreach (CultureInfo lang in LanguagesArray)
						{
							if (lang.Equals(CurrentLang)) Exists = true;
						}

						if (Exists == false)
						{
							LanguagesArray.Add(CurrentLang);
						}
					}
					catch { }
				}
			}

			// Rebuilds the menu items and the check mark from the refreshed list.
			updateSelectedLanguage();

		}
		#endregion

		#region Menu
		void toolStripMenuItemSave_Click(object sender, EventArgs e)
		{
			SaveProject();
		}

		void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
		{
			SaveProject(true);
		}

		void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region Help
		private bool IsProcessOpen(string name)
		{
			// Matches on a substring of the process name, so "note" also matches "notepad".
			// Returns true at the first match and false when no process matches.
			foreach (Process clsProcess in Process.GetProcesses())
			{
				if (clsProcess.ProcessName.Contains(name))
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Interface
		public void Interface_Load()
		{
		}

		public void UpdateINTERFACEUI()
		{
			// Each text is looked up by key in m_ResourceManager for the current UI culture, so
			// this must run again after the language changes.
			this.buttonInterfaceRead.Text = m_ResourceManager.GetString("bReadConfig");
			this.buttonInterfaceWrite.Text = m_ResourceManager.GetString("bWriteConfig");
			this.labelReadInterface.Text = m_ResourceManager.GetString("ReadBeforeWrite");
		}

		public void updateInterfaceDB()
		{
		}
		#endregion

		#region Memory
		private string GetMemData(int address, int length)
		{
			// Defaults to stopping at byte 255: the block is cut at its first 0xFF.
			return GetMemData(address, length, 255, true);
		}

		// reads length bytes of the device memory as text; with stop, the text ends at endByte
		private string GetMemData(int address, int length, int endByte, bool stop)
		{
			byte[] data = GetMemByteData(address, length, endByte, stop);
			// ASCII decoding maps each byte to one character, so the string has as many characters
			// as bytes remain after truncation.
			return new ASCIIEncoding().GetString(data);
		}

		private byte[] GetMemByteData(int address, int length, int endByte, bool stop)
		{
			byte[] RxBuffer = new byte[length];
			byte[] MEMCMD = { Convert.ToByte('G'), Convert.ToByte('S'), Convert.ToByte('C'), Convert.ToByte('T') };

			// Sends the read request with the four-byte command above for the given address to the
			// first plugged device; the result comes back in RxBuffer.
			usbMainInterface.QUANOMEXProtocol_GetDataStruct(ref RxBuffer, ref length, ref MEMCMD, 4, address, 4, MainDB.PluggedDevices[0].USBINDEX);

			if (stop)
			{
				// Cuts at the first endByte. With bytes 'H','i',0xFF,0xFF and endByte 255, end is
				// 2 and two bytes remain. If endByte is not present, the whole buffer is returned.
				int end = Array.IndexOf(RxBuffer, (byte)endByte);
				if (end >= 0) Array.Resize(ref RxBuffer, end);
			}
			return RxBuffer;
		}

		// erases the sector at address and writes text there, filled up to length with 0xFF
		private void SetDataMEM(string text, int address, int length)
		{
			byte[] TxBuffer = new byte[length];
			byte[] MEMCMD = { Convert.ToByte('C'), Convert.ToByte('S'), Convert.ToByte('C'), Convert.ToByte('T') };

			// The buffer is filled with 0xFF first, so every byte after the text becomes the
			// terminator that GetMemData stops at.
			for (int i = 0; i < length; i++) TxBuffer[i] = 0xFF;
			byte[] aaux = new ASCIIEncoding().GetBytes(text);
			// Text longer than length is truncated. With "Hi" and length 4, the buffer is
			// 'H','i',0xFF,0xFF, which reads back as "Hi".
			Array.Copy(aaux, TxBuffer, Math.Min(aaux.Length, length));

			// The command starting with 'C' is sent first. Its first byte is then switched to 'S'
			// for the data transfer, so these two calls must stay in this order.
			usbMainInterface.QUANOMEXProtocol_SetVar(4, ref MEMCMD, 4, address, 0, ref TxBuffer, MainDB.PluggedDevices[0].USBINDEX);
			MEMCMD[0] = Convert.ToByte('S');
			usbMainInterface.QUANOMEXProtocol_SendDataStruct(ref TxBuffer, length, ref MEMCMD, 4, address, 4, MainDB.PluggedDevices[0].USBINDEX);
		}
		#endregion
	}
}
