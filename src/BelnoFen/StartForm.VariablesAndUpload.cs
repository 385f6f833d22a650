/*
 * Holds StartForm's shared static state and helper types, and uploads conventional configurations
 * to USB devices. The load handler checks the password, the user's erase confirmation and each
 * device's memory limit, then sends a 256-byte system block to every plugged device. It then
 * writes a config file and starts one LOADER thread for each checked "Conventional" device, and
 * waits for those threads while still pumping UI events. Afterwards it restores the UI, rescans
 * USB and reloads the grids. AllowWriteVoice, the button block, Conv.AllowUpdates and timer1 are
 * switched off at the start, and every exit path switches them back on.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.Resources;
using System.Threading;


namespace BelnoFen
{
	public partial class StartForm : System.Windows.Forms.Form
	{	

		/// <summary>
		/// Both events start unsignaled and, being static, are shared by every StartForm instance.
		/// </summary>
		public static System.Threading.ManualResetEvent allDone = new System.Threading.ManualResetEvent(false);
		public static System.Threading.ManualResetEvent mainAppClosing = new System.Threading.ManualResetEvent(false);

		private static DB MainDB = new DB();
		private static Player MainPlayer = new Player();
		private static USBComm usbMainInterface = new USBComm();
		private static ProgramData programData = new ProgramData();
		private static VersionsDetails VersionsDB = new VersionsDetails();

		// logging
		
		private static bool InterruptLoggerFlag = false;
		
		// language control
		
		private static bool AllowLanguageChange = true;

		// conventional controls
				
		private static StartForm.Conventional Conv = new StartForm.Conventional();

		private static readonly ILogger log = new EventLogger();

		/// <summary>
		/// Keeps a 1024-byte buffer, a text accumulator and the socket they belong to together in
		/// one object.
		/// </summary>
		public class StateObject
		{
			public const int BufferSize = 1024;
			public byte[] buffer = new byte[BufferSize];
			public System.Text.StringBuilder sb = new StringBuilder();
			public System.Net.Sockets.Socket workSocket = null;
		}
		
		static private bool filenamechosen = false;
		
		static private string filename = "";

		private static bool PassValidated = false;

		[Serializable]
		public struct SystemREC
		{
			public byte Language;
			public byte nLanguages;
			public byte nullVal;
		};

		private void buttonLoadConv_Click(object sender, System.EventArgs e)
		{

			byte CurrPos = 0;
			byte[] dataBuffer = new byte[256];
			System.Int32 Device = 0;

			// Cleared for the whole upload. Each early return below sets it back to true before
			// leaving.
			AllowWriteVoice = false;
			if (!ValidatePass())
			{
				MessageBox.Show(m_ResourceManager.GetString("PassNotValid"));
				AllowWriteVoice = true;
				return;
			}

			if (MessageBox.Show(m_ResourceManager.GetString("EraseDevice"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
			{
				AllowWriteVoice = true;
				return;
			}

			timer1.Enabled = false;
			BlockButtonsExcept(BlockOptions.None);
			// this is added to avoid the user changing its checkbox selection
			Conv.AllowUpdates = false;

			buttonLoadConv.Text = m_ResourceManager.GetString("ButtonLoading");

			// A language index of 0, or one above the language count, resets both fields to 1 so
			// the block sent to the devices stays consistent.
			if (SystemInformation.Language == 0 || SystemInformation.Language > SystemInformation.nLanguages)
			{
				SystemInformation.Language = 1;
				SystemInformation.nLanguages = 1;
			}
			
			// first, send the system information to every plugged device

			for (Device = 0; Device < MainDB.PluggedDevices.Length; Device++)
			{
				// DeviceVersion is parsed as an octal string and matched to table entry v+1. If
				// that entry's memory is not larger than ConvConfig.TotalSize, the upload stops at
				// this device, and devices earlier in the loop have already been sent the system
				// block.
				for (int v = 0; v < VersionsDB.VersionTable.Length; v++)
					if (Convert.ToInt32(MainDB.PluggedDevices[Device].DeviceVersion, 8).Equals(v+1))
						if (VersionsDB.VersionTable[v].Memory <= ConvConfig.TotalSize)
						{
							MessageBox.Show( m_ResourceManager.GetString("DeviceID") + " " + MainDB.PluggedDevices[Device].USBDeviceID.ToString() + " " + m_ResourceManager.GetString("MemoryExceeded") + " " + (VersionsDB.VersionTable[v].Memory / 1000).ToString() + " KBytes", m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							buttonLoadConv.Text			= m_ResourceManager.GetString("ButtonLoad");
							AllowWriteVoice = true;
							UnblockButtonsExcept(BlockOptions.None);
							Conv.AllowUpdates = true;
							timer1.Enabled = true;
							return;
						}
				// prepare the SystemInformation structure
				byte[] Dados = RawSerialize(SystemInformation);
			
				// The serialized record is copied into a fixed 256-byte buffer, and unused bytes
				// are padded with 0xFF. A record longer than 256 bytes is cut off at 256.
				for (int c = 0; c < 256; c++)
				{
					if (c < Dados.Length)
						dataBuffer[c] = Dados[c];
					else
						dataBuffer[c] = 0xFF;
				}

				CurrPos = 0;

				byte[] ResetUSBDATA = new byte[64];
				byte[] ResetUSBIDLE = new byte[64];
				byte[] SmallSend = new byte[5];
				byte ReportType = 0;
				byte ReportID = 0;
				byte Memory = 0;

				// Report type 4, with the four characters "SSYS" in the first bytes of the 5-byte
				// header. The fifth byte stays 0.
				ReportType	= 4;
				SmallSend[0] = (byte)'S';
				SmallSend[1] = (byte)'S';
				SmallSend[2] = (byte)'Y';
				SmallSend[3] = (byte)'S';

				usbMainInterface.QUANOMEXProtocol_SendDummy
					( Memory, ref ResetUSBDATA, ReportID, ref ResetUSBIDLE, Device);
				
				// A device that answers the ID request gets the structured send. Any other device
				// gets the plain Transmitt path with the same buffer.
				if (usbMainInterface.QUANOMEXProtocol_GetID
					( Memory, ref ResetUSBDATA, ReportID, ref ResetUSBIDLE, Device))
					usbMainInterface.QUANOMEXProtocol_SendDataStruct(
						ref dataBuffer,
						dataBuffer.Length,
						ref SmallSend,
						ReportType,
						Memory,
						ReportID,
						Device);
				else
					usbMainInterface.Transmitt(5, ref CurrPos, ref dataBuffer, dataBuffer.Length, Device);

				Application.DoEvents();
			}
			System.Threading.Thread.Sleep(20);
			// Any threads left from an earlier upload are aborted and joined before a fresh list
			// is created, so only this run's loaders are tracked.
			if (Conv.Threads != null && Conv.Threads.Count > 0)
			{
				foreach (Thread th in Conv.Threads)
				{
					th.Abort();
					th.Join();
				}
				Conv.Threads.Clear();
			}

			Conv.Threads = new ArrayList();

			if (!MainPlayer.isStopAll)
			{
				MainPlayer.stopAll();
			}

			int ThreadCounter = 0;

			// now lets proceed

			foreach (DB.USBDevice Device2 in MainDB.PluggedDevices)
			{
				if ((Device2).DeviceCheck == true)
				{
					if ((Device2).DeviceClass == "Conventional")
					{
						LoadConvConfigFile((Device2).DeviceVersion, (Device2).DeviceUID, (Device2).USBDeviceID);
						// ThreadCounter always equals the index of the thread just added, so it
						// can address it in the list.
						Conv.Threads.Add(new Thread(new ParameterizedThreadStart(RunConvThread)));
						((System.Threading.Thread)Conv.Threads[ThreadCounter]).CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
						((System.Threading.Thread)Conv.Threads[ThreadCounter]).Start(new LOADER(Device2, MainDB.ConvLanguages, Conv.ConvWorkplacePath));
						ThreadCounter++;
					}
				}
			}
			
			// No checked conventional device means no thread was started, so the UI is restored
			// and nothing more is done.
			if (ThreadCounter == 0)
			{
				MessageBox.Show( m_ResourceManager.GetString("SelectDevices") , m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				buttonLoadConv.Text			= m_ResourceManager.GetString("ButtonLoad");
				AllowWriteVoice = true;
				UnblockButtonsExcept(BlockOptions.None);
				Conv.AllowUpdates = true;
				timer1.Enabled = true;
				return;
			}

			// wait until the threads end
			foreach (Thread th in Conv.Threads)
			{
				// This is a busy wait that keeps the UI thread responsive by pumping messages
				// until each loader thread finishes.
				while (th.IsAlive)
				{
					Application.DoEvents();
				}
			}

			Conv.Threads.Clear();

			buttonLoadConv.Text			= m_ResourceManager.GetString("ButtonLoad");
			AllowWriteVoice = true;
			UnblockButtonsExcept(BlockOptions.None);
			Conv.AllowUpdates = true;
			Application.DoEvents();

			// re-scan USB after that
			UpdateConvUSB();

			// reload the grids!
			
			LoadUSB_DB();

			timer1.Enabled = true;

		}

		// this thread runs the LOADER form
		// and waits for the end of the update
		private static void RunConvThread(object obj)
		{
			((LOADER)obj).Show();
			
			((LOADER)obj).Upload();

			// The LOADER form was created on this thread, so this thread has to pump its messages
			// until the form is disposed. Otherwise the form would stop responding.
			while (!((LOADER)obj).IsDisposed)
			{
				Application.DoEvents();
			}
		}

		private void LoadConvConfigFile(string _Version, string _UID, string USB_UID)
		{
			// Every SoundItem from every menu in ConvLanguages is gathered into one flat list, in
			// menu order.
			ArrayList FileNames = new ArrayList();

			int TotalFiles = 0;

			// for each menu, load the configuration
			foreach (DB.SounderConfig menu in MainDB.ConvLanguages)
			{
				foreach (DB.SounderConfig.SoundItem file in menu.Files)
				{
					// get files
					FileNames.Add(file);
					TotalFiles++;
				}
			}

				for (int i = 0; i < TotalFiles; i++)
				{
					// The flags are written into the shared SoundItem objects themselves: bit 0x02
					// of ConfigByte2 follows Encoded and bit 0x01 follows PlayTone.
					if (((DB.SounderConfig.SoundItem)FileNames[i]).Encoded)
						((DB.SounderConfig.SoundItem)FileNames[i]).ConfigByte2 |= 0x02;
					else
						((DB.SounderConfig.SoundItem)FileNames[i]).ConfigByte2 &= 0xFD;

					if (((DB.SounderConfig.SoundItem)FileNames[i]).PlayTone)
						((DB.SounderConfig.SoundItem)FileNames[i]).ConfigByte2 |= 0x01;
					else
						((DB.SounderConfig.SoundItem)FileNames[i]).ConfigByte2 &= 0xFE;

					((DB.SounderConfig.SoundItem)FileNames[i]).ConfigByte1 &= 0xFC;
					((DB.SounderConfig.SoundItem)FileNames[i]).ConfigByte1 |= (byte)(((DB.SounderConfig.SoundItem)FileNames[i]).Repeat & 0x03);
				}

				// record config file
				string ConfigName = Conv.ConvWorkplacePath + "\\configOUT" + USB_UID + ".cfg";
				// Each device gets its own file, named after its USB ID, but the item list is the
				// same for all devices.
				RecordConfigFile(ConfigName, _Version, 255, _UID, FileNames.Count, FileNames);
		}

		private void buttonPlayConv_MouseEnter(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void buttonPlayConv_MouseLeave(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Default;
		}

		static class Constants
		{
			public const byte   MaximumLanguages		= 0x01;
			public const long	MaximumMemorySizeValue	= 0x3D0900;
		}

		/// <summary>
		/// Each option is a distinct bit, so options can be OR-combined. None (0) blocks nothing
		/// extra.
		/// </summary>
		public enum BlockOptions
		{
			None				= 0x00,
			VoiceBtn			= 0x01,
			SMSReadBtn			= 0x02,
			SMSWriteBtn			= 0x04,
			IntReadBtn			= 0x08,
			IntWriteBtn			= 0x10,
			LoggerReadBtn		= 0x20,
			LoggerReadLastBtn	= 0x40,
			LoggerWriteBtn		= 0x80,
			LoggerSaveBtn		= 0x100,
			LoggerPrintBtn		= 0x200,
			GPRSReadBtn			= 0x400,
			GPRSWriteBtn		= 0x800,
			GPRSSendBtn			= 0x1000,
			GPRSStartBtn		= 0x2000,
			BootloaderMenu		= 0x4000,
		}

		/// <summary>
		/// Stores the enabled and read-only state of the main window's controls so it can be put
		/// back after an update.
		/// </summary>
		private class BackupFormState
		{
			// This is very useful if the user clicks on some other tab while updating!
			public bool ConvAllowUpdates = false;
			public bool buttonLoadConvEnabled;
			public bool dataGridViewConvReadOnly = false;

			// to back up every item state in the main window
			public bool buttonSMSWrite;
			public bool buttonSMSRead;
			public bool buttonInterfaceWrite;
			public bool buttonInterfaceRead;
			public bool buttonLoggerRead;
			public bool buttonLoggerReadLast;
			public bool buttonGPRSWrite;
			public bool buttonGPRSRead;
			public bool bootloaderMenu;
		}

		public class Conventional
		{
			/// <summary>
			/// -1 marks that no count has been taken yet.
			/// </summary>
			public int			CheckedDevices		= -1;
			public bool			AllowUpdates		= false;
			public bool			HasBeenClicked		= false;
			public string		ConvWorkplacePath;
			public int MAXCONVFILES			= 10;
			/// <summary>
			/// Stays null until the load handler creates the list. The handler checks for null
			/// before aborting old threads.
			/// </summary>
			public ArrayList	Threads				= null;
			public System.Drawing.Bitmap	transparentImage;
		}

		private class EventLogger : ILogger
		{

			/// <summary>
			/// Debug messages are discarded. Only warnings and errors reach the Windows event log.
			/// </summary>
			public void Debug(string text)
			{
			}

			public void Warn(string text)
			{
				EventLog.WriteEntry("MyQUANOMEXApp", text, EventLogEntryType.Warning);
			}

			public void Error(string text)
			{
				EventLog.WriteEntry("MyQUANOMEXApp", text, EventLogEntryType.Error);
			}

			/// <summary>
			/// Writes the message and the exception's stack trace as two separate error entries.
			/// </summary>
			public void Error(string text, Exception ex)
			{
				Error(text);
				Error(ex.StackTrace);
			}
		}

		private interface ILogger
		{
			void Debug(string text);
			void Warn(string text);
			void Error(string text);
			void Error(string text, Exception ex);
		}
	}
}
