/*
 * Checks how plugged sounders are read from their configuration records. The tests cover the
 * device list in the main window and how the timer refreshes it as simulated device folders appear
 * and disappear. They also cover how records, including ones that end early, are parsed into
 * DB.USBDevice fields.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CalneTia.Tests
{
    public class DeviceListTests
    {
        /// <summary>
        /// Reads the first seven cells of a row as strings; Convert.ToString turns a null cell into
        /// an empty string.
        /// </summary>
        private static string[] Row(DataGridView grid, int row)
        {
            string[] cells = new string[7];
            for (int i = 0; i < 7; i++)
                cells[i] = Convert.ToString(grid[i, row].Value);
            return cells;
        }

        [Fact]
        public void PluggedDevicesAreListedAndFollowedByTheTimer()
        {
            string folder = Window.Plug(Project.Conventional);
            // The form is opened directly rather than through Project.Open, with only the
            // conventional record plugged by Window.Plug.
            using (StartForm form = Window.Open("en"))
            {
                DataGridView plugged = Window.Field<DataGridView>(form, "dataGridViewPlugged");
                Assert.Equal(new[] { "0", "Conventional sounder", "2", "00:04", "01", Path.Combine(folder, "dev0"), "True" }, Row(plugged, 0));
                // The timer handler is called by hand so that each change to the device folders is
                // picked up at a known point. After this call the Conventional tab lists the one
                // sounder and the Addressable tab none.
                Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal(1, Window.Field<DataGridView>(form, "USBDataGridView_Conv").Rows.Count);
                Assert.Equal(0, Window.Field<DataGridView>(form, "USBDataGridView_Add").Rows.Count);

                // plug an addressable sounder: the next tick lists it, and the Addressable tab's list follows
                Directory.CreateDirectory(Path.Combine(folder, "dev1"));
                // A new dev folder holding a CFG record counts as a newly plugged device at the
                // next tick.
                File.WriteAllText(Path.Combine(folder, "dev1", "CFG"), Project.Addressable);
                Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal(2, plugged.Rows.Count);
                Assert.Equal("Addressable sounder", plugged[1, 1].Value);
                Assert.Equal(1, Window.Field<DataGridView>(form, "USBDataGridView_Add").Rows.Count);

                // unplug the conventional one
                Directory.Delete(Path.Combine(folder, "dev0"), true);
                // Deleting the folder unplugs the device, and the remaining row now shows dev1's
                // path in column 5.
                Window.Call(form, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal(1, plugged.Rows.Count);
                Assert.Equal(Path.Combine(folder, "dev1"), plugged[5, 0].Value);
                Assert.Equal(0, Window.Field<DataGridView>(form, "USBDataGridView_Conv").Rows.Count);
                form.Close();
            }
        }

        private static DB.USBDevice Parse(string record)
        {
            byte[] buffer = new byte[1024];
            Encoding.ASCII.GetBytes(record).CopyTo(buffer, 0);
            // The record is copied into a zeroed 1024-byte buffer and parsed with the buffer's
            // full length.
            return new DB.USBDevice(true, "path", "04D8", "003F", "0", ref buffer, buffer.Length, 0, new ProgramData());
        }

        [Fact]
        public void RecordGivesClassFilesAndTime()
        {
            // odd UID: conventional; encoded files (flag 2) play four times their size; empty files are not counted
            DB.USBDevice conventional = Parse("#Vr01\r\n#St23\r\n#Id15\r\n#Nf03\r\n#F0003e8002\r\n#F1001f4000\r\n#F2000000000\r\n");
            // #St23 splits into silence 2 and tone 3. #Nf03 names three files, but the zero-length
            // third is left out of the count.
            Assert.Equal(new[] { "01", "2", "3", "15", "Conventional", "2", "72000" },
                new[] { conventional.DeviceVersion, conventional.DeviceSilence, conventional.DeviceTone, conventional.DeviceUID, conventional.DeviceClass, conventional.DeviceNFiles, conventional.DeviceTotalAudio });

            DB.USBDevice addressable = Parse("#Vr02\r\n#St00\r\n#Id14\r\n#Nf00\r\n");
            Assert.Equal(new[] { "Addressable", "0", "0" }, new[] { addressable.DeviceClass, addressable.DeviceNFiles, addressable.DeviceTotalAudio });
        }

        [Fact]
        public void RecordCutShortKeepsWhatWasRead()
        {
            DB.USBDevice noRecord = Parse("");
            Assert.Equal(new[] { "", "" }, new[] { noRecord.DeviceVersion, noRecord.DeviceClass });

            // the file list ends before the count says
            DB.USBDevice cut = Parse("#Vr01\r\n#St00\r\n#Id15\r\n#Nf02\r\n#F0003e8000\r\n");
            // With only one of the two promised file lines, the class and count are kept but the
            // total audio stays empty.
            Assert.Equal(new[] { "Conventional", "2", "" }, new[] { cut.DeviceClass, cut.DeviceNFiles, cut.DeviceTotalAudio });
        }
    }
}
