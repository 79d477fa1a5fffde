/*
 * Blocks the caller until a chosen set of Modbus data points on a MelveNixDataChannel all report
 * valid, or until a timeout or an unknown name ends the wait. Callers register points by name with
 * AddDataPoint, which also asks invalid points to refresh, and then call Wait. Wait returns at
 * once when a name was unknown or every point is already valid. Otherwise it shows this
 * borderless, topmost dialog, and its one-second timer polls the points until OK or Cancel closes
 * it. On close, points that are still invalid are dropped, so the indexer then exposes only points
 * that arrived.
 */
namespace LORRIRIA.MelveNix
{
    #region Using Directives

    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LORRIRIA.Modbus;

    #endregion Using Directives

    public class DataPointWaitDialog : System.Windows.Forms.Form
    {
        #region DataPointWaitDialog Data Members
        private System.ComponentModel.IContainer components = null;
        private MelveNixDataChannel m_channel;
        private List<ModbusDataPoint> m_dataPoints;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Label m_label;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Timer m_timer;
        /// <summary>
        /// Seconds the timer waits after the dialog is shown before giving up, compared with a
        /// strict greater-than.
        /// </summary>
        private UInt16 m_timeoutSeconds = 10;
        /// <summary>
        /// Start of the timeout window, reset when the dialog is shown rather than when points are
        /// added.
        /// </summary>
        private DateTime m_watchdog = DateTime.Now;
        /// <summary>
        /// Becomes false once any AddDataPoint name is missing from the channel, and no member sets
        /// it back to true.
        /// </summary>
        private Boolean m_listIsValid = true;
        /// <summary>
        /// Cached result of the last CheckDataPoints call, false until a point is added or the
        /// dialog is shown.
        /// </summary>
        private Boolean m_dataIsValid = false;
        #endregion DataPointWaitDialog Data Members

        #region DataPointWaitDialog Methods, Public Constructors, Create
        /// <summary>
        /// The channel must be non-null, because AddDataPoint looks up every name in it.
        /// </summary>
        public DataPointWaitDialog(MelveNixDataChannel channel)
        {
            InitializeComponent();
            Debug.Assert(channel != null);
            m_channel = channel;
            m_dataPoints = new List<ModbusDataPoint>(10);
        }
        #endregion DataPointWaitDialog Methods, Public Constructors, Create

        #region DataPointWaitDialog Methods, Event Handlers
        /// <summary>
        /// Runs after OK or Cancel has set DialogResult, so the list is pruned however the wait
        /// ended.
        /// </summary>
        private void OnForm_Closed(object sender, FormClosedEventArgs e)
        {
            CleanupDataPoints();
        }

        /// <summary>
        /// Points can arrive between Wait's check and the dialog appearing, so the check is
        /// repeated before the timer starts; with an empty list it succeeds and the dialog closes
        /// with OK at once.
        /// </summary>
        private void OnForm_Shown(object sender, EventArgs e)
        {
            TopMost = true;
            if (CheckDataPoints()) {
                OK();
            }
            else {
                // The timeout counts from here, so time spent in AddDataPoint calls does not use
                // it up.
                m_watchdog = DateTime.Now;
                m_timer.Enabled = true;
            }
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // dt is measured before the checks; with the default 10 seconds, the dialog cancels on
            // the first tick after more than ten seconds pass without all points valid.
            TimeSpan dt = DateTime.Now - m_watchdog;
            // An unknown name takes precedence over the data state and ends the wait with Cancel.
            if (!ListIsValid) {
                Cancel();
            }
            else {
                CheckDataPoints();
                if (DataIsValid) {
                    OK();
                }
                else if (dt.TotalSeconds > m_timeoutSeconds) {
                    Cancel();
                }
            }
        }
        #endregion DataPointWaitDialog Methods, Event Handlers

        #region DataPointWaitDialog Methods, Private
        private void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private Boolean CheckDataPoints()
        {
            // Starts true and ANDs in each point, so an empty list counts as valid and one invalid
            // point makes the whole result false.
            m_dataIsValid = true;
            foreach (ModbusDataPoint dataPoint in m_dataPoints) {
                m_dataIsValid &= dataPoint.IsValid;
            }
            return m_dataIsValid;
        }

