using System.IO;
using System.Runtime;


namespace BelnoFen
{
	public class ADPCMCodec
	{
		public string			codecDescription;
		public string			encodedFilePath;
		public string			decodedFilePath;
		public short			normalizeEncoded;
		public short			normalizeOriginal;

		private ADPCMstate state;
		private ADPCMdecstate decstate;

		/* Intel ADPCM step variation table */
		private sbyte [] IndexTable =
			{
				-1, -1, -1, -1, 2, 4, 6, 8,
				-1, -1, -1, -1, 2, 4, 6, 8
			};

		/// <summary>
		/// 89 steps, indices 0..88; Encode and Decode clamp the index to this range.
		/// </summary>
		private ushort [] StepSizeTable =
			{
				7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 19, 21, 23, 25, 28,
				31, 34, 37, 41, 45, 50, 55, 60, 66, 73, 80, 88, 97, 107, 118,
				130, 143, 157, 173, 190, 209, 230, 253, 279, 307, 337, 371, 408, 449,
				494, 544, 598, 658, 724, 796, 876, 963, 1060, 1166, 1282, 1411, 1552, 1707,
				1878, 2066, 2272, 2499, 2749, 3024, 3327, 3660, 4026, 4428, 4871, 5358, 5894,
				6484, 7132, 7845, 8630, 9493, 10442, 11487, 12635, 13899, 15289, 16818, 18500,
				20350, 22385, 24623, 27086, 29794, 32767
			};

		private struct ADPCMdecstate
		{
			public ushort prevsample;
			public byte previndex;
		};

		private struct ADPCMstate
		{
			public short prevsample;
			public sbyte previndex;
		};

		public ADPCMCodec(string description)
		{

		}

