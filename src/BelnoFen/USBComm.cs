/*
 * Talks to USB HID devices found by vendor and product ID, exchanging 65-byte reports whose byte 0
 * is report ID 0 and byte 1 a command or state code. Connect fills HidDeviceList, and each
 * exchange method picks a device by Index, checks that its output report holds at least 65 bytes,
 * opens it, writes one report, reads the reply with a 250 ms timeout and closes it again. Two
 * framings exist side by side: QUANOMEX commands padded with 255 and checked by a CRC seeded with
 * 85, and the CommState exchange of Transmitt, which swaps 60-byte blocks. The chunked transfers
 * share CloseComm and progressFunction.
 */
using System;
using System.Windows.Forms ;
using HidLibrary;

namespace BelnoFen
{
    public class USBComm
    {

        /// <summary>
        /// Devices matching the IDs in Connect; the methods index it by their Index argument, and
        /// it stays null until Connect assigns it, so calls made before then go through the catch
        /// paths.
        /// </summary>
        public HidDevice[] HidDeviceList;

        /// <summary>
        /// Set true by Connect when at least one device is found, and false by the exchange methods
        /// when reading a device's report length throws, just before they reconnect; Connect itself
        /// never clears it.
        /// </summary>
        public bool PIC18Detected;
        /// <summary>
        /// Codes for byte 1 of a Transmitt frame; the host sends the first four and expects
        /// DeviceOK in byte 1 of the reply before it sends the next block.
        /// </summary>
        private enum CommState
        {
            HostTransmitRequest, // 0
            HostSending,         // 1
            HostEnd,             // 2
            HostCancel,          // 3
            DeviceOK,            // 4
            DeviceNOK            // 5
        }
        /// <summary>
        /// Command codes for byte 1 of a QUANOMEX frame; members after GID number themselves in
        /// order, so GIDr is 2 and RST is 13, and inserting or reordering one changes the codes
        /// sent to the device. NULL (255) also pads every unused frame byte.
        /// </summary>
        private enum QUANOMEX_PROTOCOL
        {
            GID = 1, // MASTER
            GIDr, // SLAVE
            SDV, // MASTER
            GDV, // MASTER
            GDVr, // SLAVE
            SDR, // MASTER
            SDC, // MASTER
            SDE, // MASTER
            GDR, // MASTER
            GDRr, // SLAVE
            GDCr, // SLAVE
            GDEr, // SLAVE
            RST, 
            ACK = 253,
            NACK = 254,
            NULL = 255
        }

        /// <summary>
        /// Abort flag raised by Close and checked once per chunk by SendDataStruct, GetDataStruct
        /// and Transmitt; they clear it when they start, so a Close made before a transfer begins
        /// does not stop that transfer.
        /// </summary>
        bool CloseComm;

        /// <summary>
        /// One byte-wise step of a 16-bit CRC with polynomial 0x1021, computed without a table: the
        /// top byte of the old value is mixed with the data byte and folded back in, shifted by 12,
        /// 5 and 0. With seed 85 (0x0055) and byte 1, data2 is 1 and crc is 0x5500 ^ 0x1000 ^ 0x20
        /// ^ 1 = 0x4521.
        /// </summary>
        public short updateCRC(short old_crc, byte data)
        {
            short crc;
            int data2;

            // Shifting the signed short right copies its sign bit, but the mask keeps only the 8
            // bits that take part.
            data2 = (((old_crc >> 8) ^ data) & 255);
            data2 = (short)(data2 ^ (data2 >> 4));
            crc = (short)((old_crc << 8) ^ (data2 << 12) ^ (data2 << 5) ^ (data2));
            crc = (short)(crc & 0xffff);
            return crc;
        }

        /// <summary>
        /// Feeds ptr[Start] through ptr[Start + count - 1] into updateCRC and stores the result in
        /// crcValue as well as returning it, so callers can chain one running value across frames.
        /// With Start 1 and count 62 the CRC covers bytes 1 to 62, leaving out the report ID and
        /// the CRC bytes 63 and 64; with count 64 it reaches byte 64.
        /// </summary>
        public short calcCrc(ref short crcValue, byte Start, byte[] ptr, short count)
        {
            for (byte i = Start; i < count + Start; i++)
            {
                crcValue = updateCRC(crcValue, ptr[i]);
            }

            return crcValue;
        }

