using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using LORRIRIA;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	/// <summary>
	/// Base for the settings pages. It fills controls from enums and limits, binds them to settings
	/// objects, and re-reads them through ReadValues. Group and Pages tell the host where the page
	/// belongs.
	/// </summary>
	class SettingsDialogPage : System.Windows.Forms.UserControl
	{	
		#region Class members
		
		protected const byte YESNOCOMBO_NOINDEX = 0;
		protected const byte YESNOCOMBO_YESINDEX = 1;
		protected const byte ONOFFCOMBO_OFFINDEX = 0;
		protected const byte ONOFFCOMBO_ONINDEX = 1;
	
		Settings m_settings = null;
		
		#endregion
		
		public SettingsDialogPage()
		{
			InitializeComponent();
			// The page starts hidden.
			this.Visible = false;
		}

		public SettingsDialogPage(Settings settings) : this()
		{
			// Only the parameterless constructor leaves m_settings null.
			if ( settings == null )  
				throw new ArgumentNullException();
			
			m_settings = settings;
		}

		#region Intializers

		// Initializes a numeric up/down with the min, max, and value params.  The 
		// increment will be calculated based on the number of decimal points
		// and accelerations will be added for pgup/pgdn to rapidly change amount
		protected void Initialize(System.Windows.Forms.NumericUpDown nud, decimal min, decimal max, decimal value)
		{
			// Min and max may come in either order. Value is set after the range so an in-range
			// value is accepted. A value outside the range makes NumericUpDown throw
			// ArgumentOutOfRangeException.
			nud.Minimum = Math.Min(min, max);
			nud.Maximum = Math.Max(min, max);
			nud.Value = value;

			// One step is one unit of the last shown decimal. For example, DecimalPlaces 2 gives
			// 10^-2 = 0.01.
			double incrementBase = Math.Pow( 10,  -nud.DecimalPlaces );
			nud.Increment = Convert.ToDecimal(incrementBase);

			// While a button is held, the step becomes 5x after 2 seconds (0.05 at two places) and
			// 10x after 5 seconds (0.1).
			nud.Accelerations.Add( new NumericUpDownAcceleration(2, nud.Increment * 5) );
			nud.Accelerations.Add( new NumericUpDownAcceleration(5, nud.Increment * 10) );
		}

		// Initializes a combobox with an enum, displaying name and value with
		// Yes = 1 no = 0 orders, and selects the first item (if any)
		protected void Initialize(ComboBox cbx, System.Type enumType)
		{
			// The items come from the enum's declared values, so they appear in the enum's value
			// order.
			Array enums = Enum.GetValues(enumType);
			System.Type baseType = Enum.GetUnderlyingType(enumType);

			cbx.DropDownStyle = ComboBoxStyle.DropDownList;
			cbx.DisplayMember = "Name";
			cbx.ValueMember = "Value";
			
			ArrayList entries = new ArrayList();

			foreach (Enum value in enums) {
				
				string name = EnumTool.GetDescription(value);
				// Each value is stored as the enum's underlying numeric type, so SelectedValue can
				// bind to a numeric setting property. This only works if the property has that
				// same type.
				object val = Convert.ChangeType(value, baseType);
				
				NameValue nv = new NameValue(name, val);
				
				entries.Add (nv);
			}
			
			// DisplayMember and ValueMember are already set, so the new items show the Name and
			// give back the Value.
			cbx.DataSource = entries;

			// An enum with no values leaves the combo with nothing selected.
			if ( cbx.Items.Count > 0 ) {
				cbx.SelectedIndex = 0;
			}
		}

		// Initializes a time picker with the min, max, and value params
		protected void Initialize(TimePicker picker, TimeSpan min, TimeSpan max, TimeSpan value)
		{
			picker.MinTime = min;
			picker.MaxTime = max;
			picker.Value = value;
		}
			
		// Initializes an integer up/down with the min, max, and value params
		protected void Initialize(IntegerUpDown updown, long min, long max, long value)
		{
			updown.Minimum = min;
			updown.Maximum = max;
			updown.Value = value;
		}
		#endregion
		
		#region Bindings
		protected void Bind(Control control, string controlProperty, object data, string dataProperty)
		{
			// Ensure that both the control and data have the specified properties,
			// otherwise the bind will throw an exception.
			if ( ObjectTool.HasProperty(control, controlProperty) && ObjectTool.HasProperty(data, dataProperty) ) {
				try {
					// Adding the binding can still throw even when both properties exist, for
					// example on a type mismatch. Any failure falls through and the control is
					// marked in red.
					control.DataBindings.Add(controlProperty, data, dataProperty);
					return;
				} catch {
					// fallthrough
				}
			}
			// something's wrong with the bind/property combo, red it out.
			control.BackColor = Color.Red;
			control.ForeColor = Color.White;
		}

        protected void Bind(CheckBox checkbox, object data, string dataProperty)
		{
			Bind(checkbox, "Checked", data, dataProperty);
		}
		
        protected void Bind(NumericUpDown numericUpDown, object data, string dataProperty)
        {
            Bind(numericUpDown, "Value", data, dataProperty);
        }
		
		protected void Bind(ComboBox combobox, object data, string dataProperty)
		{
			Bind(combobox, "SelectedValue", data, dataProperty);
		}

        protected void Bind(TimePicker picker, object data, string dataProperty)
        {
            Bind(picker, "Value", data, dataProperty);
        }
        protected void Bind(DateTimePicker picker, object data, string dataProperty)
        {
            Bind(picker, "Value", data, dataProperty);
        }
        protected void Bind(IntegerUpDown updown, object data, string dataProperty)
		{
            Bind(updown, "Value", data, dataProperty);
		}
		
		/// <summary>
		/// BindCurrent binds to the shared Settings.Current, not to the Settings passed to this
		/// page.
		/// </summary>
		protected void BindCurrent(CheckBox checkbox, string setting)
		{
			Bind(checkbox, Settings.Current, setting);
		}

        protected void BindCurrent(NumericUpDown numericUpDown, string setting)
        {
            Bind(numericUpDown, Settings.Current, setting);
        }

        protected void BindCurrent(ComboBox combobox, string setting)
		{
			Bind(combobox, Settings.Current, setting);
		}

        protected void BindCurrent(TimePicker picker, string setting)
        {
            Bind(picker, Settings.Current, setting);
        }

        protected void BindCurrent(IntegerUpDown updown, string setting)
		{
			Bind(updown, Settings.Current, setting);
		}
		#endregion
		#region Properties

        public virtual string Group
		{
			// The base page belongs to no group and lists no pages. Derived pages override both.
			get { return string.Empty; }
		}

		public virtual string[] Pages
		{
			get { return new string[0]; }
		}

        /// <summary>
        /// This is null when the page was built with the parameterless constructor.
        /// </summary>
        public Settings Settings
        {
            get { return m_settings; }
        }
        #endregion
		#region REaders
		/// <summary>
		/// Child controls are read before the control's own bindings, so the whole tree is
		/// refreshed depth-first.
		/// </summary>
		private void ReadValues(Control control)
		{
			// first read any controls stored under this one
			foreach ( Control child in control.Controls ) {
				ReadValues(child);
			}
			// next read any data bindings for this one
			foreach ( Binding item in control.DataBindings ) {
				try {
					// Each binding is refreshed on its own, so one failure does not stop the rest.
					item.ReadValue();
			    }
				catch (ArgumentOutOfRangeException) {
					// A data value the control rejects as out of range is replaced by the
					// control's current value, which is written back to the data source.
					item.WriteValue();
				}	
				catch {
					// Any other read failure disables the control instead of showing a stale
					// value.
					control.Enabled = false;
				}
			}
		}

		// derived classes can override these without having
		// to override ReadValues
		protected virtual void OnAfterReadValues()
		{
		}
		protected virtual void OnBeforeReadValues()
		{
		}

		// full ReadValues
		public void ReadValues()
		{
			// An exception from either hook is swallowed, so the controls are still read.
			try {
				OnBeforeReadValues();
			} catch { }
			ReadValues(this);
			try {
				OnAfterReadValues();
			} catch { }
		}
#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SettingsDialogPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.MaximumSize = new System.Drawing.Size(350, 300);
			this.MinimumSize = new System.Drawing.Size(350, 300);
			this.Name = "SettingsDialogPage";
			this.Size = new System.Drawing.Size(350, 300);
			this.ResumeLayout(false);

		}
		#endregion
		#region non-generated Components
		private System.ComponentModel.IContainer components = null;
		#endregion
	}
}