		/// <summary>
		/// Looks for "&lt;name&gt;.adpcm" and "&lt;name&gt;DECODED.wav" next to the input, not in
		/// the System subfolder EncodeFile uses, after dropping the last four characters. A path is
		/// set only if its file exists; otherwise the ref argument keeps its value. An exception
		/// clears the affected path, e.g. an input shorter than four characters clears both.
		/// </summary>
		public void getFilesPath(string inputPath, ref string EncodedPath, ref string DecodedPath)
		{
			try
			{
				FileInfo inputFile = new FileInfo(inputPath);

				try
				{
					FileInfo encodedFile = new FileInfo(inputFile.FullName.Remove(inputFile.FullName.Length - 4) + ".adpcm");

					if (encodedFile.Exists == true)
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

					if (decodedFile.Exists == true)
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
		/// Stores the factor in normalizeEncoded, which EncodeFile divides by; it becomes 0 for an
		/// empty path or a missing file.
		/// </summary>
		public void UpdateNormalization(string inputFilePath)
		{
			System.IO.FileInfo WavFile;
			System.IO.FileStream File;
			byte[] buff;
			int i;
			long sample;
			int sample1;
			short normalize = 0;
			ulong tempULong = 0;

			buff = new byte[6];
			if (inputFilePath != "")
			{
				WavFile = new FileInfo(inputFilePath);

				if (WavFile.Exists == true)
				{
					long origFileLength;

					origFileLength = WavFile.Length;

					File = new FileStream(inputFilePath, FileMode.Open);

					// Skips the first 40 bytes of a canonical 44-byte header; the next four bytes
					// hold the data chunk length that bounds the sample scan.
					for (int k = 0; k < 40; k++)
					{
						File.Read(buff,0,1);
					}
					// get file size
					File.Read(buff, 0, 4);

					tempULong = (uint) (buff[0] & 0xFF) | (ushort) (((ushort)buff[1] << 8) & 0xFF00) | (uint) ((buff[2] << 16) & 0xFF0000) | (uint)((buff[3] << 24) & 0xFF000000);

					i = File.Read(buff,0,2);
					sample1 = 0;

					sample = 0;
					sample1 = buff[1] << 8 | buff[0];

					while ((i == 2) && (tempULong > 0))
					{
						tempULong -= 2;
						i = 0;
						sample1 = (short)((buff[1] << 8) | buff[0]);
						// Only the largest positive sample counts; negative peaks are not
						// compared.
						if (sample1 > sample)
						{
							sample = (short)sample1;
						}
						i = File.Read(buff, 0, 2);
					}

					// E.g. a peak of 16384 gives 16384 * 110 / 32768 = 55. Peaks below 298 round
					// to 0, which is replaced by 110.
					normalize = (short) ((sample * 110) / 32768);
					if (normalize == 0)
					{
						normalize = 110;
					}

					File.Close();
				}
			}
			normalizeEncoded = normalize;
		}

		/// <summary>
		/// Same scan as UpdateNormalization, scaled by 100 and returned; 0 means an empty path or
		/// missing file. A peak of 32767 gives 99, a peak below 328 gives 100.
		/// </summary>
		public short GetNormalization(string inputFilePath)
		{
			System.IO.FileInfo WavFile;
			System.IO.FileStream File;
			byte[] buff;
			int i;
			long sample;
			int sample1;
			short normalize = 0;
			ulong tempULong = 0;

			buff = new byte[5];
			if (inputFilePath != "")
			{
				WavFile = new FileInfo(inputFilePath);

				if (WavFile.Exists == true)
				{
					long origFileLength;

					origFileLength = WavFile.Length;

					File = new FileStream(inputFilePath, FileMode.Open);

					for (int k = 0; k < 40; k++)
					{
						File.Read(buff,0,1);
					}
					// get file size
					File.Read(buff, 0, 4);

					tempULong = (uint) (buff[0] & 0xFF) | (ushort) (((ushort)buff[1] << 8) & 0xFF00) | (uint) ((buff[2] << 16) & 0xFF0000) | (uint)((buff[3] << 24) & 0xFF000000);

					i = File.Read(buff,0,2);
					sample1 = 0;

					sample = 0;
					sample1 = buff[1] << 8 | buff[0];

					while ((i == 2) && (tempULong > 0))
					{
						tempULong -= 2;
						i = 0;
						sample1 = (short) ((buff[1] << 8) | buff[0]);
						if (sample1 > sample)
						{
							sample = (short)sample1;
						}
						i = File.Read(buff, 0, 2);
					}

					normalize = (short) ((sample * 100) / 32768);
					if (normalize == 0)
					{
						normalize = 100;
					}

					File.Close();
				}
			}
			return normalize;
		}

		/// <summary>
		/// Rewrites FilePath in place: samples become sample * 90 / factor in a temporary "N.wav",
		/// the original is deleted and the temporary file takes its name. A factor of 0 comes from
		/// GetNormalization, so a peak of 16384 (factor 50) maps to 29491.
		/// </summary>
		public bool NormalizeFile(string FilePath, short NormalizeFactor)
		{

			System.IO.FileInfo WavFile;
			System.IO.FileStream OriginalFile;
			System.IO.FileStream DecodedFile;
			byte[] buff;
			long decodedsample1;
			ulong tempULong = 0;

			buff = new byte[5];

			if (FilePath != null && FilePath.Length != 0)
			{
				WavFile = new FileInfo(FilePath);

				if (WavFile.Exists == true)
				{
					if (NormalizeFactor == 0)
					{
						NormalizeFactor = GetNormalization(FilePath);
					}
					OriginalFile	= new FileStream(FilePath, FileMode.Open);

					decodedFilePath	= WavFile.FullName.Remove(WavFile.FullName.Length - 4) + "N.wav";

					DecodedFile		= new FileStream(decodedFilePath, FileMode.Create);

					// get wav header
					for (int i = 0; i < 40; i++)
					{
						OriginalFile.Read(buff, 0, 1);
						DecodedFile.Write(buff, 0, 1);
					}

					// get file size
					OriginalFile.Read(buff, 0, 4);
					DecodedFile.Write(buff, 0, 4);

					tempULong = (uint) (buff[0] & 0xFF) | (ushort) (((ushort)buff[1] << 8) & 0xFF00) | (uint) ((buff[2] << 16) & 0xFF0000) | (uint)((buff[3] << 24) & 0xFF000000);

					while ((tempULong > 0) && (OriginalFile.Read(buff, 0, 2) > 0))
					{
						decodedsample1 = (short) ((ushort)(buff[0]) | (ushort)((buff[1] << 8) & 0xFF00));

						if (NormalizeFactor == 0)
						{
							NormalizeFactor = 1;
						}

						decodedsample1 = (decodedsample1 * 90) / (NormalizeFactor);
						// Clamps to ±32767, so -32768 never appears in the output.
						if (decodedsample1 > 32767)
						{
							decodedsample1 = 32767;
						}
						else if (decodedsample1 < (-32767))
						{
							decodedsample1 = (-32767);
						}

						tempULong -= 2;

						buff[0] = (byte) ((decodedsample1) & 0x00FF);
						buff[1] = (byte) ((decodedsample1 >> 8) & 0x00FF);

						DecodedFile.Write(buff, 0, 2);
					}

					RecordHeaderWAV(DecodedFile);

					OriginalFile.Close(); 
					OriginalFile.Dispose();
					OriginalFile = null;
					DecodedFile.Close();
					DecodedFile.Dispose();
					DecodedFile = null;
					WavFile.Delete();

					FileInfo op = new FileInfo(decodedFilePath);
					// Dropping five characters removes "N.wav", so the new file takes the deleted
					// original's name.
					System.IO.File.Move(decodedFilePath, op.FullName.Remove(op.FullName.Length - 5) + ".wav");
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Writes DestinationPath with each sample scaled to sample * 100 / factor and keeps the
		/// source. A factor of 0 comes from GetNormalization, e.g. a peak of 16384 gives 50, which
		/// doubles every sample.
		/// </summary>
		public bool FileAmplification(string OriginalPath, string DestinationPath, short AmplificationFactor)
		{

			System.IO.FileInfo WavFile;
			System.IO.FileStream OriginalFile;
			System.IO.FileStream DecodedFile;
			byte[] buff;
			long decodedsample1;
			ulong tempULong = 0;

			buff = new byte[5];

			if (OriginalPath != null && OriginalPath.Length != 0 && DestinationPath.Length != 0)
			{
				WavFile = new FileInfo(OriginalPath);

				if (WavFile.Exists == true)
				{
					if (AmplificationFactor == 0)
					{
						AmplificationFactor = GetNormalization(OriginalPath);
					}
					OriginalFile	= new FileStream(OriginalPath, FileMode.Open);

					decodedFilePath	= DestinationPath;

					DecodedFile		= new FileStream(decodedFilePath, FileMode.Create);

					// skip wav header
					for (int i = 0; i < 40; i++)
					{
						OriginalFile.Read(buff, 0, 1);
					}
					// record header
					for (int i = 0; i < 44; i++)
					{
						// Placeholder for the header that RecordHeaderWAV writes at the end.
						DecodedFile.Write(buff, 0, 1);
					}

					// get file size
					OriginalFile.Read(buff, 0, 4);

					tempULong = (uint) (buff[0] & 0xFF) | (ushort) (((ushort)buff[1] << 8) & 0xFF00) | (uint) ((buff[2] << 16) & 0xFF0000) | (uint)((buff[3] << 24) & 0xFF000000);

					while ((OriginalFile.Read(buff, 0, 2) > 0) && (tempULong > 0))
					{
						decodedsample1 = (short) ((ushort)(buff[0]) | (ushort)((buff[1] << 8) & 0xFF00));

						if (AmplificationFactor == 0)
						{
							AmplificationFactor = 1;
						}

						decodedsample1 = (decodedsample1 * 100) / (AmplificationFactor);
						if (decodedsample1 > 32767)
						{
							decodedsample1 = 32767;
						}
						else if (decodedsample1 < (-32767))
						{
							decodedsample1 = (-32767);
						}

						tempULong -= 2;

						buff[0] = (byte) ((decodedsample1) & 0x00FF);
						buff[1] = (byte) ((decodedsample1 >> 8) & 0x00FF);

						DecodedFile.Write(buff, 0, 2);
					}

					RecordHeaderWAV(DecodedFile);

					OriginalFile.Close(); 
					OriginalFile.Dispose();
					OriginalFile = null;
					DecodedFile.Close();
					DecodedFile.Dispose();
					DecodedFile = null;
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

		public bool EncodeFile(string FilePath)
		{

			System.IO.FileInfo WavFile;
			System.IO.FileStream OriginalFile;
			System.IO.FileStream EncodedFile;
			System.IO.FileStream DecodedFile;
			byte[] buff;
			byte encodedsample;
			byte encodedsample1;
			int decodedsample;
			long decodedsample1;
			ulong tempULong = 0;

			buff = new byte[5];

			if (FilePath != null && FilePath.Length != 0)
			{
				WavFile = new FileInfo(FilePath);

				if (WavFile.Exists == true)
				{
					OriginalFile	= new FileStream(FilePath, FileMode.Open);

					for (int i = 0; i < 40; i++)
					{
						// get wav header
						OriginalFile.Read(buff, 0, 1);
					}

					// Outputs go into a System subfolder beside the input, which must already
					// exist for FileStream to create the files. The last four characters of the
					// name are dropped as the extension.
					encodedFilePath	= WavFile.DirectoryName + @"\System\" + WavFile.Name.Remove(WavFile.Name.Length - 4) + ".adpcm";
					decodedFilePath	= WavFile.DirectoryName + @"\System\" + WavFile.Name.Remove(WavFile.Name.Length - 4) + "DECODED.wav";

					EncodedFile		= new FileStream(encodedFilePath, FileMode.Create);
					DecodedFile		= new FileStream(decodedFilePath, FileMode.Create);

					// Reserves the 44-byte header; RecordHeaderWAV overwrites it once the data
					// length is known.
					for (int i = 0; i < 44; i++)
					{
						// record header
						DecodedFile.Write(buff, 0, 1);
					}

					// The encoder predictor starts at signed zero and the decoder predictor near
					// 0x8000, which is zero in its unsigned domain.
					state.prevsample = 0;
					state.previndex = 0;

					decstate.prevsample = 0x7FFF;
					decstate.previndex  = 0;

					// get file size
					OriginalFile.Read(buff, 0, 4);

					tempULong = (uint) (buff[0] & 0xFF) | (ushort) (((ushort)buff[1] << 8) & 0xFF00) | (uint) ((buff[2] << 16) & 0xFF0000) | (uint)((buff[3] << 24) & 0xFF000000);
					// Each pass reads two 16-bit samples and packs their codes into one byte, the
					// first sample in the high nibble, so the .adpcm file holds half a byte per
					// sample.
					while ((OriginalFile.Read(buff, 0, 4) > 0) && (tempULong > 0))
					{
						decodedsample1 = (short) ((ushort)(buff[0]) | (ushort)((buff[1] << 8) & 0xFF00));

						if (normalizeEncoded == 0)
						{
							normalizeEncoded = 1;
						}

						// E.g. with normalizeEncoded 109 (UpdateNormalization on a peak of 32767),
						// a sample of 32767 becomes 32767 * 90 / 109 = 27055.
						decodedsample1 = (decodedsample1 * 90) / (normalizeEncoded);
						if (decodedsample1 > 32767)
						{
							decodedsample1 = 32767;
						}
						else if (decodedsample1 < (-32767))
						{
							decodedsample1 = (-32767);
						}

						encodedsample = Encode((short)decodedsample1);

						decodedsample1 = (short) ((ushort)(buff[2]) | (ushort)((buff[3] << 8) & 0xFF00));

						decodedsample1 = (decodedsample1 * 90) / (normalizeEncoded);
						
						if (decodedsample1 > 32767)
						{
							decodedsample1 = 32767;
						}
						else if (decodedsample1 < (-32767))
						{
							decodedsample1 = (-32767);
						}

						encodedsample1 = Encode((short)decodedsample1);

						tempULong -= 4;

						encodedsample1 = (byte) (((encodedsample << 4) & 0xF0) | (encodedsample1 & 0x0F));
						buff[0] = encodedsample1;

						EncodedFile.Write(buff, 0, 1);

						// The packed byte is decoded straight back, high nibble first, into
						// DECODED.wav so the round trip can be heard.
						decodedsample = Decode((byte) (((uint)encodedsample1 >> 4) & 15));

						decodedsample = decodedsample - 32768;
						buff[0] = (byte) (decodedsample & 0xFF);
						buff[1] = (byte) ((decodedsample >> 8) & 0xFF);

						DecodedFile.Write(buff, 0, 2);

						decodedsample = Decode ((byte) (encodedsample1 & (uint) 15));

						decodedsample = decodedsample - 32768;
						buff[0] = (byte) (decodedsample & 0xFF);
						buff[1] = (byte) ((decodedsample >> 8) & 0xFF);

						DecodedFile.Write(buff, 0, 2);
					}

					EncodedFile.Close(); 
					EncodedFile.Dispose();
					EncodedFile = null;

					// RecordHeaderWAV closes DecodedFile through its BinaryWriter, so nothing may
					// be written to it afterwards.
					RecordHeaderWAV(DecodedFile);

					DecodedFile.Close(); 
					DecodedFile.Dispose();
					DecodedFile = null;
					OriginalFile.Close(); 
					OriginalFile.Dispose();
					OriginalFile = null;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Turns one signed sample into a 4-bit code: bit 3 is the sign, bits 2..0 the magnitude
		/// measured against the current step. Predictor and index carry over in state, so samples
		/// must be encoded in order after state is reset.
		/// </summary>
		private byte Encode(short sample)
		{
			int diff;
			int step;

			int predsample            = state.prevsample;
			int diffq;
			sbyte index               = state.previndex;

			step = StepSizeTable[index];

			/* Step 2 - compute difference */
			diff = sample - predsample;
			byte sign;
			if (diff >= 0)
			{
				sign = 0;
			}
			else
			{
				sign = 8;
				diff = (-diff);
			}
            
			/* Step 3 - quantize the difference into the 4-bit code using the */
			/*          quantizer table                                       */

			/* Note:
			 * (1) Using (2 x diff) instead of (diff) because the StepSizeTable
			 * (above) contains values scaled 4 times.
			 * (2) Inverse quantized sample, diffq, is computed using addition
			 * and shift instructions - no multiplication
			 */

			diffq = step >> 3;
            
			// Successive approximation against step, step/2 and step/4. diffq collects the same
			// amounts plus step/8, so it matches what Decode rebuilds. E.g. step 7, diff 10: 10 >=
			// 7 sets bit 4 and leaves 3, 3 >= 3 sets bit 2, 0 < 1 skips bit 1; code 6, diffq 0 + 7
			// + 3 = 10.
			if (diff >= step)
			{
				sign   = (byte) (sign | 4);
				diff  -= step;
				diffq += step;
			}
            
			step >>= 1;
			if (diff >= step)
			{
				sign  = (byte) (sign | 2);
				diff -= step;
				diffq += step;
			}
            
			step >>= 1;
			if (diff >= step)
			{
				sign     = (byte) (sign | 1);
				diffq   += step;
			}
            
			/* Step 4 - Reconstructed predicted sample */

			predsample = ((sign & 8) != 0)? (predsample - diffq) : (predsample + diffq);
            
			/* Step 5 - limit the output to 16 bits */
			if(predsample > 32767)
			{
				predsample = 32767;
			}
			else if (predsample < -32768)
			{
				predsample = -32768;
			}

			/* Step 6 - Update the step value */
			index += IndexTable[sign];

			// IndexTable is looked up by the full 4-bit code, so the sign bit does not change the
			// step. Magnitudes 0..3 move down one entry; 4..7 move up 2, 4, 6 or 8. The clamp
			// keeps the index within the 89 entries of StepSizeTable, and sbyte holds the worst
			// case 88 + 8 = 96.
			if(index < 0)
			{
				index = 0;
			}
			if(index > 88) 
			{
				index = 88;
			}

			/* Step 7 - Output the 4 bit code */
			state.prevsample = (short)predsample;
			state.previndex = index;
            
			return (byte)(sign & 0x0f);
		}


		/// <summary>
		/// Decoder works on unsigned samples in 0..65535, where 32768 stands for silence; callers
		/// subtract 32768 to get signed PCM back. Predictor and index carry over in decstate, so
		/// codes must be fed in the order they were produced.
		/// </summary>
		private int Decode(byte code)
		{
			ushort step;
			int predsample = decstate.prevsample;
			// ushort is wide enough: the largest difference is step/8 + step + step/2 + step/4,
			// e.g. 4095 + 32767 + 16383 + 8191 = 61436 for the last step of 32767.
			ushort diffq;
			sbyte index = (sbyte)decstate.previndex;

			step = StepSizeTable[index];
		    
			/* Step 2 - Compute difference and new predicted value */
			/*
			** Computes 'vpdiff' based on the 4 bit ADPCM code. This is performed by
			** ** using the 4 bit ADPCM code as an index into the 'iStepSizeTable[]' array.
			*/

			diffq = (ushort) (step >> 3);

			if ((code & 4) != 0)
			{
				diffq += step;
			}
			if ((code & 2) != 0)
			{
				diffq += (ushort) (step >> 1);
			}
			if ((code & 1) != 0)
			{
				diffq += (ushort) (step >> 2);
			}

			/*
			** Computed difference 'difflq' is checked againist sign bit in ADPCM data. If
			** ** sign bit is set then 'diffq' is added to the last output value otherwise
			** ** it is subtracted from the output. The last output value is kept in
			** ** 'prevsample'.
			*/
			if ((code & 8) != 0)
			{
				predsample -= diffq;
			}
			else
			{
				predsample += diffq;
			}

			/* Step 3 - Output value */
			/* Check for overflow/underflow and set the output */
            
			if (predsample > 0xFFFF)
			{
				predsample = 0xFFFF;
			}
			else if(predsample < 0)
			{
				predsample = 0;
			}

			/* Step 4 - Update step value */
			index += IndexTable[code];

			if(index < 0)
			{
				index = 0;
			}

			if(index > 88)
			{
				index = 88;
			}

			/* Step 5 - Output value */
			decstate.prevsample = (ushort)predsample;
			decstate.previndex = (byte)index;

			/* 16 bit PCM data value */
			return predsample;
		}
		/// <summary>
		/// Rewrites the 44-byte header from the stream's current length, always as 8000 Hz mono
		/// 16-bit PCM whatever the source was. Call it last, because closing the BinaryWriter also
		/// closes the stream. E.g. a 16044-byte stream gets a RIFF size of 16036 and a data length
		/// of 16000.
		/// </summary>
		private void RecordHeaderWAV(System.IO.FileStream pRecordStream)
		{

			/* RIFF WAVE Fromat chuck format (all lowbyte first): 
			* bits:        description: 
			* 0..31        RIFF file type, in ASCII "RIFF" 
			* 32..63       file length binary, intel fmt (0-4gig) 
			* 64..95       concatenated subformat in file; here "WAVEfmt " 
			* 96..127      subformat specification size; usually &H00000010 = 16 
			* 128..143     used format, PCM = &H0001  (no compression), A-law = &H0006, u-law = &H0007 
			* 144..159     nr of channels; mono = &H0001, stereo = &H0002 
			* 160..191     sample rate in samples/sec, f.i. &H00001F40 =  8kHz; &H00003E80 = 16kHz 
			* 192..223     data speed in bytes/sec; f.i. 8kHz mono wav = 8bit = &H00001F40 = 8kB; 16kHz stereo wav = 2x16bit = &H00007D00 = 32kB 
			* 224..239     data block size in bytes (chunks); 8bit-mono = &H0001; stereo or 16bit mono = &H0002 
			* 240..255     bits per sample (not always used); = &H0008 = 8 bits; &H0010 = 16 bits; 
			* 256..287     concatenated subformat in file; here "data" 
			* 288..319     data chunk length (filelength minus headerlength) = original file length - 44 bytes (&H2C) 
			* 320..n       wave sample data 
			*/

			// prepare header data values 
			uint FileLengthBinary			= (uint)pRecordStream.Length;
			ushort usNumerOfChannels		= 1;
			uint ulDataSpeed				= 8000;
			ushort usBitsPerSample			= 16;

			// data chunk size = file length - 44 bytes
			uint ulDataChunkLength			= FileLengthBinary;
			// The stream must already hold at least 44 bytes, or this uint wraps.
			ulDataChunkLength				= FileLengthBinary - 44;

			// create a br with the pRecordStream
			pRecordStream.Seek(0, System.IO.SeekOrigin.Begin);
			System.IO.BinaryWriter BwHeaderWAV = new System.IO.BinaryWriter(pRecordStream);

			// write header data:

			BwHeaderWAV.Write(new char[]{ 'R','I','F','F' } );	// "RIFF" in ascii
			BwHeaderWAV.Write(FileLengthBinary - 8);			// file length
			BwHeaderWAV.Write(new char[]{ 'W','A','V','E','f','m','t',' ' });		// "WAVEfmt " format string

			BwHeaderWAV.Write((int)16);							// subformat spec size (10h)
			BwHeaderWAV.Write((short)1);						// 0x01 = PCM
			BwHeaderWAV.Write(usNumerOfChannels);				// number of channels (1)
			BwHeaderWAV.Write(ulDataSpeed);						// sample rate (1F 40)
			// 8000 * 16 / 8 = 16000 bytes per second; block alignment is 2.
			BwHeaderWAV.Write((int)(ulDataSpeed * (usBitsPerSample * usNumerOfChannels) / 8));		// average bytes per second = sample rate * (bits per sample*chan number / 8)
			BwHeaderWAV.Write((short)((usBitsPerSample * usNumerOfChannels) / 8));	// block allignment = nChannels * wBitsPerSample/8
			BwHeaderWAV.Write(usBitsPerSample);			   						// Bits per sample = 16
		
			BwHeaderWAV.Write(new char[] { 'd','a','t','a' });					// "data" in ascii
			BwHeaderWAV.Write(ulDataChunkLength);				// data chunk length
		
			BwHeaderWAV.Close();

		}

	}
}
