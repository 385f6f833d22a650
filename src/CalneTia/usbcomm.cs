/*
 * Talks to USB HID devices through HidLibrary using 65-byte reports: byte 0 is the report ID, byte
 * 1 a command or state code, and the rest is payload. Connect fills HidDeviceList. Each exchange
 * method checks the report size at Index, runs Connect again once if that check throws, then
 * builds frames for SendFrame or USBSend, which open the device, write, read with a 250 ms timeout
 * and close it. The QUANOMEX methods use command codes, NULL filler and a 16-bit CRC chained
 * across a transfer; Transmitt swaps 60-byte chunks of a buffer.
 */
using System;
using HidLibrary;
using System.Windows.Forms;
using System.Threading;

namespace CalneTia
{
	public class USBComm
	{
		/// <summary>
		/// Command codes carried in byte 1 of QUANOMEX frames; NULL fills unused frame bytes.
		/// </summary>
		private enum QUANOMEX_PROTOCOL
		{
			GID = 1, //Get ID
			GIDr, //Get ID Reply
			SDV, //Set Device Variable
			GDV, //Get Device Variable
			GDVr, //Get Device Variable r
			SDR, //Set Data Request
			SDC, //Set Data Continue
			SDE, //Set Data End
			GDR, //Get Data Request
			GDRr, //Get Data Reply
			GDCr, //Get Data Continue Reply
			GDEr, //Get Data End Reply
			ACK = 0xFD, // 253				Acknowledge Frame
			NACK = 0xFE, // 254				Non-Acknowledge Frame
			NULL = 0xFF // 255					Fill Frame
		}

		/// <summary>
		/// Codes for byte 1 of Transmitt frames; the host sends the Host values and compares the
		/// reply's byte 1 with DeviceOK.
		/// </summary>
		private enum CommState
		{
			HostTransmitRequest = 0,
			HostSending,
			HostEnd,
			HostCancel,
			DeviceOK,
			DeviceNOK
		}

		/// <summary>
		/// Null until Connect succeeds; a throw when indexing it is what makes the exchange methods
		/// reconnect.
		/// </summary>
		public HidDevice[] HidDeviceList;
		/// <summary>
		/// Connect only ever sets this true; the exchange methods clear it just before they
		/// reconnect.
		/// </summary>
		public bool PIC18Detected;
		/// <summary>
		/// Set by Close and cleared when a transfer starts; only Transmitt checks it, before each
		/// chunk after the first.
		/// </summary>
		bool CloseComm;

		public delegate void ProgressUpdate(int Percentage);
		public ProgressUpdate progressFunction;

		#region CRC Lib
		/// <summary>
		/// Folds one byte into a 16-bit CRC with shifts and XORs instead of a lookup table: the old
		/// high byte XOR data gives x, which is mixed back into the shifted old value.
		/// </summary>
		public short updateCRC(short old_crc, byte data)
		{
			short new_crc;

			short x = (short)(((old_crc >> 8) ^ data) & 0xff);
			x ^= (short)(x >> 4);
			new_crc = (short)((old_crc << 8) ^ (x << 12) ^ (x << 5) ^ (x));
			new_crc = (short)(new_crc & unchecked((short)0xFFFF));

			return new_crc;
		}

		public short calcCrc(ref short crcValue, byte Start, byte[] ptr, short count)
		{
			// Covers ptr[Start] through ptr[Start + count - 1]; Start 1 with count 62 covers bytes
			// 1..62 and leaves 63 and 64 for the CRC's high and low bytes.
			for (byte i = Start; i < (count + Start); i++)
			{
				crcValue = updateCRC(crcValue, ptr[i]);
			}

			return crcValue;
		}
		#endregion CRC Lib

        /// <summary>
        /// Creates the USB Comm
        /// </summary>
		public void Connect()
		{
			try
			{
				// Matches devices by this vendor and product ID pair; exceptions are swallowed, so
				// the previous list and flag stay in place.
				HidDeviceList = HidDevices.Enumerate(1240, 0x3F);

                // DEVICE FOUND
				if (HidDeviceList.Length > 0)
					PIC18Detected = true;
			}
			catch
			{

			}
		}

