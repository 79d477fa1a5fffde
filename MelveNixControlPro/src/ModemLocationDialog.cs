/*
 * Edits one modem location in place: the constructor fills the controls from the given object,
 * text changes re-check which fields are required, and OK copies the control values back into that
 * same object. The caller sees the edits through its own reference, and only when OK is pressed.
 */
using System;
using System.Windows.Forms;

using LORRIRIA;
using CBT = LORRIRIA.ComboBoxTool;

namespace MelveNixControlPro
{
	public partial class ModemLocationDialog : Form
	{
		#region Fields

		ModemLocation			m_location;

		#endregion

		#region Constructors

		public ModemLocationDialog( ModemLocation location )
		{
			InitializeComponent();
			// DropDownList stops free typing, so the selected value is always a ModemDialMode
			// entry.
			m_dialModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			// The combo must be filled before SetLocation so that assigning SelectedValue can
			// match the location's DialMode.
			CBT.PopulateEnumCombo( m_dialModeComboBox, typeof( ModemDialMode ) );
			SetLocation( location );
		}

		#endregion

		#region Methods

		void SetLocation( ModemLocation location )
		{
			if( location == null )
			{
				throw new ArgumentNullException();
			}

			m_location = location;

			m_nameTextBox.Text = m_location.Name;
			m_dialModeComboBox.SelectedValue = m_location.DialMode;
			m_phoneTextBox.Text = m_location.PhoneNumber;
			m_modemTextBox.Text = m_location.ModemInitialize;

			// Runs once after the text boxes are filled, because TextChanged alone would leave OK
			// in the wrong state when a field is already empty.
			UpdateInterface();
		}

		void UpdateInterface()
		{
			bool haveLocation = ( m_location != null );
			bool inputCompleted = true;
			
			// Only name and phone are required; the modem initialize string may be empty. For
			// example, name "Home" with phone "" leaves OK disabled.
			inputCompleted &= ( m_nameTextBox.Text.Length > 0 );
			inputCompleted &= ( m_phoneTextBox.Text.Length > 0 );

			m_okButton.Enabled = haveLocation && inputCompleted;
		}

		#region Event Handlers

		private void OnTextBox_TextChanged( object sender, EventArgs e )
		{
			UpdateInterface();
		}

		private void OnOkButton_Click( object sender, EventArgs e )
		{
			// Writes straight into the object passed to the constructor, so no copy is returned.
			m_location.Name = m_nameTextBox.Text;
			m_location.DialMode = (ModemDialMode)m_dialModeComboBox.SelectedValue;
			m_location.PhoneNumber = m_phoneTextBox.Text;
			m_location.ModemInitialize = m_modemTextBox.Text;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnPhoneButton_Click( object sender, EventArgs e )
		{
			ModemPhoneNumberDialog dlg = new ModemPhoneNumberDialog();
			dlg.PhoneNumber = m_phoneTextBox.Text;
			DialogResult result = dlg.ShowDialog( this );
			if( result == DialogResult.OK )
			{
				// Setting Text raises TextChanged, which re-runs UpdateInterface for the new
				// number.
				m_phoneTextBox.Text = dlg.PhoneNumber;
				m_phoneTextBox.SelectAll();
			}
		}

		private void OnModemButton_Click( object sender, EventArgs e )
		{
		}

		#endregion Event Handlers

		#endregion Methods
	}
}
