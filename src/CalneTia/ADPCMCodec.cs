namespace CalneTia
{
    using System.Collections.Generic;
    using System.IO;

    public class ADPCMCodec
    {
        public string codecDescription;
        public string encodedFilePath;
        public string decodedFilePath;
        private ADPCMdecstate decstate;
        public short normalizeEncoded;
        public short normalizeOriginal;
        private ADPCMstate state;
        private sbyte[] IndexTable = new sbyte[] { -1, -1, -1, -1, 2, 4, 6, 8, -1, -1, -1, -1, 2, 4, 6, 8 };
        private ushort[] StepSizeTable = new ushort[] {
            7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 19, 21, 23, 25, 28, 31,
            34, 37, 41, 45, 50, 55, 60, 66, 73, 80, 88, 97, 107, 118, 130, 143,
            157, 173, 190, 209, 230, 253, 279, 307, 337, 371, 408, 449, 494, 544, 598, 658,
            724, 796, 876, 963, 1060, 1166, 1282, 1411, 1552, 1707, 1878, 2066, 2272, 2499, 2749, 3024,
            3327, 3660, 4026, 4428, 4871, 5358, 5894, 6484, 7132, 7845, 8630, 9493, 10442, 11487, 12635, 13899,
            15289, 16818, 18500, 20350, 22385, 24623, 27086, 29794, 32767
         };

        public ADPCMCodec(string description)
        {
        }

        public bool EncodeFile(string FilePath)
        {
            byte[] buffer;
            buffer = new byte[5];
            if ((FilePath != null) && (FilePath.Length != 0))
            {
                byte num;
                byte num2;
                byte num3;
                int num5;
                int num6;
                FileInfo info = new FileInfo(FilePath);
                if (info.Exists)
                {
                    FileStream stream = new FileStream(FilePath, FileMode.Open);
                    for (int i = 0; i < 40; i++)
                    {
                        stream.Read(buffer, 0, 1);
                    }
                    this.encodedFilePath = info.DirectoryName + @"\System\" + info.Name.Remove(info.Name.Length - 4) + ".adpcm";
                    this.decodedFilePath = info.DirectoryName + @"\System\" + info.Name.Remove(info.Name.Length - 4) + "DECODED.wav";
                    FileStream stream2 = new FileStream(this.encodedFilePath, FileMode.Create);
                    FileStream stream3 = new FileStream(this.decodedFilePath, FileMode.Create);
                    for (int j = 0; j < 0x2c; j++)
                    {
                        stream3.Write(buffer, 0, 1);
                    }
                    this.state.prevsample = 0;
                    this.state.previndex = 0;
                    this.decstate.prevsample = 0x7fff;
                    this.decstate.previndex = 0;
                    stream.Read(buffer, 0, 4);
                    ulong num4 = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    while ((stream.Read(buffer, 0, 4) > 0) && (num4 > 0))
                    {
                        num6 = (short)((buffer[0] & 0xff) | ((buffer[1] << 8) & 0xff00));
                        if (this.normalizeEncoded == 0)
                        {
                            this.normalizeEncoded = 1;
                        }
                        num6 = (num6 * 90) / ((int)this.normalizeEncoded);
                        if (num6 > 0x7fff)
                        {
                            num6 = 0x7fff;
                        }
                        else if (num6 < -32767)
                        {
                            num6 = -32767;
                        }
                        num = this.Encode((short)num6);
                        num6 = (short)((buffer[2] & 0xff) | ((buffer[3] << 8) & 0xff00));
                        num6 = (num6 * 90) / ((int)this.normalizeEncoded);
                        if (num6 > 0x7fff)
                        {
                            num6 = 0x7fff;
                        }
                        else if (num6 < -32767)
                        {
                            num6 = -32767;
                        }
                        num2 = this.Encode((short)num6);
                        num4 = (num4 > 4) ? num4 - 4 : 0;
                        num3 = (byte)(((num << 4) & 240) | (num2 & 15));
                        buffer[0] = num3;
                        stream2.Write(buffer, 0, 1);
                        num5 = this.Decode((byte)((num3 >> 4) & 15));
                        num5 -= 0x8000;
                        buffer[0] = (byte)(num5 & 0xff);
                        buffer[1] = (byte)((num5 >> 8) & 0xff);
                        stream3.Write(buffer, 0, 2);
                        num5 = this.Decode((byte)(num3 & 15));
                        num5 -= 0x8000;
                        buffer[0] = (byte)(num5 & 0xff);
                        buffer[1] = (byte)((num5 >> 8) & 0xff);
                        stream3.Write(buffer, 0, 2);
                    }
                    stream2.Close();
                    stream2.Dispose();
                    stream2 = null;
                    this.RecordHeaderWAV(stream3);
                    stream3.Close();
                    stream3.Dispose();
                    stream3 = null;
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    return true;
                }
            }
            return false;
        }

        private byte Encode(short sample)
        {
            int num;
            int num2;
            int prevsample = this.state.prevsample;
            int num4 = 0;
            sbyte previndex = this.state.previndex;
            num2 = this.StepSizeTable[previndex];
            num = sample - prevsample;
            byte num5;
            if (num >= 0)
            {
                num5 = 0;
            }
            else
            {
                num5 = 8;
                num = -num;
            }
            num4 = num2 >> 3;
            if (num >= num2)
            {
                num5 = (byte)(num5 | 4);
                num -= num2;
                num4 += num2;
            }
            num2 = num2 >> 1;
            if (num >= num2)
            {
                num5 = (byte)(num5 | 2);
                num -= num2;
                num4 += num2;
            }
            num2 = num2 >> 1;
            if (num >= num2)
            {
                num5 = (byte)(num5 | 1);
                num4 += num2;
            }
            if ((num5 & 8) != 0)
            {
                prevsample -= num4;
            }
            else
            {
                prevsample += num4;
            }
            if (prevsample > 0x7fff)
            {
                prevsample = 0x7fff;
            }
            else if (prevsample < -32768)
            {
                prevsample = -32768;
            }
            previndex = (sbyte)(previndex + this.IndexTable[num5]);
            if (previndex < 0)
            {
                previndex = 0;
            }
            if (previndex > 0x58)
            {
                previndex = 0x58;
            }
            this.state.prevsample = (short)prevsample;
            this.state.previndex = previndex;
            return (byte)(num5 & 15);
        }

        public bool FileAmplification(string OriginalPath, string DestinationPath, short AmplificationFactor)
        {
            byte[] buffer;
            ulong num = 0;
            buffer = new byte[5];
            if (((OriginalPath != null) && (OriginalPath.Length != 0)) && (DestinationPath.Length != 0))
            {
                long num3;
                FileInfo info = new FileInfo(OriginalPath);
                if (info.Exists)
                {
                    if (AmplificationFactor == 0)
                    {
                        AmplificationFactor = this.GetNormalization(OriginalPath);
                    }
                    FileStream stream = new FileStream(OriginalPath, FileMode.Open);
                    this.decodedFilePath = DestinationPath;
                    FileStream stream2 = new FileStream(this.decodedFilePath, FileMode.Create);
                    for (int i = 0; i < 40; i++)
                    {
                        stream.Read(buffer, 0, 1);
                    }
                    for (int j = 0; j < 0x2c; j++)
                    {
                        stream2.Write(buffer, 0, 1);
                    }
                    stream.Read(buffer, 0, 4);
                    num = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    while ((stream.Read(buffer, 0, 2) > 0) && (num > 0))
                    {
                        num3 = (short)((buffer[0] & 0xff) | ((buffer[1] << 8) & 0xff00));
                        if (AmplificationFactor == 0)
                        {
                            AmplificationFactor = 1;
                        }
                        num3 = (num3 * 100L) / ((long)AmplificationFactor);
                        if (num3 > 0x7fff)
                        {
                            num3 = 0x7fff;
                        }
                        else if (num3 < -32767L)
                        {
                            num3 = -32767L;
                        }
                        num -= 2;
                        buffer[0] = (byte)(num3 & 0xff);
                        buffer[1] = (byte)((num3 >> 8) & 0xff);
                        stream2.Write(buffer, 0, 2);
                    }
                    this.RecordHeaderWAV(stream2);
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    stream2.Close();
                    stream2.Dispose();
                    stream2 = null;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public bool NormalizeFile(string FilePath, short NormalizeFactor)
        {
            byte[] buffer;
            ulong num = 0;
            buffer = new byte[5];
            if ((FilePath != null) && (FilePath.Length != 0))
            {
                long num3;
                FileInfo info = new FileInfo(FilePath);
                if (info.Exists)
                {
                    if (NormalizeFactor == 0)
                    {
                        NormalizeFactor = this.GetNormalization(FilePath);
                    }
                    FileStream stream = new FileStream(FilePath, FileMode.Open);
                    this.decodedFilePath = info.FullName.Remove(info.FullName.Length - 4) + "N.wav";
                    FileStream stream2 = new FileStream(this.decodedFilePath, FileMode.Create);
                    for (int i = 0; i < 40; i++)
                    {
                        stream.Read(buffer, 0, 1);
                        stream2.Write(buffer, 0, 1);
                    }
                    stream.Read(buffer, 0, 4);
                    num = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    stream2.Write(buffer, 0, 4);
                    while ((num > 0) && (stream.Read(buffer, 0, 2) > 0))
                    {
                        num3 = (short)((buffer[0] & 0xff) | ((buffer[1] << 8) & 0xff00));
                        if (NormalizeFactor == 0)
                        {
                            NormalizeFactor = 1;
                        }
                        num3 = (num3 * 90L) / ((long)NormalizeFactor);
                        if (num3 > 0x7fff)
                        {
                            num3 = 0x7fff;
                        }
                        else if (num3 < -32767L)
                        {
                            num3 = -32767L;
                        }
                        num -= 2;
                        buffer[0] = (byte)(num3 & 0xff);
                        buffer[1] = (byte)((num3 >> 8) & 0xff);
                        stream2.Write(buffer, 0, 2);
                    }
                    this.RecordHeaderWAV(stream2);
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    stream2.Close();
                    stream2.Dispose();
                    stream2 = null;
                    info.Delete();
                    FileInfo info2 = new FileInfo(this.decodedFilePath);
                    File.Move(this.decodedFilePath, info2.FullName.Remove(info2.FullName.Length - 5) + ".wav");
                    return true;
                }
            }
            return false;
        }

        private int Decode(byte code)
        {
            ushort stepsize;
            int prevsample = this.decstate.prevsample;
            ushort num2 = 0;
            sbyte previndex = (sbyte)this.decstate.previndex;
            stepsize = this.StepSizeTable[previndex];
            num2 = (ushort)(stepsize >> 3);
            if ((code & 4) != 0)
            {
                num2 = (ushort)(num2 + stepsize);
            }
            if ((code & 2) != 0)
            {
                num2 = (ushort)(num2 + (stepsize >> 1));
            }
            if ((code & 1) != 0)
            {
                num2 = (ushort)(num2 + (stepsize >> 2));
            }
            if ((code & 8) != 0)
            {
                prevsample -= num2;
            }
            else
            {
                prevsample += num2;
            }
            if (prevsample > 0xffff)
            {
                prevsample = 0xffff;
            }
            else if (prevsample < 0)
            {
                prevsample = 0;
            }
            previndex = (sbyte)(previndex + this.IndexTable[code]);
            if (previndex < 0)
            {
                previndex = 0;
            }
            if (previndex > 0x58)
            {
                previndex = 0x58;
            }
            this.decstate.prevsample = (ushort)prevsample;
            this.decstate.previndex = (byte)previndex;
            return prevsample;
        }

        public void getFilesPath(string inputPath, ref string EncodedPath, ref string DecodedPath)
        {
            try
            {
                FileInfo info = new FileInfo(inputPath);
                try
                {
                    FileInfo info2 = new FileInfo(info.FullName.Remove(info.FullName.Length - 4) + ".adpcm");
                    if (info2.Exists)
                    {
                        EncodedPath = info.FullName.Remove(info.FullName.Length - 4) + ".adpcm";
                    }
                }
                catch
                {
                    EncodedPath = "";
                }
                try
                {
                    FileInfo info3 = new FileInfo(info.FullName.Remove(info.FullName.Length - 4) + "DECODED.wav");
                    if (info3.Exists)
                    {
                        DecodedPath = info.FullName.Remove(info.FullName.Length - 4) + "DECODED.wav";
                    }
                }
                catch
                {
                    DecodedPath = "";
                }
            }
            catch
            {
                EncodedPath = "";
                DecodedPath = "";
            }
        }

        public short GetNormalization(string inputFilePath)
        {
            byte[] buffer;
            int num;
            ulong num2 = 0;
            long num3;
            int num5;
            short num6 = 0;
            buffer = new byte[5];
            if (inputFilePath != "")
            {
                FileInfo info = new FileInfo(inputFilePath);
                if (info.Exists)
                {
                    FileStream stream = new FileStream(inputFilePath, FileMode.Open);
                    for (int i = 0; i < 40; i++)
                    {
                        stream.Read(buffer, 0, 1);
                    }
                    stream.Read(buffer, 0, 4);
                    num2 = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    num3 = 0L;
                    for (num = stream.Read(buffer, 0, 2); (num == 2) && (num2 > 0); num = stream.Read(buffer, 0, 2))
                    {
                        num2 -= 2;
                        num = 0;
                        num5 = (short)((buffer[1] << 8) | buffer[0]);
                        if (num5 > num3)
                        {
                            num3 = (short)num5;
                        }
                    }
                    num6 = (short)(((num3 * 100L) / 32768L));
                    if (num6 == 0)
                    {
                        num6 = 100;
                    }
                    stream.Close();
                }
            }
            return num6;
        }

        private void RecordHeaderWAV(FileStream pRecordStream)
        {
            uint num = (uint)pRecordStream.Length;
            ushort num2 = 1;
            uint num3 = 0x1f40;
            ushort num4 = 0x10;
            uint count = num;
            count = num - 0x2c;
            pRecordStream.Seek(0L, SeekOrigin.Begin);
            BinaryWriter writer = new BinaryWriter(pRecordStream);
            writer.Write(new char[] { 'R', 'I', 'F', 'F' });
            writer.Write((int)(num - 8));
            writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            writer.Write(0x10);
            writer.Write((short)1);
            writer.Write(num2);
            writer.Write(num3);
            writer.Write((int)((num3 * ((uint)(num4 * num2) / 8)) & 0xffffffff));
            writer.Write((ushort)((num4 * num2) / 8));
            writer.Write(num4);
            writer.Write(new char[] { 'd', 'a', 't', 'a' });
            writer.Write(count);
            writer.Close();
        }

        public void UpdateNormalization(string inputFilePath)
        {
            byte[] buffer;
            int num;
            ulong num2 = 0;
            long num3;
            int num5;
            short num6 = 0;
            buffer = new byte[6];
            if (inputFilePath != "")
            {
                FileInfo info = new FileInfo(inputFilePath);
                if (info.Exists)
                {
                    FileStream stream = new FileStream(inputFilePath, FileMode.Open);
                    for (int i = 0; i < 40; i++)
                    {
                        stream.Read(buffer, 0, 1);
                    }
                    stream.Read(buffer, 0, 4);
                    num2 = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    num = stream.Read(buffer, 0, 2);
                    num5 = 0;
                    num3 = 0L;
                    num5 = (buffer[1] << 8) | buffer[0];
                    while ((num == 2) && (num2 > 0))
                    {
                        num2 -= 2;
                        num = 0;
                        num5 = (short)((buffer[1] << 8) | buffer[0]);
                        if (num5 > num3)
                        {
                            num3 = (short)num5;
                        }
                        num = stream.Read(buffer, 0, 2);
                    }
                    num6 = (short)(((num3 * 110L) / 32768L));
                    if (num6 == 0)
                    {
                        num6 = 110;
                    }
                    stream.Close();
                }
            }
            this.normalizeEncoded = num6;
        }
        private struct ADPCMdecstate
        {
            public ushort prevsample;
            public byte previndex;
        }

        private struct ADPCMstate
        {
            public short prevsample;
            public sbyte previndex;
        }
    }
}
