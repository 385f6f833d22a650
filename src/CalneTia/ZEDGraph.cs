/*
 * Draws the samples of a 16-bit PCM wave file on a ZedGraph control. The constructor stores the
 * control and its size and configures the pane once. Paint then reads the data-chunk size from the
 * file header and plots every sample as one point, in red or blue. Each call replaces whatever
 * curve was shown, and a red plot also records the highest and lowest sample.
 */
using System.Drawing;
using System.IO;
using System.Resources;
using ZedGraph;

namespace CalneTia
{
    internal class ZEDGraph
    {
        public enum graphType
        {
            RED = 0,
            BLUE = 1
        }

        /// <summary>
        /// Set only by red plots; both start at 0, so maxValue is never below 0 and minValue never
        /// above 0.
        /// </summary>
        public short maxValue;
        public short minValue;

        private PointPairList listRED;
        private PointPairList listBLUE;
        private ZedGraphControl zg1;
        private GraphPane myPane;
        private int GraphWidth;
        private int GraphHeight;
        private bool dualgraph;

        private ResourceManager m_ResourceManager = new ResourceManager("CalneTia.App", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// The control's pane is configured here at once, so the object is ready to Paint after
        /// construction.
        /// </summary>
        public ZEDGraph(ZedGraphControl parent, int Width, int Height, bool dual)
        {
            zg1 = parent;
            GraphHeight = Height;
            GraphWidth = Width;
            myPane = zg1.GraphPane;
            listRED = new PointPairList();
            listBLUE = new PointPairList();
            dualgraph = dual;
            InitZedGraph();
        }

        /// <summary>
        /// Undoes any zooming the user did and returns to the full axis range.
        /// </summary>
        public void Zero()
        {
            zg1.ZoomOutAll(myPane);
        }

        /* draws the samples of a 16 bit wave file */
        public void Paint(string outputFilePath, graphType type)
        {
            byte[] buffer = new byte[5];

            if (string.IsNullOrEmpty(outputFilePath))
                return;

            FileInfo info = new FileInfo(outputFilePath);
            if (!info.Exists)
                return;

            FileStream stream = new FileStream(outputFilePath, FileMode.Open, FileAccess.Read);

            // skip the header up to the size of the data chunk
            for (int skipped = 0; skipped < 40; skipped++)
                stream.Read(buffer, 0, 1);

            // Bytes 40 to 43 are the data size in little-endian order; e.g. 10 00 00 00 gives 16
            // bytes, which is 8 samples.
            stream.Read(buffer, 0, 4);
            ulong dataSize = (ulong)buffer[0]
                           | ((ulong)buffer[1] << 8)
                           | ((ulong)buffer[2] << 16)
                           | ((ulong)buffer[3] << 24);

            // Sample positions restart at 0 for each call, so the X axis counts samples from the
            // file start.
            long sampleIndex = 0;
            int bytesRead;
            short sample;

            switch (type)
            {
                case graphType.RED:
                    listRED.Clear();
                    bytesRead = stream.Read(buffer, 0, 2);
                    maxValue = 0;
                    minValue = 0;
                    // Samples are little-endian signed 16-bit: FF 7F is 32767 and 00 80 is -32768.
                    sample = (short)(buffer[1] << 8 | buffer[0]);
                    // Reading stops when the data size is used up or the stream ends, whichever
                    // comes first.
                    while (bytesRead == 2 && dataSize > 0)
                    {
                        dataSize -= 2;
                        sample = (short)(buffer[1] << 8 | buffer[0]);
                        listRED.Add(sampleIndex++, sample);
                        if (sample > maxValue)
                            maxValue = sample;
                        if (sample < minValue)
                            minValue = sample;
                        bytesRead = stream.Read(buffer, 0, 2);
                    }
                    // Clearing the curve list first means a red plot hides any blue one and the
                    // reverse, even in dual mode.
                    myPane.CurveList.Clear();
                    myPane.AddCurve("", listRED, Color.Red, SymbolType.None);
                    break;

                case graphType.BLUE:
                    // The blue path plots the same way as red but leaves maxValue and minValue
                    // unchanged.
                    listBLUE.Clear();
                    bytesRead = stream.Read(buffer, 0, 2);
                    sample = (short)(buffer[1] << 8 | buffer[0]);
                    while (bytesRead == 2 && dataSize > 0)
                    {
                        dataSize -= 2;
                        sample = (short)(buffer[1] << 8 | buffer[0]);
                        listBLUE.Add(sampleIndex++, sample);
                        bytesRead = stream.Read(buffer, 0, 2);
                    }
                    myPane.CurveList.Clear();
                    myPane.AddCurve("", listBLUE, Color.Blue, SymbolType.None);
                    break;
            }

            stream.Close();
            stream.Dispose();

            // AxisChange recalculates the scales for the new points before the control is redrawn.
            zg1.AxisChange();
            zg1.Invalidate();
            zg1.Refresh();
        }

        public void InitZedGraph()
        {
            // Titles come from the CalneTia.App resources, so the graph follows the application's
            // localized strings.
            myPane.Title.Text = m_ResourceManager.GetString("GRAPH_CurrentAudio");
            myPane.XAxis.Title.Text = m_ResourceManager.GetString("GRAPH_Samples");
            myPane.YAxis.Title.Text = "";
            if (dualgraph)
                myPane.Y2Axis.Title.Text = "";

            myPane.Fill = new Fill(Color.White);
            myPane.Border.Color = Color.White;
            myPane.XAxis.MajorGrid.IsVisible = true;

            myPane.YAxis.Scale.FontSpec.FontColor = Color.Red;
            myPane.YAxis.Title.FontSpec.FontColor = Color.Red;
            myPane.YAxis.MajorTic.IsOpposite = false;
            myPane.YAxis.MinorTic.IsOpposite = false;
            myPane.YAxis.MajorGrid.IsZeroLine = false;
            myPane.YAxis.Scale.Align = AlignP.Inside;
            // The Y range is fixed to the full 16-bit sample range, so quiet audio looks small
            // rather than filling the height.
            myPane.YAxis.Scale.Min = -32768;
            myPane.YAxis.Scale.Max = 32767;

            // The second Y axis is shown only in dual mode, in blue to match blue curves.
            if (dualgraph)
            {
                myPane.Y2Axis.IsVisible = true;
                myPane.Y2Axis.Scale.FontSpec.FontColor = Color.Blue;
                myPane.Y2Axis.Title.FontSpec.FontColor = Color.Blue;
                myPane.Y2Axis.MajorTic.IsOpposite = false;
                myPane.Y2Axis.MinorTic.IsOpposite = false;
                myPane.Y2Axis.MajorGrid.IsVisible = true;
                myPane.Y2Axis.Scale.Align = AlignP.Inside;
            }

            myPane.Chart.Fill = new Fill(Color.White, Color.LightGray, 45f);

            zg1.IsAutoScrollRange = false;
            if (dualgraph)
                zg1.IsScrollY2 = false;

            // Calling InitZedGraph again adds one more subscription to the zoom event.
            zg1.ZoomEvent += new ZedGraphControl.ZoomEventHandler(MyZoomEvent);

            SetSize();
            zg1.AxisChange();
            zg1.Invalidate();
        }

        private void SetSize()
        {
            zg1.Location = new Point(10, 10);
            // The control is set 10 pixels in from its parent's corner and shrunk by 10 in each
            // dimension.
            zg1.Size = new Size(GraphWidth - 10, GraphHeight - 10);
        }

        private void MyZoomEvent(ZedGraphControl control, ZoomState oldState, ZoomState newState)
        {
        }
    }
}
