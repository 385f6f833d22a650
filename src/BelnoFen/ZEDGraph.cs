/*
 * Wraps a ZedGraphControl that plots a file of signed 16-bit samples. The constructor stores the
 * control and the wanted size, then InitZedGraph takes the titles from resource strings, fixes the
 * left Y axis to the signed 16-bit range and, in dual mode, shows and styles a blue right axis.
 * Paint reads the file and replaces all curves with a single red or blue one, while Zero undoes
 * any zoom.
 */
using System;
using System.Drawing;
using ZedGraph;
using System.Resources;
using System.Reflection;

namespace BelnoFen
{
    class ZEDGraph
    {
        /// <summary>
        /// Largest and smallest sample of the last RED paint; both start at 0, so a file of only
        /// positive samples still leaves minValue at 0. A BLUE paint leaves both untouched.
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
        public enum graphType
        {
            RED,
            BLUE
        }

        /// <summary>
        /// Restores the full, unzoomed view of the pane.
        /// </summary>
        public void Zero()
        {
            zg1.ZoomOutAll(myPane);
        }
        /// <summary>
        /// Reads strings from the BelnoFen.App resources of this assembly; a missing key makes
        /// GetString return null.
        /// </summary>
        ResourceManager m_ResourceManager = new ResourceManager("BelnoFen.App", Assembly.GetExecutingAssembly());
        public ZEDGraph(ZedGraphControl parent, int Width, int Height, bool dual)
        {
            zg1 = parent ;
            GraphHeight = Height;
            GraphWidth = Width;
            myPane = zg1.GraphPane;
            listRED = new PointPairList();
            listBLUE = new PointPairList();
            dualgraph = dual;
            InitZedGraph();
        }

        /// <summary>
        /// Does nothing for a null or empty path or a missing file. Skips the first 40 bytes, reads
        /// a little-endian 32-bit byte count, then plots each following little-endian 16-bit sample
        /// against its index, stopping at that count or at the end of the file.
        /// </summary>
        public void Paint(string outputFilePath, graphType type)
        {
            int count, i;
            long x = 0;
            byte[] Buff = new byte[5] ;

            x = 0;

            if (outputFilePath == null || outputFilePath.Length == 0)
                return;

            System.IO.FileInfo Fi = new System.IO.FileInfo(outputFilePath);

            if ( !Fi.Exists ) 
                return ;

            System.IO.FileStream fs = new System.IO.FileStream(outputFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            
            for (int i1 = 0; i1 < 40; i1++)
                fs.Read(Buff, 0, 1);
            
            fs.Read(Buff, 0, 4);
            
            // Example: the bytes 10 00 00 00 give 16, so at most eight samples are plotted.
            UInt64 nbData = (UInt32)(Buff[0] | (Buff[1]<<8 & 0xFF00) | (Buff[2] << 16 & 0xFF0000) | (Buff[3] << 24 & 0xFF000000));
            
            switch (type)
            {
                case graphType.RED:
                    listRED.Clear();
                    count = fs.Read(Buff, 0, 2);
                    i = 0;
                    maxValue = 0;
                    minValue = 0;
                    i = Buff[1] << 8 | Buff[0];
                    while (count == 2 && nbData > 0)
                    {
                        nbData -= 2;
                        count = 0;
                        // The short cast makes the values signed: bytes 34 12 give 4660, and FF FF
                        // give -1.
                        i = (short)(Buff[1] << 8 | Buff[0]);
                        listRED.Add(x++, i);

                        if (i > maxValue) maxValue = (short)i;
                        if (i < minValue) minValue = (short)i;
                        
                        count = fs.Read(Buff, 0, 2);
                        
                    }

                    // Clearing first means each Paint shows only one curve, even in dual mode.
                    myPane.CurveList.Clear();
                    myPane.AddCurve("", listRED, Color.Red , SymbolType.None);
                    break;

                case graphType.BLUE:
                    listBLUE.Clear();
                    count = fs.Read(Buff, 0, 2);
                    i = 0;
                    i = Buff[1] << 8 | Buff[0];
                    x = 0;
                    while (count == 2 && nbData > 0)
                    {
                        nbData -= 2;
                        count -= 2;
                        i = (short)(Buff[1] << 8 | Buff[0]);
                        listBLUE.Add(x++, i);
                        count = fs.Read(Buff, 0, 2);
                        
                    }

                    myPane.CurveList.Clear();
                    myPane.AddCurve("", listBLUE, Color.Blue, SymbolType.None);
                    
                    break;
            }
            fs.Close();
            fs.Dispose();
            fs = null;
            // AxisChange recomputes the scales for the new points, and Refresh redraws at once
            // rather than waiting for a paint message.
            zg1.AxisChange();
            zg1.Invalidate();
            zg1.Refresh();
        }
        public void InitZedGraph()
        {
            // Set the Titles
            myPane.Title.Text = m_ResourceManager.GetString("GRAPH_CurrentAudio");
            myPane.XAxis.Title.Text = m_ResourceManager.GetString("GRAPH_Samples");
            myPane.YAxis.Title.Text = "";
            if (dualgraph) myPane.Y2Axis.Title.Text = "";
            myPane.Fill = new Fill(Color.White);
            myPane.Border.Color = Color.White;

            myPane.XAxis.MajorGrid.IsVisible = true;

            myPane.YAxis.Scale.FontSpec.FontColor = Color.Red;
            myPane.YAxis.Title.FontSpec.FontColor = Color.Red;
            
            myPane.YAxis.MajorTic.IsOpposite = false;
            myPane.YAxis.MinorTic.IsOpposite = false;
            myPane.YAxis.MajorGrid.IsZeroLine = false ;
            myPane.YAxis.Scale.Align = AlignP.Inside ;
            // Fixed to the 16-bit sample range, so full-scale samples reach the top and bottom of
            // the chart instead of being autoscaled.
            myPane.YAxis.Scale.Min = -32768;
            myPane.YAxis.Scale.Max = 32767;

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
            // Fill the axis background with a gradient
            myPane.Chart.Fill = new Fill(Color.White, Color.LightGray, 45.0f);

            // Disable Auto Scroll Range
            zg1.IsAutoScrollRange = false;
            
            // Disable the Y2 axis scrolling
            if (dualgraph) zg1.IsScrollY2 = false;

            // Each run of this method adds another subscription, so calling InitZedGraph again
            // registers the handler twice.
            zg1.ZoomEvent += new ZedGraphControl.ZoomEventHandler(this.MyZoomEvent);

            SetSize();

            // Calculate the Axis Scale Ranges
            zg1.AxisChange();
            zg1.Invalidate();
        }
        private void SetSize()
        {
            zg1.Location = new Point(10, 10);
            // Leave a small margin around the outside of the control
            zg1.Size = new Size(GraphWidth - 10, GraphHeight - 10);
            
        }
        private void MyZoomEvent(ZedGraphControl control, ZoomState oldState,
                ZoomState newState)
        {
        }
    }
}
