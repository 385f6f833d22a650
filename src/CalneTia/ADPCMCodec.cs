/*
 * Converts 16-bit PCM WAV files by compressing pairs of samples into 4-bit adaptive-delta codes
 * packed two per byte, writing a decoded copy, and rescaling samples by a factor taken from the
 * peak sample. Each file routine skips the first 40 header bytes, reads the 4-byte little-endian
 * data size, then streams samples. Output files begin with 44 placeholder bytes that
 * RecordHeaderWAV later overwrites with a fixed 8000 Hz mono 16-bit header once the final length
 * is known. The encoder and decoder each keep a running predictor (last sample and step-table
 * index) in instance fields, so EncodeFile resets both and feeds them strictly in sample order.
 * UpdateNormalization sets the divisor EncodeFile reads, and GetNormalization supplies the factor
 * for FileAmplification and NormalizeFile when they are passed zero.
 */
namespace CalneTia
{
    using System.Collections.Generic;
    using System.IO;

    public class ADPCMCodec
    {
        public string codecDescription;
        public string encodedFilePath;
        public string decodedFilePath;
        /// <summary>
        /// Decoder predictor, kept apart from the encoder's so the decoded copy tracks the codes
        /// alone; it works in an unsigned range centred near 0x8000.
        /// </summary>
        private ADPCMdecstate decstate;
        /// <summary>
        /// Divisor EncodeFile applies as sample * 90 / normalizeEncoded; UpdateNormalization writes
        /// it, and zero is treated as 1 at encode time.
        /// </summary>
        public short normalizeEncoded;
        public short normalizeOriginal;
        /// <summary>
        /// Encoder predictor, carried between calls to Encode so each code is relative to the
        /// previous reconstructed sample.
        /// </summary>
        private ADPCMstate state;
        /// <summary>
        /// Index change per 4-bit code: bit 3 is the sign and is ignored here, so magnitudes 0–3
        /// lower the step index by one and magnitudes 4–7 raise it by 2, 4, 6 or 8.
        /// </summary>
        private sbyte[] IndexTable = new sbyte[] { -1, -1, -1, -1, 2, 4, 6, 8, -1, -1, -1, -1, 2, 4, 6, 8 };
        /// <summary>
        /// 89 quantizer step sizes, indexed 0..88 (0x58), which is why both Encode and Decode clamp
        /// their index to that range.
        /// </summary>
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
            // An empty or null path, or a missing file, returns false without creating any output.
            if ((FilePath != null) && (FilePath.Length != 0))
            {
                byte highCode;
                byte lowCode;
                byte encodedByte;
                int decodedSample;
                int sample;
                FileInfo wavFile = new FileInfo(FilePath);
                if (wavFile.Exists)
                {
                    FileStream originalFile = new FileStream(FilePath, FileMode.Open);
                    // Moves past the 40 header bytes that come before the data-size field; the
                    // bytes read are discarded.
                    for (int i = 0; i < 40; i++)
                    {
                        originalFile.Read(buffer, 0, 1);
                    }
                    // Both outputs go into a System subfolder beside the input, with the last four
                    // characters of the name (the extension) replaced; the folder must already
                    // exist or the FileStream constructor throws.
                    this.encodedFilePath = wavFile.DirectoryName + @"\System\" + wavFile.Name.Remove(wavFile.Name.Length - 4) + ".adpcm";
                    this.decodedFilePath = wavFile.DirectoryName + @"\System\" + wavFile.Name.Remove(wavFile.Name.Length - 4) + "DECODED.wav";
                    FileStream encodedFile = new FileStream(this.encodedFilePath, FileMode.Create);
                    FileStream decodedFile = new FileStream(this.decodedFilePath, FileMode.Create);
                    // Reserves 44 bytes for the header; their content is irrelevant because
                    // RecordHeaderWAV rewrites them at the end.
                    for (int j = 0; j < 0x2c; j++)
                    {
                        decodedFile.Write(buffer, 0, 1);
                    }
                    // Encoder starts at silence (0, index 0) while the decoder starts at 0x7fff in
                    // its offset range, so both begin at roughly the same level.
                    this.state.prevsample = 0;
                    this.state.previndex = 0;
                    this.decstate.prevsample = 0x7fff;
                    this.decstate.previndex = 0;
                    originalFile.Read(buffer, 0, 4);
                    // Assembles the data-chunk byte count from four little-endian bytes; it limits
                    // how much of the input is encoded.
                    ulong dataSize = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    // Each pass consumes 4 bytes, two 16-bit samples, producing one packed output
                    // byte and two decoded samples.
                    while ((originalFile.Read(buffer, 0, 4) > 0) && (dataSize > 0))
                    {
                        sample = (short)((buffer[0] & 0xff) | ((buffer[1] << 8) & 0xff00));
                        if (this.normalizeEncoded == 0)
                        {
                            this.normalizeEncoded = 1;
                        }
                        // Example: with normalizeEncoded 109, a sample of 32767 becomes
                        // 32767*90/109 = 27055, leaving headroom below full scale; the clamp
                        // catches larger results when the divisor is small.
                        sample = (sample * 90) / this.normalizeEncoded;
                        if (sample > 0x7fff)
                        {
                            sample = 0x7fff;
                        }
                        else if (sample < -32767)
                        {
                            sample = -32767;
                        }
                        // The first sample of the pair becomes the high nibble, the second the low
                        // nibble.
                        highCode = this.Encode((short)sample);
                        sample = (short)((buffer[2] & 0xff) | ((buffer[3] << 8) & 0xff00));
                        sample = (sample * 90) / this.normalizeEncoded;
                        if (sample > 0x7fff)
                        {
                            sample = 0x7fff;
                        }
                        else if (sample < -32767)
                        {
                            sample = -32767;
                        }
                        lowCode = this.Encode((short)sample);
                        // Saturates at zero instead of wrapping, since dataSize is unsigned and
                        // the last chunk may be shorter than 4 bytes.
                        dataSize = (dataSize > 4) ? dataSize - 4 : 0;
                        encodedByte = (byte)(((highCode << 4) & 240) | (lowCode & 15));
                        buffer[0] = encodedByte;
                        encodedFile.Write(buffer, 0, 1);
                        // Decodes the byte just written, high nibble first, matching the order it
                        // was encoded in.
                        decodedSample = this.Decode((byte)((encodedByte >> 4) & 15));
                        // Decode returns an unsigned value around 0x8000; subtracting 0x8000 turns
                        // it into signed 16-bit PCM. Example: code 7 from the starting state gives
                        // 0x7fff+11 = 32778, which becomes 10.
                        decodedSample -= 0x8000;
                        buffer[0] = (byte)(decodedSample & 0xff);
                        buffer[1] = (byte)((decodedSample >> 8) & 0xff);
                        decodedFile.Write(buffer, 0, 2);
                        decodedSample = this.Decode((byte)(encodedByte & 15));
                        decodedSample -= 0x8000;
                        buffer[0] = (byte)(decodedSample & 0xff);
                        buffer[1] = (byte)((decodedSample >> 8) & 0xff);
                        decodedFile.Write(buffer, 0, 2);
                    }
                    encodedFile.Close();
                    encodedFile.Dispose();
                    encodedFile = null;
                    // Called only after all samples are written because the header sizes come from
                    // the stream's current length.
                    this.RecordHeaderWAV(decodedFile);
                    decodedFile.Close();
                    decodedFile.Dispose();
                    decodedFile = null;
                    originalFile.Close();
                    originalFile.Dispose();
                    originalFile = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Quantizes the difference between the sample and the encoder's predicted value into a
        /// sign bit and three magnitude bits, then updates the predictor exactly as Decode will.
        /// </summary>
        private byte Encode(short sample)
        {
            int diff;
            int step;
            int prevsample = this.state.prevsample;
            int diffq = 0;
            sbyte previndex = this.state.previndex;
            step = this.StepSizeTable[previndex];
            diff = sample - prevsample;
            byte code;
            if (diff >= 0)
            {
                code = 0;
            }
            else
            {
                code = 8;
                diff = -diff;
            }
            // Reconstructed difference starts at step/8 so the decoder adds the same rounding
            // term, and encoder and decoder predictions stay in step.
            diffq = step >> 3;
            // Successive approximation against step, step/2 and step/4. Example from the initial
            // state (step 7), sample 20: diff 20 sets bit 4 (diff 13, diffq 7), bit 2 (diff 10,
            // diffq 10) and bit 1 (diffq 11), giving code 7.
            if (diff >= step)
            {
                code = (byte)(code | 4);
                diff -= step;
                diffq += step;
            }
            step = step >> 1;
            if (diff >= step)
            {
                code = (byte)(code | 2);
                diff -= step;
                diffq += step;
            }
            step = step >> 1;
            if (diff >= step)
            {
                code = (byte)(code | 1);
                // diff is not reduced after the last bit because nothing further compares against
                // it.
                diffq += step;
            }
            // The predictor moves by the quantized difference, not the true one, so the encoder
            // reproduces the decoder's output; in the example the prediction becomes 11.
            if ((code & 8) != 0)
            {
                prevsample -= diffq;
            }
            else
            {
                prevsample += diffq;
            }
            // Clamped to the signed 16-bit range before it is stored back into the short field.
            if (prevsample > 0x7fff)
            {
                prevsample = 0x7fff;
            }
            else if (prevsample < -32768)
            {
                prevsample = -32768;
            }
            // In the example code 7 adds 8, so the next step becomes StepSizeTable[8] = 16.
            previndex = (sbyte)(previndex + this.IndexTable[code]);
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
            return (byte)(code & 15);
        }

        /// <summary>
        /// Writes a rescaled copy of OriginalPath to DestinationPath as sample * 100 / factor. A
        /// factor of 0 is replaced by GetNormalization's result, so a peak at half scale (factor
        /// 50) doubles every sample. Returns false only for an empty path or missing input.
        /// </summary>
        public bool FileAmplification(string OriginalPath, string DestinationPath, short AmplificationFactor)
        {
            byte[] buffer;
            ulong dataSize = 0;
            buffer = new byte[5];
            if (((OriginalPath != null) && (OriginalPath.Length != 0)) && (DestinationPath.Length != 0))
            {
                long sample;
                FileInfo wavFile = new FileInfo(OriginalPath);
                if (wavFile.Exists)
                {
                    if (AmplificationFactor == 0)
                    {
                        AmplificationFactor = this.GetNormalization(OriginalPath);
                    }
                    FileStream originalFile = new FileStream(OriginalPath, FileMode.Open);
                    this.decodedFilePath = DestinationPath;
                    FileStream decodedFile = new FileStream(this.decodedFilePath, FileMode.Create);
                    // Header bytes of the input are skipped, not copied; the output header is
                    // rebuilt by RecordHeaderWAV, which always describes 8000 Hz mono 16-bit.
                    for (int i = 0; i < 40; i++)
                    {
                        originalFile.Read(buffer, 0, 1);
                    }
                    for (int j = 0; j < 0x2c; j++)
                    {
                        decodedFile.Write(buffer, 0, 1);
                    }
                    originalFile.Read(buffer, 0, 4);
                    dataSize = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    // Processes one 16-bit sample per pass until the declared data size or the
                    // file runs out.
                    while ((originalFile.Read(buffer, 0, 2) > 0) && (dataSize > 0))
                    {
                        sample = (short)((buffer[0] & 0xff) | ((buffer[1] << 8) & 0xff00));
                        // Guards the division when GetNormalization returned 0 for an unreadable
                        // path.
                        if (AmplificationFactor == 0)
                        {
                            AmplificationFactor = 1;
                        }
                        // Computed in long so sample * 100 cannot overflow before the clamp to
                        // ±32767.
                        sample = (sample * 100L) / AmplificationFactor;
                        if (sample > 0x7fff)
                        {
                            sample = 0x7fff;
                        }
                        else if (sample < -32767L)
                        {
                            sample = -32767L;
                        }
                        // dataSize is unsigned; a declared odd size would wrap past zero here and
                        // the loop would then end only at end of file.
                        dataSize -= 2;
                        buffer[0] = (byte)(sample & 0xff);
                        buffer[1] = (byte)((sample >> 8) & 0xff);
                        decodedFile.Write(buffer, 0, 2);
                    }
                    this.RecordHeaderWAV(decodedFile);
                    originalFile.Close();
                    originalFile.Dispose();
                    originalFile = null;
                    decodedFile.Close();
                    decodedFile.Dispose();
                    decodedFile = null;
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

        /// <summary>
        /// Rescales a WAV in place as sample * 90 / factor: the result is written to a sibling file
        /// ending in "N.wav", the original is deleted, and that file is renamed to the original
        /// name.
        /// </summary>
        public bool NormalizeFile(string FilePath, short NormalizeFactor)
        {
            byte[] buffer;
            ulong dataSize = 0;
            buffer = new byte[5];
            if ((FilePath != null) && (FilePath.Length != 0))
            {
                long sample;
                FileInfo wavFile = new FileInfo(FilePath);
                if (wavFile.Exists)
                {
                    if (NormalizeFactor == 0)
                    {
                        NormalizeFactor = this.GetNormalization(FilePath);
                    }
                    FileStream originalFile = new FileStream(FilePath, FileMode.Open);
                    // Example: C:\a\x.wav becomes C:\a\xN.wav; the later Remove of five characters
                    // drops "N.wav" and restores C:\a\x.wav.
                    this.decodedFilePath = wavFile.FullName.Remove(wavFile.FullName.Length - 4) + "N.wav";
                    FileStream decodedFile = new FileStream(this.decodedFilePath, FileMode.Create);
                    // Unlike the other routines, the 40 header bytes and the size field are
                    // copied, keeping the file layout until RecordHeaderWAV rewrites the header.
                    for (int i = 0; i < 40; i++)
                    {
                        originalFile.Read(buffer, 0, 1);
                        decodedFile.Write(buffer, 0, 1);
                    }
                    originalFile.Read(buffer, 0, 4);
                    dataSize = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    decodedFile.Write(buffer, 0, 4);
                    while ((dataSize > 0) && (originalFile.Read(buffer, 0, 2) > 0))
                    {
                        sample = (short)((buffer[0] & 0xff) | ((buffer[1] << 8) & 0xff00));
                        if (NormalizeFactor == 0)
                        {
                            NormalizeFactor = 1;
                        }
                        // With factor 50 (peak at half scale) a sample of 16384 becomes 29491,
                        // about 90 percent of full scale.
                        sample = (sample * 90L) / NormalizeFactor;
                        if (sample > 0x7fff)
                        {
                            sample = 0x7fff;
                        }
                        else if (sample < -32767L)
                        {
                            sample = -32767L;
                        }
                        dataSize -= 2;
                        buffer[0] = (byte)(sample & 0xff);
                        buffer[1] = (byte)((sample >> 8) & 0xff);
                        decodedFile.Write(buffer, 0, 2);
                    }
                    this.RecordHeaderWAV(decodedFile);
                    originalFile.Close();
                    originalFile.Dispose();
                    originalFile = null;
                    decodedFile.Close();
                    decodedFile.Dispose();
                    decodedFile = null;
                    // The original must be deleted before File.Move, which fails if the
                    // destination name already exists.
                    wavFile.Delete();
                    FileInfo normalizedFile = new FileInfo(this.decodedFilePath);
                    File.Move(this.decodedFilePath, normalizedFile.FullName.Remove(normalizedFile.FullName.Length - 5) + ".wav");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds a sample from a 4-bit code using the same step table and index rules as Encode,
        /// but in an unsigned range clamped to 0..0xffff; the returned value also becomes the next
        /// prediction.
        /// </summary>
        private int Decode(byte code)
        {
            ushort stepsize;
            int prevsample = this.decstate.prevsample;
            // The largest sum, 4095 + 32767 + 16383 + 8191 = 61436, still fits in a ushort.
            ushort diffq = 0;
            sbyte previndex = (sbyte)this.decstate.previndex;
            stepsize = this.StepSizeTable[previndex];
            diffq = (ushort)(stepsize >> 3);
            if ((code & 4) != 0)
            {
                diffq = (ushort)(diffq + stepsize);
            }
            if ((code & 2) != 0)
            {
                diffq = (ushort)(diffq + (stepsize >> 1));
            }
            if ((code & 1) != 0)
            {
                diffq = (ushort)(diffq + (stepsize >> 2));
            }
            if ((code & 8) != 0)
            {
                prevsample -= diffq;
            }
            else
            {
                prevsample += diffq;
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

        /// <summary>
        /// Fills the ref arguments with the .adpcm and DECODED.wav paths beside inputPath only when
        /// those files exist, otherwise leaving them unchanged; any exception, such as a name under
        /// four characters, sets the affected path to "".
        /// </summary>
        public void getFilesPath(string inputPath, ref string EncodedPath, ref string DecodedPath)
        {
            try
            {
                FileInfo inputFile = new FileInfo(inputPath);
                try
                {
                    FileInfo encodedFile = new FileInfo(inputFile.FullName.Remove(inputFile.FullName.Length - 4) + ".adpcm");
                    if (encodedFile.Exists)
                    {
                        EncodedPath = inputFile.FullName.Remove(inputFile.FullName.Length - 4) + ".adpcm";
                    }
                }
                catch
                {
                    EncodedPath = "";
                }
                try
                {
                    FileInfo decodedFile = new FileInfo(inputFile.FullName.Remove(inputFile.FullName.Length - 4) + "DECODED.wav");
                    if (decodedFile.Exists)
                    {
                        DecodedPath = inputFile.FullName.Remove(inputFile.FullName.Length - 4) + "DECODED.wav";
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

        /// <summary>
        /// Returns the positive peak as a percentage of full scale (peak * 100 / 32768), e.g. 16384
        /// gives 50. Returns 0 for an empty path or missing file, and 100 when the peak rounds to 0
        /// (below 328), so silent or negative-only audio is left unscaled.
        /// </summary>
        public short GetNormalization(string inputFilePath)
        {
            byte[] buffer;
            int bytesRead;
            ulong dataSize = 0;
            long peak;
            int sample;
            short normalize = 0;
            buffer = new byte[5];
            if (inputFilePath != "")
            {
                FileInfo wavFile = new FileInfo(inputFilePath);
                if (wavFile.Exists)
                {
                    FileStream stream = new FileStream(inputFilePath, FileMode.Open);
                    for (int i = 0; i < 40; i++)
                    {
                        stream.Read(buffer, 0, 1);
                    }
                    stream.Read(buffer, 0, 4);
                    dataSize = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    peak = 0L;
                    for (bytesRead = stream.Read(buffer, 0, 2); (bytesRead == 2) && (dataSize > 0); bytesRead = stream.Read(buffer, 0, 2))
                    {
                        dataSize -= 2;
                        bytesRead = 0;
                        // Only the maximum positive value is tracked; negative peaks do not count.
                        sample = (short)((buffer[1] << 8) | buffer[0]);
                        if (sample > peak)
                        {
                            peak = sample;
                        }
                    }
                    normalize = (short)(((peak * 100L) / 32768L));
                    if (normalize == 0)
                    {
                        normalize = 100;
                    }
                    stream.Close();
                }
            }
            return normalize;
        }

        /// <summary>
        /// Rewrites the first 44 bytes with a canonical PCM header sized from the stream's current
        /// length, so it must run after all samples are written.
        /// </summary>
        private void RecordHeaderWAV(FileStream pRecordStream)
        {
            uint fileLength = (uint)pRecordStream.Length;
            ushort channels = 1;
            uint sampleRate = 0x1f40;
            ushort bitsPerSample = 0x10;
            uint dataChunkLength = fileLength;
            dataChunkLength = fileLength - 0x2c;
            pRecordStream.Seek(0L, SeekOrigin.Begin);
            // Closing this writer also closes pRecordStream, so nothing may be written to the
            // stream afterwards.
            BinaryWriter writer = new BinaryWriter(pRecordStream);
            writer.Write(new char[] { 'R', 'I', 'F', 'F' });
            // RIFF size excludes the 8 bytes of the "RIFF" tag and this field itself.
            writer.Write((int)(fileLength - 8));
            writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            // Length of the fmt chunk body, followed by format code 1 (uncompressed PCM).
            writer.Write(0x10);
            writer.Write((short)1);
            writer.Write(channels);
            writer.Write(sampleRate);
            // Byte rate 8000 * 2 = 16000 for mono 16-bit.
            writer.Write((int)((sampleRate * ((uint)(bitsPerSample * channels) / 8)) & 0xffffffff));
            // Block align is 2 bytes per sample frame.
            writer.Write((ushort)((bitsPerSample * channels) / 8));
            writer.Write(bitsPerSample);
            writer.Write(new char[] { 'd', 'a', 't', 'a' });
            // Data length is the file length minus the 44 header bytes.
            writer.Write(dataChunkLength);
            writer.Close();
        }

        /// <summary>
        /// Same peak scan as GetNormalization but on a 110 scale, stored in normalizeEncoded for
        /// EncodeFile. A full-scale peak of 32767 gives 109, so samples shrink to about 90/109 of
        /// their size; a missing file stores 0, which EncodeFile treats as 1.
        /// </summary>
        public void UpdateNormalization(string inputFilePath)
        {
            byte[] buffer;
            int bytesRead;
            ulong dataSize = 0;
            long peak;
            int sample;
            short normalize = 0;
            buffer = new byte[6];
            if (inputFilePath != "")
            {
                FileInfo wavFile = new FileInfo(inputFilePath);
                if (wavFile.Exists)
                {
                    FileStream stream = new FileStream(inputFilePath, FileMode.Open);
                    for (int i = 0; i < 40; i++)
                    {
                        stream.Read(buffer, 0, 1);
                    }
                    stream.Read(buffer, 0, 4);
                    dataSize = ((ulong)(buffer[0] & 0xff) | (ulong)((buffer[1] << 8) & 0xff00)) | (ulong)((buffer[2] << 0x10) & 0xff0000) | ((ulong)(buffer[3] << 0x18) & 0xff000000);
                    bytesRead = stream.Read(buffer, 0, 2);
                    sample = 0;
                    peak = 0L;
                    // Overwritten inside the loop before use; the first sample read here is the
                    // loop's first input.
                    sample = (buffer[1] << 8) | buffer[0];
                    while ((bytesRead == 2) && (dataSize > 0))
                    {
                        dataSize -= 2;
                        bytesRead = 0;
                        sample = (short)((buffer[1] << 8) | buffer[0]);
                        if (sample > peak)
                        {
                            peak = sample;
                        }
                        bytesRead = stream.Read(buffer, 0, 2);
                    }
                    normalize = (short)(((peak * 110L) / 32768L));
                    if (normalize == 0)
                    {
                        normalize = 110;
                    }
                    stream.Close();
                }
            }
            this.normalizeEncoded = normalize;
        }
        private struct ADPCMdecstate
        {
            /// <summary>
            /// Unsigned, holding the decoded level offset by about 0x8000, matching Decode's
            /// 0..0xffff clamp.
            /// </summary>
            public ushort prevsample;
            public byte previndex;
        }

        private struct ADPCMstate
        {
            /// <summary>
            /// Signed 16-bit predicted sample, matching the clamp in Encode.
            /// </summary>
            public short prevsample;
            public sbyte previndex;
        }
    }
}
