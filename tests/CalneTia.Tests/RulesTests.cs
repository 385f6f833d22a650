/*
 * Checks two rules through the program's own objects: the main window's conversion capacity count,
 * read back from its private controls by reflection, and the ADPCM codec's output sizes, WAV
 * header and decoded fidelity for generated tones.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CalneTia.Tests
{
    public class RulesTests
    {
        [Fact]
        public void CapacityCountsEncodedSizesOfAllLanguages()
        {
            using (StartForm form = Project.Open())
            {
                DB.SounderConfig[] languages = Project.Data().ConvLanguages;
                foreach (DB.SounderConfig language in languages)
                    language.MinMemSize = 100000;
                languages[0].Files[1].inputFileSize = 40000;
                languages[0].Files[1].encodedFileSize = 10000;
                languages[0].Files[1].Encoded = true;
                languages[3].Files[2].inputFileSize = 64000;

                // An encoded file counts its encoded size and the other its input size: 10000 +
                // 64000 = 74000 bytes, 74% of 100000, so the count fits and returns true.
                Assert.True((bool)Window.Call(form, "TotalConvCount"));
                Assert.Equal(74, Window.Field<ProgressBar>(form, "progressBarConvCapacity").Value);
                Assert.Equal("74 Kb - 00:06 - 74%", Window.Field<Label>(form, "labelConvPercent").Text);
                // Every language reports the same total, not just the two holding files.
                Assert.All(languages, language => Assert.Equal(74000, language.TotalSize));

                // past the memory: false, the bar full and red
                languages[0].Files[1].Encoded = false;
                // Unencoded, the first file counts its 40000 input bytes instead: 40000 + 64000 =
                // 104000 exceeds 100000.
                Assert.False((bool)Window.Call(form, "TotalConvCount"));
                Assert.Equal(100, Window.Field<ProgressBar>(form, "progressBarConvCapacity").Value);
                Assert.Equal(System.Drawing.Color.Red, Window.Field<Label>(form, "labelConvPercent").ForeColor);
                form.Close();
            }
        }

        [Fact]
        public void AdpcmEncodesFourBitsASampleAndDecodesToA8kMonoWav()
        {
            string wav = Project.Wav("tone.wav", 8000, 1);
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(wav), "System"));
            ADPCMCodec codec = new ADPCMCodec("");
            codec.UpdateNormalization(wav);
            codec.EncodeFile(wav);

            // At four bits a sample, 8000 samples pack into 4000 bytes.
            Assert.Equal(4000, new FileInfo(codec.encodedFilePath).Length);
            byte[] decoded = File.ReadAllBytes(codec.decodedFilePath);
            // A 44-byte header plus 8000 16-bit samples; the offsets read below are the standard
            // PCM WAV header fields.
            Assert.Equal(44 + 16000, decoded.Length);
            Assert.Equal(8000, BitConverter.ToInt32(decoded, 24));   // samples per second
            Assert.Equal(1, BitConverter.ToInt16(decoded, 22));      // channels
            Assert.Equal(16000, BitConverter.ToInt32(decoded, 40));  // data size

            // the decoded tone follows the original closely once the step size has grown
            byte[] original = File.ReadAllBytes(wav);
            double error = 0, power = 0;
            // The first 2000 samples are skipped, and each original sample is scaled by 90 over
            // the codec's normalization so both sides are on the same scale.
            for (int i = 2000; i < 8000; i++)
            {
                double a = BitConverter.ToInt16(original, 44 + 2 * i) * 90.0 / codec.normalizeEncoded;
                double b = BitConverter.ToInt16(decoded, 44 + 2 * i);
                error += (a - b) * (a - b);
                power += a * a;
            }
            // Error energy below a tenth of the signal power means better than 10 dB signal to
            // error.
            Assert.True(error < power / 10, "decoded differs: " + error / power);

            // an odd count of samples ends the data; a chunk after it is not encoded
            string odd = Project.Wav("odd.wav", 8001, 1);
            File.AppendAllText(odd, "LIST" + new string('x', 96));
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(odd), "System"));
            codec.EncodeFile(odd);
            // 8001 samples round up to 4001 bytes, and the 100-byte chunk appended after the data
            // adds nothing.
            Assert.Equal(4001, new FileInfo(codec.encodedFilePath).Length);
        }
    }
}
