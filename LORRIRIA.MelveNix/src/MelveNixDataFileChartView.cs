/*
 * Form that wraps a docked MelveNixDataFileChart and keeps its caption in step with the file
 * shown. Setting DataFile passes the file to the chart and refreshes the caption. An explicit
 * Title takes precedence over the file's own title and creation date.
 */
namespace LORRIRIA.MelveNix
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    #endregion Using Directives

    /// <summary>
    /// Form that charts one MelveNixDataFile. Closing the form closes the file it shows.
    /// </summary>
    public class MelveNixDataFileChartView : Form
    {
        private MelveNixDataFile m_file;
        private MelveNixDataFileChart m_melveNixDataFileChart;
        /// <summary>
        /// A null or empty value means the caption is built from the file instead.
        /// </summary>
        private string m_title = null;
        private System.ComponentModel.IContainer components = null;

        #region MelveNixDataFileChartView Methods

        public MelveNixDataFileChartView()
          : base()
        {
            InitializeComponent();
        }

        private void UpdateText()
        {
            // With no title and no file, the caption keeps its current text, initially the
            // designer's "MelveNix Data File".
            if (String.IsNullOrEmpty(m_title))
            {
                if (m_file == null) return;
                // The format "g" renders the creation date as the culture's short date and short
                // time, in parentheses after the file title.
                Text = String.Format("{0} ({1:g})",
                  m_file.Title, m_file.DateCreated);
            }
            else
            {
                Text = m_title;
            }
        }

        #endregion MelveNixDataFileChartView Methods

        #region MelveNixDataFileChartView Methods, Public

        public MelveNixDataFile DataFile
        {
            get
            {
                return m_file;
            }

            set
            {
                // Reassigning the same file is ignored, so the chart does not receive it again.
                if (m_file == value) return;
                m_file = value;
                m_melveNixDataFileChart.DataFile = m_file;
                UpdateText();
            }
        }

        public String Title
        {
            get
            {
                return m_title;
            }

            set
            {
                if (m_title == value) return;
                m_title = value;
                UpdateText();
            }
        }

        #endregion MelveNixDataFileChartView Methods, Public

        #region MelveNixDataFileChartView Methods, Form Event Handlers

        private void OnForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on FormClosing, before the form goes away, and only when a file was assigned.
            if (m_file != null) m_file.Close();
        }

        #endregion MelveNixDataFileChartView Methods, Form Event Handlers

        #region MelveNixDataFileChartView Methods, Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion MelveNixDataFileChartView Methods, Overrides

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelveNixDataFileChartView));
            this.m_melveNixDataFileChart = new MelveNixDataFileChart();
            this.SuspendLayout();
            // 
            // m_melveNixDataFileChart
            // 
            this.m_melveNixDataFileChart.DataFile = null;
            this.m_melveNixDataFileChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_melveNixDataFileChart.Location = new System.Drawing.Point(0, 0);
            this.m_melveNixDataFileChart.MinimumSize = new System.Drawing.Size(600, 400);
            this.m_melveNixDataFileChart.Name = "m_melveNixDataFileChart";
            this.m_melveNixDataFileChart.Size = new System.Drawing.Size(642, 421);
            this.m_melveNixDataFileChart.TabIndex = 1;
            // 
            // MelveNixDataFileChartView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 421);
            this.Controls.Add(this.m_melveNixDataFileChart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(650, 450);
            this.Name = "MelveNixDataFileChartView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MelveNix Data File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