        /// <summary>
        /// Any exception is swallowed and leaves HidDeviceList as it was; finding no device leaves
        /// PIC18Detected unchanged.
        /// </summary>
        public void Connect()
        {
            try
            {
                HidDeviceList = HidDevices.Enumerate(0x04D8, 0x3F);
                if(HidDeviceList.Length > 0)
                    PIC18Detected = true;
            }
            catch
            {
            }
        }

        public void Close()
        { CloseComm = true; }

        public delegate void ProgressUpdate(int Percentage);

        /// <summary>
        /// Called by the chunked transfers with a percentage, only when it has risen by more than 5
        /// points since the last call; when null, no progress is reported.
        /// </summary>
        public ProgressUpdate progressFunction;

        public bool QUANOMEXProtocol_Reset(int Index)
        {
            // Every public exchange method starts with this pattern: if reading the report length
            // throws, because the list is unset or Index is out of range, PIC18Detected is cleared
            // and Connect rebuilds the list, then the check runs once more and gives up if it
            // throws again. Reports shorter than 65 bytes are refused.
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return false; }
            catch { PIC18Detected = false; Connect(); }
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return false; }
            catch { return false; }
            // Sized by the device, so a longer report keeps zeros after byte 64.
            byte[] SendBuffer = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
            byte[] ReceiveBuffer = new byte[65];
            SendBuffer[0] = 0;
            SendBuffer[1] = (byte)QUANOMEX_PROTOCOL.RST;

            // Bytes 2 to 62 are padding; the CRC of bytes 1 to 62 with seed 85 goes into byte 63
            // (high) and byte 64 (low).
            for (int i = 2; i < 63; i++)
                SendBuffer[i] = (byte)QUANOMEX_PROTOCOL.NULL;

            short crc = 85;
            crc = calcCrc(ref crc, 1, SendBuffer, 62);

            SendBuffer[63] = (byte)((crc >> 8) & 0xFF);
            SendBuffer[64] = (byte)((crc) & 0xFF);

            // The device is opened only for this exchange, and is closed after the read or on any
            // failure.
            try { if (!HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
            catch { HidDeviceList[Index].CloseDevice(); return false; }
            try
            {
                HidDeviceList[Index].Write(SendBuffer);
                // Waits up to 250 ms; if the reply has fewer than 65 bytes the copy throws and the
                // method returns false. The reply's content is not inspected, so any full-length
                // answer counts as success.
                HidDeviceData hidData = HidDeviceList[Index].Read(250);
                for (int i = 0; i < ReceiveBuffer.Length; i++)
                    ReceiveBuffer[i] = hidData.Data[i];
                HidDeviceList[Index].CloseDevice();
            }
            catch { HidDeviceList[Index].CloseDevice(); return false; }
            return true;
        }

        /// <summary>
        /// Sends an all-zero report, with command 0 and no CRC, and succeeds if a reply of at least
        /// 65 bytes comes back; the reply's content is not examined.
        /// </summary>
        public bool QUANOMEXProtocol_SendDummy(byte nbuffID, ref byte[] buffID, byte nbuffFWVersion, ref byte[] buffFWVersion, int Index)
        {
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return false; }
            catch { PIC18Detected = false; Connect(); }
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return false; }
            catch { return false; }
            byte[] SendBuffer = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
            byte[] ReceiveBuffer = new byte[65];

            SendBuffer[0] = 0;
            SendBuffer[1] = 0;

            for (int i = 2; i < 65; i++)
                SendBuffer[i] = 0;


            try { if (!HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
            catch { HidDeviceList[Index].CloseDevice(); return false; }
            try
            {
                HidDeviceList[Index].Write(SendBuffer);
                HidDeviceData hidData = HidDeviceList[Index].Read(250);
                for (int i = 0; i < ReceiveBuffer.Length; i++)
                    ReceiveBuffer[i] = hidData.Data[i];
                HidDeviceList[Index].CloseDevice();
            }
            catch { HidDeviceList[Index].CloseDevice(); return false; }
            return true;
        }

        /// <summary>
        /// Sends a GID frame (byte 2 is 1, byte 3 is 0x55) and accepts the reply only if its byte 1
        /// is GIDr and a CRC over its bytes 1 to 62, seeded with 85, matches bytes 63 and 64.
        /// </summary>
        public bool QUANOMEXProtocol_GetID(byte nbuffID, ref byte[] buffID, byte nbuffFWVersion, ref byte[] buffFWVersion,int Index)
        {
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return false; }
            catch { PIC18Detected = false; Connect(); }
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return false; }
            catch { return false; }
            byte[] SendBuffer = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
            byte[] ReceiveBuffer = new byte[65];
            SendBuffer[0] = 0;
            SendBuffer[1] = (byte)QUANOMEX_PROTOCOL.GID;
            SendBuffer[2] = 1;
            SendBuffer[3] = 0x55;
            for (int i = 4; i < 63; i++)
                SendBuffer[i] = (byte)QUANOMEX_PROTOCOL.NULL;

