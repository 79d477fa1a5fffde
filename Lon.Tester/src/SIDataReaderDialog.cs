using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.LDV;

namespace Lon.Tester
{
	#region SIDataReaderDialog Class

	/// <summary>
	/// This class provides a dialog box for SI data readers.
	/// </summary>
	public sealed class SIDataReaderDialog : Form
	{
		#region Private members

		private StopWatchTimer m_watchdogTimer;

		private ProgressBar m_progressBar;
		private Label m_label;
		private Timer m_timer;

		private LDVPort m_port = null;

		private NeuronID m_neuronID = null;

		// The SI data reader.
		private SIDataReader m_reader = null;

		// A "progress" text.
		private string m_progressText = String.Empty;

		// A percent progressed value.
		private int m_progressPercent = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor/Finalizer

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="port">The Port to be used to read the data.</param>
		/// <param name="neuronID">The NeuronID of a Neuron to read the data from.</param>
		public SIDataReaderDialog(LDVPort port, NeuronID neuronID)
		{
			// These checks run only in Debug builds. A Release build passes a null or closed port
			// straight to the reader.
			Debug.Assert(port != null, "port == null.");
			Debug.Assert(port.IsOpen, "Port not open.");
			Debug.Assert(neuronID != null, "neuronID == null.");

			m_port = port;
			m_neuronID = neuronID;
			m_reader = new SIDataReader(m_port, m_neuronID);

			// The handlers are attached here, but the reader does not start until the form is
			// shown. No event can reach the controls before InitializeComponent creates them.
			m_reader.Cancelled += new EventHandler(OnLoader_Cancelled);
			m_reader.Error += new EventHandler(OnLoader_Error);
			m_reader.Finished += new EventHandler(OnLoader_Finished);
			m_reader.ProgressChanged += new ProgressChangedEventHandler(OnLoader_ProgressChanged);
			m_reader.Started += new EventHandler(OnLoader_Started);

			m_watchdogTimer = new StopWatchTimer();

			InitializeComponent();
		}

		#endregion

		#region Form/Control Event Handlers

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// OnForm_Closing.  Sets the Dialog result.
		/// </summary>
		private void OnForm_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// If cancel, it already sets the dialog result.
			if (m_reader.IsFinished)
			{
				this.DialogResult = DialogResult.OK;
			}
			else if (this.DialogResult != DialogResult.Abort)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// OnForm_Shown.  Sets the timer.
		/// </summary>
		private void OnForm_Shown(object sender, EventArgs e)
		{
			// The timer and watchdog start before the reader, so a reader that never raises
			// Started or ProgressChanged still closes the dialog after about five seconds.
			m_timer.Enabled = true;
			m_watchdogTimer.Start();
			m_reader.Start();
		}

		/// <summary>
		/// OnTimer_Tick.  Updates the progress bar.
		/// </summary>
		private void OnTimer_Tick(object sender, EventArgs e)
		{
			// The reader handlers only store the text and percent. The controls are refreshed here
			// on each tick, at the default 100 ms interval, since none is set.
			m_label.Text = m_progressText;
			// The bar keeps its default range of 0 to 100, so a reported percent outside that
			// range makes this assignment throw.
			m_progressBar.Value = m_progressPercent;

			// If more than 5 seconds have passed without
			// updating the progress...
			if (m_watchdogTimer.Seconds > 5.0)
			{
				// This should never occur so just force an abort
				// in this rare case.
				this.DialogResult = DialogResult.Abort;
				this.Close();
			}
		}

		/// <summary>
		/// OnLoader_Cancelled.  Closes the dialog box.
		/// </summary>
		private void OnLoader_Cancelled(object sender, EventArgs e)
		{
			m_progressText = "Cancelled...";
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// OnLoader_Error.  Closes the dialog box.
		/// </summary>
		private void OnLoader_Error(object sender, EventArgs e)
		{
			m_progressText = "ErrorMessage";

			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		/// <summary>
		/// OnLoader_Finished.  Closes the dialog box.
		/// </summary>
		private void OnLoader_Finished(object sender, EventArgs e)
		{
			m_progressText = "Finished";

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// OnLoader_ProgressChanged.  Sets the progress.
		/// </summary>
		private void OnLoader_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			m_progressText = "Loading...";
			m_progressPercent = e.ProgressPercentage;

			// Every progress report restarts the five-second window checked in OnTimer_Tick.
			m_watchdogTimer.Reset();
		}

		/// <summary>
		/// OnLoader_Started.  Sets the progress.
		/// </summary>
		private void OnLoader_Started(object sender, EventArgs e)
		{
			m_label.Text = "Starting...";
			// Starting also restarts the window, so the time spent before Started is not counted
			// against the first progress report.
			m_watchdogTimer.Reset();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Get the SI data read.
		/// </summary>
		/// <value>The read SIData.</value>
		public SIData SIData
		{
			get
			{
				return m_reader.SIData;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_label = new System.Windows.Forms.Label();
			this.m_timer = new System.Windows.Forms.Timer( this.components );
			this.SuspendLayout();
			// 
			// m_progressBar
			// 
			this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_progressBar.Location = new System.Drawing.Point( 5, 30 );
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size( 316, 15 );
			this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.m_progressBar.TabIndex = 0;
			// 
			// m_label
			// 
			this.m_label.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_label.Location = new System.Drawing.Point( 5, 5 );
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size( 316, 25 );
			this.m_label.TabIndex = 1;
			this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_timer
			// 
			this.m_timer.Tick += new System.EventHandler( this.OnTimer_Tick );
			// 
			// SIDataReaderDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 326, 50 );
			this.Controls.Add( this.m_label );
			this.Controls.Add( this.m_progressBar );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SIDataReaderDialog";
			this.Padding = new System.Windows.Forms.Padding( 5 );
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reading SI Data";
			this.Shown += new System.EventHandler( this.OnForm_Shown );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.OnForm_Closing );
			this.ResumeLayout( false );

		}
		#endregion
	}
	#endregion
}
