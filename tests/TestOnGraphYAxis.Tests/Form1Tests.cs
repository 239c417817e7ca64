/*
 * Tests that drive Form1 end to end. xUnit builds each test its own Form1. Open writes an employee
 * table to dsFinalGraph.xml in a temporary working directory and then clicks the Open button, so
 * each click sees that call's employees. The tests then check the chart's series, column colours,
 * axis ranges, legend, zoom keys and mouse handling. Input reaches the chart through Control's
 * protected handlers by reflection. MouseAt turns chart values into pixels with the chart's own
 * inverse mapping, so the tests follow whatever layout the chart uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using Xunit;

// The tests share the working directory and Windows Forms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestOnGraphYAxis.Tests
{
    public class Form1Tests : IDisposable
    {
        private readonly Form1 form = new Form1();

        public Form1Tests()
        {
            // CreateDirectory does nothing if the folder already exists, so every test and every
            // run reuses one folder, and each Open overwrites the file there.
            string folder = Path.Combine(Path.GetTempPath(), "TestOnGraphYAxis.Tests");
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// With searchAll true, Find also looks through nested controls; [0] throws if no control
        /// is named EmpEffGraph.
        /// </summary>
        private ChartControl Chart => (ChartControl)form.Controls.Find("EmpEffGraph", true)[0];

        private static double[] YValues(ChartSeries series)
        {
            // Reads the first Y value of each point in point order, which is the order the
            // employees were written.
            return Enumerable.Range(0, series.Points.Count).Select(i => series.Points[i].YValues[0]).ToArray();
        }

        /// <summary>
        /// Writes the employees, each "EmployeeNo OnStdEff OnStdSAM OnStdTime OffStdExists", to
        /// dsFinalGraph.xml in the working directory and clicks Open.
        /// </summary>
        private void Open(params string[] employees)
        {
            StringBuilder xml = new StringBuilder("<dsFinalGraph>");
            foreach (string employee in employees)
            {
                // SAM repeats field {2} and ClkTime repeats field {3}. Because Split uses single
                // spaces, an employee string with fewer than five fields makes AppendFormat throw
                // FormatException.
                xml.AppendFormat("<Table><EmployeeNo>{0}</EmployeeNo><OnStdEff>{1}</OnStdEff><OnStdSAM>{2}</OnStdSAM>"
                    + "<OnStdTime>{3}</OnStdTime><SAM>{2}</SAM><ClkTime>{3}</ClkTime><OffStdExists>{4}</OffStdExists></Table>",
                    employee.Split(' '));
            }
            File.WriteAllText("dsFinalGraph.xml", xml + "</dsFinalGraph>");
            // Button.PerformClick clicks only when the button can be selected, which needs a
            // visible form, so Show must come first.
            form.Show();
            ((Button)form.Controls.Find("button1", true)[0]).PerformClick();
        }

        /// <summary>Hands the event to the chart as Windows Forms does.</summary>
        private void Send(string method, EventArgs e)
        {
            // GetMethod finds Control's protected virtual handler, and Invoke dispatches it
            // virtually, so ChartControl's override runs as if Windows Forms had raised the event.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Chart, new object[] { e });
        }

        /// <summary>The chart's pixel at the chart values, found through its own GetValueByPoint.</summary>
        private MouseEventArgs MouseAt(double x, double y)
        {
            // Pixels are scanned left to right for the first whose X value reaches x, and top to
            // bottom for the first whose Y value has fallen to y, because Y values shrink as
            // pixels go down. First throws InvalidOperationException when no pixel qualifies, such
            // as a value outside the visible range.
            int pixelX = Enumerable.Range(0, Chart.Width).First(i => Chart.ChartArea.GetValueByPoint(new Point(i, 0)).X >= x);
            int pixelY = Enumerable.Range(0, Chart.Height).First(i => Chart.ChartArea.GetValueByPoint(new Point(0, i)).YValues[0] <= y);
            return new MouseEventArgs(MouseButtons.Left, 1, pixelX, pixelY, 0);
        }

        [Fact]
        public void StartShowsTheOpenButtonAndHidesTheChart()
        {
            // Asked for before the window exists: without a window manager, as under Xvfb, X
            // leaves the window as it is.
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            form.Show();

            Assert.Equal("Open", form.Controls.Find("button1", true)[0].Text);
            Assert.False(Chart.Visible);
        }

        [Fact]
        public void OpenDrawsAColumnPerEmployeeAndTheAverageLine()
        {
            Open("1001 87.456 40 50 0", "1002 12 60 100 1");

            Assert.True(Chart.Visible);
            Assert.Equal(new[] { ChartSeriesType.Column, ChartSeriesType.Line }, Chart.Series.Select(s => s.Type).ToArray());
            // The test expects 87.456 to come back as 87.46, so efficiencies are rounded to two
            // places, and columns sit at X 0, 1 and so on in file order.
            Assert.Equal(new[] { 87.46, 12 }, YValues(Chart.Series[0]));
            Assert.Equal(new[] { 0.0, 1 }, new[] { Chart.Series[0].Points[0].X, Chart.Series[0].Points[1].X });
            // 100 on-standard SAM in 150 on-standard minutes.
            Assert.Equal(new[] { 66.67, 66.67 }, YValues(Chart.Series[1]));
            Assert.Equal(new[] { "1001", "1002" }, Chart.PrimaryXAxis.Labels.Select(l => l.Text));
        }

        [Fact]
        public void ColumnsAreColouredByBandAndHatchedWhereOffStandard()
        {
            Open("1 22.99 0 0 0", "2 23 0 0 0", "3 69.99 0 0 1", "4 70 0 0 0", "5 99.99 0 0 0", "6 100 0 0 1");

            // Traced through the expected bands: 22.99 is Red, 23 and 69.99 are Violet, 70 and
            // 99.99 are GreenYellow, and 100 is Yellow, so each band includes its lower bound.
            // Indexes 2 and 5 have OffStdExists 1 and get a black ForwardDiagonal hatch over their
            // band colour.
            Color[] bands = { Color.Red, Color.Violet, Color.Violet, Color.GreenYellow, Color.GreenYellow, Color.Yellow };
            for (int i = 0; i < bands.Length; i++)
            {
                BrushInfo interior = Chart.Series[0].Styles[i].Interior;
                bool hatched = i == 2 || i == 5;
                Assert.Equal(bands[i], interior.BackColor);
                Assert.Equal(hatched ? PatternStyle.ForwardDiagonal : (PatternStyle?)null, interior.Pattern);
                Assert.Equal(hatched ? Color.Black : bands[i], interior.ForeColor);
            }
        }

        [Fact]
        public void TheAverageIsTakenAfreshOnEachOpenAndIsZeroWithoutOnStandardTime()
        {
            Open("1 80 40 50 0");
            // A second Open of the same row still gives one point at 40 / 50 = 80, so the average
            // does not build up across opens.
            Open("1 80 40 50 0");
            Assert.Equal(new[] { 80.0 }, YValues(Chart.Series[1]));

            Open("1 80 40 0 0", "2 50 10 0 0");
            // Zero on-standard time gives an average of 0 rather than a division failure, with one
            // average point per employee.
            Assert.Equal(new[] { 0.0, 0 }, YValues(Chart.Series[1]));
        }

        [Theory]
        // The maximum + 10 sets the Y interval, a minimum at or above 0 becomes 0, and fewer than
        // 8 employees get 8 X slots, at zoom 10 / 8.
        [InlineData(new[] { 87.0, 40, 12 }, 0, 97, 20, 8, 1.25)]
        [InlineData(new[] { 240.0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 0, 250, 50, 10, 1)]
        // A negative minimum - 10, and zoom 1 on both axes.
        [InlineData(new[] { -5.0, 30 }, -15, 40, 10, 8, 1)]
        public void OpenSetsTheAxisRanges(double[] efficiencies, double yMin, double yMax, double yInterval, double xMax, double zoomX)
        {
            // Employee numbers are the indexes 0, 1 and so on; SAM and time of 1 on every row keep
            // each row on standard and never hatched.
            Open(efficiencies.Select((eff, i) => i + " " + eff + " 1 1 0").ToArray());

            foreach (MinMaxInfo range in new[] { Chart.PrimaryYAxis.Range, Chart.PrimaryYAxis.VisibleRange })
            {
                Assert.Equal(new[] { yMin, yMax, yInterval }, new[] { range.Min, range.Max, range.Interval });
            }
            MinMaxInfo x = Chart.PrimaryXAxis.Range;
            // The X range starts at -1, which leaves room left of the first column at 0, and steps
            // by 1 per employee.
            Assert.Equal(new[] { -1, xMax, 1 }, new[] { x.Min, x.Max, x.Interval });
            Assert.Equal(zoomX, Chart.ZoomFactorX, 10);
            if (yMin < 0)
            {
                Assert.Equal(1, Chart.ZoomFactorY);
            }
        }

        [Fact]
        public void TheLegendShowsTheFixedItemsInTheColumnsColours()
        {
            Open("1 80 40 50 0");
            List<LegendItem> items = null;
            // The handler is added after Open. DrawToBitmap forces a paint, the paint builds the
            // legend and raises FilterItems, and ToList copies the items the form's handler leaves
            // behind.
            Chart.Legend.FilterItems += (sender, e) => items = e.Items.ToList();

            using (Bitmap bitmap = new Bitmap(Chart.Width, Chart.Height))
            {
                Chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            }

            Assert.Equal(new[] { "Below 23", "23 - 70", "70 - 100", "Above 100", "Average Eff", "With Off Std" },
                items.Select(i => i.Text).ToArray());
            Color columns = Chart.Series[0].Styles[0].Interior.BackColor;
            // Row 1001 at 80 falls in the GreenYellow band, so the third swatch is checked against
            // that column's colour rather than a fixed one.
            Assert.Equal(new[] { Color.Red, Color.Violet, columns, Color.Yellow, Color.White, Color.White },
                items.Select(i => i.Interior.BackColor).ToArray());
            Assert.Equal(new PatternStyle?[] { null, null, null, null, PatternStyle.Horizontal, PatternStyle.ForwardDiagonal },
                items.Select(i => i.Interior.Pattern).ToArray());
        }

        [Fact]
        public void PageUpAndPageDownZoomAndTheNextOpenKeepsTheZoom()
        {
            Open("1 80 1 1 0");

            Send("OnKeyDown", new KeyEventArgs(Keys.PageDown));
            // One employee gives zoom 1.25 on X and 1 on Y. PageDown acts as ZoomOut and doubles
            // them to 2.5 and 2; two PageUps then halve each twice, giving 0.625 and 0.5.
            Assert.Equal(new[] { 2.5, 2 }, new[] { Chart.ZoomFactorX, Chart.ZoomFactorY });
            Send("OnKeyDown", new KeyEventArgs(Keys.PageUp));
            Send("OnKeyDown", new KeyEventArgs(Keys.PageUp));
            Assert.Equal(new[] { 0.625, 0.5 }, new[] { Chart.ZoomFactorX, Chart.ZoomFactorY });

            Open("1 80 1 1 0");
            // The second Open leaves the zoom factors as the keys set them.
            Assert.Equal(new[] { 0.625, 0.5 }, new[] { Chart.ZoomFactorX, Chart.ZoomFactorY });
        }

        [Fact]
        public void TheCursorIsResetOverAGapOrAboveAColumnAndKeptOverAColumn()
        {
            // The average line is at 50.
            Open("1 80 1 2 0", "2 60 1 2 0", "3 70 1 2 0");

            // Columns are 0.9 wide, so the column at X 1 (value 60) covers 0.55 to 1.45. The point
            // (1, 10) lies inside it and the cursor is kept. The point (1.5, 10) falls in the gap,
            // and (1, 65) lies above the column, so both reset the cursor to Default.
            foreach (var (x, y, cursor) in new[] { (1.0, 10.0, Cursors.WaitCursor), (1.5, 10.0, Cursors.Default), (1.0, 65.0, Cursors.Default) })
            {
                // WaitCursor is set before each move, so a reset to Default can be seen.
                form.Cursor = Cursors.WaitCursor;
                Send("OnMouseMove", MouseAt(x, y));
                Assert.Equal(cursor, form.Cursor);
            }
        }

        [Fact]
        public void AClickOnAColumnLooksUpItsEmployee()
        {
            Open("1001 80 1 1 0", "1002 60 1 1 0");
            // The value starts at -2, so a later -1 proves the event fired and reported no column.
            int pointIndex = -2;
            Chart.ChartRegionClick += (sender, e) => pointIndex = e.Region.PointIndex;

            form.Cursor = Cursors.WaitCursor;
            // X 0.5 falls between column 0, which ends at 0.45, and column 1, which starts at
            // 0.55, so no employee is looked up and the cursor stays as set.
            Send("OnMouseClick", MouseAt(0.5, 10));
            Assert.Equal(-1, pointIndex);
            Assert.Equal(Cursors.WaitCursor, form.Cursor);

            Send("OnMouseClick", MouseAt(1, 10));
            Assert.Equal(1, pointIndex);
            Assert.Equal(Cursors.Default, form.Cursor);
        }
    }
}
