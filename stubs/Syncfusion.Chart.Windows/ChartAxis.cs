// Stand-in for Syncfusion's Windows Forms chart, which can't be had here; written from the calls of
// src/Form1.cs and src/Form1.Designer.cs.
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartOrientation { Horizontal }
    public enum ChartAxisRangeType { Set }
    public enum ChartAxisTickLabelDrawingMode { BetweenLabels }
    public enum ChartValueType { Double }

    public class MinMaxInfo
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double Interval { get; set; }
    }

    public class ChartAxisLabel
    {
        public ChartAxisLabel(string text, Color color, Font font, double value, string customFormat, ChartValueType valueType)
        {
            Text = text;
            Color = color;
            Font = font;
            Value = value;
        }

        public string Text { get; }
        internal Color Color { get; }
        internal Font Font { get; }
        internal double Value { get; }
    }

    public class ChartAxis
    {
        public ChartOrientation Orientation { get; set; }
        public string Title { get; set; }
        public List<ChartAxisLabel> Labels { get; } = new List<ChartAxisLabel>();
        public MinMaxInfo Range { get; } = new MinMaxInfo();
        public MinMaxInfo VisibleRange { get; } = new MinMaxInfo();
        public ChartAxisRangeType RangeType { get; set; }
        public bool LabelRotate { get; set; }
        public int LabelRotateAngle { get; set; }
        /// <summary>
        /// Inversed is only stored: the drawing and value mapping in this stub never read it,
        /// unlike Syncfusion, which reverses the axis direction when it is set.
        /// </summary>
        public bool Inversed { get; set; }
        public ChartAxisTickLabelDrawingMode TickLabelsDrawingMode { get; set; }
    }
}