        /// <summary>
        /// Interupts Communication
        /// </summary>
		public void Close()
		{
			CloseComm = true;
		}

		#region QUANOMEX PIC18 Protocol
        /// <summary>
        /// Sends a dummy frame to the USB device
        /// </summary>
		public bool QUANOMEXProtocol_SendDummy(byte nbuffID, ref byte[] buffID, byte nbuffFWVersion, ref byte[] buffFWVersion, int Index)
		{
			try
			{
				// Reports shorter than 65 bytes are rejected. If this access throws, for example
				// because the list is still null or Index is out of range, the list is rebuilt and
				// the check runs once more below.
				if ((HidDeviceList[Index].Capabilities.OutputReportByteLength - 1) < 64)
					return false;
			}
			catch
			{
				PIC18Detected = false;
				Connect();
			}

			try
			{
				if ((HidDeviceList[Index].Capabilities.OutputReportByteLength - 1) < 64)
					return false;
			}
			catch
			{
				return false;
			}


			byte[] sendData = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
			byte[] receiveData = new byte[65];


			// Sends an all-zero frame; the reply is never inspected, so true only means the write
			// and read both completed.
			sendData[0] = 0;
			sendData[1] = 0;
			for (int i = 2; i < 65; i++)
				sendData[i] = 0;

			try { if (! HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
			catch { HidDeviceList[Index].CloseDevice(); return false; }

			try
			{
				HidDeviceList[Index].Write(sendData);
				HidLibrary.HidDeviceData hidData = HidDeviceList[Index].Read(250);
				for (int i = 0; i < receiveData.Length; i++)
					receiveData[i] = hidData.Data[i];
				HidDeviceList[Index].CloseDevice();	
			}
			catch
			{
				HidDeviceList[Index].CloseDevice();
				return false;
			}

			return true;
		}

        /// <summary>
        /// Retrieves Buffer ID and Version
        /// </summary>
		public bool QUANOMEXProtocol_GetID(ref byte nbuffID, ref byte[] buffID, ref byte nbuffFWVersion, ref byte[] buffFWVersion, int Index)
		{
			try
			{
				if ((HidDeviceList[Index].Capabilities.OutputReportByteLength - 1) < 64)
					return false;
			}
			catch
			{
				PIC18Detected = false;
				Connect();
			}
			
			try
			{
				if ((HidDeviceList[Index].Capabilities.OutputReportByteLength - 1) < 64)
					return false;
			}
			catch
			{
				return false;
			}

			byte[] sendData = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
			byte[] receiveData = new byte[65];

			sendData[0] = 0;
			sendData[1] = (byte)QUANOMEX_PROTOCOL.GID;
			sendData[2] = 1; //Partition ID
			sendData[3] = 0x55;
			for (int i = 4; i < 63; i++)
				sendData[i] = (byte)QUANOMEX_PROTOCOL.NULL;

			short crcResult = 0x55;
			// CRC of bytes 1..62 seeded with 0x55, stored high byte first in bytes 63 and 64; the
			// reply is checked the same way.
			crcResult = calcCrc(ref crcResult, 1, sendData, 62);
			sendData[63] = (byte)((crcResult >> 8) & 0xFF);
			sendData[64] = (byte)(crcResult & 0xFF);	

			try { if (! HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
			catch { HidDeviceList[Index].CloseDevice(); return false; }

			try
			{
				HidDeviceList[Index].Write(sendData);
				HidLibrary.HidDeviceData hidData = HidDeviceList[Index].Read(250);
				for (int i = 0; i < receiveData.Length; i++)
					receiveData[i] = hidData.Data[i];
				HidDeviceList[Index].CloseDevice();			
			}
			catch
			{
				HidDeviceList[Index].CloseDevice();
				return false;
			}


			if (receiveData[1] != (byte)QUANOMEX_PROTOCOL.GIDr)
				return false;

			crcResult = 0x55;
			crcResult = calcCrc(ref crcResult, 1, receiveData, 62);
			if (receiveData[63] != ((crcResult >> 8) & 0xFF))
				return false;

			if (receiveData[64] != (crcResult & 0xFF))
				return false;

			// The reply holds, from byte 2, an ID length, the ID bytes, a firmware version length
			// and its bytes. buffID and buffFWVersion must already be large enough for those
			// lengths.
			int j = 2;
			nbuffID = receiveData[j++];
			for (int i = 0; i < nbuffID; i++)
				buffID[i] = receiveData[j++];

			nbuffFWVersion = receiveData[j++];
			for (int i = 0; i < nbuffFWVersion; i++)
				buffFWVersion[i] = receiveData[j++];

			return true;
		}

        /// <summary>
        /// Sets a device variable
        /// </summary>
		public bool QUANOMEXProtocol_SetVar(byte nbuffName, ref byte[] buffName, byte nbuffData, ref byte[] buffData, int Index)
		{
			int j = 0;

			try
			{
				if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65)
					return false;
			}
			catch
			{
				PIC18Detected = false;
				Connect();
			}

			try
			{
				if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65)
					return false;
			}
			catch
			{
				return false;
			}
			byte[] sendData = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
			byte[] receiveData = new byte[65];

			// The frame holds SDV, name length, name, data length, data, then NULL up to byte 64,
			// with no CRC, so nbuffName + nbuffData must be at most 61. Example: a 4-byte name and
			// 10 data bytes fill bytes 2..17.
			sendData[j++] = 0;
			sendData[j++] = (byte)QUANOMEX_PROTOCOL.SDV;

			sendData[j++] = nbuffName;
			for (int i = 0; i < nbuffName; i++)
				sendData[j++] = buffName[i];

			sendData[j++] = nbuffData;
			for (int i = 0; i < nbuffData; i++)
				sendData[j++] = buffData[i];

			for (; j < 65; j++)
				sendData[j] = (byte)QUANOMEX_PROTOCOL.NULL;
			

			// SendFrame returns 1 only when both the write and the read succeed; byte 1 of the
			// reply must then be ACK.
			if (SendFrame(ref sendData, ref receiveData, Index) != 1)
				return false;

			if (receiveData[1] != (byte)QUANOMEX_PROTOCOL.ACK)
			{
				MessageBox.Show("FAILED ACK !!! ");
				return false;
			}

			return true;
		}

        /// <summary>
        /// Sends a variable length buffer
        /// </summary>
		public int QUANOMEXProtocol_SendDataStruct(ref byte[] Buff, int BuffSize, ref byte[] Name, int NameSize, int Index)
		{
			int sendCounter = 0;
			short crcResult = 0x55;

			CloseComm = false;

			try
			{
				if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65)
					return 0;
			}
			catch
			{
				PIC18Detected = false;
				Connect();
			}
			
			try
			{
				if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65)
					return 0;
			}
			catch
			{
				return 0;
			}

			byte[] sendData = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
			byte[] receiveData = new byte[65];

			int j = 0;
			// Header: SDR, 4 as flash ID, the total size big-endian in bytes 3..6, then the
			// length-prefixed name and NULL filler.
			sendData[j++] = 0;
			sendData[j++] = (byte)QUANOMEX_PROTOCOL.SDR;
			sendData[j++] = 4; //Flash ID

			sendData[j++] = (byte)((BuffSize >> 24) & 0xFF);
			sendData[j++] = (byte)((BuffSize >> 16) & 0xFF);
			sendData[j++] = (byte)((BuffSize >> 8) & 0xFF);
			sendData[j++] = (byte)(BuffSize & 0xFF);

			sendData[j++] = (byte)NameSize;
			for (int i = 0; i < NameSize; i++)
				sendData[j++] = Name[i];

			for (; j < 65; j++)
				sendData[j] = (byte)QUANOMEX_PROTOCOL.NULL;

			// The running CRC, seeded with 0x55, folds in bytes 1..64 of every frame sent and
			// every reply, in exchange order; only the closing SDE frame carries it.
			crcResult = calcCrc(ref crcResult, 1, sendData, 64);

			if (SendFrame(ref sendData, ref receiveData, Index) != 1)
				return 0;

			if (receiveData[1] != (byte)QUANOMEX_PROTOCOL.ACK)
			{
				MessageBox.Show("FAILED ACK !!! ");
				return 0;
			}

			crcResult = calcCrc(ref crcResult, 1, receiveData, 64);

			int progress = 0;
			int xfer = 0;
			while (sendCounter < BuffSize)
			{
				// Each SDC frame holds min(62, remaining) in byte 2 and up to 62 data bytes in
				// bytes 3..64, padded with NULL. Example: BuffSize 130 gives chunks of 62, 62 and
				// 6.
				xfer = BuffSize - sendCounter;

				j = 0;
				sendData[j++] = 0;
				sendData[j++] = (byte)QUANOMEX_PROTOCOL.SDC;

				if (xfer >= 62)
					sendData[j++] = 62;
				else
					sendData[j++] = (byte)xfer;

				while (j < 65)
				{
					if (sendCounter < BuffSize)
						sendData[j] = Buff[sendCounter++];
					else
						sendData[j] = (byte)QUANOMEX_PROTOCOL.NULL;

					j++;
				}

				crcResult = calcCrc(ref crcResult, 1, sendData, 64);

				if (SendFrame(ref sendData, ref receiveData, Index) != 1)
					return 0;

				if (receiveData[1] != (byte)QUANOMEX_PROTOCOL.ACK)
				{
					MessageBox.Show("FAILED ACK !!! ");
					return 0;
				}

				crcResult = calcCrc(ref crcResult, 1, receiveData, 64);

				// Set Progress Bar
				if (((sendCounter - 61) * 100) / BuffSize > progress + 5)
				{
					progress = ((sendCounter - 61) * 100) / BuffSize;
					if (progressFunction != null)
					{
						progressFunction(progress);
						Application.DoEvents();
					}
				}

				Application.DoEvents();
			}

			// With a non-negative BuffSize, the loop ends with sendCounter equal to BuffSize, so
			// the end frame is sent.
			xfer = BuffSize - sendCounter;
			if (xfer == 0)
			{
				j = 0;
				sendData[j++] = 0;
				// The end frame holds SDE, a zero byte, NULL filler to byte 62, and the running
				// CRC over bytes 1..62 in bytes 63 and 64.
				sendData[j++] = (byte)QUANOMEX_PROTOCOL.SDE;
				sendData[j++] = 0;

				for (; j < 63; j++)
					sendData[j] = (byte)QUANOMEX_PROTOCOL.NULL;

				crcResult = calcCrc(ref crcResult, 1, sendData, 62);
				sendData[63] = (byte)((crcResult >> 8) & 0xFF);
				sendData[64] = (byte)(crcResult & 0xFF);
				

				if (SendFrame(ref sendData, ref receiveData, Index) != 1)
					return 0;

				if (receiveData[1] != (byte)QUANOMEX_PROTOCOL.ACK)
				{
					MessageBox.Show("FAILED ACK !!! ");
					return 0;
				}
				
				return 1;	
			}
			else
				return 0;
		}

