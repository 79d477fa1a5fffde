using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.KNSX
{
    /// <summary>
    /// Hosts one button per boiler number from 0 to Boilers.Max, keyed by that number. The IMAGE_*
    /// constants must match the order of the images in m_imageList.
    /// </summary>
    internal class BoilerButtons : UserControl
    {
        
        /// <summary>
        /// Image list index values.
        /// </summary>
        const int
            IMAGE_DISABLED          = 0,
            IMAGE_NORMAL            = 1,
            IMAGE_FIRING            = 2,
            IMAGE_FIRING_MELVENIX    = 3,
            IMAGE_FIRING_OVERRIDE   = 4,
            IMAGE_FIRING_STAGECTRL  = 5,
            IMAGE_WARNING           = 6,
            IMAGE_ERROR             = 7,
            IMAGE_NETWORK_ERROR     = 8,
            IMAGE_WAITING           = 9;

        /// <summary>
        /// Defaults button size.
        /// </summary>
        const int 
            DEFAULT_BUTTONWIDTH     = 70,
            DEFAULT_BUTTONHEIGHT    = 64;


        #region Private Members

        /// <summary>
        /// Layout panel holding the buttons.
        /// </summary>
        FlowLayoutPanel m_flowLayoutPanel;

        /// <summary>
        /// Button status images.
        /// </summary>
        ImageList m_imageList;

        /// <summary>
        /// Boiler buttons/dialogs master data channel.
        /// </summary>
        MelveNixDataChannel m_channel = null;

        /// <summary>
        /// MelveNix master form.
        /// </summary>
        MelveNixForm m_form = null;

        /// <summary>
        /// Boiler button dictionary.
        /// </summary>
        System.Collections.Generic.Dictionary<byte, BoilerButton> m_buttons = 
            new System.Collections.Generic.Dictionary<byte, BoilerButton>(Boilers.Max + 1);

        /// <summary>
        /// Button size.
        /// </summary>
        Size m_buttonSize = new Size(DEFAULT_BUTTONWIDTH, DEFAULT_BUTTONHEIGHT);

        /// <summary>
        /// Count of boilers detected on the network.
        /// </summary>
        byte m_boilersDetected = 0;

        /// <summary>
        /// Designer components.
        /// </summary>
        IContainer components = null;
        
        #endregion


        #region Constructor

        /// <summary>
        /// Default contructor.
        /// </summary>
        public BoilerButtons()
        {
            // This must run before CreateButtons, because each BoilerButton reads m_imageList and
            // adds itself to m_flowLayoutPanel.
            InitializeComponent();

            // Create the boiler buttons.
            CreateButtons();
        }
      
        #endregion


        #region Private Method(s)


        /// <summary>
        /// Respond to a boiler button click.
        /// </summary>
        void BoilerClicked(byte boiler)
        {
            // Require the data channel.
            MelveNixDataChannel channel = DataChannel;
            // With no channel attached, a click does nothing and opens no form.
            if(channel == null)
                return;

            // Both data points go to one dialog, so a single Wait covers the product and firmware
            // reads for this boiler.
            DataPointWaitDialog dlg = new DataPointWaitDialog(channel);
            dlg.Message = "Waiting for Product/Version Information...";
            int iProductID = dlg.AddDataPoint(MelveNixDataPointInfoList.BoilerNProductID(boiler));
            int iFirmwareVersion = dlg.AddDataPoint(MelveNixDataPointInfoList.BoilerNFirmwareVersion(boiler));
            // A product ID of 0 stands for "not found". If the wait does not return OK, this value
            // and the default version are what the forms receive.
            MelveNixProductID productID = (MelveNixProductID)0;
            MelveNixFirmwareVersion version = new MelveNixFirmwareVersion();
            // The values are read only on OK. A cancelled or failed wait still opens the master or
            // member form below, just with the default values.
            if (dlg.Wait() == DialogResult.OK)
            {
                // Store the values.
                productID = MelveNixTool.GetProductID(dlg[iProductID].AsUInt16);
                // The firmware version is built from the raw 16-bit register and passed on only as
                // its string form.
                version = new MelveNixFirmwareVersion(dlg[iFirmwareVersion].AsUInt16);
            }

            // Determine if the master was clicked.
            if (Boilers.IsMaster(boiler))
            {
                // Call the master.
                m_form.OpenMasterForm(productID, boiler, version.ToString());
            }
            else
            {
                // Warn the user if the product ID was not detected.
                if (productID == (MelveNixProductID)0)
                {
                    // Display warning.
                    WarningMessageDialog.Show(m_form.ProgramSettings, WarningMessages.NoProductID);
                }

                // Call the member.
                m_form.OpenMemberForm(productID, boiler, boiler, version.ToString());                
            }
            
        }


        /// <summary>
        /// Create the base 16 boiler buttons.
        /// </summary>
        void CreateButtons()
        {
            // Create the maximum number of boilers for this application.
            for (byte boiler = 0; boiler <= Boilers.Max; boiler++)
            {
                // Add a button for this boiler.
                m_buttons.Add(boiler, new BoilerButton(this, boiler));
            }
        }


        /// <summary>
        /// Updates the status of all buttons.
        /// </summary>
        void UpdateButtons()
        {
            // Update Buttons.        
            foreach (BoilerButton button in m_buttons.Values)
            {
                // Update this button.
                button.Update();
            }
        }
        
        #endregion


        #region Public Method(s)

        /// <summary>
        /// Allows updates to be made to the buttons without calling the Update method.
        /// You are REQUIRED to call the EndUpdate method when you are done otherwise the 
        /// user interface will not refresh.
        /// </summary>
        public void BeginUpdate()
        {
            // Begin the update.
            foreach (BoilerButton button in m_buttons.Values)
            {
                // Update this button.
                button.BeginUpdate();
            }
        }


        /// <summary>
        /// Calls the update method on all buttons.
        /// </summary>
        public void EndUpdate()
        {
            // End the update.
            foreach (BoilerButton button in m_buttons.Values)
            {
                // Update this button.
                button.EndUpdate();
            }
        }



        /// <summary>
        /// Updates the status of all buttons.
        /// </summary>
        public void UpdateData()
        {
            // Reset the number of boilers detected.
            m_boilersDetected = 0;

            // Require the channel.
            if(m_channel == null)
                return;

            // Boiler status bits.
            Bits
                status1 = new Bits(),
                status2 = new Bits();
	
            // Disable visual update.
            BeginUpdate();

            // Loop through the number of boilers we have buttons for.
            for (byte boiler = 0; boiler <= Boilers.Max; boiler++)
            {
                // Get bits for this boiler.
                status1.Value = (ulong)m_channel[MelveNixDataPointInfoList.BoilerNStatus1(boiler)].AsUInt16;
                // Each boiler's status words are read as 16-bit values and widened into Bits, so
                // only the low 16 bits can be set.
                status2.Value = (ulong)m_channel[MelveNixDataPointInfoList.BoilerNStatus2(boiler)].AsUInt16;

                // Get this boiler button.
                BoilerButton button = m_buttons[boiler];

                // Update the status.
                button.Present = status1[BoilerStatus1Bit.Detected];
                // Alarm and Failed both show as Error. In the icon choice, Error outranks Waiting
                // and Running.
                button.Error = status2[BoilerStatus2Bit.Alarm] || status2[BoilerStatus2Bit.Failed];
                button.Running = status2[BoilerStatus2Bit.Running];
                button.LocalOverride = status2[BoilerStatus2Bit.LocalOverride];
                // The Disabled status bit is what drives the waiting icon.
                button.Waiting = status2[BoilerStatus2Bit.Disabled];
                // Only the low 8 bits of Status3 are kept. When this is the master's button, a
                // change here also refreshes every other button.
                button.StageControlBits = (byte)m_channel[MelveNixDataPointInfoList.BoilerNStatus3(boiler)].AsUInt16;

                // Increment the number of boilers detected.
                if (status1[BoilerStatus1Bit.Detected])
                    m_boilersDetected++;                
            }

            // Enable visual updates.
            EndUpdate();
        }

        #endregion


        #region Public Propertie(s)

        /// <summary>
        /// Get or sets the size of the buttons.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public Size ButtonSize
        {
            get { return m_buttonSize; }
            // Only controls already in the flow panel are resized. Buttons are always created with
            // the default size.
            set 
            {
                // Save value.
                m_buttonSize = value;

                // Make all controls this size.
                foreach (Control control in m_flowLayoutPanel.Controls)
                {
                    // Update this control size.
                    control.MaximumSize = Size.Empty;
                    control.MinimumSize = m_buttonSize;
                    control.MaximumSize = m_buttonSize;
                    control.Size = m_buttonSize;
                }

            }
        }

        /// <summary>
        /// Get the number of boilers detected on the network. 
        /// </summary>
        public byte BoilersDetected
        {
            // UpdateData resets this count before it checks the channel, so it reads 0 after any
            // update made without a channel.
            get { return m_boilersDetected; }
        }

        /// <summary>
        /// Returns the total count of boilers.  (Which is 16 natively.)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int Count
        {
            // The constructor fills every slot from 0 to Boilers.Max, so this is always
            // Boilers.Max + 1.
            get { return m_buttons.Count; }
        }

        /// <summary>
        /// Master data channel to get data depending on settings.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public MelveNixDataChannel DataChannel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }


        /// <summary>
        /// Embedded indexer to pull directly from its collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public BoilerButton this[byte index]
        {
            // An index above Boilers.Max has no entry, and the dictionary throws
            // KeyNotFoundException.
            get { return m_buttons[index]; }
        }

        #endregion

        
        #region Public Method(s)

        /// <summary>
        /// Setup the MelveNix form for callback operations.
        /// </summary>
        public void SetMelveNixForm(MelveNixForm form)
        {
            // This must be set before any enabled button is clicked, because BoilerClicked uses
            // m_form for both forms and the warning.
            m_form = form;
        }


        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoilerButtons));
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_flowLayoutPanel
            // 
            this.m_flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            this.m_flowLayoutPanel.Size = new System.Drawing.Size(256, 255);
            this.m_flowLayoutPanel.TabIndex = 70;
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "disabled.gif");
            this.m_imageList.Images.SetKeyName(1, "normal.gif");
            this.m_imageList.Images.SetKeyName(2, "firing.gif");
            this.m_imageList.Images.SetKeyName(3, "firing_melvenix.gif");
            this.m_imageList.Images.SetKeyName(4, "firing_override.gif");
            this.m_imageList.Images.SetKeyName(5, "firing_stagectrl.gif");
            this.m_imageList.Images.SetKeyName(6, "warning.gif");
            this.m_imageList.Images.SetKeyName(7, "error.gif");
            this.m_imageList.Images.SetKeyName(8, "network_error.gif");
            this.m_imageList.Images.SetKeyName(9, "waiting.gif");
            // 
            // BoilerButtons
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_flowLayoutPanel);
            this.Name = "BoilerButtons";
            this.Size = new System.Drawing.Size(256, 255);
            this.ResumeLayout(false);
        }

        #endregion



        #region BoilerButton Class

        /// <summary>
        /// Represents a boiler button to invoke a boiler/master dialog.
        /// </summary>
        public class BoilerButton
        {
            #region Private Members

            /// <summary>
            /// Boiler buttons collection.
            /// </summary>
            private BoilerButtons m_buttons = null;

            // The button.
            Button m_button = null;
            
            /// <summary>
            /// Associated boiler (0-15)
            /// </summary>
            private byte m_boiler = 0;

            /// <summary>
            /// Waiting status.
            /// </summary>
            private bool m_waiting = false;

            /// <summary>
            /// Error status.
            /// </summary>
            private bool m_error = false;

            /// <summary>
            /// Operational status.
            /// </summary>
            private bool m_running = false;

            /// <summary>
            /// Override status.
            /// </summary>
            private bool m_localOverride = false;

            /// <summary>
            /// Local stage output bits.
            /// </summary>
            private Bits m_stageBits = new Bits();

            /// <summary>
            /// Whether the mouse is hovering over this button.
            /// </summary>
            private bool m_mouseover = false;

            /// <summary>
            /// Whether updating is taking place.
            /// </summary>
            private bool m_updating = false;

            #endregion


            #region Constructor
         
            /// <summary>
            /// Constructor.
            /// </summary>
            protected internal BoilerButton(BoilerButtons buttons, byte boiler)
            {
                // Validate sender.
                if(buttons == null) throw new ArgumentNullException("buttons");

                // Validate the boiler.
                if(boiler < 0 || boiler > Boilers.Max)
                {
                    // Boiler out of range.
                    throw new System.ArgumentOutOfRangeException("boiler");
                }

                // Save button collection.
                m_buttons = buttons;
                
                // Save the boiler.
                m_boiler = boiler;

                // Create the button.
                CreateButton();

                // Update.
                Update();
            }

            #endregion


            #region Private Method(s)

            /// <summary>
            /// Create the button.
            /// </summary>
            private void CreateButton()
            {
                // Create the button.
                m_button = new Button();
                
                // Name.
                m_button.Name = string.Format("button{0}",m_boiler);

                // Disabled by default.
                m_button.Enabled = false;

                // Text label.
                m_button.Text = Boilers.Name(m_boiler);

                // Size.
                m_button.Width = DEFAULT_BUTTONWIDTH;
                m_button.Height = DEFAULT_BUTTONHEIGHT;
                // Zero margin packs the buttons edge to edge inside the flow panel.
                m_button.Margin = new Padding(0);

                // Images.
                m_button.ImageList = m_buttons.m_imageList;
                // Every button starts with the disabled icon until the first Update chooses one
                // from its status.
                m_button.ImageIndex = BoilerButtons.IMAGE_DISABLED;

                // Text and image alignment.
                m_button.TextImageRelation = TextImageRelation.ImageAboveText;
                m_button.ImageAlign = ContentAlignment.TopCenter;
                m_button.TextAlign = ContentAlignment.BottomCenter;
                m_button.Show();

                // Padding.
                m_button.AutoSize = false;
                m_button.AutoEllipsis = true;
                // Setting the minimum and maximum to the same size stops the flow panel or
                // auto-sizing from changing the button's size.
                m_button.MinimumSize = m_button.Size;
                m_button.MaximumSize = m_button.Size;

                // Styling.
                m_button.FlatStyle = FlatStyle.Flat;
                // With no border, only the hover and focus style change makes the button look like
                // a button.
                m_button.FlatAppearance.BorderSize = 0;

                // Callbacks.
                m_button.MouseEnter += new EventHandler(OnButton_MouseEnter);
                m_button.MouseLeave += new EventHandler(OnButton_MouseLeave);
                // Focus changes drive the same highlight as the mouse, so keyboard navigation
                // shows which boiler is selected.
                m_button.Enter += new EventHandler(OnButton_Enter);
                m_button.Leave += new EventHandler(OnButton_Leave);
                m_button.Click += new EventHandler(OnButton_Click);

                // Add to the layout panel.
                m_buttons.m_flowLayoutPanel.Controls.Add(m_button);
            }


            /// <summary>
            /// Hover effects.
            /// </summary>
            private void Popup(bool popup)
            {
                // Popup?
                if(popup)
                {
                    // Popup effect.
                    m_button.FlatStyle = FlatStyle.Standard;
                    m_button.ForeColor = Color.Blue;
                    // Only the style changes; the font family and size are kept from the current
                    // font.
                    m_button.Font = new Font(m_button.Font, FontStyle.Underline);
                }
                else
                {
                    // Turn off popup.
                    m_button.FlatStyle = FlatStyle.Flat;
                    m_button.ForeColor = SystemColors.ControlText;
                    m_button.Font = new Font(m_button.Font, FontStyle.Regular);
                }
            }
            #endregion

            
            #region Callbacks

            private void OnButton_Click(object sender, EventArgs e)
            {
                // The click is routed through the container, so the dialogs use its shared channel
                // and form.
                m_buttons.BoilerClicked(m_boiler);
            }


            private void OnButton_Enter(object sender, EventArgs e)
            {
                Popup(true);
            }


            private void OnButton_Leave(object sender, EventArgs e)
            {
                // Losing focus keeps the highlight while the mouse is still over the button.
                if(!m_mouseover)
                    Popup(false);
            }


            private void OnButton_MouseEnter(object sender, EventArgs e)
            {
                m_mouseover = true;
                Popup(true);
            }


            private void OnButton_MouseLeave(object sender, EventArgs e)
            {
                m_mouseover = false;
                // Leaving with the mouse keeps the highlight while the button still has focus. The
                // highlight is removed only when neither holds.
                if(!m_button.Focused)
                    Popup(false);
            }
            #endregion




            #region Public Method(s)

            /// <summary>
            /// Allow updates to be made to the button.  You are REQUIRED to call the 
            /// EndUpdate method when you are done otherwise the user interface will not refresh.
            /// </summary>
            public void BeginUpdate()
            {
                // Allow updates to be made.
                m_updating = true;
            }

            /// <summary>
            /// Perform an update to the button.
            /// </summary>
            public void EndUpdate()
            {
                // Updates are done.
                m_updating = false;

                // Perform update.
                Update();
            }

            /// <summary>
            /// Updates the boiler button based on current properties.
            /// </summary>
            public void Update()
            {
                // Do not update user interface.
                if (m_updating) return;

                // Set the image depending on status.
                int imageIndex = BoilerButtons.IMAGE_NORMAL;

                // Set the image depending on status.
                if(!Present)
                    imageIndex = BoilerButtons.IMAGE_DISABLED;
                else if(m_error)
                    imageIndex = BoilerButtons.IMAGE_ERROR;
                else if(m_waiting)
                    imageIndex = BoilerButtons.IMAGE_WAITING;
                else if(m_running)
                {
                    // Require local value.
                    bool heatdemand = m_stageBits[BoilerStatus3Bit.HeatDemand];

                    // Remove heat demand bit for comparison with output stage bits.
                    m_stageBits[BoilerStatus3Bit.HeatDemand] = false;

                    // Determine best return.
                    if(m_localOverride)
                        imageIndex = BoilerButtons.IMAGE_FIRING_OVERRIDE;
                    else if(m_stageBits.Value == 0)
                        imageIndex = BoilerButtons.IMAGE_FIRING_MELVENIX;
                    else
                        imageIndex = BoilerButtons.IMAGE_FIRING;
                                        
                    // Ensure heat demand is tracked always.
                    m_stageBits[BoilerStatus3Bit.HeatDemand] = heatdemand;
                    
                }

                // Set the image.
                m_button.ImageIndex = imageIndex;
            }
            #endregion


            #region Public Propertie(s)

            /// <summary>
            /// Boiler's error condition.  (True indicates fault/error/alarm present, false if everything\nis normal.)
            /// </summary>
            public bool Error
            {
                get { return m_error; }
                // Setters skip Update when nothing changed. Between BeginUpdate and EndUpdate,
                // Update returns early and EndUpdate repaints once.
                set
                {
                    // Do not stress the cpu, if the value didn't change.
                    if(m_error == value) return;

                    // Save value.
                    m_error = value;

                    // Update.
                    Update();
                }
            }


            /// <summary>
            /// Local override.
            /// </summary>
            public bool LocalOverride
            {
                get { return m_localOverride; }
                set
                {
                    // Do not stress the cpu, if the value didn't change.
                    if(m_localOverride == value) return;

                    // Save value.
                    m_localOverride = value;

                    // Update.
                    Update();
                }
            }


            /// <summary>
            /// Whether the boiler was detected on the network.
            /// </summary>
            public bool Present
            {
                // Presence is stored as the button's Enabled state, so an absent boiler's button
                // cannot be clicked or focused.
                get { return m_button.Enabled; }
                set
                {
                    // Do not stress the cpu, if the value didn't change.
                    if(m_button.Enabled == value) return;

                    // Save value.
                    m_button.Enabled = value;

                    // Update.
                    Update();
                }
            }


            /// <summary>
            /// Boiler's operational status.  (True indicates that the boiler is firing, false if\nthere is nothing to be done.)
            /// </summary>
            public bool Running
            {
                get { return m_running; }
                set
                {
                    // Do not stress the cpu, if the value didn't change.
                    if(m_running == value) return;

                    // Save value.
                    m_running = value;

                    // Update.
                    Update();
                }
            }


            /// <summary>
            /// Current stage control bits.
            /// </summary>
            public byte StageControlBits
            {
                get { return (byte)m_stageBits.Value; }
                // The comparison is done on the widened value, so only a real change in the 8
                // stage bits triggers a repaint.
                set
                {
                    // Do not stress CPU if value'd didn't change.
                    if (m_stageBits.Value == (ulong)value) return;

                    // Save status.
                    m_stageBits.Value = (ulong)value;

                    // Update.
                    Update();

                    // Update all if this is the master.
                    if (m_boiler == Boilers.Master) m_buttons.UpdateButtons();
                }
            }


            /// <summary>
            /// Boiler's waiting status.  (True indicates that the boiler is waiting for operation,\nfalse if there is something else to be done.)
            /// </summary>
            public bool Waiting
            {
                get { return m_waiting; }
                set
                {
                    // Do not stress the cpu, if the value didn't change.
                    if(m_waiting == value) return;

                    // Save value.
                    m_waiting = value;

                    // Update.
                    Update();
                }
            }
            #endregion
        }
        #endregion
    }
}