            short crc = 85;
            crc = calcCrc(ref crc, 1, SendBuffer, 62);

            SendBuffer[63] = (byte)((crc >> 8) & 0xFF);
            SendBuffer[64] = (byte)((crc) & 0xFF);

            try { if (!HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
            catch { HidDeviceList[Index].CloseDevice(); return false; }
            try
            {
                HidDeviceList[Index].Write(SendBuffer);
                HidDeviceData hidData = HidDeviceList[Index].Read(250);
                for (int i = 0; i < ReceiveBuffer.Length; i++)
                    ReceiveBuffer[i] = hidData.Data[i];
                HidDeviceList[Index].CloseDevice();
            }
            catch { HidDeviceList[Index].CloseDevice(); return false; }
            if (ReceiveBuffer[1] != (byte)QUANOMEX_PROTOCOL.GIDr)
                return false;
            crc = 85;
            crc = calcCrc(ref crc, 1, ReceiveBuffer, 62);
            if (ReceiveBuffer[63] != ((crc >> 8) & 0xFF))
                return false;
            if (ReceiveBuffer[64] != (crc & 0xFF))
                return false;
            // Reply layout from byte 2: an ID length, that many ID bytes, a version length, then
            // that many version bytes. For example 3, a, b, c, 2, d, e puts a, b, c in buffID and
            // d, e in buffFWVersion. The caller's arrays must be at least as long as the lengths
            // the device sends, since an overrun here is not caught.
            int pos = 2;
            nbuffID = ReceiveBuffer[pos++];
            for (int i = 0; i < nbuffID; i++)
                buffID[i] = ReceiveBuffer[pos++];
            nbuffFWVersion = ReceiveBuffer[pos++];
            for (int i = 0; i < nbuffFWVersion; i++)
                buffFWVersion[i] = ReceiveBuffer[pos++];

            return true;
        }

        /// <summary>
        /// Sends an SDV frame and succeeds only if byte 1 of the reply is ACK; any other reply
        /// shows a message box. After the command byte come the name length and the name, then, if
        /// AddressSize is nonzero, AddressSize and the address as four big-endian bytes, then the
        /// data length and the data.
        /// </summary>
        public bool QUANOMEXProtocol_SetVar(byte nbuffName, ref byte[] buffName, int AddressSize, int Address, byte nbuffData, ref byte[] buffData, int Index)
        {
            int pos = 0;
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65) return false; }
            catch { PIC18Detected = false; Connect(); }
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65) return false; }
            catch { return false; }
            byte[] SendBuffer = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
            byte[] ReceiveBuffer = new byte[65];
            SendBuffer[pos++] = 0;
            SendBuffer[pos++] = (byte)QUANOMEX_PROTOCOL.SDV;
            SendBuffer[pos++] = nbuffName;
            for (int i = 0; i < nbuffName; i++)
                SendBuffer[pos++] = buffName[i];
            if (AddressSize != 0)
            {
                SendBuffer[pos++] = (byte)AddressSize;
                SendBuffer[pos++] = (byte)(Address >> 24);
                SendBuffer[pos++] = (byte)(Address >> 16);
                SendBuffer[pos++] = (byte)(Address >> 8);
                SendBuffer[pos++] = (byte)(Address);
            }
            SendBuffer[pos++] = nbuffData;
            for (int i = 0; i < nbuffData; i++)
                SendBuffer[pos++] = buffData[i];

            // Example: a 4-byte name, an address and 2 data bytes end at index 14, so bytes 15 to
            // 64 become padding. All fields must fit within 65 bytes, or the writes above throw
            // out of the method.
            while (pos<65)
                SendBuffer[pos++] = (byte)QUANOMEX_PROTOCOL.NULL;
            
            if (SendFrame(ref SendBuffer, ref ReceiveBuffer,Index) != 1)
                return false;

          
            if (ReceiveBuffer[1] != (byte)QUANOMEX_PROTOCOL.ACK)
            {
                MessageBox.Show("FAILED ACK !!! ");
                return false;
            }   

            return true;
        }

        /// <summary>
        /// Uploads BuffSize bytes from Buff: an SDR header announces the size, an optional name and
        /// an optional address, SDC frames carry the data 62 bytes at a time, and an SDE frame
        /// closes the transfer. Each frame must be answered with ACK, or the method shows a message
        /// box and returns 0; it returns 1 only after the SDE frame is acknowledged.
        /// </summary>
        public int QUANOMEXProtocol_SendDataStruct(ref byte[] Buff, int BuffSize, ref byte[] Name, int NameSize, int Address, int AddressSize,int Index)
        {
            int ib = 0;
            // Running CRC seeded with 85 and fed, in order, bytes 1 to 64 of every frame sent and
            // every reply received; only the closing SDE frame carries it, so it covers the whole
            // exchange.
            short crc = 85;
            CloseComm = false;
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65) return 0; }
            catch { PIC18Detected = false; Connect(); }
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65) return 0; }
            catch { return 0; }
            byte[] SendBuffer = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
            byte[] ReceiveBuffer = new byte[65];
            int i = 0;
            SendBuffer[i++] = 0;
            SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.SDR;
            // The size block is always present: length 4, then BuffSize as four big-endian bytes.
            // The name and address blocks follow only when their sizes are nonzero.
            SendBuffer[i++] = 4;
            SendBuffer[i++] = (byte)(BuffSize >> 24);
            SendBuffer[i++] = (byte)((BuffSize >> 16) & 0xFF);
            SendBuffer[i++] = (byte)((BuffSize >> 8) & 0xFF);
            SendBuffer[i++] = (byte)(BuffSize & 0xFF);
            if (NameSize != 0)
            {
                SendBuffer[i++] = (byte)(NameSize);
                for (int j = 0; j < NameSize; j++)
                    SendBuffer[i++] = Name[j];
            }
            if (AddressSize != 0)
            {
                SendBuffer[i++] = (byte)(AddressSize);
                SendBuffer[i++] = (byte)(Address >> 24);
                SendBuffer[i++] = (byte)(Address >> 16);
                SendBuffer[i++] = (byte)(Address >> 8);
                SendBuffer[i++] = (byte)(Address);
            }
            while (i < 65)
                SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.NULL;

            crc = calcCrc(ref crc, 1, SendBuffer, 64);

            if (SendFrame(ref SendBuffer, ref ReceiveBuffer, Index) != 1)
                return 0;

           
            if (ReceiveBuffer[1] != (byte)QUANOMEX_PROTOCOL.ACK)
            {
                MessageBox.Show("FAILED ACK !!! ");
                return 0;
            } 


            crc = calcCrc(ref crc, 1, ReceiveBuffer, 64);
            int Percent = 0;
            int j1 = 0;
            while (j1 < BuffSize)
            {
                if (CloseComm) return 0;
                // ib is the number of bytes still to send; byte 2 holds the smaller of ib and 62,
                // and bytes 3 to 64 carry the data, padded with 255. For BuffSize 130 the frames
                // carry 62, 62 and 6 bytes, with the last chunk's data in bytes 3 to 8.
                ib = BuffSize - j1;
                i = 0;
                SendBuffer[i++] = 0;
                SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.SDC;
                if (ib >= 62)
                    SendBuffer[i++] = 62;
                else
                    SendBuffer[i++] = (byte)ib;
                while (i < 65)
                    if (j1 < BuffSize)
                        SendBuffer[i++] = Buff[j1++];
                    else
                        SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.NULL;

                crc = calcCrc(ref crc, 1, SendBuffer, 64);

                if (SendFrame(ref SendBuffer, ref ReceiveBuffer, Index) != 1)
                    return 0;
                if (ReceiveBuffer[1] != (byte)QUANOMEX_PROTOCOL.ACK)
                {
                    MessageBox.Show("FAILED ACK !!! ");
                    return 0;
                }

                crc = calcCrc(ref crc, 1, ReceiveBuffer, 64);


                // Progress is based on j1 minus 61 and is reported only after a rise of more than
                // 5 points. With BuffSize 1000, the second chunk (j1 124) gives 6300 / 1000 = 6
                // and reports 6; the next report needs more than 11.
                if (((((j1 - 61) * 100) / BuffSize)) > Percent + 5)
                {
                    Percent = (((j1 - 61) * 100) / BuffSize);
                    if (progressFunction != null)
                    {
                        progressFunction(Percent);
                        Application.DoEvents();
                    }
                }
                // DoEvents lets queued window messages, such as a click that calls Close, run
                // between frames.
                Application.DoEvents();
            }
            // The loop ends only when j1 equals BuffSize, so ib is 0 here unless BuffSize is
            // negative, in which case no SDE frame is sent and 0 is returned. A BuffSize of 0
            // skips the loop and goes straight to SDE.
            ib = BuffSize - j1;

            if (ib == 0)
            {
                i = 0;
                SendBuffer[i++] = 0;
                SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.SDE;
                SendBuffer[i++] = 0;
                while (i < 63)
                    SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.NULL;

                // Only bytes 1 to 62 of this frame enter the CRC, because bytes 63 and 64 receive
                // the chained value.
                crc = calcCrc(ref crc, 1, SendBuffer, 62);

                SendBuffer[63] = (byte)((crc >> 8) & 0xFF);
                SendBuffer[64] = (byte)((crc) & 0xFF);

                if (SendFrame(ref SendBuffer, ref ReceiveBuffer, Index) != 1)
                    return 0;

               
                if (ReceiveBuffer[1] != (byte)QUANOMEX_PROTOCOL.ACK)
                {
                    MessageBox.Show("FAILED ACK !!! ");
                    return 0;

                } 
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Overwrites OutData with an ACK frame (byte 2 is 0, padding of 255), adds its bytes 1 to
        /// 64 to the caller's running CRC and sends it; the device's reply lands in InData.
        /// GetDataStruct passes its receive buffer as InData, so each ACK both confirms one frame
        /// and fetches the next.
        /// </summary>
        private int SendACK(ref short crcResult, ref byte[] InData, ref byte[] OutData,int Index)
        {
            int i = 0;
            OutData[i++] = 0;
            OutData[i++] = (byte)QUANOMEX_PROTOCOL.ACK;
            OutData[i++] = 0;
            while (i < 65)
                OutData[i++] = (byte)QUANOMEX_PROTOCOL.NULL;

            crcResult = calcCrc(ref crcResult, 1, OutData, 64);

            if (SendFrame(ref OutData, ref InData,Index) != 1)
                return 0;
            return 1;
        }
       
        /// <summary>
        /// Downloads a block: a GDR request carries the name, the optional address and, when
        /// BuffSize is nonzero, the size; the device answers GDRr, then GDCr frames of up to 62
        /// data bytes each, then GDEr, whose bytes 63 and 64 must match the CRC chained over every
        /// frame of the exchange. Returns 1 when the final ACK is itself answered with ACK, and 0
        /// otherwise.
        /// </summary>
        public int QUANOMEXProtocol_GetDataStruct(ref byte[] Buff, ref int BuffSize, ref byte[] Name, int NameSize, int Address, int AddressSize, int Index)
        {
            short crc = 85;
            CloseComm = false;
            
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65) return 0; }
            catch { PIC18Detected = false; Connect(); }
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength < 65) return 0; }
            catch { return 0; }
            byte[] SendBuffer = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
            byte[] ReceiveBuffer = new byte[65];

            int i = 0;
            SendBuffer[i++] = 0;
            SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.GDR;
            // Unlike in SendDataStruct, the name length byte is written even when NameSize is 0.
            SendBuffer[i++] = (byte)(NameSize);
            for (int j = 0; j < NameSize; j++)
                SendBuffer[i++] = Name[j];
            if (AddressSize != 0)
            {
                SendBuffer[i++] = (byte)(AddressSize);
                SendBuffer[i++] = (byte)(Address >> 24);
                SendBuffer[i++] = (byte)(Address >> 16);
                SendBuffer[i++] = (byte)(Address >> 8);
                SendBuffer[i++] = (byte)(Address);
            }
            if (BuffSize != 0)
            {
                SendBuffer[i++] = 4;
                SendBuffer[i++] = (byte)(BuffSize >> 24);
                SendBuffer[i++] = (byte)(BuffSize >> 16);
                SendBuffer[i++] = (byte)(BuffSize >> 8);
                SendBuffer[i++] = (byte)(BuffSize);
            }

            while (i < 65)
                SendBuffer[i++] = (byte)QUANOMEX_PROTOCOL.NULL;

            crc = calcCrc(ref crc, 1, SendBuffer, 64);

            if (SendFrame(ref SendBuffer, ref ReceiveBuffer, Index) != 1)
                return 0;

            // Every received frame, GDRr included, enters the running CRC in arrival order, and
            // every ACK sent enters it through SendACK.
            crc = calcCrc(ref crc, 1, ReceiveBuffer, 64);

            int Percent = 0;
            int j1 = 0;

            if (ReceiveBuffer[1] != (byte)QUANOMEX_PROTOCOL.GDRr)
                return 0;

            // This ACK answers GDRr, and the device's reply to it is the first GDCr frame or GDEr.
            SendACK(ref crc, ref ReceiveBuffer, ref SendBuffer, Index);

            int Cycle = 0;

            while (ReceiveBuffer[1] == (byte)QUANOMEX_PROTOCOL.GDCr)
            {
                if (CloseComm) return 0;
                crc = calcCrc(ref crc, 1, ReceiveBuffer, 64);

                for (int i2 = 3; i2 < 65; i2++)
                {
                    // Byte 2 gives how many of bytes 3 to 64 are data; copying also stops at
                    // BuffSize, so bytes past it are dropped, and Buff must hold BuffSize bytes.
                    // With BuffSize 0 nothing is stored.
                    if ((i2 < ReceiveBuffer[2] + 3) && (j1 < BuffSize))
                        Buff[j1++] = ReceiveBuffer[i2];
                }

                // The BuffSize test avoids dividing by zero; otherwise the same rule of more than
                // 5 points as in SendDataStruct applies.
                if (BuffSize != 0 && ((((j1 - 61) * 100) / BuffSize)) > Percent + 5)
                {
                    Percent = (((j1 - 61) * 100) / BuffSize);
                    if (progressFunction != null)
                    {
                        progressFunction(Percent)  ;
                        Application.DoEvents();
                    }
                }

                Cycle++;

                if (SendACK(ref crc, ref ReceiveBuffer, ref SendBuffer, Index) != 1)
                    return 0;

                Application.DoEvents();
            }
            
            if(ReceiveBuffer[1] == (byte)QUANOMEX_PROTOCOL.GDEr)
            {
                // Bytes 1 to 62 of the GDEr frame complete the running CRC, which must equal byte
                // 63 (high) and byte 64 (low).
                crc = calcCrc(ref crc, 1, ReceiveBuffer, 62);
                if (((crc >> 8) & 0xFF) != ReceiveBuffer[63])
                    return 0;
                if ((crc & 0xFF) != ReceiveBuffer[64])
                    return 0;

                SendACK(ref crc, ref ReceiveBuffer, ref SendBuffer, Index);
                
                // SendACK has placed the device's answer to the final ACK in ReceiveBuffer.
                if (ReceiveBuffer[1] != (byte)QUANOMEX_PROTOCOL.ACK)
                    return 0;
           
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// One QUANOMEX exchange: opens the device if needed, writes the frame, waits 5 ms, reads
        /// for up to 250 ms, copies the first 65 reply bytes and closes the device. Returns 1, or 0
        /// if any step throws, including a reply shorter than 65 bytes.
        /// </summary>
        private int SendFrame(ref byte[] SendBuffer, ref byte[] ReceiveBuffer,int Index)
        {
            try { if (!HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
            catch { HidDeviceList[Index].CloseDevice(); return 0; }
            try
            {
                HidDeviceList[Index].Write(SendBuffer);
                System.Threading.Thread.Sleep(5);
                HidDeviceData hidData = HidDeviceList[Index].Read(250);
                for (int i = 0; i < ReceiveBuffer.Length; i++)
                    ReceiveBuffer[i] = hidData.Data[i];
                HidDeviceList[Index].CloseDevice();
            }
            catch { HidDeviceList[Index].CloseDevice(); return 0; }
            return 1;
        }

        /// <summary>
        /// Exchanges Buff with the device 60 bytes at a time in the CommState framing: each frame
        /// sends one block, and bytes 4 to 63 of the reply overwrite the same block of Buff. The
        /// first frame is HostTransmitRequest; each later block goes out only if byte 1 of the
        /// previous reply was DeviceOK, otherwise HostCancel is sent and 0 returned. A final
        /// HostEnd follows, and Data receives byte 3 of the last reply.
        /// </summary>
        public int Transmitt(byte State, ref Byte Data, ref Byte[] Buff, int BuffSize, int Index)
        {
            int i, Send, Percentage;
            CloseComm = false;
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return 0; }
            catch { PIC18Detected = false; Connect(); }
            try { if (HidDeviceList[Index].Capabilities.OutputReportByteLength - 1 < 64) return 0; }
            catch { return 0; }
            byte[] SendBuffer = new byte[HidDeviceList[Index].Capabilities.OutputReportByteLength];
            byte[] ReceiveBuffer = new byte[65];
            Send = 0;

            // Bytes 4 to 63 carry the block, filled with zeros past BuffSize; USBSend fills bytes
            // 0 to 3.
            for (; Send < 60; Send++)
                if (Send < BuffSize)
                    SendBuffer[Send + 4] = Buff[Send];
                else
                    SendBuffer[Send + 4] = 0;

            if (USBSend((byte)CommState.HostTransmitRequest, State, Data, ref SendBuffer, ref ReceiveBuffer,Index) != 1)
                return 0;

            for (Send = 0; Send < 60; Send++)
                if (Send < BuffSize)
                    Buff[Send] = ReceiveBuffer[Send + 4];
            Percentage = 0;
            // With BuffSize 60 or less this loop does not run, and the status of the first reply
            // is not checked.
            for (i = 60; i < BuffSize; i += 60)
            {
                if (CloseComm) return 0; 
                
                if (ReceiveBuffer[1] == (byte)CommState.DeviceOK)
                {
                    if ((((i - 60) * 100) / BuffSize) > Percentage + 5)
                    {
                        Percentage = (((i - 60) * 100) / BuffSize);
                        if (progressFunction != null)
                        {
                            progressFunction(Percentage);
                            Application.DoEvents();
                        }
                    }
                    for (Send = 0; Send < 60; Send++)
                        if ((Send + i) < BuffSize)
                            SendBuffer[Send + 4] = Buff[Send + i];
                        else
                            SendBuffer[Send + 4] = 0;


                    if (USBSend((byte)CommState.HostSending, State, Data, ref SendBuffer, ref ReceiveBuffer,Index) != 1)
                        return 0;


                    for (Send = 0; Send < 60; Send++)
                        if ((Send + i) < BuffSize)
                            Buff[Send + i] = ReceiveBuffer[Send + 4];
                    Application.DoEvents();
                }
                else
                {
                    USBSend((byte)CommState.HostCancel, State, Data, ref SendBuffer, ref ReceiveBuffer,Index);
               
                    Data = ReceiveBuffer[3];
                    return 0;
                }
            }

            USBSend((byte)CommState.HostEnd, State, Data, ref SendBuffer, ref ReceiveBuffer,Index);

            Data = ReceiveBuffer[3];
            // i is the first multiple of 60 at or past BuffSize and Send is 60, so success returns
            // a nonzero value rather than the byte count: BuffSize 130 gives 180 + 60 = 240, and
            // BuffSize 50 gives 120.
            return (i + Send);
        }

        /// <summary>
        /// After opening the device, writes the CommState, the caller's order code and Data into
        /// bytes 1 to 3, then does one write and one read of up to 250 ms, without SendFrame's 5 ms
        /// pause, and closes the device; returns 1, or 0 on any exception.
        /// </summary>
        private int USBSend(byte State, byte OrderState, byte Data, ref byte[] SendBuffer, ref byte[] ReceiveBuffer, int Index)
        {
            try { if (!HidDeviceList[Index].IsOpen) HidDeviceList[Index].OpenDevice(); }
            catch { HidDeviceList[Index].CloseDevice(); return 0; }
            SendBuffer[0] = 0;
            SendBuffer[1] = State;
            SendBuffer[2] = OrderState;
            SendBuffer[3] = Data;
            try
            {
                HidDeviceList[Index].Write(SendBuffer);
                HidDeviceData hidData = HidDeviceList[Index].Read(250);
                for (int i = 0; i < ReceiveBuffer.Length; i++)
                    ReceiveBuffer[i] = hidData.Data[i];
                HidDeviceList[Index].CloseDevice();
            }
            catch { HidDeviceList[Index].CloseDevice(); return 0; }
            return 1;
        }
        
    }
}