        /// <summary>
        /// Send ACK
        /// </summary>
		private int SendACK(ref short crcResult, ref byte[] InData, ref byte[] OutData, int Index)
		{
			// Builds an ACK frame in OutData, folds it into the running CRC and sends it. The
			// device's reply lands in InData, which callers treat as the next frame.
			int j = 0;
			OutData[j++] = 0;
			OutData[j++] = (byte)QUANOMEX_PROTOCOL.ACK;
			OutData[j++] = 0;
			for (; j < 65; j++)
				OutData[j] = (byte)QUANOMEX_PROTOCOL.NULL;

			crcResult = calcCrc(ref crcResult, 1, OutData, 64);

			if (SendFrame(ref OutData, ref InData, Index) != 1)
				return 0;

			return 1;
		}

        /// <summary>
        /// Gets a frame from the USB Device
        /// </summary>
		public int QUANOMEXProtocol_GetDataStruct(ref byte[] Buff, int BuffSize, ref byte[] Name, int NameSize, int Index)
		{
			int progress = 0;
			int ReceiveCounter = 0;
			short crcResult = 0x55;

			CloseComm = false;

			try
			{
				if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65)
					return 0;
			}
			catch
			{
				PIC18Detected = false;
				Connect();
			}
			
			try
			{
				if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65)
					return 0;
			}
			catch
			{
				return 0;
			}

