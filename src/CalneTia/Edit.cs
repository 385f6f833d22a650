/*
 * Edits one message: it draws the sound as a graph, records over it or into a new file, plays it,
 * and switches it between the raw input file and its ADPCM-encoded form. The host must set player,
 * Block, UnBlock and RecordedFileLocation, and call LoadNewData, before the buttons are used.
 * Block and UnBlock bracket recording and playback, paired through the blocked flag. On close the
 * form reports the file, its encoded flag and whether it was recorded, but only when something
 * changed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace CalneTia
{
    public partial class Edit : Form
    {
        public delegate void RecordedFile(string path, bool encoded, bool recorded);
        public delegate void BlockAll();
        public delegate void UnBlockAll();

        public RecordedFile RecordedFileLocation;
        public Player player;
        public BlockAll Block;
        public UnBlockAll UnBlock;

        private ResourceManager m_ResourceManager = new ResourceManager("CalneTia.App", Assembly.GetExecutingAssembly());
        private ADPCMCodec codec = new ADPCMCodec("EditCodec");
        private ZEDGraph graph;

        /// <summary>
        /// Largest allowed size in bytes of the encoded file; a larger encoding is refused when
        /// switching to encoded.
        /// </summary>
        private long memorySize;
        private bool encoded;
        private bool startEncoded;
        private bool recorded;
        /// <summary>
        /// True between a Block call and its UnBlock, so neither is called twice in a row.
        /// </summary>
        private bool blocked;
        private string filePath = "";
        /// <summary>
        /// Target chosen by Rec; it becomes filePath only when Stop saves the recording.
        /// </summary>
        private string recordFile = "";
        private string workplacePath = "";

        public Edit(long memorySize, bool encoded)
        {
            InitializeComponent();

            this.memorySize = memorySize;
            this.encoded = encoded;
            this.startEncoded = encoded;

            this.Text = m_ResourceManager.GetString("fEdit");
            this.buttonRec.Text = m_ResourceManager.GetString("bEditRec");
            this.buttonStop.Text = m_ResourceManager.GetString("bEditStop");
            this.buttonPlay.Text = m_ResourceManager.GetString("bEditPlay");
            this.buttonZero.Text = m_ResourceManager.GetString("bEditZero");
            this.radioButtonIn.Text = m_ResourceManager.GetString("rEditIn");
            this.radioButtonEncoded.Text = m_ResourceManager.GetString("rEditEncoded");

            graph = new ZEDGraph(this.zedGraphControl, this.zedGraphControl.Width + 10, this.zedGraphControl.Height + 10, false);
        }

        /// <summary>
        /// Loads the message of the row and draws it.
        /// </summary>
        public void LoadNewData(string inputFilePath, string workplacePath)
        {
            this.workplacePath = workplacePath;
            // A missing file leaves filePath unchanged, which is empty until a file is found, so
            // Play does nothing and encoding is refused.
            if (File.Exists(inputFilePath))
            {
                this.filePath = inputFilePath;
            }

            this.radioButtonIn.Checked = !encoded;
            this.radioButtonEncoded.Checked = encoded;

            // When encoding fails, the raw file is drawn in red instead of the decoded one in
            // blue.
            if (encoded && EncodeFile())
            {
                graph.Paint(codec.decodedFilePath, ZEDGraph.graphType.BLUE);
            }
            else
            {
                graph.Paint(filePath, ZEDGraph.graphType.RED);
            }
        }

        // Encodes the message beside the workplace, as the Conventional grid does
        private bool EncodeFile()
        {
            if (filePath.Equals(""))
            {
                return false;
            }
            FileInfo info = new FileInfo(filePath);
            // Drops a trailing System\ folder from the workplace path to reach its parent:
            // C:\Work\System\ gives C:\Work\ plus the file name. A copy already there is kept, not
            // replaced.
            string source = workplacePath.Remove(workplacePath.Length - "System\\".Length) + info.Name;
            if (!File.Exists(source))
            {
                info.CopyTo(source);
            }
            // Normalization is measured on the original file, then the copy beside the workplace
            // is encoded.
            codec.UpdateNormalization(filePath);
            codec.EncodeFile(source);
            // Success means a decoded file exists afterwards, since that file is what gets drawn
            // and played.
            return File.Exists(codec.decodedFilePath);
        }

        private void buttonRec_Click(object sender, EventArgs e)
        {
            string newFile = filePath;
            if (newFile.Equals(""))
            {
                // With no file yet, a new name is built from Record and a 14-digit yyyyMMddHHmmss
                // timestamp.
                newFile = workplacePath + "Record" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".wav";
            }
            if (File.Exists(newFile))
            {
                if (MessageBox.Show(m_ResourceManager.GetString("mEditReplace"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            recordFile = newFile;

            if (!blocked)
            {
                Block();
                blocked = true;
            }
            player.record();
            buttonRec.Enabled = false;
            buttonPlay.Enabled = false;
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (player.IsRecording())
            {
                // The recording is saved, copied beside the workplace over any earlier copy, and
                // always re-encoded, so the encoded form follows the new sound even when the row
                // is not encoded.
                filePath = recordFile;
                player.save(filePath);
                File.Copy(filePath, workplacePath.Remove(workplacePath.Length - "System\\".Length) + new FileInfo(filePath).Name, true);
                recorded = true;
                if (EncodeFile() && encoded)
                {
                    graph.Paint(codec.decodedFilePath, ZEDGraph.graphType.BLUE);
                }
                else
                {
                    graph.Paint(filePath, ZEDGraph.graphType.RED);
                }
            }
            else
            {
                player.stopAll();
            }
            if (blocked)
            {
                UnBlock();
                blocked = false;
            }
            buttonRec.Enabled = true;
            buttonPlay.Enabled = true;
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            if (filePath.Equals(""))
            {
                return;
            }
            if (!blocked)
            {
                Block();
                blocked = true;
            }
            // An encoded message plays its decoded file, so the user hears the ADPCM result.
            if (encoded)
            {
                player.play(codec.decodedFilePath);
            }
            else
            {
                player.play(filePath);
            }
        }

        private void buttonZero_Click(object sender, EventArgs e)
        {
            graph.Zero();
        }

        private void radioButtonEncoded_CheckedChanged(object sender, EventArgs e)
        {
            // Also reached when checks are set from code. If reverting to radioButtonIn below
            // unchecks this button, the repeated call returns here because encoded is still false.
            if (radioButtonEncoded.Checked == encoded)
            {
                return;
            }
            if (radioButtonEncoded.Checked)
            {
                if (!EncodeFile())
                {
                    radioButtonIn.Checked = true;
                    return;
                }
                // The encoded file has to fit memorySize; otherwise the choice goes back to the
                // input file.
                if (new FileInfo(codec.encodedFilePath).Length > memorySize)
                {
                    MessageBox.Show(m_ResourceManager.GetString("totalsizemessage"), m_ResourceManager.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    radioButtonIn.Checked = true;
                    return;
                }
                encoded = true;
                graph.Paint(codec.decodedFilePath, ZEDGraph.graphType.BLUE);
            }
            else
            {
                encoded = false;
                graph.Paint(filePath, ZEDGraph.graphType.RED);
            }
        }

        private void Edit_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (blocked)
            {
                player.stopAll();
                UnBlock();
                blocked = false;
            }
            // Nothing is reported unless a recording was made or the encoding choice differs from
            // the start, and a file is set.
            if ((recorded || encoded != startEncoded) && !filePath.Equals(""))
            {
                RecordedFileLocation(filePath, encoded, recorded);
            }
        }
    }
}
