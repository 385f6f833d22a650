/*
 * Handles several actions of the main form: starting an external bootloader, reading the device's
 * logger memory into a text box and then saving or printing it, a password check against text read
 * from device memory, saving the workspace project, writing a sounder config file, and keeping the
 * conventional device grid in step with the plugged devices. The logger reads share the BlockRead,
 * LoggerRunning and InterruptLoggerFlag fields, so a second click during a read becomes a stop
 * request that the read loop sees after Application.DoEvents. The password prompt and the
 * project-name prompt are modeless forms waited on by pumping messages, so other handlers can run
 * meanwhile. Printing needs fileToPrint and printFont set before printDocument1.Print raises
 * printDocument1_PrintPage.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

using ZedGraph;

namespace BelnoFen
{
	public partial class StartForm : System.Windows.Forms.Form
	{
		#region Non auto-generated code
		#region Conventional
		
		/// <summary>
		/// Asks for confirmation, then keeps timer1 off while the first plugged device is reset and
		/// Bootloader.exe is started, and turns it back on afterwards.
		/// </summary>
		void bootloaderToolStripMenuItem_Click_1(object sender, EventArgs e)
		{
			if (MessageBox.Show(m_ResourceManager.GetString("BootloaderWarning"),
			                    m_ResourceManager.GetString("Attention"),
			                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				return;
			
			this.timer1.Enabled = false;

			// Only the first plugged device is reset; with none plugged, the bootloader is still
			// launched.
			if (MainDB.PluggedDevices.Length > 0)
				usbMainInterface.QUANOMEXProtocol_Reset(MainDB.PluggedDevices[0].USBINDEX);

			// Thread.Sleep runs on the UI thread, so the form does not respond during this wait or
			// the later one.
			Thread.Sleep(1200);

			// A relative path, resolved against the process's current working directory; if the
			// file is missing, nothing starts and no message is shown.
			string URI = "Bootloader.exe";

			if (File.Exists(URI))
				System.Diagnostics.Process.Start(URI);

			// Process.Start returns as soon as the process is created, so this wait keeps timer1
			// off while the bootloader starts up.
			Thread.Sleep(3000);

			this.timer1.Enabled = true;
		}

		#region Logger
		/// <summary>
		/// Shows the logger text stored in MainDB in the text box.
		/// </summary>
		public void Logger_Load()
		{
			fill_LOGGER_With_DB();
		}

		public void UpdateLOGGERUI()
		{
			this.buttonReadLogger.Text      = m_ResourceManager.GetString("bReadAllLogger");
			this.buttonReadLastLogger.Text  = m_ResourceManager.GetString("bReadLastLogger");
			this.buttonSaveLogger.Text      = m_ResourceManager.GetString("bSaveConfig");
			this.buttonPrintLogger.Text     = m_ResourceManager.GetString("bPrintConfig");
			this.buttonClearLogger.Text     = m_ResourceManager.GetString("bClearConfig");
			this.labelLoggerData.Text       = m_ResourceManager.GetString("llogger");
			this.labelProgressLogger.Text   = m_ResourceManager.GetString("lProgress");
		}

		void buttonsLoggerOff()
		{
			buttonReadLogger.Enabled        = false;
			buttonReadLastLogger.Enabled    = false;
			buttonSaveLogger.Enabled        = false;
			buttonPrintLogger.Enabled       = false;
			buttonClearLogger.Enabled       = false;
		}

		void buttonsLoggerOn()
		{
			buttonReadLogger.Enabled        = true;
			buttonReadLastLogger.Enabled    = true;
			buttonSaveLogger.Enabled        = true;
			buttonPrintLogger.Enabled       = true;
			buttonClearLogger.Enabled       = true;
		}

		/// <summary>
		/// Copies the text box back into MainDB; SaveProject calls this before saving, so edits
		/// made in the box are written with the project.
		/// </summary>
		public void updateDataLoggerDB()
		{
			MainDB.Logger_Config.DATA = textBoxLoggerData.Text;
		}

		public void fill_LOGGER_With_DB()
		{
			textBoxLoggerData.Text = MainDB.Logger_Config.DATA;
		}

		/// <summary>
		/// Reads one 4096-byte logger block, the one at the address stored in
		/// Defines.LOGGER_ADDRESS_LAST, and shows it cleaned up in the text box. A click while a
		/// read is running only requests a stop.
		/// </summary>
		void buttonReadLast_Click(object sender, EventArgs e)
		{
			// BlockRead guards against re-entry while the checks below run; every early return
			// except the stop request clears it again.
			if (BlockRead) return;
			BlockRead = true;
        
			if (uSBDeviceListDataSet_Conv.USB_Devices.Count == 0) {
				BlockRead = false;
				return;
			}

			// Stop request: BlockRead stays true here, and the running read clears it when it
			// finishes.
			if (LoggerRunning) {
				InterruptLoggerFlag = true;
				LoggerRunning = false;
                return;
            }
			LoggerRunning = true;
			InterruptLoggerFlag = false;
			// Every button except this one is blocked, so this button can act as the stop button.
			BlockButtonsExcept(BlockOptions.LoggerReadLastBtn);

				// May open the password prompt; on failure every flag and the button state set
				// above are undone before returning.
				if (! ValidatePass()) {
	
					BlockRead = false;
					LoggerRunning = false;
					InterruptLoggerFlag = false;
					UnblockButtonsExcept(BlockOptions.LoggerReadLastBtn);

					#region notvalid
					MessageBox.Show(m_ResourceManager.GetString("PassNotValid"));
					#endregion
					return;
				}
	
			buttonReadLastLogger.Text = m_ResourceManager.GetString("bSTOPLogger");
			BlockButtonsExcept(BlockOptions.LoggerReadLastBtn);
			buttonSaveLogger.Enabled   = false;
			buttonPrintLogger.Enabled  = false;
			buttonClearLogger.Enabled  = false;
			ASCIIEncoding encoding = new ASCIIEncoding();

			progressBarLogger.Visible = true;
			labelProgressLogger.Visible = true;
			progressBarLogger.Value = 5;
			textBoxLoggerData.Clear();
			textBoxLoggerData.Text += " *** START *** \r\n";
			
			// Released before the read so that a later click can reach the stop branch above.
			BlockRead = false;

			// The three bytes form a big-endian address, e.g. 0x34, 0x50, 0x00 gives 0x34*65536 +
			// 0x50*256 + 0 = 0x345000.
			byte[] dadosbyte = GetMemByteData(Defines.LOGGER_ADDRESS_LAST, 3, 255, false);
			int memory_pointer = dadosbyte[0] * 65536 + dadosbyte[1] * 256 + dadosbyte[2];

			string dados = GetMemData(memory_pointer, 4096, 255, false);
			// Each Replace pass removes one space after every '<', so three passes strip up to
			// three. Then CRs are dropped, each "><" becomes a line break, and '?' and the
			// remaining '<' are removed, e.g. "<  A><B>" becomes "A\r\nB>".
			string dados2 = dados.Replace("< ", "<");
				dados2 = dados2.Replace("< ", "<");
				dados2 = dados2.Replace("< ", "<");
				dados2 = dados2.Replace("\r", "");
				dados2 = dados2.Replace("><", "\r\n");
				dados2 = dados2.Replace("?", "");
				dados2 = dados2.Replace("<", "");

				// Here a leftover '>' is only removed; the full read treats it as the place to
				// stop.
				if (dados2.Contains(">")) {
					dados2 = dados2.Replace(">", "");
				}
				
				textBoxLoggerData.Text += dados2;

				// Worked value: a pointer 409600 bytes past 0x338000 gives 409600*100/819199 = 49.
				progressBarLogger.Value = (memory_pointer - 0x338000) * 100 / 0xC7FFF; // 819199
				Application.DoEvents();

			textBoxLoggerData.Text += "\r\n *** END ***\r\n";
			buttonSaveLogger.Enabled = true;
			buttonPrintLogger.Enabled = true;
			buttonClearLogger.Enabled = true;
			progressBarLogger.Visible = false;
			labelProgressLogger.Visible = false;
			buttonReadLastLogger.Text = m_ResourceManager.GetString("bReadLastLogger");
			
			InterruptLoggerFlag = false;
			LoggerRunning = false;
			BlockRead = false;

			// Writing to the logger is allowed only after a read has completed; UpdateConvUSB
			// clears this again when no device is available.
			AllowWriteLogger = true;

			UnblockButtonsExcept(BlockOptions.LoggerReadLastBtn);
		}
		
		/// <summary>
		/// Reads the logger region in 4096-byte blocks from 0x338000 up to
		/// Defines.LOGGER_END_ADDRESS and appends each cleaned block. It stops at the first block
		/// whose cleaned text still contains '&gt;', or when a second click sets
		/// InterruptLoggerFlag.
		/// </summary>
		void buttonReadLogger_Click(object sender, EventArgs e)
		{
			if (BlockRead) {
				return;
			}
			BlockRead = true;
        
			if (uSBDeviceListDataSet_Conv.USB_Devices.Count == 0) {
				BlockRead = false;
				return;
			}

			if (LoggerRunning) {
				InterruptLoggerFlag = true;
				LoggerRunning = false;
                return;
            }
			LoggerRunning = true;
			InterruptLoggerFlag = false;
			BlockButtonsExcept(BlockOptions.LoggerReadBtn);

				if (! ValidatePass()) {
	
					BlockRead = false;
					LoggerRunning = false;
					InterruptLoggerFlag = false;
					UnblockButtonsExcept(BlockOptions.LoggerReadBtn);

					#region notvalid
					MessageBox.Show(m_ResourceManager.GetString("PassNotValid"));
					#endregion
					return;
				}
	
			buttonReadLogger.Text = m_ResourceManager.GetString("bSTOPLogger");
			BlockButtonsExcept(BlockOptions.LoggerReadBtn);
			buttonSaveLogger.Enabled   = false;
			buttonPrintLogger.Enabled  = false;
			buttonClearLogger.Enabled  = false;
			ASCIIEncoding encoding = new ASCIIEncoding();

			progressBarLogger.Visible = true;
			labelProgressLogger.Visible = true;
			progressBarLogger.Value = 5;
			textBoxLoggerData.Clear();
			textBoxLoggerData.Text += " *** START *** \r\n";
			
			// Cleared before the loop so that the stop click can get past the re-entry guard and
			// set InterruptLoggerFlag.
			BlockRead = false;

			// With a step of 4096, the 101st block starts at 0x338000 + 409600, where the progress
			// bar shows 409600*100/819199 = 49.
			for (int i = 0x338000; i < Defines.LOGGER_END_ADDRESS; i += 4096)
			{
				string dados = GetMemData(i, 4096, 255, false);
				string dados2 = dados.Replace("< ", "<");
				dados2 = dados2.Replace("< ", "<");
				dados2 = dados2.Replace("< ", "<");
				dados2 = dados2.Replace("\r", "");
				dados2 = dados2.Replace("><", "\r\n");
				dados2 = dados2.Replace("?", "");
				dados2 = dados2.Replace("<", "");

				// A block with a leftover '>' is appended with the '>' removed, and no later
				// blocks are read.
				if (dados2.Contains(">")) {
					dados2 = dados2.Replace(">", "");
					textBoxLoggerData.Text += dados2;
					break;
				}
				
				textBoxLoggerData.Text += dados2;

				progressBarLogger.Value = (i - 0x338000) * 100 / 0xC7FFF; // 819199
				Application.DoEvents();

				// Checked after DoEvents, the point where a queued stop click has had the chance
				// to set the flag.
				if (InterruptLoggerFlag) break;
			}

			// An interrupted read is marked INCOMPLETE instead of END, so a saved log shows
			// whether it was cut short.
			if (InterruptLoggerFlag)
			{
				textBoxLoggerData.Text += "\r\n *** INCOMPLETE ***\r\n";
			}
			else
			{
				textBoxLoggerData.Text += "\r\n *** END ***\r\n";
			}

			buttonSaveLogger.Enabled = true;
			buttonPrintLogger.Enabled = true;
			buttonClearLogger.Enabled = true;
			progressBarLogger.Visible = false;
			labelProgressLogger.Visible = false;
			buttonReadLogger.Text = m_ResourceManager.GetString("bReadAllLogger");
			
			InterruptLoggerFlag = false;
			LoggerRunning = false;
			BlockRead = false;

			AllowWriteLogger = true;

			UnblockButtonsExcept(BlockOptions.LoggerReadBtn);
		}
		
		/// <summary>
		/// Writes the text box to a .txt file picked by the user, starting in the logger folder
		/// under the common application data folder.
		/// </summary>
		void buttonSaveLogger_Click(object sender, EventArgs e)
		{
			Stream myStream;
			ASCIIEncoding encoding = new ASCIIEncoding();
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.Filter = "log files (*.txt)|*.txt";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = true;
			string dir = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\QUANOMEX\\GSM_LOADER";
			saveFileDialog.InitialDirectory = dir + "\\logger";
			
			if (saveFileDialog.ShowDialog() == DialogResult.OK) {
				if ((myStream = saveFileDialog.OpenFile()) != null) {
					
					// ASCIIEncoding turns each character into one byte, so the byte count matches
					// Text.Length; characters outside ASCII are written as '?'.
					myStream.Write(encoding.GetBytes(textBoxLoggerData.Text),0,textBoxLoggerData.Text.Length);
					
					string filetosave = Path.GetFullPath(saveFileDialog.FileName);
					myStream.Close();
				}
			}
		}

		/// <summary>
		/// Saves the text exactly as the save button does, then reopens the saved file and prints
		/// it line by line through printDocument1.
		/// </summary>
		void buttonPrintLogger_Click(object sender, EventArgs e)
		{
			Stream myStream;
			ASCIIEncoding encoding = new ASCIIEncoding();
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.Filter = "log files (*.txt)|*.txt";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = true;
			string dir = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\QUANOMEX\\GSM_LOADER";
			saveFileDialog.InitialDirectory = dir + "\\logger";
			
			if (saveFileDialog.ShowDialog() == DialogResult.OK) {
				if ((myStream = saveFileDialog.OpenFile()) != null) {
					
					myStream.Write(encoding.GetBytes(textBoxLoggerData.Text),0,textBoxLoggerData.Text.Length);
					
					string filetosave = Path.GetFullPath(saveFileDialog.FileName);
					myStream.Close();
					
					// printDocument1_PrintPage reads from this reader, so it and printFont must be
					// set before Print is called.
					fileToPrint = new StreamReader(filetosave);
					printFont = new Font("Arial", 10);
            		// Print raises PrintPage for every page before it returns, so the reader is
            		// closed only after all pages are drawn.
            		printDocument1.Print();
					fileToPrint.Close();
				}
			}
		}

		/// <summary>
		/// Draws as many lines from fileToPrint as fit inside the margins and asks for another page
		/// if the page limit, not the end of the file, stopped it.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float LinesPerPage = 0;
			float yPos = 0;
			int count = 0;
			float leftMargin = e.MarginBounds.Left;
			float topMargin = e.MarginBounds.Top;
			string line = null;
			
			// Float division, e.g. a margin height of 1000 and a font height of 16 give 62.5, so
			// the loop draws lines for count 0 to 62, which is 63 lines.
			LinesPerPage = e.MarginBounds.Height / printFont.GetHeight(e.Graphics);
			
			while (count < LinesPerPage) {
				line = fileToPrint.ReadLine();
				if (line == null) {
					break;
				}
				yPos = topMargin + (count * printFont.GetHeight(e.Graphics));
				e.Graphics.DrawString(line, printFont, Brushes.Black,
				                      leftMargin, yPos, new StringFormat());
				count++;
			}
			
			// line is non-null only when the loop ended on the page limit; at the end of the file
			// it is null and printing stops.
			if (line != null)
				e.HasMorePages = true;
		}

		/// <summary>
		/// Clears only the display; MainDB keeps the old text until updateDataLoggerDB runs.
		/// </summary>
		void buttonClearLogger_Click(object sender, EventArgs e)
		{
			textBoxLoggerData.Clear();
		}
		#endregion
		#endregion

		/// <summary>
		/// Callback handed to NameQuery; setting filenamechosen ends the wait loop in LaunchPass.
		/// </summary>
		static void fileSet(string path)
		{
			filename = path;
			filenamechosen = true;
		}
		


		/// <summary>
		/// Reads 8 bytes at 0x341000 as text and compares everything after the first four
		/// characters with what the user enters in a NameQuery prompt. timer1 stays off while the
		/// prompt is open, and the result is stored in PassValidated.
		/// </summary>
		private bool LaunchPass()
		{
			string text = GetMemData(0x341000, 8, 0, true);
			text = text.Remove(0,4);

			NameQuery form = new NameQuery(m_ResourceManager.GetString("SAVEPASS"),
			                               m_ResourceManager.GetString("OK"),
			                               m_ResourceManager.GetString("CANCEL"));

			form.setFileName = new NameQuery.SetFileName(fileSet);
			filenamechosen = false;

			timer1.Enabled = false;
			form.Show();
			// Pumps messages until fileSet runs or the prompt is closed.
			while (!filenamechosen && !form.IsDisposed)
				Application.DoEvents();

			// An empty entry counts as a cancel and leaves the password unvalidated.
			if ((form != null) && !form.path.Equals(""))
			{
				timer1.Enabled = true;
				if (form.path.Equals(text))
				{
					PassValidated = true;
					return true;
				}
			}
			else
			{
				timer1.Enabled = true;
			}
			PassValidated = false;
			return false;
		}
		
		/// <summary>
		/// After one successful entry, later calls return true without prompting, because only a
		/// failed LaunchPass sets PassValidated back to false.
		/// </summary>
		private bool ValidatePass()
		{
			if (PassValidated) return true;
			
			if (LaunchPass()) return true;
			
			return false;
		}



		/// <summary>
		/// Recurses into subdirectories first, then sets every file to Normal, which clears
		/// attributes such as read-only or hidden; the directories keep their own attributes.
		/// </summary>
		public static void ClearAttributes(string currentDir)
		{
			if (Directory.Exists(currentDir))
			{
				string[] dirs = Directory.GetDirectories(currentDir);
				foreach (string dir in dirs)
					ClearAttributes(dir);

				string[] files;
				files = Directory.GetFiles(currentDir);
				foreach (string file in files)
					File.SetAttributes(file, FileAttributes.Normal);
			}
		}


		
		/// <summary>
		/// Copies Marshal.SizeOf(anyType) bytes from position into unmanaged memory and marshals
		/// them into a new instance. It returns null when too few bytes remain, e.g. an 8-byte type
		/// at position 14 of a 20-byte array has only 6 bytes left.
		/// </summary>
		public static object RawDeserialize(byte[] rawData, int position, Type anyType)
		{
			int rawsize = Marshal.SizeOf(anyType);
			if (rawsize > rawData.Length - position)
				return null;
			
			IntPtr buffer = Marshal.AllocHGlobal(rawsize);
			Marshal.Copy(rawData, position, buffer, rawsize);
			object retobj = Marshal.PtrToStructure(buffer, anyType);
			Marshal.FreeHGlobal(buffer);
			return retobj;
		}

		/// <summary>
		/// The reverse of RawDeserialize; false is passed for fDeleteOld because the freshly
		/// allocated buffer holds no earlier structure.
		/// </summary>
		public static byte[] RawSerialize(object anything)
		{
			int rawSize = Marshal.SizeOf(anything);
			IntPtr buffer = Marshal.AllocHGlobal(rawSize);
			Marshal.StructureToPtr(anything, buffer, false);
			byte[] rawDatas = new byte[rawSize];
			Marshal.Copy(buffer, rawDatas, 0, rawSize);
			Marshal.FreeHGlobal(buffer);
			return rawDatas;
		}

		/// <summary>
		/// Uses Uri.MakeRelativeUri, so the result uses '/' separators and escapes such as %20 are
		/// turned back into characters. A WorkspacePath without a trailing separator counts as a
		/// file, so "C:\a\b" with "C:\a\b\c.wav" gives "b/c.wav".
		/// </summary>
		private string getRelativePath(string WorkspacePath, string FullPathFile)
		{
			try {
				Uri filePathUri = new Uri(FullPathFile);
				Uri directoryPathUri = new Uri(WorkspacePath);
				Uri relativeUri = directoryPathUri.MakeRelativeUri(filePathUri);
				string relativePath = System.Uri.UnescapeDataString(relativeUri.ToString());
				return relativePath;
			} catch {
				MessageBox.Show("Problems with the Following Path: " + WorkspacePath);
				return "";
			}
		}

		/// <summary>
		/// Returns 0 both for an empty name and for a file that does not exist.
		/// </summary>
		private long GetFileSize(string File)
		{
			if (File != "") {
				FileInfo theFile = new FileInfo(File);
				if (!theFile.Exists) return 0;

				return theFile.Length;
			}
			return 0;
		}

		private bool FileExists(string File)
		{
			if (File != "") {
				try {
					FileInfo theFile = new FileInfo(File);
					if (!theFile.Exists) return false;

					return true;
				} catch {
					return false;
				}
			} else
				return false;
		}

		/// <summary>
		/// Accepts a file only if MainPlayer reports 8000 samples per second, 16 bits per sample,
		/// 16000 bytes per second and one channel. Message chooses whether a rejection is shown to
		/// the user.
		/// </summary>
		private bool ValidWavFile(string File, bool Message)
		{
			if (File == "") return false;

			FileInfo theFile = new FileInfo(File);
			if (!theFile.Exists) return false;

			if (File != "") {
				if (MainPlayer.getState(File, "samplespersec") == "8000" &&
				    MainPlayer.getState(File, "bitspersample") == "16" &&
				    MainPlayer.getState(File, "bytespersec") == "16000" &&
				    MainPlayer.getState(File, "channels") == "1")
					return true;
				else
				{
					if (Message) MessageBox.Show( m_ResourceManager.GetString("AudioFormat"),
					                             m_ResourceManager.GetString("FileNotValid") );
					return false;
				}
			} else
				return false;
		}

		/// <summary>
		/// Uses decimal thousands and integer division: 1500 gives "1 Kb", 1000 gives "1000 b", and
		/// 0 gives "0 Kb".
		/// </summary>
		public string GetSizeString(long FileSize)
		{
			if (FileSize != 0) {
				if (FileSize > 1000) {
					return (FileSize / 1000).ToString() + " Kb";
				} else
					return FileSize.ToString() + " b";
			} else
				return "0 Kb";
		}
		
		/// <summary>
		/// Turns a byte count into mm:ss at 16000 bytes per second, the rate ValidWavFile requires;
		/// 2,000,000 bytes give 125 s, which is "02:05". D2 only sets a minimum width, so 100
		/// minutes or more show three digits.
		/// </summary>
		public string GetLengthString(long FileSize)
		{
			if (FileSize != 0) {
				long seconds = FileSize / 16000;
				long minutes = 0;
				while(seconds >= 60) {
					minutes ++;
					seconds -= 60;
				}
				
				return minutes.ToString("D2") + ":" + seconds.ToString("D2");

			} else
				return "00:00";
		}

		/// <summary>
		/// NameQuery callback for SaveProject; it only stores the typed name.
		/// </summary>
		private void GetProjectName(string ProjectName)
		{
			this.WorkspacePATH = ProjectName;
		}

		public static byte[] StrToByteArray(string str)
		{
			System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
			return encoding.GetBytes(str);
		}

		/// <summary>
		/// Copies the UI into MainDB, then saves in place, unless saveAs is set or the workspace is
		/// the System\Generic.xml template. In that case it asks for a name and a folder, creates
		/// &lt;name&gt;\_&lt;name&gt;, copies the old workspace's companion folder into it, and
		/// saves there. Returns false when the user cancels.
		/// </summary>
		private bool SaveProject(bool saveAs = false)
		{
			updateInterfaceDB();
			updateDataLoggerDB();
			updateGPRS_DB();

			if (saveAs || MainDB.WorkspacePath.Contains("System" + Path.DirectorySeparatorChar + "Generic.xml") == true)
			{
				NameQuery form = new NameQuery(m_ResourceManager.GetString("ProjectName"),
				                               m_ResourceManager.GetString("OK"),
				                               m_ResourceManager.GetString("CANCEL"));
				
				form.setFileName = new NameQuery.SetFileName(GetProjectName);
				// GetProjectName does not set finished, so the wait below ends when the name form
				// is disposed.
				bool finished = false;
				
				form.Show();
				// All controls stay blocked while the modeless name form is open, so that other
				// actions cannot run during the message pumping.
				BlockAllExcept(BlockOptions.None);
				while (!finished && !form.IsDisposed)
					Application.DoEvents();
				
				UnBlockAllExcept(BlockOptions.None);

				if (form == null || form.path.Equals("")) return false;

				// Remove(Length - 4) below strips the ".xml", e.g. "Plant" becomes "Plant.xml",
				// giving the folders "Plant" and "Plant\_Plant" and the file "Plant\Plant.xml".
				if (!WorkspacePATH.Contains(".xml"))
					WorkspacePATH += ".xml";

				FolderBrowserDialog FolderDialog = new FolderBrowserDialog();
				FolderDialog.Description = m_ResourceManager.GetString("ProjectNameDescription");

				if (FolderDialog.ShowDialog() == DialogResult.OK)
				{
					//create a DirectoryInfo instance
					//set main folder
					DirectoryInfo dirInfo = new DirectoryInfo(FolderDialog.SelectedPath);
					dirInfo.CreateSubdirectory(WorkspacePATH.Remove(WorkspacePATH.Length - 4));
					dirInfo = new DirectoryInfo(FolderDialog.SelectedPath + "\\" +
					                            WorkspacePATH.Remove(WorkspacePATH.Length - 4));
					dirInfo.CreateSubdirectory("_" + WorkspacePATH.Remove(WorkspacePATH.Length - 4));
					//file name
					FileInfo fInfo = new FileInfo(dirInfo.FullName + "\\" + WorkspacePATH);

					// Saving over the template is refused even when it is picked through the
					// folder dialog.
					if (fInfo.FullName.Contains("System" + Path.DirectorySeparatorChar + "Generic.xml") == true) {
						MessageBox.Show(m_ResourceManager.GetString("NotAllowed"),
						                m_ResourceManager.GetString("Attention"),
						                MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}

					// Taken before WorkspacePath changes, so that source below still points at the
					// old workspace's companion folder.
					FileInfo localfInfo = new FileInfo(MainDB.WorkspacePath);
					WorkspacePATH = fInfo.FullName;
					MainDB.WorkspacePath = WorkspacePATH;

					// E.g. old "D:\P\Old\Old.xml" and new "E:\Plant\Plant.xml" give source
					// "D:\P\Old\_Old" and target "E:\Plant\_Plant", the folder created above.
					string source = localfInfo.DirectoryName + "\\_" + localfInfo.Name.Remove(localfInfo.Name.Length - 4);
					string target = fInfo.DirectoryName + "\\_" + fInfo.Name.Remove(fInfo.Name.Length - 4);

					CopyDir.Copy(source, target);
					// The conventional configuration path is moved into the copied tree, so later
					// work uses the new project's files.
					Conv.ConvWorkplacePath = target + "\\ConventionalConfig\\System\\";

					// create
					MainDB.Save(MainDB.WorkspacePath);
					this.Focus();
					#region for conventional
					Conv.HasBeenClicked = false;
					#endregion
				} else {
					updateUI();
					return false;
				}
			} else {
				WorkspacePATH = MainDB.WorkspacePath;
				MainDB.Save(MainDB.WorkspacePath);
				#region for conventional
				Conv.HasBeenClicked = false;
				#endregion
			}
			updateUI();
			return true;
		}
		
		
		/// <summary>
		/// Writes an ASCII config file of CRLF-terminated lines: "#Vr", "#St", "#Id" and "#Nf" each
		/// followed by two characters, then one "#F" line per list item in list order. The #St and
		/// #Nf values are two lowercase hex digits, e.g. 10 gives "0a".
		/// </summary>
		public void RecordConfigFile(string configFilename, string _VERSION, int _SILENCE_TONE, string _ID, int nFiles, ArrayList filelist)
		{
			UnicodeEncoding encoding=new UnicodeEncoding();
			FileStream fileStream;
			byte[] cr = { 0x0D, 0x0A }; //Carriage return

			// File.Create overwrites any existing file with this name.
			fileStream = File.Create(configFilename);
			fileStream.Write(StrToByteArray("#Vr"), 0, 3);
			fileStream.Write(StrToByteArray(_VERSION), 0, 2);
			fileStream.Write(cr, 0, 2);

			fileStream.Write(StrToByteArray("#St"), 0, 3);
			fileStream.Write(StrToByteArray(string.Format("{0:x2}", _SILENCE_TONE)), 0, 2);
			fileStream.Write(cr, 0, 2);

			fileStream.Write(StrToByteArray("#Id"), 0, 3);
			fileStream.Write(StrToByteArray(_ID), 0, 2);
			fileStream.Write(cr, 0, 2);

			fileStream.Write(StrToByteArray("#Nf"), 0, 3);
			fileStream.Write(StrToByteArray(string.Format("{0:x2}", nFiles)), 0, 2);
			fileStream.Write(cr, 0, 2);

			// order matters here
			for (int i = 0; i < filelist.Count; i++)
			{
				DB.SounderConfig.SoundItem _Sound_Data = (DB.SounderConfig.SoundItem)filelist[i];
				// callCode is set to the item's position in the list.
				_Sound_Data.callCode = i.ToString();

				byte[] _newByte = new byte[ 1 ];
				// 48 + i is the ASCII code of digit i for i from 0 to 9, e.g. i = 3 gives '3'.
				_newByte[0] = (byte)(48 + i);
				
				// Each line is 11 characters: "#F", the index digit, six hex digits of size, and
				// one hex digit each for ConfigByte1 and ConfigByte2, e.g. i = 1, size 40000,
				// bytes 1 and 0 give "#F1009c4010". Encoded items use the encoded size, and the
				// others use the input size.
				if (_Sound_Data.Encoded)
					fileStream.Write(StrToByteArray("#F" + System.Text.Encoding.UTF8.GetString(_newByte, 0, 1) + 
					                                string.Format("{0:x6}", _Sound_Data.encodedFileSize) +
					                                string.Format("{0:x1}", _Sound_Data.ConfigByte1) +
					                                string.Format("{0:x1}", _Sound_Data.ConfigByte2)), 0, 11);
				else
					fileStream.Write(StrToByteArray("#F" + System.Text.Encoding.UTF8.GetString(_newByte, 0, 1) + 
					                                string.Format("{0:x6}", _Sound_Data.inputFileSize) +
					                                string.Format("{0:x1}", _Sound_Data.ConfigByte1) +
					                                string.Format("{0:x1}", _Sound_Data.ConfigByte2)), 0, 11);
				
				fileStream.Write(cr, 0, 2);
			}
			fileStream.Close();
		}



		
		
		/// <summary>
		/// Builds the conventional grid with updates and the grid turned off; the grid stays
		/// disabled until UpdateConvUSB turns it on.
		/// </summary>
		public void Conventional_Load()
		{
			Conv.AllowUpdates = false;
			this.dataGridViewConv.Enabled = false;
			//Generate the transparent image only 1 time
			Conv.transparentImage = new Bitmap(20, 20);
			Graphics g = Graphics.FromImage(Conv.transparentImage);
			g.FillRectangle(Brushes.Transparent, 0, 0, 20, 20);
			g.Dispose();
			
			LoadConvInitDataToGrid();
			
			Conv.HasBeenClicked = false;
			Conv.AllowUpdates = true;
		}

		/// <summary>
		/// Counts the plugged Conventional devices and how many are checked, and rebuilds the
		/// grid's dataset only when either count differs from the cached values. It then blocks the
		/// UI and disables writes when no device row exists or conventional threads are running,
		/// and unblocks it once when a device with UID "15" or "14" is first.
		/// </summary>
		public void UpdateConvUSB()
		{
			//Number of checked sounders
			int numberOfCheckedConvItems = 0;
			//Number of total Sounders
			int numberOfTotalConvItems = 0;
			
			foreach (DB.USBDevice item in MainDB.PluggedDevices)
			{
				#region for conventional
				if (item.DeviceCheck && item.DeviceClass == "Conventional")
					numberOfCheckedConvItems++;
				if (item.DeviceClass == "Conventional")
					numberOfTotalConvItems++;
				#endregion
			}
			this.dataGridViewConv.Enabled = true;

			#region for conventional
			this.dataGridViewConv.Enabled = true;
			DB _MainDB = new DB();
			#endregion

			DataGridViewCellStyle rowAlternateStyle =
				new DataGridViewCellStyle();

			rowAlternateStyle.BackColor = Color.FromArgb( 237, 243, 254);

			#region for conventional
			// E.g. two conventional rows with one checked and CheckedDevices at 1 cause no
			// rebuild; checking the second makes the checked count 2 and rebuilds the rows.
			if (Conv.CheckedDevices != numberOfCheckedConvItems ||
			    numberOfTotalConvItems != uSBDeviceListDataSet_Conv.USB_Devices.Count)
			{
				Conv.CheckedDevices = numberOfCheckedConvItems;
				uSB_DevicesDataGridView_Conv.EndEdit();   // Mono commits a clicked box into its cleared row and loses the grid's rows
				uSBDeviceListDataSet_Conv.USB_Devices.Clear();
				
				foreach (DB.USBDevice item in MainDB.PluggedDevices)
				{
					if (item.DeviceClass == "Conventional") {
						uSBDeviceListDataSet_Conv.USB_Devices.AddUSB_DevicesRow(item.USBVID,
						                                                        item.USBPID,
						                                                        item.USBPath,
						                                                        item.USBDeviceID,
						                                                        item.DeviceCheck,
						                                                        m_ResourceManager.GetString("UID_" + item.DeviceUID),
						                                                        item.DeviceUID,
						                                                        item.DeviceVersion,
						                                                        item.DeviceNFiles,
						                                                        "0");

						// The "Version" resource for the device's version is parsed as a memory
						// size, and ConvConfig.MinMemSize keeps the smallest value found; a
						// version with no resource sets it to MaximumMemorySizeValue.
						string version = m_ResourceManager.GetString("Version" + item.DeviceVersion);
						if (version != null)
						{
							if (long.Parse( m_ResourceManager.GetString("Version" + item.DeviceVersion) ) < ConvConfig.MinMemSize)
								ConvConfig.MinMemSize =
									long.Parse( m_ResourceManager.GetString("Version" + item.DeviceVersion) );
						}
						else
							ConvConfig.MinMemSize = MaximumMemorySizeValue;
					}
				}
				foreach (DB.SounderConfig Langs in MainDB.ConvLanguages)
				{
					// Languages still holding 2147483648 (2^31) are given MaximumMemorySizeValue.
					if (Langs.MinMemSize == 2147483648L)
						Langs.MinMemSize = MaximumMemorySizeValue;
				}
			}
			
			if (uSBDeviceListDataSet_Conv.USB_Devices.Count == 0 || (Conv.Threads != null && Conv.Threads.Count > 0))
			{
				BlockButtonsExcept(BlockOptions.BootloaderMenu);
				// Set so that the unblock below runs once, the next time a usable device is
				// present.
				ButtonsEnableFirstTime = true;

				this.AllowWriteSMS = false;
				this.AllowWriteInterface = false;

				this.AllowWriteLogger = false;
				
				this.AllowWriteGPRS = false;

				this.AllowWriteVoice = false;
				this.labelReadSMS.Visible = false;
				this.labelReadInterface.Visible = false;
				this.labelReadGPRS.Visible = false;

				return;
			}
			else
			{
				#region after levels
				// When the first plugged device has another UID, buttons stay blocked and the flag
				// stays set.
				if (ButtonsEnableFirstTime && MainDB.PluggedDevices.Length > 0 &&
				    (MainDB.PluggedDevices[0].DeviceUID == "15" || MainDB.PluggedDevices[0].DeviceUID == "14")) {
					this.AllowWriteVoice = true;
					ButtonsEnableFirstTime = false;
					UnblockButtonsExcept(BlockOptions.None);
				}
				#endregion
			}
			#endregion
		}
		
		/// <summary>
		/// Toggles DeviceCheck of the device behind a clicked cell in column 1. The grid holds only
		/// Conventional devices, so the row index is matched by counting those devices, while
		/// count2 tracks the index in PluggedDevices. E.g. devices [GSM, Conv, Conv] with row 1
		/// clicked toggle PluggedDevices[2]. Header clicks, which have row -1, are ignored.
		/// </summary>
		private void uSB_DevicesDataGridView_Conv_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			#region for conventional
			if (Conv.AllowUpdates && e.ColumnIndex == 1)
			{
				if (e.RowIndex == -1)
					return;
				
				int count = 0;
				int count2 = 0;
				foreach (DB.USBDevice item in MainDB.PluggedDevices)
				{
					if (item.DeviceClass == "Conventional") {
						if (count++ == e.RowIndex) {
							MainDB.PluggedDevices[count2].DeviceCheck = !item.DeviceCheck;
						}
					}
					count2++;
				}
			}
			#endregion
		}
		
		#region Sample Selected
		/// <summary>
		/// Runs as the stopped-file callback during play-all; for the PLAYALL key it loads the
		/// embedded play icon.
		/// </summary>
		private void ReplaceConvStringPlayAll(string keycode)
		{
			#region for conventional
			if (keycode.Equals("PLAYALL"))
			{
				System.Drawing.Image tempImage =
					System.Drawing.Image.FromStream
					(System.Reflection.Assembly.GetExecutingAssembly()
					 .GetManifestResourceStream("BelnoFen.Resources.playDataGrid.png"));
			}
			#endregion
		}
		
		/// <summary>
		/// Toggle: a click while audio plays stops everything. Otherwise it plays ConvConfig.Files
		/// in order through AuxiliaryConvPlay, ending early whenever isStopAll becomes set.
		/// </summary>
		void buttonPlayConv_Click(object sender, EventArgs e)
		{
			if (MainPlayer.IsPlaying()) {
				MainPlayer.stopAll();
				return;
			}
			
			if (!MainPlayer.isStopAll)
				MainPlayer.stopAll();
			
			DB.SounderConfig.SoundItem[] _Sounds = ConvConfig.Files;
			
			// Starts at index 1, so Files[0] is never played here.
			for(int i = 1, j = ConvConfig.Files.Length; i < j; i++) {
				System.Drawing.Image tempImage =
					System.Drawing.Image.FromStream
					(System.Reflection.Assembly.GetExecutingAssembly()
					 .GetManifestResourceStream("BelnoFen.Resources.stopDataGrid.png"));

				// An item with Repeat 3 is replayed until stopAll, and play-all then returns
				// without playing later items.
				if ((_Sounds[i].Repeat == 3)) {
					while(true) {
						AuxiliaryConvPlay(_Sounds, i, "PLAYALL", new Player.StoppedFile(ReplaceConvStringPlayAll));
						Application.DoEvents();
						if (MainPlayer.isStopAll)
							break;
					}
					return;
				} else {
					AuxiliaryConvPlay(_Sounds, i, "PLAYALL", new Player.StoppedFile(ReplaceConvStringPlayAll));
					if (MainPlayer.isStopAll)
						return;
				}
			}
			
			if (!MainPlayer.isStopAll)
				MainPlayer.stopAll();
		}
		#endregion
		#endregion
	}
}
