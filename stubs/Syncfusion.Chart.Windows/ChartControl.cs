// Stand-in for Syncfusion's Windows Forms chart, which can't be had here; written from the calls of
// src/Form1.cs and src/Form1.Designer.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartColumnWidthMode { RelativeWidthMode }

    public class ChartRegion
    {
        internal ChartRegion(int pointIndex)
        {
            PointIndex = pointIndex;
        }

        /// <summary>The index of the clicked point, or -1 where no point was clicked.</summary>
        public int PointIndex { get; }
    }

    public class ChartRegionMouseEventArgs : EventArgs
    {
        internal ChartRegionMouseEventArgs(ChartRegion region)
        {
            Region = region;
        }

        public ChartRegion Region { get; }
    }

    public delegate void ChartRegionMouseEventHandler(object sender, ChartRegionMouseEventArgs e);

    /// <summary>The plot, and the one mapping between chart values and its pixels.</summary>
    public class ChartArea
    {
        private readonly ChartControl chart;

        internal ChartArea(ChartControl chart)
        {
            this.chart = chart;
        }

        /// <summary>The chart less room for the title, the axes' labels and titles, and the legend.</summary>
        internal Rectangle Bounds => Rectangle.FromLTRB(70, 40, chart.Width - 150, chart.Height - 90);

        // X runs from the X range's Min, Y up from the Y visible range's Min, each over its range
        // times its zoom factor.
        private double XMin => chart.PrimaryXAxis.Range.Min;
        private double YMin => chart.PrimaryYAxis.VisibleRange.Min;
        private double XSpan => (chart.PrimaryXAxis.Range.Max - XMin) * chart.ZoomFactorX;
        private double YSpan => (chart.PrimaryYAxis.Range.Max - chart.PrimaryYAxis.Range.Min) * chart.ZoomFactorY;

        internal PointF GetPointByValue(double x, double y)
        {
            Rectangle plot = Bounds;
            return new PointF((float)(plot.Left + (x - XMin) / XSpan * plot.Width),
                (float)(plot.Bottom - (y - YMin) / YSpan * plot.Height));
        }

        /// <summary>A column: 0.9 of a slot wide, from 0 to the point's value.</summary>
        internal RectangleF GetColumnBounds(ChartPoint point)
        {
            PointF end = GetPointByValue(point.X - 0.45, point.YValues[0]);
            PointF zero = GetPointByValue(point.X + 0.45, 0);
            return RectangleF.FromLTRB(end.X, Math.Min(end.Y, zero.Y), zero.X, Math.Max(end.Y, zero.Y));
        }

        public ChartPoint GetValueByPoint(Point point)
        {
            Rectangle plot = Bounds;
            return new ChartPoint(XMin + (double)(point.X - plot.Left) / plot.Width * XSpan,
                YMin + (double)(plot.Bottom - point.Y) / plot.Height * YSpan);
        }
    }

    public class ChartControl : Control
    {
        private double zoomFactorX = 1;
        private double zoomFactorY = 1;

        public ChartControl()
        {
            ChartArea = new ChartArea(this);
            BackColor = Color.White;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ChartLegend Legend { get; } = new ChartLegend();
        public ChartToolBar ToolBar { get; } = new ChartToolBar();
        public ChartAxis PrimaryXAxis { get; } = new ChartAxis();
        public ChartAxis PrimaryYAxis { get; } = new ChartAxis();
        public ChartModel Model { get; } = new ChartModel();
        public List<ChartSeries> Series => Model.Series;
        public ChartArea ChartArea { get; }
        public Keys ZoomIn { get; set; }
        public Keys ZoomOut { get; set; }
        public ChartColumnWidthMode ColumnWidthMode { get; set; }
        /// <summary>
        /// Columns are always 0.9 of a slot wide in this stub, and Spacing, ColumnWidthMode and the
        /// style's PointWidth are never read, whereas Syncfusion sizes columns from them.
        /// </summary>
        public float Spacing { get; set; }

        /// <summary>The part of the X range in view; a change redraws the chart.</summary>
        public double ZoomFactorX
        {
            get { return zoomFactorX; }
            set { zoomFactorX = value; Invalidate(); }
        }

        /// <summary>The part of the Y range in view; a change redraws the chart.</summary>
        public double ZoomFactorY
        {
            get { return zoomFactorY; }
            set { zoomFactorY = value; Invalidate(); }
        }

        public event EventHandler VisibleRangeChanged;
        public event ChartRegionMouseEventHandler ChartRegionClick;

        /// <summary>The ZoomIn key halves both zoom factors and the ZoomOut key doubles them.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != ZoomIn && e.KeyCode != ZoomOut)
                return;
            double factor = e.KeyCode == ZoomIn ? 0.5 : 2;
            ZoomFactorX *= factor;
            ZoomFactorY *= factor;
            VisibleRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        /// <summary>Raises ChartRegionClick with the index of the column clicked, or -1.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = -1;
            foreach (ChartSeries series in Series.Where(s => s.Type == ChartSeriesType.Column && ChartArea.Bounds.Contains(e.Location)))
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    if (ChartArea.GetColumnBounds(series.Points[i]).Contains(e.Location))
                        index = i;
                }
            }
            ChartRegionClick?.Invoke(this, new ChartRegionMouseEventArgs(new ChartRegion(index)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The plot's margins here are fixed pixel offsets, while Syncfusion lays out the plot
            // around the measured titles, labels and legend.
            Rectangle plot = ChartArea.Bounds;
            StringFormat centre = new StringFormat { Alignment = StringAlignment.Center };
            using (Font titleFont = new Font(Font.FontFamily, 12, FontStyle.Bold))
            {
                g.DrawString(Text, titleFont, Brushes.Black, Width / 2f, 10, centre);
            }
            g.DrawString(PrimaryXAxis.Title, Font, Brushes.Black, (plot.Left + plot.Right) / 2f, Height - 20, centre);
            g.TranslateTransform(10, (plot.Top + plot.Bottom) / 2f);
            g.RotateTransform(-90);
            g.DrawString(PrimaryYAxis.Title, Font, Brushes.Black, 0, 0, centre);
            g.ResetTransform();
            g.DrawRectangle(Pens.Gray, plot);

            double min = PrimaryYAxis.VisibleRange.Min, interval = PrimaryYAxis.Range.Interval;
            double max = ChartArea.GetValueByPoint(new Point(plot.Left, plot.Top)).YValues[0];
            StringFormat left = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            for (int i = 0; interval > 0 && min + i * interval <= max; i++)
            {
                float y = ChartArea.GetPointByValue(0, min + i * interval).Y;
                g.DrawLine(Pens.LightGray, plot.Left, y, plot.Right, y);
                g.DrawString((min + i * interval).ToString(), Font, Brushes.Black, plot.Left - 4, y, left);
            }

            StringFormat below = PrimaryXAxis.LabelRotate ? new StringFormat { LineAlignment = StringAlignment.Center } : centre;
            foreach (ChartAxisLabel label in PrimaryXAxis.Labels)
            {
                float x = ChartArea.GetPointByValue(label.Value, 0).X;
                if (x < plot.Left || x > plot.Right)
                    continue;
                g.TranslateTransform(x, plot.Bottom + 4);
                if (PrimaryXAxis.LabelRotate)
                    g.RotateTransform(PrimaryXAxis.LabelRotateAngle);
                using (Brush brush = new SolidBrush(label.Color))
                {
                    g.DrawString(label.Text, label.Font, brush, 0, 0, below);
                }
                g.ResetTransform();
            }

            g.SetClip(plot);
            foreach (ChartSeries series in Series)
            {
                if (series.Type == ChartSeriesType.Column)
                {
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        RectangleF column = ChartArea.GetColumnBounds(series.Points[i]);
                        (series.Styles[i].Interior ?? series.Style.Interior).Fill(g, column);
                        if (series.Style.DisplayText)
                            g.DrawString(series.Styles[i].Text, Font, Brushes.Black, column.X + column.Width / 2, column.Top - 14, centre);
                    }
                }
                else if (series.Points.Count > 1)
                {
                    PointF[] points = Enumerable.Range(0, series.Points.Count)
                        .Select(i => ChartArea.GetPointByValue(series.Points[i].X, series.Points[i].YValues[0])).ToArray();
                    // A line series is drawn as a bare 2-pixel polyline in the interior's
                    // BackColor, and no symbol from Style.Symbol is drawn, unlike Syncfusion,
                    // which draws that symbol at each point.
                    using (Pen pen = new Pen(series.Style.Interior.BackColor, 2))
                    {
                        g.DrawLines(pen, points);
                    }
                }
            }
            g.ResetClip();

            int top = plot.Top;
            foreach (LegendItem item in Legend.GetItems(Series))
            {
                Rectangle swatch = new Rectangle(plot.Right + 16, top, 16, 12);
                item.Interior.Fill(g, swatch);
                g.DrawRectangle(Pens.Gray, swatch);
                g.DrawString(item.Text, Font, Brushes.Black, swatch.Right + 6, top - 1);
                top += 20;
            }
        }
    }
}
