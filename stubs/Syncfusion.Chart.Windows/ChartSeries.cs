// Stand-in for Syncfusion's Windows Forms chart, which can't be had here; written from the calls of
// src/Form1.cs and src/Form1.Designer.cs.
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartSeriesType { Column, Line }
    public enum ChartSymbolShape { Star }
    public enum ChartTextOrientation { VerticalFarLeftFacingRight }

    public class ChartPoint
    {
        internal ChartPoint(double x, double y)
        {
            X = x;
            YValues = new[] { y };
        }

        public double X { get; }
        public double[] YValues { get; }
    }

    public class ChartPointIndexer
    {
        private readonly List<ChartPoint> points = new List<ChartPoint>();

        public int Count => points.Count;
        public ChartPoint this[int index] => points[index];

        public void Add(double x, double y)
        {
            points.Add(new ChartPoint(x, y));
        }
    }

    public class ChartSymbolInfo
    {
        public ChartSymbolShape Shape { get; set; }
    }

    public class ChartStyleInfo
    {
        public BrushInfo Interior { get; set; }
        public string Text { get; set; }
        public bool DisplayText { get; set; }
        public ChartTextOrientation TextOrientation { get; set; }
        public float PointWidth { get; set; }
        public ChartSymbolInfo Symbol { get; } = new ChartSymbolInfo();
    }

    /// <summary>The styles of a series' points, made on first use of an index.</summary>
    public class ChartStyleInfoIndexer
    {
        private readonly Dictionary<int, ChartStyleInfo> styles = new Dictionary<int, ChartStyleInfo>();

        public ChartStyleInfo this[int index]
        {
            get
            {
                ChartStyleInfo style;
                if (!styles.TryGetValue(index, out style))
                {
                    style = new ChartStyleInfo();
                    styles[index] = style;
                }
                return style;
            }
        }
    }

    public class ChartSeries
    {
        internal ChartSeries(string name)
        {
            Name = name;
            // Every new series starts RoyalBlue in this stub, unlike Syncfusion, where the default
            // interior comes from the chart's palette by series position.
            Style.Interior = new BrushInfo(Color.RoyalBlue);
        }

        public string Name { get; }
        public string Text { get; set; }
        public ChartSeriesType Type { get; set; }
        public ChartPointIndexer Points { get; } = new ChartPointIndexer();
        public ChartStyleInfoIndexer Styles { get; } = new ChartStyleInfoIndexer();
        public ChartStyleInfo Style { get; } = new ChartStyleInfo();
    }

    public class ChartModel
    {
        public List<ChartSeries> Series { get; } = new List<ChartSeries>();

        /// <summary>A new series, not yet in Series.</summary>
        public ChartSeries NewSeries(string name)
        {
            return new ChartSeries(name);
        }
    }
}
