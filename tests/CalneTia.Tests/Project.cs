using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CalneTia.Tests
{
    // A fresh project in the main window, sound files for it, and answers for Mono's file and folder dialogs.
    static class Project
    {
        /// <summary>
        /// device configuration records, each written as the CFG file of one simulated device by
        /// Window.Plug
        /// </summary>
        public const string Conventional = "#Vr01\r\n#St00\r\n#Id15\r\n#Nf02\r\n#F0003e8002\r\n#F1001f4000\r\n";
        public const string Addressable = "#Vr02\r\n#St00\r\n#Id14\r\n#Nf00\r\n";

        const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;

        // the project lives in static fields of StartForm: start each window with an empty one
        public static StartForm Open(params string[] devices)
        {
            // drops answers queued but never used, so a leftover answer cannot close a dialog of
            // this window
            Window.Unanswered();   // a closing question a test answered that never came
            Window.Plug(devices);
            // the project is a static field and would outlive the last window; a new DB here means
            // Load starts from an empty project
            typeof(StartForm).GetField("MainDB", Hidden).SetValue(null, new DB());
            return Window.Open("en");
        }

        public static DB Data()
        {
            return (DB)typeof(StartForm).GetField("MainDB", Hidden).GetValue(null);
        }

        public static DB.SounderConfig Conv()
        {
            return (DB.SounderConfig)typeof(StartForm).GetField("ConvConfig", Hidden).GetValue(null);
        }

        public static string ConvFolder()
        {
            object conv = typeof(StartForm).GetField("Conv", Hidden).GetValue(null);
            return (string)conv.GetType().GetField("ConvWorkplacePath").GetValue(conv);
        }

        // a 16-bit mono tone of the given rate and length
        public static string Wav(string name, int rate, double seconds)
        {
            // a random folder for each tone keeps two tones of the same name apart
            string path = Path.Combine(Path.GetTempPath(), "h" + Guid.NewGuid().ToString("N").Substring(0, 8), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // e.g. 8000 Hz for 2 s gives 16000 samples and 32000 data bytes
            int samples = (int)(rate * seconds);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // the RIFF size counts everything after its own field: 36 header bytes plus the
                // data, e.g. 36 + 32000
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
                // fmt body of 16 bytes: PCM, one channel, bytes per second rate × 2, two bytes a
                // sample, 16 bits
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(samples * 2);
                for (int i = 0; i < samples; i++)
                    w.Write((short)(8000 * Math.Sin(i * 2 * Math.PI * 440 / rate)));
            }
            return path;
        }

        // the next file or folder dialog gets this path and OK
        public static void AnswerDialog(string path)
        {
            // a Forms timer ticks on the UI thread while the dialog's modal loop runs, so the
            // answer reaches a dialog shown after this call
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // only the form that shows a dialog has a non-public owner field; every other
                    // open form is skipped
                    FieldInfo owner = open.GetType().GetField("owner", Hidden);
                    if (owner == null)
                        continue;
                    // stopping at the first dialog found makes each call answer exactly one dialog
                    timer.Stop();
                    object dialog = owner.GetValue(open);
                    if (dialog is FileDialog)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(dialog)).Text = path;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(dialog)).PerformClick();
                    }
                    else
                    {
                        typeof(FolderBrowserDialog).GetField("selectedPath", Hidden).SetValue(dialog, path);
                        // setting DialogResult on the modal form closes it with OK
                        open.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
        }

        // a click on a grid cell as the grid raises it (check boxes toggle, then CellContentClick)
        public static void Click(DataGridView grid, int column, int row)
        {
            // the cell is made current first, as a real click would select it before its content
            // event
            grid.CurrentCell = grid[column, row];
            Window.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(column, row));
        }

        public static void Import(StartForm form, int row, string wav)
        {
            AnswerDialog(wav);
            // column 2 is the cell whose click asks for a sound file; the dialog queued above
            // answers it
            Click(Window.Field<DataGridView>(form, "dataGridViewConv"), 2, row);
        }
    }
}
