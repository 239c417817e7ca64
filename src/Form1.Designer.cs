namespace TestOnGraphYAxis
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.EmpEffGraph = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(712, 49);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(40, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Open";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.EmpEffGraph);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 49);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(712, 434);
            this.panel2.TabIndex = 1;
            // 
            // EmpEffGraph
            // 
            this.EmpEffGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmpEffGraph.Legend.Location = new System.Drawing.Point(626, 222);
            this.EmpEffGraph.Legend.Name = "";
            this.EmpEffGraph.Legend.TabIndex = 3;
            this.EmpEffGraph.Legend.FilterItems += new Syncfusion.Windows.Forms.Chart.LegendFilterItemsEventHandler(this.EmpEffGraph_Legend_FilterItems);
            this.EmpEffGraph.Location = new System.Drawing.Point(0, 0);
            this.EmpEffGraph.Name = "EmpEffGraph";
            this.EmpEffGraph.PrimaryXAxis.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            this.EmpEffGraph.Size = new System.Drawing.Size(712, 434);
            this.EmpEffGraph.TabIndex = 0;
            this.EmpEffGraph.Text = "chartControl1";
            this.EmpEffGraph.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.EmpEffGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EmpEffGraph_MouseMove);
            this.EmpEffGraph.VisibleRangeChanged += new System.EventHandler(this.EmpEffGraph_VisibleRangeChanged);
            this.EmpEffGraph.ChartRegionClick += new Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventHandler(this.EmpEffGraph_ChartRegionClick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 483);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel2;
        private Syncfusion.Windows.Forms.Chart.ChartControl EmpEffGraph;


    }
}