			byte[] sendData = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
			byte[] receiveData = new byte[65];

			int j = 0;
			// The total size is not sent here; BuffSize only caps how many received bytes are
			// kept.
			sendData[j++] = 0;
			sendData[j++] = (byte)QUANOMEX_PROTOCOL.GDR;
			sendData[j++] = (byte)NameSize;

			for (int i = 0; i < NameSize; i++)
				sendData[j++] = Name[i];

			for (; j < 65; j++)
				sendData[j] = (byte)QUANOMEX_PROTOCOL.NULL;

			crcResult = calcCrc(ref crcResult, 1, sendData, 64);

			if (SendFrame(ref sendData, ref receiveData, Index) != 1)
				return 0;

			crcResult = calcCrc(ref crcResult, 1, receiveData, 64);

            // RECEIVE GDRr FRAME
			if (receiveData[1] != (byte)QUANOMEX_PROTOCOL.GDRr)
				return 0;

			// The reply to this ACK is the first data frame, so receiveData now holds either GDCr
			// or the closing GDEr.
			SendACK(ref crcResult, ref receiveData, ref sendData, Index);

            // RECEIVE GDCr FRAMES
			while (receiveData[1] == (byte)QUANOMEX_PROTOCOL.GDCr)
			{
				crcResult = calcCrc(ref crcResult, 1, receiveData, 64);

				// Byte 2 counts the data bytes that start at byte 3. Bytes past that count or past
				// BuffSize are dropped, so a count of 10 copies bytes 3..12.
				for (int i = 3; i < 65; i++)
				{
					if ((i < (receiveData[2] + 3)) && (ReceiveCounter < BuffSize))
						Buff[ReceiveCounter++] = receiveData[i];
				}

                // Set Progress Bar
				if (((ReceiveCounter - 61) * 100) / BuffSize > progress + 5)
				{
					progress = ((ReceiveCounter - 61) * 100) / BuffSize;
					if (progressFunction != null)
					{
						progressFunction(progress);
						Application.DoEvents();
					}
				}

				if (SendACK(ref crcResult, ref receiveData, ref sendData, Index) != 1)
					return 0;

				Application.DoEvents();
			}

