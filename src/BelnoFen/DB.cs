/*
 * Holds the workspace settings as one XML-serializable object: plugged USB devices, voice-message
 * language sets, SMS texts, and GPRS and logger settings. Each list is kept in a private ArrayList
 * and reaches XmlSerializer only through an array property. That property's getter returns a fresh
 * copy and its setter replaces the contents, so callers change the lists through the Add and Clear
 * methods. Save writes the whole object graph to one file. USBDevice can also be built from a raw
 * device report, which its constructor parses field by field.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BelnoFen
{
	/// <summary>
	/// Serialized under the root element MainDB; only public fields and read-write public
	/// properties are written, so the private lists appear in the XML only through the array
	/// properties below.
	/// </summary>
	[XmlRoot("MainDB")]
	public class DB
	{
		private ArrayList DevicesUSBList;
		private ArrayList LanguageConvList;
		private ArrayList SMSList;

		[XmlElement("WorkspacePATH")]
		public string WorkspacePath = "";
		[XmlElement("Language")]
		public byte Language = 1;
		[XmlElement("NLanguage")]
		public byte nLanguage = 1;
		[XmlElement("GPRS_Config")]
		public GPRSConfig GPRS_Config = new GPRSConfig();
		[XmlElement("Logger_Config")]
		public LoggerConfig Logger_Config = new LoggerConfig();

		/// <summary>
		/// The lists are created here because XmlSerializer runs this parameterless constructor
		/// before calling the array setters, which Clear and refill them.
		/// </summary>
		public DB()
		{
			DevicesUSBList = new ArrayList();
			LanguageConvList = new ArrayList();
			SMSList = new ArrayList();
		}

		public void ClearDeviceUSBList()
		{
			DevicesUSBList.Clear();
		}

		public void ClearConvLanguages()
		{
			LanguageConvList.Clear();
		}

		/* adds a device unless one with the same USB path is already plugged */
		public int AddDeviceUSB(USBDevice sndr)
		{
			// Checks a copied snapshot for the same USBPath; a match leaves sndr and the list
			// untouched and returns 0.
			bool alreadyPlugged = false;
			foreach (USBDevice device in PluggedDevices)
			{
				if (sndr.USBPath.Equals(device.USBPath))
					alreadyPlugged = true;
			}

			if (!alreadyPlugged)
			{
				// The ID is the count before adding, so it equals the index Add returns: "0", "1",
				// "2" in order, restarting at "0" after ClearDeviceUSBList.
				sndr.USBDeviceID = DevicesUSBList.Count.ToString();
				return DevicesUSBList.Add(sndr);
			}
			return 0;
		}

		public int AddConvLanguage(SounderConfig sndr)
		{
			return LanguageConvList.Add(sndr);
		}

		public int AddSMS(SMSConfig sms)
		{
			return SMSList.Add(sms);
		}

		public void Save(string WorkspacePATH)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(DB));
			XmlWriterSettings settings = new XmlWriterSettings();
			// Entitize writes newlines inside values as character references, so multi-line text
			// keeps its line breaks when read back.
			settings.NewLineHandling = NewLineHandling.Entitize;
			// XmlWriter.Create replaces any existing file at WorkspacePATH; the using block closes
			// it even if Serialize throws.
			using (XmlWriter writer = XmlWriter.Create(WorkspacePATH, settings))
			{
				serializer.Serialize(writer, this);
			}
		}

		/// <summary>
		/// XmlArray wraps all items in one element. The getter copies, so editing the returned
		/// array does not change DB; the setter ignores null and otherwise replaces the whole list.
		/// </summary>
		[XmlArray("Languages_Conventional_Config_List")]
		public SounderConfig[] ConvLanguages
		{
			get
			{
				SounderConfig[] configs = new SounderConfig[LanguageConvList.Count];
				LanguageConvList.CopyTo(configs);
				return configs;
			}
			set
			{
				if (value == null)
					return;
				LanguageConvList.Clear();
				foreach (SounderConfig config in value)
					LanguageConvList.Add(config);
			}
		}

		[XmlArray("SMS_Config_List")]
		public SMSConfig[] SMS_Config
		{
			get
			{
				SMSConfig[] messages = new SMSConfig[SMSList.Count];
				SMSList.CopyTo(messages);
				return messages;
			}
			set
			{
				if (value == null)
					return;
				SMSList.Clear();
				foreach (SMSConfig sms in value)
					SMSList.Add(sms);
			}
		}

		/// <summary>
		/// XmlElement on an array writes each device as its own Audio_Devices element with no
		/// wrapper, unlike the two XmlArray lists.
		/// </summary>
		[XmlElement("Audio_Devices")]
		public USBDevice[] PluggedDevices
		{
			get
			{
				USBDevice[] devices = new USBDevice[DevicesUSBList.Count];
				DevicesUSBList.CopyTo(devices);
				return devices;
			}
			set
			{
				if (value == null)
					return;
				DevicesUSBList.Clear();
				foreach (USBDevice device in value)
					DevicesUSBList.Add(device);
			}
		}

		public class USBDevice
		{
			[XmlElement("USBPath")]
			public string USBPath = "";
			[XmlElement("USBVID")]
			public string USBVID = "";
			[XmlElement("USBPID")]
			public string USBPID = "";
			[XmlElement("USBSID")]
			public string USBSID = "";
			[XmlElement("USBINDEX")]
			public short USBINDEX = -1;
			[XmlElement("USBDeviceID")]
			public string USBDeviceID = "";
			[XmlElement("DeviceClass")]
			public string DeviceClass = "";
			[XmlElement("DeviceCheck")]
			public bool DeviceCheck = true;
			[XmlElement("DeviceUID")]
			public string DeviceUID = "";
			[XmlElement("DeviceVersion")]
			public string DeviceVersion = "";
			[XmlElement("DeviceSilence")]
			public string DeviceSilence = "";
			[XmlElement("DeviceTone")]
			public string DeviceTone = "";
			[XmlElement("DeviceNFile")]
			public string DeviceNFiles = "";
			[XmlElement("DeviceTotalAudio")]
			public string DeviceTotalAudio = "";

			public USBDevice()
			{
			}

			/* reads the device report: #Vr version, #St silence and tone,
			 * #Id unique id, #Nf number of files, then one #F entry per file */
			public USBDevice(bool devChecked, string uSBPath, string uSBVID, string uSBPID, string uSBSID, ref byte[] Buff, int BuffSize, short Index, ProgramData programData)
			{
				long totalAudio = 0;
				DeviceCheck = devChecked;
				USBPath = uSBPath;
				USBVID = uSBVID;
				USBPID = uSBPID;
				USBSID = uSBSID;
				USBINDEX = Index;

				ASCIIEncoding ascii = new ASCIIEncoding();
				int pos = 0;
				// The smaller of BuffSize and the real length, so an oversized BuffSize cannot
				// index past the array; null or empty input leaves only the USB fields set.
				int limit = (Buff == null) ? 0 : Math.Min(BuffSize, Buff.Length);
				if (limit <= 0)
					return;

				// Reaching the last byte counts as no marker, even if that byte is '#', because
				// nothing could follow it.
				while (Buff[pos] != '#' && pos != limit - 1)
					pos++;
				if (pos == limit - 1)
					return;
				pos++;
				// Each header field is '#', a two-letter tag and two value bytes; InBuffer demands
				// all four before they are read, and later fields are found by skipping to the
				// next '#'.
				if (!InBuffer(pos, 4, limit) || Buff[pos] != 'V' || Buff[pos + 1] != 'r')
					return;
				pos += 2;
				DeviceVersion = ascii.GetString(Buff, pos, 2);
				pos += 2;

				while (pos < limit && Buff[pos] != '#')
					pos++;
				if (pos >= limit)
					return;
				pos++;
				if (!InBuffer(pos, 4, limit) || Buff[pos] != 'S' || Buff[pos + 1] != 't')
					return;
				pos += 2;
				DeviceSilence = ascii.GetString(Buff, pos, 1);
				DeviceTone = ascii.GetString(Buff, pos + 1, 1);
				pos += 2;

				while (pos < limit && Buff[pos] != '#')
					pos++;
				if (pos >= limit)
					return;
				pos++;
				if (!InBuffer(pos, 4, limit) || Buff[pos] != 'I' || Buff[pos + 1] != 'd')
					return;
				pos += 2;
				DeviceUID = ascii.GetString(Buff, pos, 2);
				pos += 2;
				// The id is parsed as hex; a non-hex pair makes int.Parse throw FormatException
				// out of the constructor.
				int uid = int.Parse(DeviceUID, NumberStyles.AllowHexSpecifier);
				// "13" (19) and "14" (20) give Conventional, "0A" (10) gives Addressable.
				if ((uid & 1) == 1 || uid == 0x14)
					DeviceClass = "Conventional";
				else
					DeviceClass = "Addressable";

				while (pos < limit && Buff[pos] != '#')
					pos++;
				if (pos >= limit)
					return;
				pos++;
				if (!InBuffer(pos, 4, limit) || Buff[pos] != 'N' || Buff[pos + 1] != 'f')
					return;
				pos += 2;
				// Two hex digits, so "0C" means 12 entries.
				int fileCount = int.Parse(ascii.GetString(Buff, pos, 2), NumberStyles.AllowHexSpecifier);
				pos += 2;
				DeviceNFiles = fileCount.ToString();

				int usedFiles = 0;
				// Each entry is two skipped bytes, '#', 'F', one skipped byte, six hex size
				// digits, one skipped byte and a hex flag digit. A bad or truncated entry returns
				// early, leaving DeviceNFiles as the declared count and DeviceTotalAudio empty.
				for (int file = 0; file < fileCount; file++)
				{
					pos += 2;
					// 11 spans '#' through the flag digit: 1 + 2 + 6 + 2 bytes.
					if (!InBuffer(pos, 11, limit) || Buff[pos] != '#')
						return;
					pos++;
					if (Buff[pos] != 'F')
						return;
					pos += 2;

					// "000400" is 1024, and being non-zero it counts as a used file.
					long fileSize = long.Parse(ascii.GetString(Buff, pos, 6), NumberStyles.AllowHexSpecifier);
					pos += 6;
					if (fileSize != 0)
						usedFiles++;

					// Flag bit 2 quadruples the size: 1024 with flag '2' or '3' adds 4096, with
					// '0' or '1' adds 1024.
					int flags = int.Parse(ascii.GetString(Buff, pos + 1, 1), NumberStyles.AllowHexSpecifier);
					if ((flags & 2) == 2)
						totalAudio += fileSize * 4;
					else
						totalAudio += fileSize;
					pos += 2;
				}

				// Reached only when every entry parsed; replaces the declared count with the
				// non-zero entries.
				DeviceNFiles = usedFiles.ToString();
				DeviceTotalAudio = totalAudio.ToString();
			}

			/// <summary>
			/// True when bytes pos to pos+count-1 lie below limit: pos 6, count 4, limit 10 passes.
			/// Comparing against limit - count avoids computing pos + count.
			/// </summary>
			private static bool InBuffer(int pos, int count, int limit)
			{
				return pos >= 0 && count >= 0 && pos <= limit - count;
			}
		}

		public class SounderConfig
		{
			private ArrayList SoundFiles;

			[XmlElement("TotalSize")]
			public long TotalSize;
			[XmlElement("TotalLength")]
			public long TotalLength;

			/// <summary>
			/// Written as repeated AudioFiles elements with no wrapper; copy-out and replace-in as
			/// in DB's lists.
			/// </summary>
			[XmlElement("AudioFiles")]
			public SoundItem[] Files
			{
				get
				{
					SoundItem[] items = new SoundItem[SoundFiles.Count];
					SoundFiles.CopyTo(items);
					return items;
				}
				set
				{
					if (value == null)
						return;
					SoundFiles.Clear();
					foreach (SoundItem item in value)
						SoundFiles.Add(item);
				}
			}

			[XmlElement("LanguageName")]
			public string LanguageName = "Language";
			[XmlElement("ConfigFilePath")]
			public string ConfigFilePath = "";
			[XmlElement("MinimumDeviceMemory")]
			public long MinMemSize = 2147483648L;
			[XmlElement("Version")]
			public byte Version = 1;
			[XmlElement("SilenceMessageAddress")]
			public byte SilenceMessageAddress = 15;
			[XmlElement("ToneMessageAddress")]
			public byte ToneMessageAddress = 15;
			[XmlElement("UID")]
			public byte UID = 1;

			public SounderConfig()
			{
				SoundFiles = new ArrayList();
			}

			public int AddSoundFile(SoundItem aud)
			{
				return SoundFiles.Add(aud);
			}

			/// <summary>
			/// Removes the first entry that is the same object, since SoundItem does not override
			/// Equals, and returns true even if none matched.
			/// </summary>
			public bool RemoveSoundFile(SoundItem aud)
			{
				SoundFiles.Remove(aud);
				return true;
			}

			public void ClearFiles()
			{
				SoundFiles.Clear();
			}

			public class SoundItem
			{
				[XmlElement("inputFileSize")]
				public long inputFileSize;
				[XmlElement("encodedFileSize")]
				public long encodedFileSize;
				[XmlElement("decodedFileSize")]
				public long decodedFileSize;
				[XmlElement("isSilenceSound")]
				public bool isSilenceSound;
				[XmlElement("isToneMessage")]
				public bool isToneMessage;
				[XmlElement("Encoded")]
				public bool Encoded;
				[XmlElement("PlayTone")]
				public bool PlayTone;
				[XmlElement("Repeat")]
				public short Repeat;
				[XmlElement("ConfigByte1")]
				public byte ConfigByte1;
				[XmlElement("ConfigByte2")]
				public byte ConfigByte2;
				[XmlElement("Normalization")]
				public short Normalization;
				[XmlElement("FileType")]
				public string FileType = "";
				[XmlElement("inputFilePath")]
				public string inputFilePath = "";
				[XmlElement("encodedFilePath")]
				public string encodedFilePath = "";
				[XmlElement("decodedFilePath")]
				public string decodedFilePath = "";
				[XmlElement("callCode")]
				public string callCode = "";

				public SoundItem()
				{
				}

				public SoundItem(string fileType)
				{
					FileType = fileType;
				}

				/// <summary>
				/// Resets every per-file value except FileType, so the item keeps its type.
				/// </summary>
				public void Clean()
				{
					inputFilePath = "";
					inputFileSize = 0;
					encodedFilePath = "";
					encodedFileSize = 0;
					decodedFilePath = "";
					decodedFileSize = 0;
					Normalization = 0;
					callCode = "";
					Repeat = 0;
					PlayTone = false;
					isSilenceSound = false;
					isToneMessage = false;
					Encoded = false;
					ConfigByte1 = 0;
					ConfigByte2 = 0;
				}
			}
		}

		public class SMSConfig
		{
			[XmlElement("SMS_CODE")]
			public string SMS_CODE = "";
			[XmlElement("SMS_DESCRIPTION")]
			public string SMS_DESCRIPTION = "";
			[XmlElement("SMS_MSG")]
			public string SMS_MSG = "";
			[XmlElement("SMS_ADDRESS")]
			public int SMS_ADDRESS;

			public SMSConfig()
			{
			}

			public SMSConfig(string code, string description, string message, int address)
			{
				SMS_CODE = code;
				SMS_DESCRIPTION = description;
				SMS_MSG = message;
				SMS_ADDRESS = address;
			}
		}

		public class GPRSConfig
		{
			[XmlElement("Server_GPRS1")]
			public string Server_GPRS1 = "";
			[XmlElement("Server_GPRS2")]
			public string Server_GPRS2 = "";
			[XmlElement("Server_GPRS3")]
			public string Server_GPRS3 = "";
			[XmlElement("APN")]
			public string APN = "";
			[XmlElement("User")]
			public string User = "";
			[XmlElement("Password")]
			public string Password = "";
		}

		public class LoggerConfig
		{
			[XmlElement("DATA")]
			public string DATA = "";
		}
	}
}
