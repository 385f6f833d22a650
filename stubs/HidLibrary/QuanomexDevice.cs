// Stands in for the QUANOMEX device behind the HID library: it answers the
// frames of the QUANOMEX protocol (and the older transmit frames) from the
// content of the device's folder.
//   A name without address names a data structure kept in the file named
//   after the name less its first letter (SCFG writes, GCFG reads CFG).
//   An address reads or writes the device memory, memory.bin (4 MiB, never
//   written bytes read 0xFF); SDV with an address and no data erases the
//   4 KiB sector at that address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace HidLibrary
{
    internal class QuanomexDevice
    {
        private const byte GID = 1, GIDr = 2, SDV = 3, SDR = 6, SDC = 7, SDE = 8, GDR = 9, GDRr = 10, GDCr = 11, GDEr = 12, RST = 13;
        private const byte ACK = 0xFD, NACK = 0xFE, NULL = 0xFF;
        private const byte DeviceOK = 4;
        private const int MemorySize = 4 * 1024 * 1024;
        private const int SectorSize = 4096;

        private static readonly Dictionary<string, QuanomexDevice> devices = new Dictionary<string, QuanomexDevice>();

        private readonly string folder;
        private int crc;
        private byte[] reading;         // data of the read in progress
        private int readPos;
        private bool readEnded;
        private MemoryStream writing;   // data of the write in progress
        private string file;            // structure file of the transfer, or null for memory
        private int address;
        private int legacyPos;

        private QuanomexDevice(string folder)
        {
            this.folder = folder;
        }

        public static QuanomexDevice Get(string folder)
        {
            lock (devices)
            {
                QuanomexDevice device;
                if (!devices.TryGetValue(folder, out device))
                    devices[folder] = device = new QuanomexDevice(folder);
                return device;
            }
        }

        public byte[] Answer(byte[] frame)
        {
            lock (this)
            {
                byte[] f = new byte[65];
                Array.Copy(frame, f, Math.Min(frame.Length, 65));
                int c = Crc(0x55, f, 62);
                if (f[1] == GID && (f[63] != (byte)(c >> 8) || f[64] != (byte)c))
                    return Legacy(f);   // HostSending has the code of GID but no CRC
                switch (f[1])
                {
                    case GID: return GetId();
                    case RST: reading = null; writing = null; return Reply(ACK);
                    case SDV: return SetVar(f);
                    case SDR: return WriteRequest(f);
                    case SDC: return WriteContinue(f);
                    case SDE: return WriteEnd(f);
                    case GDR: return ReadRequest(f);
                    case ACK: return ReadNext(f);
                    default: return f[1] <= 3 ? Legacy(f) : Reply(NACK);
                }
            }
        }

        #region CRC
        private static int UpdateCrc(int crc, byte data)
        {
            int x = ((crc >> 8) ^ data) & 0xFF;
            x ^= x >> 4;
            return ((crc << 8) ^ (x << 12) ^ (x << 5) ^ x) & 0xFFFF;
        }

        private static int Crc(int crc, byte[] frame, int count)
        {
            for (int i = 1; i <= count; i++)
                crc = UpdateCrc(crc, frame[i]);
            return crc;
        }
        #endregion CRC

        private static byte[] Reply(byte code)
        {
            byte[] r = new byte[65];
            for (int i = 2; i < 65; i++)
                r[i] = NULL;
            r[1] = code;
            r[2] = 0;
            return r;
        }

        private static void PutCrc(byte[] r)
        {
            int c = Crc(0x55, r, 62);
            r[63] = (byte)(c >> 8);
            r[64] = (byte)c;
        }

        private string Read(string name)
        {
            string path = Path.Combine(folder, name);
            return File.Exists(path) ? File.ReadAllText(path, Encoding.ASCII) : "";
        }

        // GIDr: the folder name as id and the #Vr of the configuration as firmware version
        private byte[] GetId()
        {
            byte[] r = Reply(GIDr);
            byte[] id = Encoding.ASCII.GetBytes(Path.GetFileName(folder));
            string cfg = Read("CFG");
            int vr = cfg.IndexOf("#Vr");
            byte[] fw = Encoding.ASCII.GetBytes(vr >= 0 && vr + 5 <= cfg.Length ? cfg.Substring(vr + 3, 2) : "00");
            int n = Math.Min(id.Length, 40), pos = 2;
            r[pos++] = (byte)n;
            Array.Copy(id, 0, r, pos, n);
            pos += n;
            r[pos++] = (byte)fw.Length;
            Array.Copy(fw, 0, r, pos, fw.Length);
            PutCrc(r);
            return r;
        }

        private static int Int32At(byte[] f, int pos)
        {
            return (f[pos] << 24) | (f[pos + 1] << 16) | (f[pos + 2] << 8) | f[pos + 3];
        }

        // name (count, letters) at pos; returns the position after it
        private int ReadName(byte[] f, int pos)
        {
            int n = f[pos++];
            file = n > 1 ? Encoding.ASCII.GetString(f, pos + 1, n - 1) : null;
            return pos + n;
        }

        // an address group: 04 A3 A2 A1 A0, whose first byte is 0x00
        private static bool IsAddress(byte[] f, int pos)
        {
            return pos + 5 <= 65 && f[pos] == 4 && f[pos + 1] == 0;
        }

        private byte[] SetVar(byte[] f)
        {
            int pos = ReadName(f, 2);
            bool hasAddress = IsAddress(f, pos);
            if (hasAddress)
            {
                address = Int32At(f, pos + 1);
                pos += 5;
            }
            int n = Math.Min((int)f[pos++], 65 - pos);
            byte[] data = new byte[n];
            Array.Copy(f, pos, data, 0, n);
            if (!hasAddress && file == null)
                return Reply(NACK);
            if (!hasAddress)
                File.WriteAllBytes(Path.Combine(folder, file), data);
            else if (n == 0)
                WriteMemory(address & ~(SectorSize - 1), Fill(SectorSize));
            else
                WriteMemory(address, data);
            return Reply(ACK);
        }

        private byte[] WriteRequest(byte[] f)
        {
            int size = Int32At(f, 3);
            int pos = 7;
            file = null;
            if (f[pos] != NULL && !IsAddress(f, pos))
                pos = ReadName(f, pos);
            bool hasAddress = IsAddress(f, pos);
            if (hasAddress)
            {
                address = Int32At(f, pos + 1);
                file = null;
            }
            if (file == null && !hasAddress)
                return Reply(NACK);
            writing = new MemoryStream(size);
            crc = Crc(0x55, f, 64);
            return Sent(Reply(ACK));
        }

        private byte[] WriteContinue(byte[] f)
        {
            if (writing == null)
                return Reply(NACK);
            crc = Crc(crc, f, 64);
            writing.Write(f, 3, Math.Min((int)f[2], 62));
            return Sent(Reply(ACK));
        }

        private byte[] WriteEnd(byte[] f)
        {
            if (writing == null)
                return Reply(NACK);
            crc = Crc(crc, f, 62);
            byte[] data = writing.ToArray();
            writing = null;
            if (f[63] != (byte)(crc >> 8) || f[64] != (byte)crc)
                return Reply(NACK);
            if (file != null)
                File.WriteAllBytes(Path.Combine(folder, file), data);
            else
                WriteMemory(address, data);
            return Reply(ACK);
        }

        // GDR: name, then an address and a length, or a length only, or nothing (the whole structure)
        private byte[] ReadRequest(byte[] f)
        {
            int pos = ReadName(f, 2);
            int length = -1;
            if (pos + 5 < 65 && f[pos] == 4 && f[pos + 5] == 4)
            {
                address = Int32At(f, pos + 1);
                file = null;
                pos += 5;
            }
            if (f[pos] == 4)
                length = Int32At(f, pos + 1);
            if (file != null)
            {
                string path = Path.Combine(folder, file);
                reading = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                if (length >= 0)
                {
                    byte[] data = Fill(length);
                    Array.Copy(reading, data, Math.Min(length, reading.Length));
                    reading = data;
                }
            }
            else
                reading = ReadMemory(address, Math.Max(length, 0));
            readPos = 0;
            readEnded = false;
            crc = Crc(0x55, f, 64);
            return Sent(Reply(GDRr));
        }

        // the host acknowledges each reply of a read: next data, then the end with the CRC
        private byte[] ReadNext(byte[] f)
        {
            if (reading == null)
                return Reply(NACK);
            crc = Crc(crc, f, 64);
            if (readEnded)
            {
                reading = null;
                return Reply(ACK);
            }
            if (readPos < reading.Length)
            {
                byte[] r = Reply(GDCr);
                int n = Math.Min(62, reading.Length - readPos);
                r[2] = (byte)n;
                Array.Copy(reading, readPos, r, 3, n);
                readPos += n;
                return Sent(r);
            }
            byte[] end = Reply(GDEr);
            crc = Crc(crc, end, 62);
            end[63] = (byte)(crc >> 8);
            end[64] = (byte)crc;
            readEnded = true;
            return end;
        }

        private byte[] Sent(byte[] r)
        {
            crc = Crc(crc, r, 64);
            return r;
        }

        // older transmit frames: 00 CS OS DD p0..p59; state 0 reads the configuration
        private byte[] Legacy(byte[] f)
        {
            if (f[1] == 0)
                legacyPos = 0;
            byte[] r = new byte[65];
            r[1] = DeviceOK;
            r[2] = f[2];
            r[3] = f[3];
            byte[] cfg = Encoding.ASCII.GetBytes(Read("CFG"));
            for (int i = 0; i < 60; i++)
                r[4 + i] = f[2] != 0 ? f[4 + i] : legacyPos + i < cfg.Length ? cfg[legacyPos + i] : (byte)0;
            if (f[1] <= 1)
                legacyPos += 60;
            return r;
        }

        private static byte[] Fill(int length)
        {
            byte[] data = new byte[length];
            for (int i = 0; i < length; i++)
                data[i] = NULL;
            return data;
        }

        private byte[] ReadMemory(int at, int length)
        {
            byte[] data = Fill(length);
            string path = Path.Combine(folder, "memory.bin");
            if (File.Exists(path))
                using (FileStream fs = File.OpenRead(path))
                    if (at < fs.Length)
                    {
                        fs.Position = at;
                        fs.Read(data, 0, (int)Math.Min(length, fs.Length - at));
                    }
            return data;
        }

        private void WriteMemory(int at, byte[] data)
        {
            string path = Path.Combine(folder, "memory.bin");
            if (!File.Exists(path))
                File.WriteAllBytes(path, Fill(MemorySize));
            int n = Math.Min(data.Length, MemorySize - at);
            if (n <= 0)
                return;
            using (FileStream fs = File.OpenWrite(path))
            {
                fs.Position = at;
                fs.Write(data, 0, n);
            }
        }
    }
}
