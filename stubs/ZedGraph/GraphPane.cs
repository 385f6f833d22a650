// Stands in for ZedGraph's GraphPane and the parts of it ZEDGraph.cs sets:
// titles, axes with their scales, fills, border, chart and curve list.
// The pane draws its fills, titles, grid, scale labels and each curve as
// a line of its colour scaled to the axis ranges.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph
{
    /// <summary>
    /// This stub has only None, unlike ZedGraph, whose SymbolType also has shapes such as Circle,
    /// Square and Diamond.
    /// </summary>
    public enum SymbolType
    {
        None
    }

    /// <summary>
    /// Only Inside exists here, unlike ZedGraph's AlignP, which also has Center and Outside.
    /// </summary>
    public enum AlignP
    {
        Inside
    }

    /// <summary>
    /// Only the colour is kept in this stub, unlike ZedGraph's FontSpec, which also carries the
    /// font family, size and style; here the sizes are fixed in GraphPane.Draw.
    /// </summary>
    public class FontSpec
    {
        public Color FontColor = Color.Black;
    }

    public class Label
    {
        public string Text = "";
        public FontSpec FontSpec = new FontSpec();
    }

    /// <summary>
    /// Tics are not drawn in this stub, so IsOpposite changes nothing, unlike ZedGraph, which draws
    /// tic marks and uses this flag to repeat them on the opposite side of the chart.
    /// </summary>
    public class MinorTic
    {
        public bool IsOpposite = true;
    }

    public class MajorTic : MinorTic
    {
    }

    public class MajorGrid
    {
        public bool IsVisible;
        public bool IsZeroLine;
    }

    public class Border
    {
        public Color Color = Color.Black;
    }

    public class Fill
    {
        private Color color1;
        private Color color2;
        private float angle;

        public Fill(Color color)
            : this(color, color, 0f)
        {
        }

        public Fill(Color color1, Color color2, float angle)
        {
            this.color1 = color1;
            this.color2 = color2;
            this.angle = angle;
        }

        internal void Draw(Graphics g, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            using (Brush brush = new LinearGradientBrush(rect, color1, color2, angle))
                g.FillRectangle(brush, rect);
        }
    }

    public class Chart
    {
        public Fill Fill = new Fill(Color.White);
    }

    public class Scale
    {
        internal double min, max = 1;
        internal bool minAuto = true, maxAuto = true;

        public FontSpec FontSpec = new FontSpec();
        /// <summary>
        /// Align is stored but unused by this stub's drawing, unlike ZedGraph, which places the
        /// scale labels by it.
        /// </summary>
        public AlignP Align;

        public double Min
        {
            get { return min; }
            set { min = value; minAuto = false; }
        }

        public double Max
        {
            get { return max; }
            set { max = value; maxAuto = false; }
        }

        /* a round step giving about five divisions */
        internal double Step
        {
            get
            {
                double range = max - min;
                if (range <= 0)
                    return 1;
                double rough = range / 5;
                double mag = Math.Pow(10, Math.Floor(Math.Log10(rough)));
                double norm = rough / mag;
                return (norm < 1.5 ? 1 : norm < 3 ? 2 : norm < 7 ? 5 : 10) * mag;
            }
        }

        /* takes the range from the data, rounded to the step, where none was set */
        internal void Pick(double dataMin, double dataMax)
        {
            if (dataMin > dataMax)
            {
                dataMin = 0;
                dataMax = 1;
            }
            if (minAuto)
                min = dataMin;
            if (maxAuto)
                max = dataMax > min ? dataMax : min + 1;
            double step = Step;
            if (minAuto)
                min = Math.Floor(min / step) * step;
            if (maxAuto)
                max = Math.Ceiling(max / step) * step;
        }
    }

    public class Axis
    {
        public Label Title = new Label();
        public Scale Scale = new Scale();
        public MajorTic MajorTic = new MajorTic();
        public MinorTic MinorTic = new MinorTic();
        public MajorGrid MajorGrid = new MajorGrid();
        public bool IsVisible;

        internal Axis(bool visible, bool zeroLine)
        {
            IsVisible = visible;
            MajorGrid.IsZeroLine = zeroLine;
        }
    }

    public class CurveItem
    {
        internal string label;
        internal PointPairList points;
        internal Color color;
    }

    public class LineItem : CurveItem
    {
    }

    public class CurveList : List<CurveItem>
    {
    }

    public class ZoomState
    {
        private double xMin, xMax, yMin, yMax, y2Min, y2Max;

        internal ZoomState(GraphPane pane)
        {
            xMin = pane.XAxis.Scale.min; xMax = pane.XAxis.Scale.max;
            yMin = pane.YAxis.Scale.min; yMax = pane.YAxis.Scale.max;
            y2Min = pane.Y2Axis.Scale.min; y2Max = pane.Y2Axis.Scale.max;
        }

        internal void ApplyState(GraphPane pane)
        {
            pane.XAxis.Scale.min = xMin; pane.XAxis.Scale.max = xMax;
            pane.YAxis.Scale.min = yMin; pane.YAxis.Scale.max = yMax;
            pane.Y2Axis.Scale.min = y2Min; pane.Y2Axis.Scale.max = y2Max;
        }
    }

    public class GraphPane
    {
        public Label Title = new Label();
        public Axis XAxis = new Axis(true, false);
        public Axis YAxis = new Axis(true, true);
        public Axis Y2Axis = new Axis(false, true);
        public Fill Fill = new Fill(Color.White, Color.LightGray, 45f);
        public Border Border = new Border();
        public Chart Chart = new Chart();
        public CurveList CurveList = new CurveList();

        internal ZoomState fullState;

        /// <summary>
        /// The symbol type is ignored in this stub, unlike ZedGraph, which gives the new curve a
        /// symbol of that type.
        /// </summary>
        public LineItem AddCurve(string label, PointPairList points, Color color, SymbolType symbolType)
        {
            LineItem curve = new LineItem();
            curve.label = label;
            curve.points = points;
            curve.color = color;
            CurveList.Add(curve);
            return curve;
        }

        internal void AxisChange()
        {
            double xMin = double.MaxValue, xMax = double.MinValue;
            double yMin = double.MaxValue, yMax = double.MinValue;
            foreach (CurveItem curve in CurveList)
                foreach (PointPair p in curve.points)
                {
                    xMin = Math.Min(xMin, p.X); xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y); yMax = Math.Max(yMax, p.Y);
                }
            XAxis.Scale.Pick(xMin, xMax);
            YAxis.Scale.Pick(yMin, yMax);
            Y2Axis.Scale.Pick(yMin, yMax);
            fullState = new ZoomState(this);
        }

        /// <summary>
        /// No legend is drawn in this stub, unlike ZedGraph, which shows the curve labels in a
        /// legend by default.
        /// </summary>
        internal void Draw(Graphics g, Rectangle rect)
        {
            Fill.Draw(g, rect);
            using (Pen pen = new Pen(Border.Color))
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

            using (Font titleFont = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold))
            using (Font axisFont = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold))
            using (Font scaleFont = new Font(FontFamily.GenericSansSerif, 8f))
            {
                int titleHeight = (int)titleFont.GetHeight(g) + 8;
                int axisHeight = (int)axisFont.GetHeight(g) + 4;
                int scaleHeight = (int)scaleFont.GetHeight(g) + 4;
                int left = 60 + (string.IsNullOrEmpty(YAxis.Title.Text) ? 0 : axisHeight);
                int right = Y2Axis.IsVisible ? 60 : 25;
                Rectangle chart = Rectangle.FromLTRB(rect.Left + left, rect.Top + titleHeight,
                    rect.Right - right, rect.Bottom - scaleHeight - axisHeight - 6);
                if (chart.Width <= 0 || chart.Height <= 0)
                    return;

                StringFormat center = new StringFormat();
                center.Alignment = StringAlignment.Center;
                DrawText(g, Title, titleFont, new RectangleF(rect.Left, rect.Top + 4, rect.Width, titleHeight), center);
                DrawText(g, XAxis.Title, axisFont, new RectangleF(chart.Left, chart.Bottom + scaleHeight + 2, chart.Width, axisHeight), center);
                if (!string.IsNullOrEmpty(YAxis.Title.Text))
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(rect.Left + 2, chart.Bottom);
                    g.RotateTransform(-90f);
                    DrawText(g, YAxis.Title, axisFont, new RectangleF(0, 0, chart.Height, axisHeight), center);
                    g.Restore(state);
                }

                Chart.Fill.Draw(g, chart);

                Scale xs = XAxis.Scale, ys = YAxis.Scale;
                using (Pen gridPen = new Pen(Color.Gray))
                using (Brush xBrush = new SolidBrush(xs.FontSpec.FontColor))
                using (Brush yBrush = new SolidBrush(ys.FontSpec.FontColor))
                {
                    gridPen.DashStyle = DashStyle.Dot;
                    double step = xs.Step;
                    for (double v = Math.Ceiling(xs.min / step) * step; v <= xs.max; v += step)
                    {
                        float x = chart.Left + (float)((v - xs.min) / (xs.max - xs.min) * chart.Width);
                        if (XAxis.MajorGrid.IsVisible)
                            g.DrawLine(gridPen, x, chart.Top, x, chart.Bottom);
                        g.DrawString(v.ToString(), scaleFont, xBrush, x, chart.Bottom + 2, center);
                    }
                    StringFormat near = new StringFormat();
                    near.Alignment = StringAlignment.Far;
                    step = ys.Step;
                    for (double v = Math.Ceiling(ys.min / step) * step; v <= ys.max; v += step)
                    {
                        float y = chart.Bottom - (float)((v - ys.min) / (ys.max - ys.min) * chart.Height);
                        if (YAxis.MajorGrid.IsVisible)
                            g.DrawLine(gridPen, chart.Left, y, chart.Right, y);
                        g.DrawString(v.ToString(), scaleFont, yBrush, chart.Left - 2, y - scaleHeight / 2, near);
                    }
                    if (Y2Axis.IsVisible)
                    {
                        Scale y2s = Y2Axis.Scale;
                        step = y2s.Step;
                        using (Brush y2Brush = new SolidBrush(y2s.FontSpec.FontColor))
                            for (double v = Math.Ceiling(y2s.min / step) * step; v <= y2s.max; v += step)
                            {
                                float y = chart.Bottom - (float)((v - y2s.min) / (y2s.max - y2s.min) * chart.Height);
                                g.DrawString(v.ToString(), scaleFont, y2Brush, chart.Right + 2, y - scaleHeight / 2);
                            }
                    }
                    if (YAxis.MajorGrid.IsZeroLine && ys.min < 0 && ys.max > 0)
                    {
                        float y = chart.Bottom - (float)(-ys.min / (ys.max - ys.min) * chart.Height);
                        g.DrawLine(Pens.Black, chart.Left, y, chart.Right, y);
                    }
                }

                GraphicsState clip = g.Save();
                g.SetClip(chart);
                foreach (CurveItem curve in CurveList)
                    DrawCurve(g, curve, chart, xs, ys);
                g.Restore(clip);
                g.DrawRectangle(Pens.Black, chart);
            }
        }

        private static void DrawText(Graphics g, Label label, Font font, RectangleF rect, StringFormat format)
        {
            if (string.IsNullOrEmpty(label.Text))
                return;
            using (Brush brush = new SolidBrush(label.FontSpec.FontColor))
                g.DrawString(label.Text, font, brush, rect, format);
        }

        /* one point per pixel column and extreme, so that long sounds stay quick to draw */
        private static void DrawCurve(Graphics g, CurveItem curve, Rectangle chart, Scale xs, Scale ys)
        {
            List<PointF> line = new List<PointF>();
            int column = int.MinValue;
            float low = 0, high = 0;
            foreach (PointPair p in curve.points)
            {
                if (p.X < xs.min || p.X > xs.max)
                    continue;
                float x = chart.Left + (float)((p.X - xs.min) / (xs.max - xs.min) * chart.Width);
                float y = chart.Bottom - (float)((p.Y - ys.min) / (ys.max - ys.min) * chart.Height);
                if ((int)x != column)
                {
                    if (column != int.MinValue)
                    {
                        line.Add(new PointF(column, low));
                        line.Add(new PointF(column, high));
                    }
                    column = (int)x;
                    low = high = y;
                }
                low = Math.Min(low, y);
                high = Math.Max(high, y);
            }
            if (column != int.MinValue)
            {
                line.Add(new PointF(column, low));
                line.Add(new PointF(column, high));
            }
            if (line.Count < 2)
                return;
            using (Pen pen = new Pen(curve.color))
                g.DrawLines(pen, line.ToArray());
        }
    }
}
