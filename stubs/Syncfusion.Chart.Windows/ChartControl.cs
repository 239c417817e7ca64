// Stand-in for Syncfusion's Windows Forms chart, which can't be had here; written from the calls of
// src/Form1.cs and src/Form1.Designer.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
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
    }
}
