using System;
using System.Windows.Forms;
using LORRIRIA.SerialPort;

namespace Serial.Tester
{
    /// <summary>
    /// Tools > Serial Ports: lists the serial ports the machine has, with their names, class and
    /// service as the system registers them.
    /// </summary>
    public class SerialPortListDialog : Form
    {
        private ListView m_listView;
        private Button m_closeButton;

        public SerialPortListDialog()
        {
            this.InitializeComponent();
            this.PopulateList();
        }

        private void PopulateList()
        {
            m_listView.BeginUpdate();
            m_listView.Items.Clear();
            foreach( SerialPortList.Info info in new SerialPortList() )
            {
                ListViewItem item = new ListViewItem( info.PortName );
                item.SubItems.Add( info.FriendlyName );
                item.SubItems.Add( info.Class );
                item.SubItems.Add( info.Service );
                m_listView.Items.Add( item );
            }
            m_listView.EndUpdate();
        }

        private void InitializeComponent()
        {
            this.m_listView = new ListView();
            this.m_closeButton = new Button();
            this.SuspendLayout();
            this.m_listView.Columns.Add( "Port", 100 );
            this.m_listView.Columns.Add( "Name", 220 );
            this.m_listView.Columns.Add( "Class", 80 );
            this.m_listView.Columns.Add( "Service", 80 );
            this.m_listView.Dock = DockStyle.Fill;
            this.m_listView.FullRowSelect = true;
            this.m_listView.Name = "m_listView";
            this.m_listView.View = View.Details;
            this.m_closeButton.DialogResult = DialogResult.OK;
            this.m_closeButton.Dock = DockStyle.Bottom;
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.Text = "Close";
            this.AcceptButton = this.m_closeButton;
            this.CancelButton = this.m_closeButton;
            this.ClientSize = new System.Drawing.Size( 500, 240 );
            this.Controls.Add( this.m_listView );
            this.Controls.Add( this.m_closeButton );
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "SerialPortListDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Serial Ports";
            this.ResumeLayout( false );
        }
    }
}
