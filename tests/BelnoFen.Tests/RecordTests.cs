using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BelnoFen.Tests
{
	public class RecordTests
	{
		/// <summary>
		/// The record is copied into a zeroed 1024-byte buffer, so every byte after the record text
		/// is zero.
		/// </summary>
		static DB.USBDevice Parse(string record)
		{
			byte[] buffer = new byte[1024];
			Encoding.ASCII.GetBytes(record).CopyTo(buffer, 0);
			return new DB.USBDevice(true, "path", "0x0", "0x0", "0", ref buffer, buffer.Length, 0, new ProgramData());
		}

		[Fact]
		public void DeviceRecordGivesVersionClassFilesAndAudio()
		{
			DB.USBDevice device = Parse(VoiceTests.Device15);
			Assert.Equal("01", device.DeviceVersion);
			Assert.Equal("15", device.DeviceUID);
			Assert.Equal("Conventional", device.DeviceClass);
			Assert.Equal("2", device.DeviceNFiles);
			// 0x3e80 is 16000 bytes, which counts as 64000, plus 0x1f40 (8000) gives 72000.
			Assert.Equal((0x3e80 * 4 + 0x1f40).ToString(), device.DeviceTotalAudio);   // an encoded file counts four times

			// Here ids 14 and 15 both read as Conventional, and 16 reads as Addressable.
			Assert.Equal("Conventional", Parse("#Vr01\r\n#St00\r\n#Id14\r\n#Nf00\r\n").DeviceClass);
			Assert.Equal("Addressable", Parse("#Vr01\r\n#St00\r\n#Id16\r\n#Nf00\r\n").DeviceClass);

			// The count says two files but only one row follows: the version is still read, and
			// the total audio stays empty rather than partial.
			DB.USBDevice cut = Parse("#Vr02\r\n#St00\r\n#Id15\r\n#Nf02\r\n#F0003e8002\r\n");
			Assert.Equal("02", cut.DeviceVersion);
			Assert.Equal("", cut.DeviceTotalAudio);
		}

		[Fact]
		public void ConfigFileRecordsEveryVoiceRowWithItsSizeAndBytes()
		{
			using (StartForm form = VoiceTests.Open(VoiceTests.Device15))
			{
				DB.SounderConfig.SoundItem encoded = new DB.SounderConfig.SoundItem("a");
				encoded.Encoded = true; encoded.encodedFileSize = 0x1234; encoded.inputFileSize = 0x9999; encoded.ConfigByte1 = 1; encoded.ConfigByte2 = 3;
				DB.SounderConfig.SoundItem plain = new DB.SounderConfig.SoundItem("b");
				plain.inputFileSize = 0x10; plain.ConfigByte2 = 1;
				string file = Path.GetTempFileName();
				// Status 255 is written as ff. Each row is #F, its index, a six-digit hex size,
				// then ConfigByte1 and ConfigByte2. The encoded row writes its encoded size
				// 0x1234, not 0x9999.
				form.RecordConfigFile(file, "01", 255, "15", 2, new ArrayList { encoded, plain });
				Assert.Equal("#Vr01\r\n#Stff\r\n#Id15\r\n#Nf02\r\n#F000123413\r\n#F100001001\r\n", File.ReadAllText(file));
				Assert.Equal("1", plain.callCode);
				form.Close();
			}
		}

		[Fact]
		public void LoadConfigFileSetsTheConfigBytesFromTheRows()
		{
			using (StartForm form = VoiceTests.Open(VoiceTests.Device15))
			{
				DB.SounderConfig.SoundItem[] rows = Window.Field<DB.SounderConfig>(form, "ConvConfig").Files;
				rows[1].Encoded = true; rows[1].PlayTone = true; rows[1].Repeat = 2;
				rows[2].ConfigByte1 = 0x03; rows[2].ConfigByte2 = 0x03;   // kept from an earlier upload
				// The bytes are worked out again from Encoded, PlayTone and Repeat, so bytes left
				// on a row with none of them set go back to zero.
				Window.Call(form, "LoadConvConfigFile", "01", "15", "7");
				Assert.Equal(0x02, rows[1].ConfigByte1);
				Assert.Equal(0x03, rows[1].ConfigByte2);
				Assert.Equal(0x00, rows[2].ConfigByte1);
				Assert.Equal(0x00, rows[2].ConfigByte2);
				object conv = typeof(StartForm).GetField("Conv", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
				string config = File.ReadAllText((string)conv.GetType().GetField("ConvWorkplacePath").GetValue(conv) + "\\configOUT7.cfg");
				// Eleven rows give the count 0b. 67 characters are the four 7-character header
				// lines and the first three 13-character rows.
				Assert.Equal("#Vr01\r\n#Stff\r\n#Id15\r\n#Nf0b\r\n#F000000000\r\n#F100000023\r\n#F200000000\r\n", config.Substring(0, 67));
				form.Close();
			}
		}
	}
}
