/*
 * Loads a data set of per-employee rows from an XML file when Open is clicked and draws each
 * employee's on-standard efficiency as a coloured column, with a flat line for the overall
 * average. button1_Click reads the file into ds, then ShowGraph calls FinalPreparation for the
 * totals and the average, builds the two series, and calls SetAxisRange to fix the axes and zoom.
 * Zoom factors are kept in fields by EmpEffGraph_VisibleRangeChanged, so the next SetAxisRange
 * reuses them. minYAxis is shared between SetAxisRange and that handler. Clicking a column finds
 * the matching row by the X axis label text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;



namespace TestOnGraphYAxis
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// These totals are static, so every Form1 instance shares them; FinalPreparation zeroes
        /// them before each pass so repeated Opens do not add up.
        /// </summary>
        private static double vTtlOnStdSAM = 0;
        private static double vTtlOverallSAM = 0;

        private static double vTtlOnStdClkTm = 0;
        private static double vTtlOverallClkTm = 0;

        private static int vTtlEmpCount = 0;
        /// <summary>
        /// Average on-standard efficiency as a percentage rounded to two places, or 0 when there is
        /// no on-standard clock time.
        /// </summary>
        private static double vAveEff = 0;
        /// <summary>
        /// The last zoom factors read back from the chart; 0 means none recorded yet, which makes
        /// SetAxisRange pick its default X zoom.
        /// </summary>
        private double m_xZoomValue;
        private double m_yZoomValue;


        /// <summary>
        /// Table 0 of this set is the data source for the totals, the columns and the click lookup;
        /// button1_Click replaces it on each Open.
        /// </summary>
        DataSet ds = new DataSet();
        // One font for every X axis label, so each Open does not make a new one per label.
        Font vLabelFont = new Font("Tahoma", 9);

        /// <summary>
        /// Axis bounds worked out in SetAxisRange; minYAxis also decides the visible bottom in
        /// EmpEffGraph_VisibleRangeChanged.
        /// </summary>
        double maxYAxis = 0;
        double maxXAxis = 0;
        double minYAxis = 0;

        public Form1()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Adds up on-standard and overall SAM and clock time over every row of table 0, then
        /// derives the average. Example: OnStdSAM totalling 45 against OnStdTime totalling 60 gives
        /// 45 / 60 * 100 = 75.
        /// </summary>
        private void FinalPreparation()
        {
            vTtlEmpCount = 0;
            vTtlOnStdClkTm = 0;
            vTtlOnStdSAM = 0;
            vTtlOverallClkTm = 0;
            vTtlOverallSAM = 0;


            foreach (DataRow cDr in ds.Tables[0].Rows)
            {
                vTtlEmpCount++;

                vTtlOnStdSAM += Convert.ToDouble(cDr["OnStdSAM"]);
                vTtlOnStdClkTm += Convert.ToDouble(cDr["OnStdTime"]);

                vTtlOverallSAM += Convert.ToDouble(cDr["SAM"]);
                vTtlOverallClkTm += Convert.ToDouble(cDr["ClkTime"]);
            }


            // This guard stops a division by zero when no row has on-standard time, for example an
            // empty table.
            if (vTtlOnStdClkTm > 0)
            {
                vAveEff = Math.Round((vTtlOnStdSAM / vTtlOnStdClkTm) * 100, 2);
            }
            else
            {
                vAveEff = 0;
            }

        }


        /// <summary>
        /// Any failure while reading the file or building the chart shows the message and then
        /// exits the application.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                this.EmpEffGraph.Visible = true;

                // A fresh DataSet keeps tables from an earlier read from building up; the relative
                // path is resolved against the current working directory.
                ds = new DataSet();
                ds.ReadXml(@"dsFinalGraph.xml");


                ShowGraph();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error!");
                Application.Exit();
            }
        }

        /// <summary>
        /// The chart stays hidden until data is loaded, and zeroing the zoom fields makes the first
        /// SetAxisRange use its default zoom.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            m_yZoomValue = 0;
            m_xZoomValue = 0;

            this.EmpEffGraph.Visible = false;

        }



        /// <summary>
        /// Y runs from the series minimum to the maximum plus 10. A minimum of 0 or more becomes 0;
        /// a negative one drops by a further 10. Example: values 5 to 85 give Y 0 to 95 with
        /// interval 20, and values -12 to 40 give Y -22 to 50 with interval 10. X runs from -1 to
        /// the point count.
        /// </summary>
        private void SetAxisRange(ChartSeries series)
        {
            maxYAxis = GetMaximumYValue(series);
            maxXAxis = series.Points.Count;
            minYAxis = GetMinimumYValue(series);

            maxYAxis += 10;

            if (minYAxis >= 0)
            {
                minYAxis = 0;
            }
            else
            {
                minYAxis -= 10;
            }
            EmpEffGraph.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;

            this.EmpEffGraph.PrimaryYAxis.Range.Min = minYAxis;
            // GetYAxisInterval is given the padded maximum, so the grid step follows the top of
            // the axis.
            this.EmpEffGraph.PrimaryYAxis.Range.Interval = this.GetYAxisInterval(this.maxYAxis);
            this.EmpEffGraph.PrimaryYAxis.Range.Max = this.maxYAxis;

            this.EmpEffGraph.PrimaryYAxis.VisibleRange.Min = minYAxis;
            this.EmpEffGraph.PrimaryYAxis.VisibleRange.Interval = this.GetYAxisInterval(this.maxYAxis);
            this.EmpEffGraph.PrimaryYAxis.VisibleRange.Max = this.maxYAxis;

            EmpEffGraph.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;
            this.EmpEffGraph.PrimaryXAxis.Range.Min = -1;
            this.EmpEffGraph.PrimaryXAxis.Range.Interval = 1;
            // With fewer than eight employees the X axis is still eight units wide.
            if (maxXAxis < 8)
                maxXAxis = 8;
            this.EmpEffGraph.PrimaryXAxis.Range.Max = this.maxXAxis;

            // With a negative minimum, both zoom factors are raised to at least 1, so the branch
            // below always sets them explicitly.
            if (minYAxis < 0)
            {
                if (m_yZoomValue <= 0)
                {
                    m_yZoomValue = 1;
                }

                if (m_xZoomValue <= 0)
                {
                    m_xZoomValue = 1;
                }

            }

            if (m_yZoomValue > 0 && m_xZoomValue > 0)
            {
                EmpEffGraph.ZoomFactorY = m_yZoomValue;
                EmpEffGraph.ZoomFactorX = m_xZoomValue;
            }
            else
            {
                // Default zoom when none is recorded. Example: 40 employees give 10 / 40 = 0.25,
                // and the floor of 8 gives at most 1.25.
                EmpEffGraph.ZoomFactorX = 10 / maxXAxis;
            }

            
        }

        /// <summary>
        /// Picks a grid step that grows with the axis maximum; for example 95 gives 20 and 1200
        /// gives 200. Any maximum above 50000 gives 0.
        /// </summary>
        private double GetYAxisInterval(double maxYAxis)
        {
            if (maxYAxis <= 50)
                return 10;
            if (maxYAxis <= 100)
                return 20;
            if (maxYAxis <= 300)
                return 50;
            if (maxYAxis <= 500)
                return 100;
            if (maxYAxis <= 2000)
                return 200;
            if (maxYAxis <= 3000)
                return 500;
            if (maxYAxis <= 5000)
                return 1000;
            if (maxYAxis <= 10000)
                return 2000;
            if (maxYAxis <= 30000)
                return 5000;
            if (maxYAxis <= 50000)
                return 10000;

            return 0;
        }

        /// <summary>
        /// A running maximum of 0 counts as unset, so the next point replaces it even if that point
        /// is smaller. Example: -5 then -3 gives -3, 0 then -4 gives -4, and an empty series gives
        /// 0.
        /// </summary>
        private double GetMaximumYValue(ChartSeries series)
        {
            int rowCount = series.Points.Count;
            double maximumValue = 0;

            for (int i = 0; i < rowCount; i++)
            {
                if (maximumValue == 0)
                {
                    maximumValue = series.Points[i].YValues[0];
                }
                else
                {
                    if (series.Points[i].YValues[0] > maximumValue)
                    {
                        maximumValue = series.Points[i].YValues[0];
                    }
                }
            }
            return maximumValue;
        }

        /// <summary>
        /// Mirrors GetMaximumYValue: 0 counts as unset. Example: 5, 3, 8 gives 3, and an empty
        /// series gives 0.
        /// </summary>
        private double GetMinimumYValue(ChartSeries series)
        {
            int rowCount = series.Points.Count;
            double minimumValue = 0;

            for (int i = 0; i < rowCount; i++)
            {
                if (minimumValue == 0)
                {
                    minimumValue = series.Points[i].YValues[0];
                }
                else
                {
                    if (series.Points[i].YValues[0] < minimumValue)
                    {
                        minimumValue = series.Points[i].YValues[0];
                    }
                }
            }
            return minimumValue;
        }


        /// <summary>
        /// Pins the visible Y bottom to 0 or to the padded negative minimum, then records the
        /// chart's current zoom factors for the next SetAxisRange.
        /// </summary>
        private void EmpEffGraph_VisibleRangeChanged(object sender, EventArgs e)
        {
            if (minYAxis > 0)
            {
                EmpEffGraph.PrimaryYAxis.VisibleRange.Min = 0;
            }
            else
            {
                EmpEffGraph.PrimaryYAxis.VisibleRange.Min = minYAxis;
            }

            m_yZoomValue = this.EmpEffGraph.ZoomFactorY;
            m_xZoomValue = this.EmpEffGraph.ZoomFactorX;
        }

        /// <summary>
        /// Turns the mouse position into chart values and rounds X to the nearest point index. The
        /// flag is set when index j equals that X and the point's X. It is cleared when the mouse
        /// is near a column edge or above the point's value. Later points and series can overwrite
        /// it, and the handler only ever sets the default cursor.
        /// </summary>
        private void EmpEffGraph_MouseMove(object sender, MouseEventArgs e)
        {
            ChartPoint chartPoint = EmpEffGraph.ChartArea.GetValueByPoint(new Point(e.X, e.Y));

            double xPoint = Math.Round(chartPoint.X);

            bool isInChartRegion = false;

            foreach (ChartSeries series in EmpEffGraph.Model.Series)
            {
                for (int j = 0; j < series.Points.Count; j++)
                {
                    if (xPoint.Equals(j) && xPoint.Equals(series.Points[j].X))
                        isInChartRegion = true;
                    if (!IsInChartRegion(chartPoint.X, xPoint) || series.Points[j].YValues[0] < chartPoint.YValues[0])
                        isInChartRegion = false;
                }
            }

            if (!isInChartRegion)
                this.Cursor = Cursors.Default;
        }



        /// <summary>
        /// Returns false when the X value is within 0.45 to 0.55 past xPoint or past xPoint - 1.
        /// Example: with xPoint 3, 3.5 and 2.5 give false, and 3.2 gives true.
        /// </summary>
        private bool IsInChartRegion(double actualXPoint, double xPoint)
        {
            if ((xPoint + 0.45 <= actualXPoint && actualXPoint <= xPoint + 0.55) || (xPoint - 1 + 0.45 <= actualXPoint && actualXPoint <= xPoint - 1 + 0.55))
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// A PointIndex of -1 means the click was not on a point. Otherwise the label at that index
        /// gives the employee number, because ShowGraph adds label i for point i.
        /// </summary>
        private void EmpEffGraph_ChartRegionClick(object sender, ChartRegionMouseEventArgs e)
        {
            string vEmpNo = string.Empty;
            string cQry = string.Empty;
            double cEmpEff = 0;
            double cOnStdTm = 0;
            int exists = 0;
            int vOffStdExists = 0;

            try
            {
                if (e.Region.PointIndex == -1)
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                vEmpNo = EmpEffGraph.PrimaryXAxis.Labels[e.Region.PointIndex].Text.Trim();
                // Doubling single quotes keeps an employee number that contains a quote from
                // breaking the DataTable.Select filter.
                cQry = "Employeeno = '" + vEmpNo.Replace("'", "''") + "'";
                DataRow[] foundRows = ds.Tables[0].Select(cQry);

                if (foundRows.Length > 0)
                {
                    // When several rows match, the values from the last one are the ones kept.
                    foreach (DataRow tmpDr in foundRows)
                    {
                        cOnStdTm = Convert.ToDouble(tmpDr["OnStdTime"]);
                        vOffStdExists = Convert.ToInt16(tmpDr["OffStdExists"]);
                        cEmpEff = Convert.ToDouble(tmpDr["OnStdEff"]);
                        exists = 1;
                    }
                }

                this.Cursor = Cursors.Default;

            }

            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Replaces the chart's own legend with six fixed entries. The first four name the
        /// efficiency bands and colours used in ShowGraph, and the last two show the average and
        /// off-standard patterns.
        /// </summary>
        private void EmpEffGraph_Legend_FilterItems(object sender, ChartLegendFilterItemsEventArgs e)
        {
            e.Items.Clear();

            LegendItem item1 = new LegendItem();
            e.Items.Insert(0, item1);
            e.Items[0].Type = ChartLegendItemType.Rectangle;
            e.Items[0].Text = "Below 23";
            e.Items[0].Interior = new Syncfusion.Drawing.BrushInfo(Color.Red);

            LegendItem item2 = new LegendItem();
            e.Items.Insert(1, item2);
            e.Items[1].Type = ChartLegendItemType.Rectangle;
            e.Items[1].Text = "23 - 70";
            e.Items[1].Interior = new Syncfusion.Drawing.BrushInfo(Color.Violet);

            LegendItem item3 = new LegendItem();
            e.Items.Insert(2, item3);
            e.Items[2].Type = ChartLegendItemType.Rectangle;
            e.Items[2].Text = "70 - 100";
            e.Items[2].Interior = new Syncfusion.Drawing.BrushInfo(Color.GreenYellow);

            LegendItem item4 = new LegendItem();
            e.Items.Insert(3, item4);
            e.Items[3].Type = ChartLegendItemType.Rectangle;
            e.Items[3].Text = "Above 100";
            e.Items[3].Interior = new Syncfusion.Drawing.BrushInfo(Color.Yellow);

            LegendItem item5 = new LegendItem();
            e.Items.Insert(4, item5);
            e.Items[4].Type = ChartLegendItemType.Rectangle;
            e.Items[4].Text = "Average Eff";
            e.Items[4].Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.Horizontal, Color.Pink, Color.White);

            LegendItem item6 = new LegendItem();
            e.Items.Insert(5, item6);
            e.Items[5].Type = ChartLegendItemType.Rectangle;
            e.Items[5].Text = "With Off Std";
            e.Items[5].Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.ForwardDiagonal, Color.Black, Color.White);

        }

        /// <summary>
        /// Recomputes the totals, clears the old series and labels, and adds one column point, one
        /// average point and one label per row, in row order.
        /// </summary>
        private void ShowGraph()
        {
            FinalPreparation();

            this.EmpEffGraph.Series.Clear();
            this.EmpEffGraph.Text = "Emp Eff Graph";
            this.EmpEffGraph.PrimaryXAxis.Title = "Employee Code";
            this.EmpEffGraph.PrimaryYAxis.Title = "Efficiency %";

            this.EmpEffGraph.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.BetweenLabels;
            this.EmpEffGraph.PrimaryXAxis.Labels.Clear();

            // i is the X value of both series and the position of the matching label, so the point
            // index lines up with the label index.
            int i = 0;
            double vEff = 0;
            ChartSeries series = this.EmpEffGraph.Model.NewSeries("Series 1");
            ChartSeries aveEffSeries = this.EmpEffGraph.Model.NewSeries("Series 2");

            


            foreach (DataRow row in ds.Tables[0].Rows)
            {
                series.Points.Add(i, Math.Round(Convert.ToDouble(row["OnStdEff"]), 2));
                vEff = Math.Round(Convert.ToDouble(row["OnStdEff"]), 2);

                // The same average at every X makes the second series a flat line.
                aveEffSeries.Points.Add(i, Math.Round(vAveEff, 2));


                EmpEffGraph.PrimaryXAxis.Labels.Add(new ChartAxisLabel(row["EmployeeNo"].ToString().Trim(), Color.Black, vLabelFont, i, "", ChartValueType.Double));

                // Banding uses the rounded value: below 23 red, 23 to under 70 violet, 70 to under
                // 100 GreenYellow, 100 and up yellow. Example: 22.996 rounds to 23 and is violet.
                // An OffStdExists of 1 gives a black diagonal hatch over the band colour.
                if (vEff < 23)
                {
                    if (Convert.ToInt16(row["OffStdExists"]) == 1)
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.ForwardDiagonal, Color.Black, Color.Red);
                    }
                    else
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(GradientStyle.BackwardDiagonal, Color.Red, Color.Red);
                    }
                }
                else if (vEff >= 23 && vEff < 70)
                {
                    if (Convert.ToInt16(row["OffStdExists"]) == 1)
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.ForwardDiagonal, Color.Black, Color.Violet);
                    }
                    else
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(GradientStyle.BackwardDiagonal, Color.Violet, Color.Violet);
                    }
                }
                else if (vEff >= 70 && vEff < 100)
                {
                    if (Convert.ToInt16(row["OffStdExists"]) == 1)
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.ForwardDiagonal, Color.Black, Color.GreenYellow);
                    }
                    else
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(GradientStyle.BackwardDiagonal, Color.GreenYellow, Color.GreenYellow);
                    }
                }
                else if (vEff >= 100)
                {
                    if (Convert.ToInt16(row["OffStdExists"]) == 1)
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(PatternStyle.ForwardDiagonal, Color.Black, Color.Yellow);
                    }
                    else
                    {
                        series.Styles[i].Interior = new Syncfusion.Drawing.BrushInfo(GradientStyle.BackwardDiagonal, Color.Yellow, Color.Yellow);
                    }
                }

                i++;
            }

            EmpEffGraph.PrimaryXAxis.LabelRotateAngle = 90;
            EmpEffGraph.PrimaryXAxis.LabelRotate = true;
            EmpEffGraph.PrimaryXAxis.Inversed = false;
            series.Type = ChartSeriesType.Column;
            series.Text = series.Name;
            EmpEffGraph.Series.Add(series);
            // The axis range is set from the column series alone, before the average line is
            // added.
            SetAxisRange(series);


            aveEffSeries.Type = ChartSeriesType.Line;
            aveEffSeries.Text = aveEffSeries.Name;
            EmpEffGraph.Series.Add(aveEffSeries);

            EmpEffGraph.ColumnWidthMode = ChartColumnWidthMode.RelativeWidthMode;

            
            EmpEffGraph.Spacing = 25;

            // Series[0] is the column series added above.
            this.EmpEffGraph.Series[0].Style.Symbol.Shape = ChartSymbolShape.Star;
            series.Style.DisplayText = true;

            // Every column shows its own value as rotated text, and each column is given a point
            // width of 150.
            for (int j = 0; j < series.Points.Count; j++)
            {
                series.Styles[j].Text = series.Points[j].YValues[0].ToString();
                series.Styles[j].TextOrientation = ChartTextOrientation.VerticalFarLeftFacingRight;
                series.Styles[j].PointWidth = 150;
            }


            // PageUp and PageDown zoom the chart in and out.
            this.EmpEffGraph.ZoomIn = Keys.PageUp;
            this.EmpEffGraph.ZoomOut = Keys.PageDown;

        } //-- End of ShowGraph()

    }
}
