// Stand-in for Syncfusion's Windows Forms chart, which can't be had here; written from the calls of
// src/Form1.cs and src/Form1.Designer.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartLegendItemType { Rectangle }

    public class LegendItem
    {
        public ChartLegendItemType Type { get; set; }
        public string Text { get; set; }
        public BrushInfo Interior { get; set; }
    }

    public class ChartLegendFilterItemsEventArgs : EventArgs
    {
        internal ChartLegendFilterItemsEventArgs(List<LegendItem> items)
        {
            Items = items;
        }

        public List<LegendItem> Items { get; }
    }

    public delegate void LegendFilterItemsEventHandler(object sender, ChartLegendFilterItemsEventArgs e);

    public class ChartLegend
    {
        public Point Location { get; set; }
        public string Name { get; set; }
        public int TabIndex { get; set; }

        public event LegendFilterItemsEventHandler FilterItems;

        /// <summary>One item per series, as the FilterItems handlers leave them.</summary>
        internal List<LegendItem> GetItems(IEnumerable<ChartSeries> series)
        {
            List<LegendItem> items = series.Select(s => new LegendItem { Text = s.Text, Interior = s.Style.Interior }).ToList();
            FilterItems?.Invoke(this, new ChartLegendFilterItemsEventArgs(items));
            return items;
        }
    }

    public class ChartToolBar
    {
        public Point Location { get; set; }
    }
}
