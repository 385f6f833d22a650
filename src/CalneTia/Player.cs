/*
 * Records microphone audio to a wave file and plays wave files by sending Windows MCI command
 * strings through mciSendString. record opens a new recording under the alias recsound, and save
 * writes it to a file, closes it and runs the file through the codec's normalization. play opens a
 * file under the alias wav0, and getState briefly opens a file under ff to query one status value.
 * The playing and recording flags are static, so all Player instances share them. stopAll runs the
 * callbacks registered through AddStopFunc once and then clears them.
 */
namespace CalneTia
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Resources;
    using System.Collections;
    using System.Reflection;
    using System.IO;
    
    public class Player
    {
        /// <summary>
        /// Used only by save, to normalize the recorded file.
        /// </summary>
        private ADPCMCodec codec = new ADPCMCodec("PlayerAuxcodec");
        private ResourceManager m_ResourceManager = new ResourceManager("CalneTia.App", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Holds StopOrder entries added by AddStopFunc; stopAll runs and then clears them.
        /// </summary>
        ArrayList StopOrderArray = new ArrayList();
        /// <summary>
        /// Flag values for PlaySound's dwFlags: return at once, and the data argument holds the
        /// sound in memory.
        /// </summary>
        public  const uint SND_ASYNC = 0x0001;
        public  const uint SND_MEMORY = 0x0004;

        private class StopOrder
        {
           public StoppedFile Stopfunc;
           public string keycode;
           public StopOrder ( StoppedFile _StopOrder, string _keycode )
           {
              Stopfunc = _StopOrder;
              keycode = _keycode;
           }
        }

        [DllImport("winmm.dll", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true, EntryPoint="mciSendStringA")]
        public static extern int mciSendString(string lpstrCommand, StringBuilder sReturn, int uReturnLength, int hwndCallback);
        
        [DllImport("Winmm.dll", EntryPoint = "PlaySound")]
       public static extern bool PlaySound (
          byte[] data, IntPtr hMod, uint dwFlags );
        
 
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
       public static extern int GetShortPathName (
          [MarshalAs(UnmanagedType.LPTStr)] string path,
          [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
          int shortPathLength
          );
        /// <summary>
        /// Callback that stopAll invokes with the keycode it was registered with.
        /// </summary>
        public delegate void StoppedFile ( string KeyCode );
        
        /// <summary>
        /// Static, so calls on one instance change what IsPlaying and IsRecording report on every
        /// instance.
        /// </summary>
        private static bool isPlaying;
        private static bool isRecording;
        public bool isStopAll;
        /// <summary>
        /// Passed with a reply length of 0 wherever no reply is read.
        /// </summary>
        private StringBuilder ReturnData;
        
        public Player()
        {
            isPlaying = false;
            isRecording = false;
            isStopAll=false;
        }
        
        ~Player()
        {
            // "close all" releases every MCI device opened by the process, and the shared flags
            // are reset for all instances.
            mciSendString("close all", ReturnData, 0, 0);
            isPlaying = false;
            isRecording = false;
        }
        
        public string GetShortPath(string FilePath)
        {
            // Short 8.3 names contain no spaces, which would otherwise split the path inside an
            // MCI command string.
            StringBuilder shortPath = new StringBuilder(255);
            GetShortPathName(FilePath, shortPath, shortPath.Capacity);
            return shortPath.ToString();
        }
        
        public void record()
        {
            isPlaying = false;
            isRecording = true;
            // Closing everything first frees the recsound alias and ends any playback before
            // recording starts.
            mciSendString("close all", ReturnData, 0, 0);
            mciSendString("open new Type waveaudio Alias recsound", ReturnData, 0, 0);
            // 8000 samples per second at 16-bit mono gives 2 bytes per frame (alignment 2), so
            // 8000 × 2 = 16000 bytes per second.
            mciSendString("set recsound bitspersample 16 channels 1 alignment 2 samplespersec 8000 bytespersec 16000 format tag pcm wait", ReturnData, 0, 0);
            mciSendString("record recsound", ReturnData, 0, 0);
        }
        
        public void save(string FilePath)
        {
            // Creating the empty file first lets GetShortPathName resolve the path, since it only
            // works for paths that exist.
            FileStream Stream = new FileStream(FilePath, FileMode.Create);
            Stream.Close();
            isRecording = false;
            StringBuilder shortPath = new StringBuilder(255);
            GetShortPathName(FilePath, shortPath, shortPath.Capacity);
            // The MCI save and close run before the codec touches the file, so normalization works
            // on the finished recording.
            mciSendString("save recsound " + shortPath.ToString(), ReturnData, 0, 0);
            mciSendString("close recsound", ReturnData, 0, 0);
            short normal =codec.GetNormalization( FilePath );
            codec.NormalizeFile( FilePath, normal );
        }
        
        public void AddStopFunc(StoppedFile Stopfunc, string keycode)
        {
            StopOrderArray.Add( new StopOrder(Stopfunc, keycode) );
        }

        public void stopAll()
        {
            mciSendString("close all", ReturnData, 0, 0);
            // Callbacks run in the order they were registered. The list is then cleared, so each
            // one runs once per registration.
            for ( int i = 0; i < StopOrderArray.Count; i++)
            {
               StopOrder order  = (StopOrder) StopOrderArray[i];
               order.Stopfunc ( order.keycode ) ;
            } 
            StopOrderArray.Clear();
            isPlaying = false;
            isRecording = false;
            isStopAll=true;
        }
        
        public void stopPlay()
        {
            isPlaying = false;
            isRecording = false;
            // "stop all" halts playback and recording but leaves the devices open; closePlay is
            // the call that releases them.
            mciSendString("stop all", ReturnData, 0, 0);
        }
        
        public void closePlay()
        {
            isPlaying = false;
            isRecording = false;
            mciSendString("close all", ReturnData, 0, 0);
        }
        
        private bool FileExists(string File)
        {
            // Empty paths, paths that FileInfo rejects, and null (which throws inside the try) all
            // give false.
            if (File != "")
            {
                try
                {
                    System.IO.FileInfo InFile = new System.IO.FileInfo(File);
                    if (!InFile.Exists)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        
        public string getStatus()
        {
            StringBuilder stat = new StringBuilder(256);
            // Asks for the mode of the wav0 alias, such as "playing" or "stopped", which is
            // written into stat.
            mciSendString("status wav0 mode", stat, 255, 0);
            return System.Convert.ToString(stat);
        }
        
        public bool play(string FilePath)
        {
            // A path containing DEFAULT plays the embedded square.wav. The last seven characters
            // are removed and "square.wav" is appended, so C:\snd\DEFAULT becomes
            // C:\snd\square.wav, and the resource is written to that file first.
            if (FilePath.Contains("DEFAULT"))
            {
                Stream sound = Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneTia.Resources.square.wav");
                // Returns false, without touching the flags, when the resource is not embedded.
                if ( sound == null ) return false;
                byte[] data = new byte[sound.Length];
                sound.Read(data, 0, (int)sound.Length);
                FilePath = FilePath.Remove( FilePath.Length-"DEFAULT".Length );
                FilePath += "square.wav";
                FileStream outStream = new FileStream(FilePath, FileMode.Create);
                outStream.Write(data, 0, (int)sound.Length );
                outStream.Close();
                sound.Close();
            }
            // A missing file clears the flags and returns false without sending any MCI command.
            if (!FileExists(FilePath))
            {
                isStopAll = false;
                isPlaying = false;
                return false;
            }
            StringBuilder shortPath = new StringBuilder(255);
            GetShortPathName(FilePath, shortPath, shortPath.Capacity);
            mciSendString("open " + shortPath.ToString() + " alias wav0", ReturnData, 0, 0);
            // "play" without "wait" returns at once, so isPlaying stays true after playback ends
            // until a stop, close or record call clears it.
            mciSendString("play wav0", ReturnData, 0, 0);
            isStopAll=false;
            isPlaying = true;
            return true;
        }
        
        public string getState(string FilePath, string command)
        {
            StringBuilder stat = new StringBuilder(256);
            StringBuilder shortPath = new StringBuilder(255);
            GetShortPathName(FilePath, shortPath, shortPath.Capacity);
            mciSendString("open " + shortPath.ToString() + " alias ff", ReturnData, 0, 0);
            // command is appended to "status ff"; for example, "length" gives the file's length in
            // the current time format. The reply may use up to 225 characters of the 256-character
            // buffer.
            mciSendString("status ff " + command, stat, 225, 0);
            mciSendString("close ff", ReturnData, 0, 0);
            return System.Convert.ToString(stat);
        }
        
        public bool IsPlaying()
        {
            // Reports the shared flag that play sets and the stop, close and record calls clear,
            // not the device's actual state.
            if (isPlaying) return true;
            return false;
        }

        public bool IsRecording()
        {
            if (isRecording) return true;
            return false;
        }
        
    }
}
