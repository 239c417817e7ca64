// Stand-in for Syncfusion's Windows Forms chart, which can't be had here; written from the calls of
// src/Form1.cs and src/Form1.Designer.cs.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    public enum PatternStyle
    {
        Horizontal = HatchStyle.Horizontal,
        ForwardDiagonal = HatchStyle.ForwardDiagonal
    }

    public enum GradientStyle
    {
        BackwardDiagonal = LinearGradientMode.BackwardDiagonal
    }

    /// <summary>
    /// A fill: a solid colour, a pattern of ForeColor on BackColor, or a gradient from ForeColor
    /// to BackColor.
    /// </summary>
    public class BrushInfo
    {
        public BrushInfo(Color color)
        {
            ForeColor = color;
            BackColor = color;
        }

        public BrushInfo(PatternStyle pattern, Color foreColor, Color backColor)
        {
            Pattern = pattern;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public BrushInfo(GradientStyle gradient, Color foreColor, Color backColor)
        {
            Gradient = gradient;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public Color ForeColor { get; }
        public Color BackColor { get; }
        public PatternStyle? Pattern { get; }
        public GradientStyle? Gradient { get; }

        internal void Fill(Graphics g, RectangleF bounds)
        {
            // A gradient needs an area.
            if (bounds.Width < 1 || bounds.Height < 1)
                return;
            using (Brush brush = Pattern.HasValue ? new HatchBrush((HatchStyle)Pattern.Value, ForeColor, BackColor)
                : Gradient.HasValue ? new LinearGradientBrush(bounds, ForeColor, BackColor, (LinearGradientMode)Gradient.Value)
                : (Brush)new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, bounds);
            }
        }
    }
}