            // RECEIVE GDEr FRAME
			if (receiveData[1] == (byte)QUANOMEX_PROTOCOL.GDEr)
			{
				// The end frame's bytes 1..62 complete the running CRC, which must match bytes 63
				// and 64. The reply to the final ACK must itself be ACK.
				crcResult = calcCrc(ref crcResult, 1, receiveData, 62);
				if (((crcResult >> 8) & 0xFF) == receiveData[63] && (crcResult & 0xFF) == receiveData[64])
				{
					SendACK(ref crcResult, ref receiveData, ref sendData,Index);
					if (receiveData[1] == (byte)QUANOMEX_PROTOCOL.ACK)
						return 1;
					else
						return 0;
				}
				else
					return 0;
			}
			else
				return 0;
		}

		/// <summary>
		/// Opens the device if needed, writes, waits 5 ms, then reads with a 250 ms timeout. Any
		/// failure closes the device and returns 0.
		/// </summary>
		private int SendFrame(ref byte[] SendBuffer, ref byte[] ReceiveBuffer, int Index)
		{
			try { if (!HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
			catch { HidDeviceList[Index].CloseDevice(); return 0; }

			try
			{
				HidDeviceList[Index].Write(SendBuffer);
				Thread.Sleep(5);

				HidLibrary.HidDeviceData hidData = HidDeviceList[Index].Read(250);
				for (int i = 0; i < ReceiveBuffer.Length; i++)
					ReceiveBuffer[i] = hidData.Data[i];

				HidDeviceList[Index].CloseDevice();											
			}
			catch
			{
				HidDeviceList[Index].CloseDevice();
				return 0;
			}

			return 1;
		}
		#endregion QUANOMEX PIC18 Protocol

		#region USB GPcodec Protocol
		/// <summary>
		/// Exchanges Buff in place, 60 bytes per frame. Each frame sends a chunk in bytes 4..63,
		/// and bytes 4..63 of the reply overwrite that same chunk.
		/// </summary>
		public int Transmitt(byte State, ref byte Data, ref byte[] Buff, int BuffSize, int Index)
		{
			int i = 0;
			int j = 0;
			int progress = 0;

			CloseComm = false;

			try
			{ 
				if ((HidDeviceList[Index].Capabilities.OutputReportByteLength - 1) < 64)
					return 0;
			}
			catch
			{
				PIC18Detected = false;
				Connect();
			}
			
			try
			{ 
				if ((HidDeviceList[Index].Capabilities.OutputReportByteLength - 1) < 64)
					return 0;
			}
			catch
			{
				return 0;
			}

			byte[] sendData = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
			byte[] receiveData = new byte[65];

			//Get The First 60 Bytes
			i = 0;
			for (; i < 60; i++)
				if (i < BuffSize)
					sendData[i + 4] = Buff[i];
				else
					sendData[i + 4] = 0;

			if (USBSend(CommState.HostTransmitRequest, State, Data, ref sendData, ref receiveData, Index) != 1)
				return 0;
				
			i = 0;
			for (; i < 60; i++)
				if (i < BuffSize)
					Buff[i] = receiveData[i + 4];

			j = 60;
			for (; j < BuffSize; j += 60)
			{
				// Close between chunks returns 0 without sending HostCancel.
				if (CloseComm)
					return 0;

				// The reply to the previous frame decides the next step: DeviceOK continues,
				// anything else sends HostCancel, copies reply byte 3 into Data and returns 0.
				if (receiveData[1] == (byte)CommState.DeviceOK)
				{
					// Set Progress Bar
					if (((j - 60) * 100) / BuffSize > progress + 5)
					{
						progress = ((j - 60) * 100) / BuffSize;
						if (progressFunction != null)
						{
							progressFunction(progress);
							Application.DoEvents();
						}
					}

					i = 0;
					for (; i < 60; i++)
						if ((i + j) < BuffSize)
							sendData[i + 4] = Buff[i + j];
						else
							sendData[i + 4] = 0;

					if (USBSend(CommState.HostSending, State, Data, ref sendData, ref receiveData, Index) != 1)
						return 0;
					
					i = 0;
					for (; i < 60; i++)
						if ((i + j) < BuffSize)
							Buff[i + j] = receiveData[i + 4];

					Application.DoEvents();
				}
				else
				{
					USBSend(CommState.HostCancel, State, Data, ref sendData, ref receiveData, Index);
					Data = receiveData[3];
					return 0;
				}
			}

			USBSend(CommState.HostEnd, State, Data, ref sendData, ref receiveData, Index);
			Data = receiveData[3];

			// j ends at the first multiple of 60 that is at least BuffSize (never below 60), and i
			// is 60, so BuffSize 130 returns 180 + 60 = 240.
			return j + i;
		}

		/// <summary>
		/// Writes the frame header into bytes 0..3 and leaves the payload untouched. It then writes
		/// and reads like SendFrame, but without the 5 ms pause.
		/// </summary>
		private int USBSend(CommState State, byte OrderState, byte Data, ref byte[] SendBuffer, ref byte[] ReceiveBuffer, int Index)
		{
			try { if (!HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
			catch { HidDeviceList[Index].CloseDevice(); return 0; }

			SendBuffer[0] = 0;
			SendBuffer[1] = (byte)State;
			SendBuffer[2] = OrderState;
			SendBuffer[3] = Data;

			try
			{
				HidDeviceList[Index].Write(SendBuffer);
					
				HidLibrary.HidDeviceData hidData = HidDeviceList[Index].Read(250);
				for (int i = 0; i < ReceiveBuffer.Length; i++)
					ReceiveBuffer[i] = hidData.Data[i];

				HidDeviceList[Index].CloseDevice();
			}
			catch
			{
				HidDeviceList[Index].CloseDevice();
				return 0;
			}

			return 1;
		}
		#endregion USB GPcodec Protocol
	}
}
