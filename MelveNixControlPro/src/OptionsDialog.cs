/*
 * Shows and saves application options: the temperature display unit and a list of modem locations.
 * Load fills the units combo, reads the settings, and opens the requested tab. Location add, edit
 * and delete work on a local list and set a changed flag. OK writes the unit, writes the locations
 * only if that flag is set, then saves; Cancel just closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using LORRIRIA;
using LORRIRIA.Controls;
using EM =  LORRIRIA.EnumTool;
using CBT = LORRIRIA.ComboBoxTool;

namespace MelveNixControlPro
{
	/// <summary>Options Dialog for setting applicaiton options.</summary>
	public partial class OptionsDialog : Form
	{
		#region Nested Types

		private class UnitsComboBoxItem : NameValue<Units>
		{
			public UnitsComboBoxItem( string name, Units units )
				: base( name, units )
			{
			}
		}

		/// <summary>
		/// Each value is a tab index into m_tabControl: Units is 0 and Modem is 1.
		/// </summary>
		public enum Page
		{
			First = 0,
			Units = First,
			Modem = First + 1
		}

		#endregion

		#region Fields

		ModemLocationList		m_locations = new ModemLocationList();
		Page					m_initialPage;
		bool					m_locationsChanged = false;

		#endregion

		#region Constructors

		public OptionsDialog()
		{
			InitializeComponent();
			// Runs before any settings are loaded, while the combo is still empty, so Edit and
			// Delete start disabled.
			UpdateLocationsInterface();
		}

		public OptionsDialog( Page initialPage )
			: this()
		{
			m_initialPage = initialPage;
		}

		#endregion

		#region Methods

		#region Configuration

		private void PopulateNameValueListCombo( ComboBox cbx, ArrayList list )
		{
			cbx.BeginUpdate();
			// DataSource is cleared first because Items cannot be cleared while a data source is
			// bound.
			cbx.DataSource = null;
			cbx.Items.Clear();
			cbx.DisplayMember = "Name";
			cbx.ValueMember = "Value";
			cbx.DataSource = list;
			cbx.EndUpdate();
		}

		private void PopulateEnumCombo( ComboBox cbx, Type enumType )
		{
			PopulateNameValueListCombo( cbx, EM.NameValueList( enumType ) );
		}

		private void PopulateTempUnitsComboBox()
		{
			Units[] unitsValues =
			{
				Units.DegreesFahrenheit,
				Units.DegreesCelcious
			};

			ArrayList list = new ArrayList( unitsValues.Length );
			foreach( Units units in unitsValues )
			{
				string name = string.Format( "{0} ({1})",
					UnitsTool.GetDescription( units ), 
					UnitsTool.GetAbbreviation( units ) );

				list.Add( new UnitsComboBoxItem( name, units ) );
			}

			PopulateNameValueListCombo( m_tempUnitsComboxBox, list );
		}

		private void SaveSettings()
		{
			// If nothing is selected, the cast yields null and the stored temperature unit is left
			// as it was.
			UnitsComboBoxItem selectedUnitsItem = m_tempUnitsComboxBox.SelectedItem as UnitsComboBoxItem;
			if( selectedUnitsItem != null )
			{
				Program.Settings.DisplayUnits.Temperature = selectedUnitsItem.Value;
			}

			// Locations are written back only after an add, edit or delete; Save still runs every
			// time.
			if( m_locationsChanged )
			{
				Program.Settings.SetModemLocations( m_locations );
				m_locationsChanged = false;
			}

			Program.Settings.Save();
		}

		private void LoadSettings()
		{
			CBT.SetSelectedValue( m_tempUnitsComboxBox, Program.Settings.DisplayUnits.Temperature, 0 );
			m_locations = Program.Settings.GetModemLocations();
			m_locationsChanged = false;
			PopulateLocations();
			UpdateLocationsInterface();
		}

		#endregion

		#region Event Handlers

		private void OnCancelButton_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void OnForm_Closing( object sender, CancelEventArgs e )
		{
		}

		private void OnForm_Load( object sender, EventArgs e )
		{
			// Must run before LoadSettings, because SetSelectedValue can only match a value the
			// combo already holds.
			PopulateTempUnitsComboBox();
			LoadSettings();

			// If we were opened to a preferred page
			int pageIndex = (int)m_initialPage;

			// Select the preferred page if it exists
			if( ( pageIndex >= 0 ) &&
				( pageIndex < m_tabControl.TabCount ) )
			{
				m_tabControl.SelectedTab = m_tabControl.TabPages[pageIndex];
			}
		}

		private void OnOkButton_Click( object sender, EventArgs e )
		{
			SaveSettings();
			Close();
		}

		#endregion

		#region Properties
		public Page InitialPage
		{
			get { return m_initialPage; }
			set { m_initialPage = value; }
		}
		#endregion

		#region Advanced

		private void PopulateLocations()
		{
			using( new AutoCursor( this, Cursors.WaitCursor ) )
			{
				// Rebuilds the combo from m_locations each time, so it reflects in-place edits to
				// names. The first entry is selected by default.
				m_locationsComboBox.Items.Clear();
				m_locationsComboBox.BeginUpdate();
				m_locationsComboBox.DisplayMember = "Name";
				m_locationsComboBox.ValueMember = "ID";
				foreach( ModemLocation location in m_locations )
				{
					m_locationsComboBox.Items.Add( location );
				}

				m_locationsComboBox.EndUpdate();

				if( m_locationsComboBox.Items.Count > 0 )
				{
					m_locationsComboBox.SelectedIndex = 0;
				}
			}
		}
		private void UpdateLocationsInterface()
		{
			bool itemsExistInList = m_locationsComboBox.Items.Count > 0;
			bool validSelection = m_locationsComboBox.SelectedIndex >= 0;

			// Forces a selection whenever the list has entries, so Edit and Delete are enabled
			// exactly when something can be acted on.
			if( itemsExistInList && !validSelection )
			{
				m_locationsComboBox.SelectedIndex = 0;
				validSelection = true;
			}

			m_addLocationButton.Enabled = true;
			m_editLocationButton.Enabled = validSelection;
			m_deleteLocationButton.Enabled = validSelection;
		}
		private ModemLocation GetSelectedLocation()
		{
			ModemLocation location = null;
			if( m_locationsComboBox.SelectedItem != null )
			{
				location = m_locationsComboBox.SelectedItem as ModemLocation;
			}
			return location;
		}

		#region Event Handlers

		private void OnAddLocationButton_Click( object sender, EventArgs e )
		{
			ModemLocation location = new ModemLocation();
			ModemLocationDialog dlg = new ModemLocationDialog( location );
			DialogResult result = dlg.ShowDialog( this );
			if( result == DialogResult.OK )
			{
				// The new location joins the list only on OK; a cancelled dialog drops the object.
				m_locations.Add( location );

				m_locationsChanged = true;

				PopulateLocations();
				UpdateLocationsInterface();

				// Overrides the index-0 selection from PopulateLocations so the new entry is
				// shown.
				m_locationsComboBox.SelectedItem = location;
			}
		}

		private void OnEditLocationButton_Click( object sender, EventArgs e )
		{
			ModemLocation location = GetSelectedLocation();

			if( location != null )
			{
				ModemLocationDialog dlg = new ModemLocationDialog( location );
				DialogResult result = dlg.ShowDialog( this );
				if( result == DialogResult.OK )
				{
					// The dialog has already changed the selected object in place; this only marks
					// the list for saving and refreshes the displayed names.
					m_locationsChanged = true;

					PopulateLocations();
					UpdateLocationsInterface();
				}
			}
		}

		private void OnDeleteLocationButton_Click( object sender, EventArgs e )
		{
			ModemLocation location = GetSelectedLocation();
			if( location != null )
			{
				// Removes the entry by its ID rather than by object reference.
				m_locations.Remove( location.ID );
				m_locationsChanged = true;

				PopulateLocations();
				UpdateLocationsInterface();
			}
		}

		#endregion

		#endregion

		#endregion
	}
}
