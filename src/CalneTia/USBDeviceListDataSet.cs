/*
 * Builds the data set in code with three tables: the device list and two message tables with
 * identical columns. Each table is exposed through a property. Rows are added by position through
 * DataRowCollection.Add, so each Add method's parameters follow its table's column order exactly.
 */
using System;
using System.Data;

namespace CalneTia
{
    /* typed DataSet behind the device grids, the Conventional grid and the Addressable grid */
    public class USBDeviceListDataSet : DataSet
    {
        private USB_DevicesDataTable tableUSB_Devices;
        private ConvDataGridTableDataTable tableConvDataGridTable;
        private AddDataGridTableDataTable tableAddDataGridTable;

        /// <summary>
        /// The tables are added in this order, so they are Tables[0], Tables[1] and Tables[2].
        /// </summary>
        public USBDeviceListDataSet()
        {
            DataSetName = "USBDeviceListDataSet";
            tableUSB_Devices = new USB_DevicesDataTable();
            Tables.Add(tableUSB_Devices);
            tableConvDataGridTable = new ConvDataGridTableDataTable();
            Tables.Add(tableConvDataGridTable);
            tableAddDataGridTable = new AddDataGridTableDataTable();
            Tables.Add(tableAddDataGridTable);
        }

        public USB_DevicesDataTable USB_Devices
        {
            get { return tableUSB_Devices; }
        }

        public ConvDataGridTableDataTable ConvDataGridTable
        {
            get { return tableConvDataGridTable; }
        }

        public AddDataGridTableDataTable AddDataGridTable
        {
            get { return tableAddDataGridTable; }
        }

        public class USB_DevicesDataTable : DataTable
        {
            public USB_DevicesDataTable()
                : base("USB_Devices")
            {
                // Changing, inserting or removing a column here shifts the positions
                // AddUSB_DevicesRow fills, so both must change together.
                Columns.Add("VID", typeof(string));
                Columns.Add("PID", typeof(string));
                Columns.Add("DevicePath", typeof(string));
                Columns.Add("DeviceID", typeof(string));
                // Check is the only boolean column. NFiles and TotalTime are kept as text, so a
                // view sorted by them orders them as strings, putting 10 before 9.
                Columns.Add("Check", typeof(bool));
                Columns.Add("DeviceType", typeof(string));
                Columns.Add("DeviceUID", typeof(string));
                Columns.Add("DeviceVersion", typeof(string));
                Columns.Add("NFiles", typeof(string));
                Columns.Add("TotalTime", typeof(string));
            }

            /// <summary>
            /// Number of rows in the table; DataTable itself has no Count.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }

            public DataRow AddUSB_DevicesRow(string VID, string PID, string DevicePath, string DeviceID, bool Check, string DeviceType, string DeviceUID, string DeviceVersion, string NFiles, string TotalTime)
            {
                // Values are placed by position and converted to the column types; more values
                // than columns throw.
                return Rows.Add(VID, PID, DevicePath, DeviceID, Check, DeviceType, DeviceUID, DeviceVersion, NFiles, TotalTime);
            }
        }

        public class ConvDataGridTableDataTable : DataTable
        {
            public ConvDataGridTableDataTable()
                : base("ConvDataGridTable")
            {
                Columns.Add("Type", typeof(string));
                Columns.Add("File", typeof(string));
                // Time and Total hold text; PlayTone and Encoded are the only boolean columns.
                Columns.Add("Time", typeof(string));
                Columns.Add("PlayTone", typeof(bool));
                Columns.Add("Encoded", typeof(bool));
                Columns.Add("Total", typeof(string));
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public DataRow AddConvDataGridTableRow(string Type, string File, string Time, bool PlayTone, bool Encoded, string Total)
            {
                // Returns the new row, already attached to the table.
                return Rows.Add(Type, File, Time, PlayTone, Encoded, Total);
            }
        }

        public class AddDataGridTableDataTable : DataTable
        {
            public AddDataGridTableDataTable()
                : base("AddDataGridTable")
            {
                // Same six columns in the same order as the Conventional table, so a row of one
                // has the layout of the other.
                Columns.Add("Type", typeof(string));
                Columns.Add("File", typeof(string));
                Columns.Add("Time", typeof(string));
                Columns.Add("PlayTone", typeof(bool));
                Columns.Add("Encoded", typeof(bool));
                Columns.Add("Total", typeof(string));
            }

            /// <summary>
            /// Fills by position like AddConvDataGridTableRow.
            /// </summary>
            public DataRow AddAddDataGridTableRow(string Type, string File, string Time, bool PlayTone, bool Encoded, string Total)
            {
                return Rows.Add(Type, File, Time, PlayTone, Encoded, Total);
            }
        }
    }
}