        private void CleanupDataPoints()
        {
            // Walks backwards so that RemoveAt does not shift entries not yet visited; indices
            // handed out by AddDataPoint may refer to other entries afterwards.
            for (Int32 i = m_dataPoints.Count - 1; i >= 0; i--) {
                ModbusDataPoint item = m_dataPoints[i];
                if (!item.IsValid) m_dataPoints.RemoveAt(i);
            }
        }

        private void OK()
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion DataPointWaitDialog Methods, Private

        #region DataPointWaitDialog Properties
        [EditorBrowsable(EditorBrowsableState.Always)]
        public String Message
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public UInt16 TimeoutSeconds
        {
            get { return m_timeoutSeconds; }
            set { m_timeoutSeconds = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean DataIsValid
        {
            get { return m_dataIsValid; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean ListIsValid
        {
            get { return m_listIsValid; }
        }

        public ModbusDataPoint this[int index]
        {
            get
            {
                return m_dataPoints[index];
            }
        }
        #endregion DataPointWaitDialog Properties

        #region DataPointWaitDialog Methods, Public
        /// <summary>
        /// Returns the point's index in the wait list, or -1 if the channel has no point of that
        /// name; a name added twice yields the same index without a second entry.
        /// </summary>
        public Int32 AddDataPoint(String name)
        {
            Int32 idx = -1;
            if (m_channel.Contains(name)) {
                ModbusDataPoint dataPoint = m_channel[name];
                if (!m_dataPoints.Contains(dataPoint)) {
                    m_dataPoints.Add(dataPoint);
                    // Only newly added points that are not yet valid get a Refresh request, so an
                    // already valid point is not re-read.
                    if (!dataPoint.IsValid) dataPoint.Refresh();
                }
                idx = m_dataPoints.IndexOf(dataPoint);
            }
            // A single unknown name makes ListIsValid false, so Wait later returns Cancel without
            // showing the dialog.
            m_listIsValid &= (idx >= 0);
            CheckDataPoints();
            return idx;
        }

        public DialogResult Wait()
        {
            // Both checks use cached state: an unknown name wins over valid data, and when all
            // points are already valid no window is shown.
            if (!ListIsValid) return DialogResult.Cancel;
            if (DataIsValid) return DialogResult.OK;

            return ShowDialog();
        }

        public DialogResult Wait(IWin32Window owner)
        {
            if (!ListIsValid) return DialogResult.Cancel;
            if (DataIsValid) return DialogResult.OK;

            return ShowDialog(owner);
        }
        #endregion DataPointWaitDialog Methods, Public

        #region DataPointWaitDialog Methods, Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion DataPointWaitDialog Methods, Overrides

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_label = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panel
            // 
            this.m_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_panel.Controls.Add(this.m_label);
            this.m_panel.Controls.Add(this.m_progressBar);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panel.Location = new System.Drawing.Point(0, 0);
            this.m_panel.Name = "m_panel";
            this.m_panel.Padding = new System.Windows.Forms.Padding(10);
            this.m_panel.Size = new System.Drawing.Size(225, 60);
            this.m_panel.TabIndex = 0;
            // 
            // m_label
            // 
            this.m_label.AutoSize = true;
            this.m_label.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_label.Location = new System.Drawing.Point(10, 10);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(96, 13);
            this.m_label.TabIndex = 1;
            this.m_label.Text = "Waiting for Data ...";
            // 
            // m_progressBar
            // 
            this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_progressBar.Location = new System.Drawing.Point(10, 33);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(203, 15);
            this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.m_progressBar.TabIndex = 0;
            // 
            // m_timer
            // 
            this.m_timer.Interval = 1000;
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // DataPointWaitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 60);
            this.Controls.Add(this.m_panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataPointWaitDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ReadProductDialog";
            this.Shown += new System.EventHandler(this.OnForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnForm_Closed);
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
