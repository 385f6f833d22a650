/*
 * Declares StartForm's shared state: static instances of the database, player, USB interface,
 * program data and version details, created once when the type loads and shared by all form
 * instances. Also declares per-class settings holders for conventional and addressable sounders, a
 * record of form control states, fixed limits, and a logger interface whose only implementation
 * writes warnings and errors to the Windows event log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace CalneTia
{
    public partial class StartForm : Form
    {
        #region Variables

        /// <summary>
        /// Starts empty; the form is expected to fill or load it, and any code that touches it sees
        /// the same object.
        /// </summary>
        private static DB MainDB = new DB();
        private static Player MainPlayer = new Player();
        static USBComm usbMainInterface = new USBComm();
        static ProgramData programData = new ProgramData();
        static VersionsDetails VersionsDB = new VersionsDetails();
        static Conventional Conv = new Conventional();
        static Addressable Add = new Addressable();
        
        static readonly ILogger log = new EventLogger();

        /// <summary>
        /// Holds the update and edit flags of both tabs so they can be put back after being changed
        /// for a while.
        /// </summary>
        private class BackupFormState
        {
            public bool AddAllowUpdates = false;
            public bool ConvAllowUpdates = false;
            public bool buttonLoadAddEnabled = false;
            public bool buttonLoadConvEnabled = false;
            public bool dataGridViewAddReadOnly = false;
            public bool dataGridViewConvReadOnly = false;
        }

        public class Conventional
        {
            /// <summary>
            /// Conventional and Addressable hold the same kinds of settings; CheckedDevices starts
            /// at -1 before any device has been counted, and the file limits differ: 10 here
            /// against 6 for addressable.
            /// </summary>
            public int CheckedDevices = -1;
            public int MAXCONVFILES = 10;
            public bool AllowUpdates = false;
            public bool HasBeenClicked = false;
            public string ConvWorkplacePath;
            public System.Collections.ArrayList Threads;
            public Bitmap transparentImage;
        }
        public class Addressable
        {
            public int CheckedDevices = -1;
            public int MaxAddFiles = 6;
            public bool AllowUpdates = false;
            public bool HasBeenClicked = false;
            public string AddWorkplacePath;
            public System.Collections.ArrayList Threads;
            public Bitmap transparentImage;
        }

        /// <summary>
        /// Three byte fields in a fixed order, marked for binary serialization.
        /// </summary>
        [Serializable]
        public struct SystemREC
        {
            public byte Language;
            public byte nLanguages;
            public byte nullVal;
        }
        #endregion

        #region Constants
        private static class Constants
        {
            public const byte MaximumLanguages = 5;
            public const long MaximumMemorySizeValue = 4000000;
        }
        #endregion


        #region Loggers
        interface ILogger
        {
            void Debug(String text);
            void Warn(String text);
            void Error(String text);
            void Error(String text, Exception ex);
        }

        private class EventLogger : ILogger
        {
            /// <summary>
            /// Debug messages are discarded; only warnings and errors reach the event log.
            /// </summary>
            public void Debug(String text)
            {   // event logger do not support debbuging
            }

            public void Warn(String text)
            {
                // Entries are written under a fixed event source name, with the type set to
                // Warning here and Error below.
                EventLog.WriteEntry("MyQUANOMEXApp", text, EventLogEntryType.Warning);
            }

            public void Error(String text)
            {
                EventLog.WriteEntry("MyQUANOMEXApp", text, EventLogEntryType.Error);
            }

            /// <summary>
            /// Writes two separate entries, the message first and then the exception's stack trace
            /// without its message.
            /// </summary>
            public void Error(String text, Exception ex)
            {
                Error(text);
                Error(ex.StackTrace);
            }
        }
        #endregion
    }
}
