/*
 * Uploads one device's data over USB. It collects the sound items of every language in order and
 * erases flash in 4096-byte steps from Defines.BASE_SECTOR over their total size. It then sends
 * the configuration file, writes the sounds back to back from that base, and reads the
 * configuration back to compare it. Upload runs on the UI thread, so ShowStep and the per-file
 * step call Application.DoEvents to let the label and bar repaint.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace BelnoFen
{
	/* uploads the conventional configuration and the audio of every message
	 * to one device, showing the step and its progress */
	public partial class LOADER : Form
	{
		private ResourceManager m_ResourceManager = new ResourceManager("BelnoFen.App", Assembly.GetExecutingAssembly());
		private USBComm usbInterface = new USBComm();

		private DB.USBDevice device;
		private DB.SounderConfig[] languages;
		private string workplacePath;

		public LOADER(DB.USBDevice device, DB.SounderConfig[] languages, string workplacePath)
		{
			InitializeComponent();

			this.device = device;
			this.languages = languages;
			this.workplacePath = workplacePath;

			this.Text = m_ResourceManager.GetString("DeviceID") + " " + device.USBDeviceID;
			this.buttonDONE.Text = m_ResourceManager.GetString("buttonDONE");
		}

		public void Upload()
		{
			// Four-byte command tag, rewritten before each protocol step.
			byte[] name = new byte[4];
			byte[] empty = new byte[1];
			int index = device.USBINDEX;

			usbInterface.Connect();
			usbInterface.progressFunction = new USBComm.ProgressUpdate(UpdateProgress);

			// the files in the order of the configuration file
			ArrayList files = new ArrayList();
			// Sum of FileSize over all items; the erase range and the write addresses use the same
			// sizes. Example: items of 5000 and 3000 bytes give 8000, so the sectors at
			// BASE_SECTOR and BASE_SECTOR+4096 are erased and the items go to BASE_SECTOR and
			// BASE_SECTOR+5000.
			long totalSize = 0;
			foreach (DB.SounderConfig menu in languages)
			{
				foreach (DB.SounderConfig.SoundItem file in menu.Files)
				{
					files.Add(file);
					totalSize += FileSize(file);
				}
			}

			// erase the sectors the audio goes to
			ShowStep("CLEANMEM");
			name[0] = (byte)'C';
			name[1] = (byte)'S';
			name[2] = (byte)'C';
			name[3] = (byte)'T';
			// With no items totalSize is 0, so neither the loop nor its division by totalSize ever
			// runs.
			for (long address = Defines.BASE_SECTOR; address < Defines.BASE_SECTOR + totalSize; address += 4096)
			{
				usbInterface.QUANOMEXProtocol_SetVar(4, ref name, 4, (int)address, 0, ref empty, index);
				// Share erased so far; with totalSize 8000 the second sector, at offset 4096,
				// shows 51.
				UpdateProgress((int)(((address - Defines.BASE_SECTOR) * 100) / totalSize));
			}

			// send the configuration file
			ShowStep("SNDConfig");
			// This file must already exist; its bytes are also the reference for the read-back
			// check.
			byte[] config = File.ReadAllBytes(workplacePath + "\\configOUT" + device.USBDeviceID + ".cfg");
			name[0] = (byte)'S';
			name[1] = (byte)'C';
			name[2] = (byte)'F';
			name[3] = (byte)'G';
			usbInterface.QUANOMEXProtocol_SendDataStruct(ref config, config.Length, ref name, 4, 0, 0, index);

			// upload the audio, one file after another
			ShowStep("STRTFiles");
			name[0] = (byte)'S';
			name[1] = (byte)'S';
			name[2] = (byte)'C';
			name[3] = (byte)'T';
			int start = Defines.BASE_SECTOR;
			for (int i = 0; i < files.Count; i++)
			{
				DB.SounderConfig.SoundItem file = (DB.SounderConfig.SoundItem)files[i];
				byte[] audio = AudioData(file);

				labelStep.Text = m_ResourceManager.GetString("UPLDFiles") + " " + (i + 1).ToString() + "/" + files.Count.ToString();
				progressBar.Value = 0;
				Application.DoEvents();

				// An item with no input path sends nothing, yet start still moves on by its
				// configured size.
				if (audio.Length > 0)
					usbInterface.QUANOMEXProtocol_SendDataStruct(ref audio, audio.Length, ref name, 4, start, 4, index);
				start += (int)FileSize(file);
			}

			// read the configuration back
			ShowStep("RCVConfig");
			byte[] received = new byte[config.Length];
			int length = received.Length;
			name[0] = (byte)'G';
			name[1] = (byte)'C';
			name[2] = (byte)'F';
			name[3] = (byte)'G';
			usbInterface.QUANOMEXProtocol_GetDataStruct(ref received, ref length, ref name, 4, 0, 0, index);

			// On a match the form closes itself; otherwise it stays open with Done enabled.
			if (Encoding.ASCII.GetString(received) == Encoding.ASCII.GetString(config))
			{
				ShowStep("Done");
				progressBar.Value = 100;
				Application.DoEvents();
				this.Close();
			}
			else
				buttonDONE.Enabled = true;
		}

		// size of the file as the configuration file gives it
		private long FileSize(DB.SounderConfig.SoundItem file)
		{
			if (file.Encoded)
				return file.encodedFileSize;
			else
				return file.inputFileSize;
		}

		// the encoded file, or the samples of the WAV file
		private byte[] AudioData(DB.SounderConfig.SoundItem file)
		{
			if (file.inputFilePath.Equals(""))
				return new byte[0];

			if (file.Encoded)
				return File.ReadAllBytes(workplacePath + file.encodedFilePath);

			// Drops the 44-byte header of a canonical PCM WAV file so only samples are sent; a
			// file under 44 bytes gives a negative length and the allocation throws.
			byte[] wav = File.ReadAllBytes(workplacePath + file.inputFilePath);
			byte[] samples = new byte[wav.Length - 44];
			Array.Copy(wav, 44, samples, 0, samples.Length);
			return samples;
		}

		private void ShowStep(string key)
		{
			labelStep.Text = m_ResourceManager.GetString(key);
			progressBar.Value = 0;
			Application.DoEvents();
		}

		private void UpdateProgress(int Percentage)
		{
			// Clamps to 0..100, the bar's default range, because ProgressBar.Value throws outside
			// its range.
			progressBar.Value = Math.Min(Math.Max(Percentage, 0), 100);
		}

		private void buttonDONE_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
