/*
 * Shows one flat image button per boiler number, from 0 to Boilers.Max, in a flow panel, and keeps
 * each button's icon in step with status words read from a MelveNixDataChannel. UpdateData reads
 * three status points per boiler and sets the BoilerButton properties inside a
 * BeginUpdate/EndUpdate bracket, so each icon is chosen once, and it counts detected boilers. A
 * click does nothing while DataChannel is null. Otherwise it goes through the MelveNixForm given
 * to SetMelveNixForm, which opens a master or member form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.PELTARIA
{
	internal partial class BoilerButtons : UserControl
	{
		/// <summary>
		/// Wraps one Button for one boiler number and holds the status flags that choose its icon;
		/// each property setter ignores an unchanged value and otherwise recomputes the icon
		/// through Update.
		/// </summary>
		public class BoilerButton
		{
			private BoilerButtons m_buttons;
			private Button m_button;
			private byte m_boiler;
			private bool m_error;
			private bool m_running;
			private bool m_localOverride;
			private bool m_mouseover;
			/// <summary>
			/// While set, Update returns at once, so several property changes lead to one icon
			/// choice at EndUpdate.
			/// </summary>
			private bool m_updating;
			private Bits m_stageBits = new Bits();

			protected internal BoilerButton( BoilerButtons buttons, byte boiler )
			{
				if( buttons == null )
				{
					throw new System.ArgumentNullException( "buttons" );
				}
				if( boiler < 0 || boiler > Boilers.Max )
				{
					throw new System.ArgumentOutOfRangeException( "boiler" );
				}
				m_buttons = buttons;
				m_boiler = boiler;
				// The button must exist before Update, which reads Present from the button's
				// Enabled state; a new button is disabled and so starts with the disabled icon.
				CreateButton();
				Update();
			}


			private void CreateButton()
			{
				m_button = new Button();
				m_button.Name = string.Format( "button{0}", m_boiler );
				m_button.Enabled = false;
				m_button.Text = Boilers.Name( m_boiler );
				m_button.Width = DEFAULT_BUTTONWIDTH;
				m_button.Height = DEFAULT_BUTTONHEIGHT;
				m_button.Margin = new System.Windows.Forms.Padding();
				m_button.ImageList = m_buttons.m_imageList;
				m_button.ImageIndex = IMAGE_DISABLED;
				m_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
				m_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
				m_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
				m_button.Show();

				m_button.AutoSize = false;
				m_button.AutoEllipsis = true;
				// Pinning minimum and maximum to the default size stops the flow panel from
				// resizing the button; ButtonSize later replaces both limits.
				m_button.MinimumSize = m_button.Size;
				m_button.MaximumSize = m_button.Size;
				m_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				m_button.FlatAppearance.BorderSize = 0;

				m_button.MouseEnter += new EventHandler( OnButton_MouseEnter );
				m_button.MouseLeave += new EventHandler( OnButton_MouseLeave );
				m_button.Enter += new EventHandler( OnButton_Enter );
				m_button.Leave += new EventHandler( OnButton_Leave );
				m_button.Click += new EventHandler( OnButton_Click );

				m_buttons.m_flowLayoutPanel.Controls.Add( m_button );
			}

			/// <summary>
			/// Gives a raised look with blue underlined text while the button is focused or
			/// hovered, and the flat look otherwise; a new Font instance is made on each call.
			/// </summary>
			private void Popup( bool popup )
			{
				if( popup )
				{
					m_button.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
					m_button.ForeColor = Color.Blue;
					m_button.Font = new Font( m_button.Font, FontStyle.Underline );
				}
				else
				{
					m_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					m_button.ForeColor = SystemColors.ControlText;
					m_button.Font = new Font( m_button.Font, FontStyle.Regular );
				}
			}

			private void OnButton_Click( object sender, EventArgs e )
			{
				m_buttons.BoilerClicked(m_boiler);
			}

			private void OnButton_Enter( object sender, EventArgs e )
			{
				Popup( true );
			}

			/// <summary>
			/// Losing focus keeps the highlight while the pointer is still over the button;
			/// MouseLeave makes the matching check against focus, so the highlight holds while
			/// either is true.
			/// </summary>
			private void OnButton_Leave( object sender, EventArgs e )
			{
				if( !m_mouseover )
				{
					Popup( false );
				}
			}

			private void OnButton_MouseEnter( object sender, EventArgs e )
			{
				m_mouseover = true;
				Popup( true );
			}

			private void OnButton_MouseLeave( object sender, EventArgs e )
			{
				m_mouseover = false;
				if( !m_button.Focused )
				{
					Popup( false );
				}
			}

			public void BeginUpdate()
			{
				m_updating = true;
			}

			public void EndUpdate()
			{
				m_updating = false;
				Update();
			}

			/// <summary>
			/// Precedence is absent, then error, then running, then idle. While running, a local
			/// override outranks the stage bits, and stage bits of zero show the MelveNix firing
			/// icon.
			/// </summary>
			public void Update()
			{
				if( m_updating )
				{
					return;
				}
				int imageIndex = IMAGE_NORMAL;
				// Present mirrors the button's Enabled flag, so an undetected boiler shows the
				// disabled icon whatever its error or running flags say.
				if( !Present )
				{
					imageIndex = IMAGE_DISABLED;
				}
				else if( m_error )
				{
					imageIndex = IMAGE_ERROR;
				}
				else if( m_running )
				{
					// ignore heat demand bit
					bool heatDemand = m_stageBits[ BoilerStatus3Bit.HeatDemand ];
					// If HeatDemand is the only set bit, Value is nonzero on entry but zero after
					// this line, giving IMAGE_FIRING_MELVENIX; the restore below keeps
					// StageControlBits reporting the bit.
					m_stageBits[ BoilerStatus3Bit.HeatDemand ] = false;

					if( m_localOverride )
					{
						imageIndex = IMAGE_FIRING_OVERRIDE;
					}
					else if( m_stageBits.Value == 0 )
					{
						imageIndex = IMAGE_FIRING_MELVENIX;
					}
					else
					{
						imageIndex = IMAGE_FIRING;
					}

					// restore heat demand bit
					m_stageBits[ BoilerStatus3Bit.HeatDemand ] = heatDemand;
				}

				m_button.ImageIndex = imageIndex;
			}

			public bool Error
			{
				get
				{
					return m_error;
				}
				set
				{
					if( m_error == value )
					{
						return;
					}
					m_error = value;
					Update();
				}
			}

			public bool LocalOverride
			{
				get
				{
					return m_localOverride;
				}
				set
				{
					if( m_localOverride == value )
					{
						return;
					}
					m_localOverride = value;
					Update();
				}
			}

			public bool Present
			{
				get
				{
					return m_button.Enabled;
				}
				set
				{
					if( m_button.Enabled == value )
					{
						return;
					}
					m_button.Enabled = value;
					Update();
				}
			}

			public bool Running
			{
				get
				{
					return m_running;
				}
				set
				{
					if( m_running == value )
					{
						return;
					}
					m_running = value;
					Update();
				}
			}

			public byte StageControlBits
			{
				get
				{
					return (byte)m_stageBits.Value;
				}
				set
				{
					if( m_stageBits.Value == value )
					{
						return;
					}
					m_stageBits.Value = value;
					Update();
					// A change to the master boiler's bits re-runs Update on every button; inside
					// UpdateData those calls return early and EndUpdate applies them.
					if( m_boiler == Boilers.Master )
					{
						m_buttons.UpdateButtons();
					}
				}
			}
		}

		/// <summary>
		/// Keyed by boiler number and filled once by CreateButtons with one entry per number from 0
		/// to Boilers.Max, in that order, which is also the order on screen.
		/// </summary>
		private Dictionary< byte, BoilerButton > m_buttons = new Dictionary< byte, BoilerButton >( 16 );
		private Size m_buttonSize = new Size( DEFAULT_BUTTONWIDTH, DEFAULT_BUTTONHEIGHT );

		public BoilerButtons()
		{
			InitializeComponent();
			CreateButtons();
		}

		#region Click

		/// <summary>
		/// Does nothing without a data channel. The master boiler opens the master form. Any other
		/// boiler first shows the mixed-systems warning, then opens a member form with the boiler
		/// number passed twice.
		/// </summary>
		private void BoilerClicked( byte boiler )
		{
			MelveNixDataChannel channel = DataChannel;
			if( channel == null )
			{
				return;
			}

			if( Boilers.IsMaster( boiler ) )
			{
				m_form.OpenMasterForm( m_form.ProductID, boiler, m_form.FirmwareVersion.ToString() );
			}
			else
			{
				WarningMessageDialog.Show( m_form.ProgramSettings, WarningMessages.MixedSystems );
				m_form.OpenMemberForm( m_form.ProductID, boiler, boiler, m_form.FirmwareVersion.ToString() );
			}
		}

		#endregion

		private void CreateButtons()
		{
			for( byte boiler = 0; boiler <= Boilers.Max; boiler++ )
			{
				m_buttons.Add( boiler, new BoilerButton( this, boiler ) );
			}
		}

		private void UpdateButtons()
		{
			foreach( BoilerButton button in m_buttons.Values )
			{
				button.Update();
			}
		}

		public void BeginUpdate()
		{
			foreach( KeyValuePair< byte, BoilerButton > pair in m_buttons )
			{
				pair.Value.BeginUpdate();
			}
		}

		public void EndUpdate()
		{
			foreach( KeyValuePair< byte, BoilerButton > pair in m_buttons )
			{
				pair.Value.EndUpdate();
			}
		}

		public void UpdateData()
		{
			// Reset before the channel check, so BoilersDetected reads zero whenever no channel is
			// set.
			m_boilersDetected = 0;
			MelveNixDataChannel channel = DataChannel;
			if( channel == null )
			{
				return;
			}

			Bits boilerStatus1 = new Bits();
			Bits boilerStatus2 = new Bits();

			// Suspends icon updates on all buttons, so the five property writes per boiler lead to
			// a single Update each at EndUpdate.
			BeginUpdate();
			for( byte boiler = 0; boiler <= Boilers.Max; boiler++ )
			{
				boilerStatus1.Value =  channel[ MelveNixDataPointInfoList.BoilerNStatus1( boiler ) ].AsUInt16;
				boilerStatus2.Value = channel[ MelveNixDataPointInfoList.BoilerNStatus2( boiler ) ].AsUInt16;

				byte button = boiler;
				BoilerButton boilerButton = m_buttons[ button ];
				boilerButton.Present = ( boilerStatus1[ BoilerStatus1Bit.Detected ] );
				// Either the Alarm or the Failed bit of the second status word marks the boiler as
				// in error.
				boilerButton.Error = ( boilerStatus2[ BoilerStatus2Bit.Alarm ] || boilerStatus2[ BoilerStatus2Bit.Failed ] );
				boilerButton.Running = ( boilerStatus2[ BoilerStatus2Bit.Running ] );
				boilerButton.LocalOverride = ( boilerStatus2[ BoilerStatus2Bit.LocalOverride ] );
				// The third status word is cut to its low byte before it becomes the stage bits.
				boilerButton.StageControlBits = (byte)channel[ MelveNixDataPointInfoList.BoilerNStatus3( boiler ) ].AsUInt16;
				
				if( boilerStatus1[ BoilerStatus1Bit.Detected ] )
				{
					m_boilersDetected++;
				}
			}
			EndUpdate();
		}

		[EditorBrowsable()]
		[Browsable( true )]
		public Size ButtonSize
		{
			get
			{
				return m_buttonSize;
			}
			set
			{
				m_buttonSize = value;
				// Applies to every control in the panel; MaximumSize is cleared first so the old
				// limit cannot hold back the new minimum and size.
				foreach( Control control in m_flowLayoutPanel.Controls )
				{
					control.MaximumSize = Size.Empty;
					control.MinimumSize = m_buttonSize;
					control.MaximumSize = m_buttonSize;
					control.Size = m_buttonSize;
				}
			}
		}

		/// <summary>
		/// Number of boilers whose Detected bit was set in the last UpdateData; zero before the
		/// first call or while no channel is set.
		/// </summary>
		public byte BoilersDetected
		{
			get
			{
				return m_boilersDetected;
			}
		}

		#region Properties (Public)

		[EditorBrowsable()]
		public int Count
		{
			get
			{
				return m_buttons.Count;
			}
		}

		[EditorBrowsable()]
		public MelveNixDataChannel DataChannel
		{
			get
			{
				return m_channel;
			}
			set
			{
				m_channel = value;
			}
		}

		[EditorBrowsable()]
		public BoilerButton this[ byte index ]
		{
			get
			{
				return m_buttons[ index ];
			}
		}
		
		#endregion

		public void SetMelveNixForm( MelveNixForm form )
		{
			m_form = form;
		}

		private MelveNixDataChannel m_channel;
		private MelveNixForm m_form;
		private byte m_boilersDetected;

		private const int IMAGE_DISABLED = 0;
		private const int IMAGE_NORMAL = 1;
		private const int IMAGE_FIRING = 2;
		private const int IMAGE_FIRING_MELVENIX = 3;
		private const int IMAGE_FIRING_OVERRIDE = 4;
		private const int IMAGE_FIRING_STAGECTRL = 5;
		private const int IMAGE_WARNING = 6;
		private const int IMAGE_ERROR = 7;
		private const int IMAGE_NETWORK_ERROR = 0;
		private const int DEFAULT_BUTTONWIDTH = 70;
		private const int DEFAULT_BUTTONHEIGHT = 64;

	}
}
