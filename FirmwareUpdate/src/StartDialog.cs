/*
 * Shows a dialog that waits on a background thread for a start signal from an open firmware port,
 * then closes with a result. Loading the form starts the thread and a timer. The timer checks from
 * the dialog's thread until the wait thread ends, then passes its result on as DialogResult.
 * Cancel and closing stop the timer and abort the thread, which records Cancel.
 */
namespace FirmwareUpdate
{
	public class StartDialog : System.Windows.Forms.Form
	{
		#region -- Constructors & Destructor --

		/// <summary>
		/// Initializes a new instance of <c>StartDialog</c> with the specified <c>FirmwarePort</c>.
		/// </summary>
		/// <param name="port">Port on which to check for the start signal</param>
		/// <exception cref="ArgumentNullException">Thrown when <c>port</c> is null</exception>
		/// <exception cref="ArgumentException">Thrown when <c>port</c> is not already opened</exception>
		public StartDialog( FirmwarePort port )
		{
			InitializeComponent();

			if( port == null )
			{
				throw new System.ArgumentNullException( "port" );
			}

			if( !port.IsOpen )
			{
				throw new System.ArgumentException( "Port must be opened." );
			}

			m_port = port;
		}

		#endregion
		#region -- Private Methods --

		private void StartWaitThread()
		{
			// Any earlier thread is stopped first, so only one wait thread runs; with none
			// running, this only disables the timer.
			StopWaitThread();

			m_waitThread = new System.Threading.Thread( new System.Threading.ThreadStart( WaitThread ) );
			m_waitThread.Name = "StartDialog.WaitThread";
			m_waitThread.Start();

			m_timer.Enabled = true;
		}

		private void StopWaitThread()
		{
			m_timer.Enabled = false;

			if( m_waitThread == null )
				return;

			// Abort raises ThreadAbortException inside WaitThread, which sets Cancel; Join then
			// waits at most one second.
			m_waitThread.Abort();
			m_waitThread.Join( 1000 );
			m_waitThread = null;
		}

		private void WaitThread()
		{
			// Only a port opened here is closed at the end; the constructor requires an open port,
			// so it normally stays open.
			bool wasOpen = m_port.IsOpen;

			try
			{
				if( !m_port.IsOpen )
				{
					m_port.Open();
				}

				// Drops any earlier start signal, so only one arriving after this point ends the
				// loop.
				m_port.ClearStart();

				while( !m_port.CheckForStart() );

				m_result = System.Windows.Forms.DialogResult.OK;
			}
			catch( System.Threading.ThreadAbortException )
			{
				// aborted
				m_result = System.Windows.Forms.DialogResult.Cancel;
				// ResetAbort stops the abort from being raised again after the catch, so the close
				// step below still runs.
				System.Threading.Thread.ResetAbort();
			}
			catch( System.Exception )
			{
				// Any other failure, such as the port failing to open or check, ends the dialog
				// with Abort.
				m_result = System.Windows.Forms.DialogResult.Abort;
			}

			if( !wasOpen )
			{
				m_port.Close();
			}
		}
		
		#endregion
		#region -- Event Handlers --

		private void OnCancelButton_Click( object sender, System.EventArgs e )
		{
			StopWaitThread();
			Close();
		}

		private void OnForm_Load( object sender, System.EventArgs e )
		{
			StartWaitThread();
		}

		private void OnForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			StopWaitThread();
		}

		private void OnTimer_Tick(object sender, System.EventArgs e)
		{
			// Ticks return while the thread runs, so m_result is read only after the thread has
			// written it.
			if( m_waitThread.IsAlive )
				return;

			StopWaitThread();
			// The wait thread's result is set here, on the dialog's own thread: Mono runs the closing
			// events at once when DialogResult is set, so set from the wait thread they would abort it.
			DialogResult = m_result;
			Close();
		}

		#endregion
		#region -- Other Definitions --

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_textLabel = new System.Windows.Forms.Label();
			this.m_timer = new System.Windows.Forms.Timer( this.components );
			this.SuspendLayout();
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point( 56, 48 );
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size( 75, 21 );
			this.m_cancelButton.TabIndex = 0;
			this.m_cancelButton.Text = "&Cancel";
			this.m_cancelButton.Click += new System.EventHandler( this.OnCancelButton_Click );
			// 
			// m_textLabel
			// 
			this.m_textLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_textLabel.Location = new System.Drawing.Point( 10, 10 );
			this.m_textLabel.Name = "m_textLabel";
			this.m_textLabel.Size = new System.Drawing.Size( 166, 30 );
			this.m_textLabel.TabIndex = 1;
			this.m_textLabel.Text = "Reset Control (Power Off/On) to Start Updating";
			this.m_textLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_timer
			// 
			this.m_timer.Tick += new System.EventHandler( this.OnTimer_Tick );
			// 
			// StartDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size( 186, 77 );
			this.Controls.Add( this.m_textLabel );
			this.Controls.Add( this.m_cancelButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartDialog";
			this.Padding = new System.Windows.Forms.Padding( 10 );
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reset Control";
			this.Closing += new System.ComponentModel.CancelEventHandler( this.OnForm_Closing );
			this.Load += new System.EventHandler( this.OnForm_Load );
			this.ResumeLayout( false );
		}

		#endregion Windows Form Designer generated code

		private object m_lock = new object();

		private FirmwarePort m_port;

		private System.Threading.Thread m_waitThread;

		private System.Windows.Forms.DialogResult m_result;

		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Label m_textLabel;
		private System.Windows.Forms.Timer m_timer;
		private System.ComponentModel.IContainer components;

		#endregion
	}
}
