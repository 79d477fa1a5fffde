/*
 * Reads one analog input point's configuration byte and five float limits from a device over an
 * N2Port, lets the user edit them, and writes them back. Loading is a state machine driven by
 * m_timer. OnForm_Shown starts the timer, and each OnTimer_Tick does one blocking read, stores the
 * value in a field and its control, and advances m_loadState. Loading ends in Finished, which
 * enables the inputs, or in Failed, which shows an error and closes the dialog. On OK, the check
 * boxes form a new configuration byte, the text boxes are parsed into the same fields, and each
 * value that is not NaN is sent without waiting for a reply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.N2;

namespace N2.Tester
{
  /// <summary>
  /// Loads the point's settings one attribute per timer tick, then writes the edited values back
  /// when OK is pressed.
  /// </summary>
  internal class AIConfigurationDialog : Form  
  {
//********************************************************************************************//

    private enum LoadState
    {
      /// <summary>
      /// Members are in the order the reads run; each successful step advances to the next value.
      /// </summary>
      Configuration = 1,
      LowWarning,
      HighWarning,
      LowAlarm,
      HighAlarm,
      Differential,

      /// <summary>
      /// Set apart from the read steps so that new steps can be added before them.
      /// </summary>
      Finished = 100,
      /// <summary>
      /// Every read step sets this before sending and replaces it only on success, so it marks the
      /// first read that failed.
      /// </summary>
      Failed = 200,
    }

//********************************************************************************************//

    private N2Port m_port = null;

    /// <summary>
    /// Supplies the device address and object number that go on every read and write request; the
    /// constructor checks that it is not null and belongs to an analog input point.
    /// </summary>
    private DataPointInfo m_dataPointInfo = null;

    /// <summary>
    /// Starts at Configuration so the first tick reads the configuration byte; only OnTimer_Tick
    /// changes it afterwards.
    /// </summary>
    private LoadState m_loadState = LoadState.Configuration;

    /// <summary>
    /// These hold the values read from the device; on OK they are overwritten with the parsed text,
    /// where NaN means "do not write".
    /// </summary>
    private float m_lowWarningLimit;
    private float m_highWarningLimit;
    private float m_lowAlarmLimit;
    private float m_highAlarmLimit;
    private float m_differential;

//********************************************************************************************//

    public AIConfigurationDialog(N2Port port, DataPointInfo dataPointInfo)
    {
      // Runs before the argument checks so that the labels exist when the title and the name label
      // are set below.
      InitializeComponent();

      if (port == null)
      {
        throw new ArgumentNullException();
      }
      
      if (dataPointInfo == null)
      {
        throw new ArgumentNullException();
      }

      // Only analog input points carry the attributes this dialog reads and writes.
      if (dataPointInfo.DataPoint.Region != N2Region.AnalogInput)
      {
        throw new ArgumentException();
      }

      m_port = port;
      m_dataPointInfo = dataPointInfo;

      this.Text = string.Format("{0} Configuration", EnumTool.GetDescription(dataPointInfo.DataPoint.Region));
      
      // The name label has AutoEllipsis set, so a long device and point name is cut short with an
      // ellipsis instead of wrapping.
      m_nameValueLabel.Text = string.Format("{0} - {1}", dataPointInfo.DeviceInfo.Device.Name, dataPointInfo.DataPoint.Name);

      // Inputs stay disabled until every value has loaded, so a partly loaded form cannot be
      // submitted.
      this.EnableInputControls(false);     
    }

//********************************************************************************************//

    private void EnableInputControls(bool enable)
    {
      // Only direct children of the form are visited; OK and Cancel sit inside m_panel and are not
      // touched, which is why the Finished step enables OK itself.
      foreach (Control control in this.Controls)
      {
        if (control is TextBox)
        {
          control.Enabled = enable;
        }

        if (control is CheckBox)
        {
          control.Enabled = enable;
        }
      }
    }

//********************************************************************************************//

    private bool ReadFloatAttribute(AnalogInputAttribute attribute, out float value)
    {
      // Stays NaN when the send fails or the reply is not a ReadAnalogInputResponse.
      value = float.NaN;

      N2Message responseMessage = null;

      ReadAnalogInputResponse readResponse = null;

      // Built the same way as the configuration read in OnTimer_Tick; only the attribute differs.
      ReadAnalogInputRequest readRequest = new ReadAnalogInputRequest(attribute);

      readRequest.Address = m_dataPointInfo.DeviceInfo.Address;

      readRequest.ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber;

      if (m_port.SendAndWait(readRequest, out responseMessage))
      {
        readResponse = responseMessage as ReadAnalogInputResponse;

        // A reply of any other message type becomes null through the as cast, so it counts as a
        // failure, the same as a failed send.
        if (readResponse != null)
        {
          value = readResponse.FloatValue;
        }
      }

      // True only when a reply of the expected type arrived.
      return (readResponse != null);
    }

//********************************************************************************************//

    private void WriteFloatAttribute(AnalogInputAttribute attribute, float value)
    {
      // NaN comes from a blank or unparsable box; skipping it leaves the device's value unchanged.
      if (float.IsNaN(value))
      {
        return;
      }

      WriteAnalogInputRequest writeRequest = new WriteAnalogInputRequest(attribute);

      writeRequest.Address = m_dataPointInfo.DeviceInfo.Address;

      writeRequest.ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber;

      // Limits go out as FloatValue, while the configuration write in OnOkButton_Click uses
      // ByteValue.
      writeRequest.FloatValue = value;

      // The write is sent without a response handler and nothing waits for a reply, so a rejected
      // write is not reported here.
      m_port.Send(writeRequest, N2RequestPriority.Normal, null);
    }

//********************************************************************************************//

    private float ParseFloatValue(string text)
    {
      if (text != null)
      {
        // Trimming lets surrounding spaces through: " 12.5 " parses to 12.5, while a lone "-" or
        // "." fails TryParse and yields NaN.
        text = text.Trim();

        float value;

        // Parses with the invariant culture, as the box's pattern allows only a point. Blank or
        // null text gives NaN.
        if (text.Length > 0 && float.TryParse(text, System.Globalization.NumberStyles.Float,
                                              System.Globalization.CultureInfo.InvariantCulture, out value))
        {
          return value;
        }
      }

     return float.NaN;
    }
  
//********************************************************************************************//

    private void ParseTextValues()
    {
      // Each field is overwritten even when its box is blank, so a cleared box becomes NaN and
      // that attribute is skipped in the writes that follow.
      m_lowWarningLimit   = ParseFloatValue(m_lowWarningLimitTextBox.Text);
      m_highWarningLimit  = ParseFloatValue(m_highWarningLimitTextBox.Text);
      m_lowAlarmLimit     = ParseFloatValue(m_lowAlarmLimitTextBox.Text);
      m_highAlarmLimit    = ParseFloatValue(m_highAlarmLimitTextBox.Text);
      m_differential      = ParseFloatValue(m_differentialTextBox.Text);
    }

//********************************************************************************************//

    private void OnForm_Shown(object sender, EventArgs e)
    {
      // Paints the form before the first read blocks the UI thread.
      this.Refresh();

      // Loading starts only after the dialog is visible, so its wait cursor shows during the
      // reads.
      m_timer.Start();
    }

    /// <summary>
    /// OK can be clicked only after the Finished tick enables it, so every box and check box holds
    /// a loaded value before it is read back here.
    /// </summary>
    private void OnOkButton_Click(object sender, EventArgs e)
    {
      // Only the three enable flags are set here; any other bits come from the default
      // constructor, not from the value read earlier.
      AnalogInputConfiguration configuration = new AnalogInputConfiguration();

      configuration.CosEnabled = m_cosEnabledCheckBox.Checked;
      configuration.WarningEnabled = m_warningEnabledCheckBox.Checked;
      configuration.AlarmEnabled = m_alarmEnabledCheckBox.Checked;

      WriteAnalogInputRequest writeRequest = new WriteAnalogInputRequest(AnalogInputAttribute.Configuration);

      writeRequest.Address = m_dataPointInfo.DeviceInfo.Address;
      writeRequest.ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber;
      writeRequest.ByteValue = configuration.Value;

      // The configuration byte goes out before the limits, and nothing waits for a reply.
      m_port.Send(writeRequest, (IN2ResponseHandler)null);

      // The text is parsed at OK time, so an edited value replaces the one read from the device.
      this.ParseTextValues();

      // The five writes are independent. For example, with the High Alarm box cleared, that
      // attribute is skipped while the other four are still sent, in this order.
      this.WriteFloatAttribute(AnalogInputAttribute.LowWarningLimit, m_lowWarningLimit);
      this.WriteFloatAttribute(AnalogInputAttribute.HighWarningLimit, m_highWarningLimit);
      this.WriteFloatAttribute(AnalogInputAttribute.LowAlarmLimit, m_lowAlarmLimit);
      this.WriteFloatAttribute(AnalogInputAttribute.HighAlarmLimit, m_highAlarmLimit);
      this.WriteFloatAttribute(AnalogInputAttribute.Differential, m_differential);

      // The OK button's DialogResult is OK, so the caller sees OK once the writes have been
      // queued.
      this.Close();
    }

    /// <summary>
    /// Handles one load step per tick. A fully successful load takes seven ticks: six reads, then
    /// the Finished tick that enables the inputs.
    /// </summary>
    private void OnTimer_Tick(object sender, EventArgs e)
    {
      // Stopped first so that no further tick fires while SendAndWait blocks during this read; it
      // is restarted at the end only while more reads remain.
      m_timer.Stop();
      
      N2Message responseMessage = null;

      // Assigned only in the Configuration step; the float steps go through ReadFloatAttribute
      // instead.
      ReadAnalogInputResponse readResponse;

      switch (m_loadState)
      {
        case LoadState.Configuration:

          {
            // Marked Failed up front, so a failed send or a reply of the wrong type sends the next
            // tick to the error branch.
            m_loadState = LoadState.Failed;

            ReadAnalogInputRequest readRequest = new ReadAnalogInputRequest(AnalogInputAttribute.Configuration);

            readRequest.Address = m_dataPointInfo.DeviceInfo.Address;

            readRequest.ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber;

            if (m_port.SendAndWait(readRequest, out responseMessage))
            {
              readResponse = responseMessage as ReadAnalogInputResponse;

              if (readResponse != null)
              {
                // AnalogInputConfiguration decodes the three flags from the byte; OK later builds
                // a fresh one from the check boxes.
                AnalogInputConfiguration configuration = new AnalogInputConfiguration(readResponse.ByteValue);

                m_cosEnabledCheckBox.Checked = configuration.CosEnabled;
                m_warningEnabledCheckBox.Checked = configuration.WarningEnabled;
                m_alarmEnabledCheckBox.Checked = configuration.AlarmEnabled;

                // Advancing one state per tick keeps the message loop running between reads, so
                // the dialog stays responsive during loading.
                m_loadState = LoadState.LowWarning;
              }
            }
          }
          break;

        case LoadState.LowWarning:

          {
            m_loadState = LoadState.Failed;

            // The out argument writes the field directly. If the read fails the field holds NaN,
            // but the Failed branch closes the dialog before the field can be used.
            if (this.ReadFloatAttribute(AnalogInputAttribute.LowWarningLimit, out m_lowWarningLimit))
            {
              m_lowWarningLimitTextBox.Text = m_lowWarningLimit.ToString();

              m_loadState = LoadState.HighWarning;
            }
          }
          break;

        case LoadState.HighWarning:

          {
            m_loadState = LoadState.Failed;

            if (this.ReadFloatAttribute(AnalogInputAttribute.HighWarningLimit, out m_highWarningLimit))
            {
              m_highWarningLimitTextBox.Text = m_highWarningLimit.ToString();

              m_loadState = LoadState.LowAlarm;
            }
          }
          break;

        case LoadState.LowAlarm:

          {
            m_loadState = LoadState.Failed;

            if (this.ReadFloatAttribute(AnalogInputAttribute.LowAlarmLimit, out m_lowAlarmLimit))
            {
              m_lowAlarmLimitTextBox.Text = m_lowAlarmLimit.ToString();

              m_loadState = LoadState.HighAlarm;
            }
          }
          break;

        case LoadState.HighAlarm:

          {
            m_loadState = LoadState.Failed;

            if (this.ReadFloatAttribute(AnalogInputAttribute.HighAlarmLimit, out m_highAlarmLimit))
            {
              m_highAlarmLimitTextBox.Text = m_highAlarmLimit.ToString();

              m_loadState = LoadState.Differential;
            }
          }
          break;

        case LoadState.Differential:

          {
            m_loadState = LoadState.Failed;

            if (this.ReadFloatAttribute(AnalogInputAttribute.Differential, out m_differential))
            {
              m_differentialTextBox.Text = m_differential.ToString();

              // Execution still reaches the timer restart below, so the inputs are enabled one
              // tick later, not in this call.
              m_loadState = LoadState.Finished;
            }
          }
          break;

        // Returning without restarting the timer ends the load; the inputs and OK stay disabled
        // until every read has succeeded.
        case LoadState.Finished:

          // Undoes the WaitCursor that InitializeComponent sets on the form.
          this.Cursor = Cursors.Default;

          this.EnableInputControls(true);

          m_okButton.Enabled = true;

          return;

        // Any failed read lands here, so the dialog never opens with only part of the settings
        // loaded.
        case LoadState.Failed: 
        // Default also catches any value outside the enum and treats it as a failure.
        default:

          MessageBoxes.ShowError(string.Format("Unable to load {0} configuration.", EnumTool.GetDescription(m_dataPointInfo.DataPoint.Region)));

          // The timer stays stopped after this close, since it was stopped at the top of this
          // method and the return skips the restart.
          this.Close();

          return;
      }

      // Only reached after a read step, whether it succeeded or failed.
      m_timer.Start();
    }

//********************************************************************************************//

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label m_nameValueLabel;
    private System.Windows.Forms.Label m_cosEnabledLabel;
    private System.Windows.Forms.CheckBox m_cosEnabledCheckBox;
    private System.Windows.Forms.CheckBox m_warningEnabledCheckBox;
    private System.Windows.Forms.Label m_warningEnabledLabel;
    private System.Windows.Forms.CheckBox m_alarmEnabledCheckBox;
    private System.Windows.Forms.Label m_alarmEnabledLabel;
    private System.Windows.Forms.Panel m_panel;
    private System.Windows.Forms.Label m_dividerLabel;
    private System.Windows.Forms.Button m_cancelButton;
    private System.Windows.Forms.Button m_okButton;
    /// <summary>
    /// Created inside components, so Dispose frees it along with the container. InitializeComponent
    /// sets no Interval, so the WinForms default of 100 ms applies.
    /// </summary>
    private System.Windows.Forms.Timer m_timer;
    private System.Windows.Forms.Label label2;
    /// <summary>
    /// Its RegularExpression allows an optional sign, up to seven digits, an optional point and up
    /// to seven more digits, as in -12.5; all four limit boxes use the same pattern.
    /// </summary>
    private LORRIRIA.Controls.RegExTextBox m_lowWarningLimitTextBox;
    private LORRIRIA.Controls.RegExTextBox m_highWarningLimitTextBox;
    private System.Windows.Forms.Label label3;
    private LORRIRIA.Controls.RegExTextBox m_lowAlarmLimitTextBox;
    private System.Windows.Forms.Label label4;
    private LORRIRIA.Controls.RegExTextBox m_highAlarmLimitTextBox;
    private System.Windows.Forms.Label label5;
    private LORRIRIA.Controls.RegExTextBox m_differentialTextBox;
    private System.Windows.Forms.Label label6;

//********************************************************************************************//

    protected override void Dispose(bool disposing) 
    {
      if (disposing && (components != null))
      {
        // Disposing the container also disposes m_timer, which was created inside it.
        components.Dispose();
      }

      base.Dispose( disposing );
    }

//********************************************************************************************//

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIConfigurationDialog));
      this.label1 = new System.Windows.Forms.Label();
      this.m_nameValueLabel = new System.Windows.Forms.Label();
      this.m_cosEnabledLabel = new System.Windows.Forms.Label();
      this.m_cosEnabledCheckBox = new System.Windows.Forms.CheckBox();
      this.m_warningEnabledCheckBox = new System.Windows.Forms.CheckBox();
      this.m_warningEnabledLabel = new System.Windows.Forms.Label();
      this.m_alarmEnabledCheckBox = new System.Windows.Forms.CheckBox();
      this.m_alarmEnabledLabel = new System.Windows.Forms.Label();
      this.m_panel = new System.Windows.Forms.Panel();
      this.m_cancelButton = new System.Windows.Forms.Button();
      this.m_okButton = new System.Windows.Forms.Button();
      this.m_dividerLabel = new System.Windows.Forms.Label();
      this.m_timer = new System.Windows.Forms.Timer(this.components);
      this.label2 = new System.Windows.Forms.Label();
      this.m_lowWarningLimitTextBox = new LORRIRIA.Controls.RegExTextBox();
      this.m_highWarningLimitTextBox = new LORRIRIA.Controls.RegExTextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.m_lowAlarmLimitTextBox = new LORRIRIA.Controls.RegExTextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.m_highAlarmLimitTextBox = new LORRIRIA.Controls.RegExTextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.m_differentialTextBox = new LORRIRIA.Controls.RegExTextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.m_panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(5, 14);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(38, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Name:";
      // 
      // m_nameValueLabel
      // 
      this.m_nameValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_nameValueLabel.AutoEllipsis = true;
      this.m_nameValueLabel.Location = new System.Drawing.Point(49, 14);
      this.m_nameValueLabel.Name = "m_nameValueLabel";
      this.m_nameValueLabel.Size = new System.Drawing.Size(253, 13);
      this.m_nameValueLabel.TabIndex = 1;
      this.m_nameValueLabel.Text = "<name>";
      // 
      // m_cosEnabledLabel
      // 
      this.m_cosEnabledLabel.AutoSize = true;
      this.m_cosEnabledLabel.Location = new System.Drawing.Point(5, 49);
      this.m_cosEnabledLabel.Name = "m_cosEnabledLabel";
      this.m_cosEnabledLabel.Size = new System.Drawing.Size(74, 13);
      this.m_cosEnabledLabel.TabIndex = 2;
      this.m_cosEnabledLabel.Text = "COS Enabled:";
      // 
      // m_cosEnabledCheckBox
      // 
      this.m_cosEnabledCheckBox.AutoSize = true;
      this.m_cosEnabledCheckBox.Enabled = false;
      this.m_cosEnabledCheckBox.Location = new System.Drawing.Point(123, 48);
      this.m_cosEnabledCheckBox.Name = "m_cosEnabledCheckBox";
      this.m_cosEnabledCheckBox.Size = new System.Drawing.Size(15, 14);
      this.m_cosEnabledCheckBox.TabIndex = 3;
      this.m_cosEnabledCheckBox.UseVisualStyleBackColor = true;
      // 
      // m_warningEnabledCheckBox
      // 
      this.m_warningEnabledCheckBox.AutoSize = true;
      this.m_warningEnabledCheckBox.Enabled = false;
      this.m_warningEnabledCheckBox.Location = new System.Drawing.Point(123, 71);
      this.m_warningEnabledCheckBox.Name = "m_warningEnabledCheckBox";
      this.m_warningEnabledCheckBox.Size = new System.Drawing.Size(15, 14);
      this.m_warningEnabledCheckBox.TabIndex = 5;
      this.m_warningEnabledCheckBox.UseVisualStyleBackColor = true;
      // 
      // m_warningEnabledLabel
      // 
      this.m_warningEnabledLabel.AutoSize = true;
      this.m_warningEnabledLabel.Location = new System.Drawing.Point(5, 72);
      this.m_warningEnabledLabel.Name = "m_warningEnabledLabel";
      this.m_warningEnabledLabel.Size = new System.Drawing.Size(92, 13);
      this.m_warningEnabledLabel.TabIndex = 4;
      this.m_warningEnabledLabel.Text = "Warning Enabled:";
      // 
      // m_alarmEnabledCheckBox
      // 
      this.m_alarmEnabledCheckBox.AutoSize = true;
      this.m_alarmEnabledCheckBox.Enabled = false;
      this.m_alarmEnabledCheckBox.Location = new System.Drawing.Point(123, 94);
      this.m_alarmEnabledCheckBox.Name = "m_alarmEnabledCheckBox";
      this.m_alarmEnabledCheckBox.Size = new System.Drawing.Size(15, 14);
      this.m_alarmEnabledCheckBox.TabIndex = 7;
      this.m_alarmEnabledCheckBox.UseVisualStyleBackColor = true;
      // 
      // m_alarmEnabledLabel
      // 
      this.m_alarmEnabledLabel.AutoSize = true;
      this.m_alarmEnabledLabel.Location = new System.Drawing.Point(5, 95);
      this.m_alarmEnabledLabel.Name = "m_alarmEnabledLabel";
      this.m_alarmEnabledLabel.Size = new System.Drawing.Size(78, 13);
      this.m_alarmEnabledLabel.TabIndex = 6;
      this.m_alarmEnabledLabel.Text = "Alarm Enabled:";
      // 
      // m_panel
      // 
      this.m_panel.Controls.Add(this.m_cancelButton);
      this.m_panel.Controls.Add(this.m_okButton);
      this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_panel.Location = new System.Drawing.Point(5, 256);
      this.m_panel.Name = "m_panel";
      this.m_panel.Size = new System.Drawing.Size(297, 30);
      this.m_panel.TabIndex = 19;
      // 
      // m_cancelButton
      // 
      this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_cancelButton.Location = new System.Drawing.Point(222, 7);
      this.m_cancelButton.Name = "m_cancelButton";
      this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
      this.m_cancelButton.TabIndex = 1;
      this.m_cancelButton.Text = "&Cancel";
      this.m_cancelButton.UseVisualStyleBackColor = true;
      // 
      // m_okButton
      // 
      this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.m_okButton.Enabled = false;
      this.m_okButton.Location = new System.Drawing.Point(141, 7);
      this.m_okButton.Name = "m_okButton";
      this.m_okButton.Size = new System.Drawing.Size(75, 23);
      this.m_okButton.TabIndex = 0;
      this.m_okButton.Text = "&OK";
      this.m_okButton.UseVisualStyleBackColor = true;
      this.m_okButton.Click += new System.EventHandler(this.OnOkButton_Click);
      // 
      // m_dividerLabel
      // 
      this.m_dividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_dividerLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_dividerLabel.Location = new System.Drawing.Point(5, 254);
      this.m_dividerLabel.Name = "m_dividerLabel";
      this.m_dividerLabel.Size = new System.Drawing.Size(297, 2);
      this.m_dividerLabel.TabIndex = 18;
      // 
      // m_timer
      // 
      this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(5, 196);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(97, 13);
      this.label2.TabIndex = 14;
      this.label2.Text = "Low Warning Limit:";
      // 
      // m_lowWarningLimitTextBox
      // 
      this.m_lowWarningLimitTextBox.Enabled = false;
      this.m_lowWarningLimitTextBox.Location = new System.Drawing.Point(123, 192);
      this.m_lowWarningLimitTextBox.Name = "m_lowWarningLimitTextBox";
      this.m_lowWarningLimitTextBox.RegularExpression = "^[+|-]{0,1}[0-9]{0,7}[.]{0,1}[0-9]{0,7}$";
      this.m_lowWarningLimitTextBox.Size = new System.Drawing.Size(100, 20);
      this.m_lowWarningLimitTextBox.TabIndex = 15;
      // 
      // m_highWarningLimitTextBox
      // 
      this.m_highWarningLimitTextBox.Enabled = false;
      this.m_highWarningLimitTextBox.Location = new System.Drawing.Point(123, 166);
      this.m_highWarningLimitTextBox.Name = "m_highWarningLimitTextBox";
      this.m_highWarningLimitTextBox.RegularExpression = "^[+|-]{0,1}[0-9]{0,7}[.]{0,1}[0-9]{0,7}$";
      this.m_highWarningLimitTextBox.Size = new System.Drawing.Size(100, 20);
      this.m_highWarningLimitTextBox.TabIndex = 13;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(5, 170);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(99, 13);
      this.label3.TabIndex = 12;
      this.label3.Text = "High Warning Limit:";
      // 
      // m_lowAlarmLimitTextBox
      // 
      this.m_lowAlarmLimitTextBox.Enabled = false;
      this.m_lowAlarmLimitTextBox.Location = new System.Drawing.Point(123, 218);
      this.m_lowAlarmLimitTextBox.Name = "m_lowAlarmLimitTextBox";
      this.m_lowAlarmLimitTextBox.RegularExpression = "^[+|-]{0,1}[0-9]{0,7}[.]{0,1}[0-9]{0,7}$";
      this.m_lowAlarmLimitTextBox.Size = new System.Drawing.Size(100, 20);
      this.m_lowAlarmLimitTextBox.TabIndex = 17;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(5, 222);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(83, 13);
      this.label4.TabIndex = 16;
      this.label4.Text = "Low Alarm Limit:";
      // 
      // m_highAlarmLimitTextBox
      // 
      this.m_highAlarmLimitTextBox.Enabled = false;
      this.m_highAlarmLimitTextBox.Location = new System.Drawing.Point(123, 140);
      this.m_highAlarmLimitTextBox.Name = "m_highAlarmLimitTextBox";
      this.m_highAlarmLimitTextBox.RegularExpression = "^[+|-]{0,1}[0-9]{0,7}[.]{0,1}[0-9]{0,7}$";
      this.m_highAlarmLimitTextBox.Size = new System.Drawing.Size(100, 20);
      this.m_highAlarmLimitTextBox.TabIndex = 11;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(5, 144);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(85, 13);
      this.label5.TabIndex = 10;
      this.label5.Text = "High Alarm Limit:";
      // 
      // m_differentialTextBox
      // 
      this.m_differentialTextBox.Enabled = false;
      this.m_differentialTextBox.Location = new System.Drawing.Point(123, 114);
      this.m_differentialTextBox.Name = "m_differentialTextBox";
      this.m_differentialTextBox.RegularExpression = "^{0,1}[0-9]{0,7}[.]{0,1}[0-9]{0,7}$";
      this.m_differentialTextBox.Size = new System.Drawing.Size(100, 20);
      this.m_differentialTextBox.TabIndex = 9;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(5, 118);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(60, 13);
      this.label6.TabIndex = 8;
      this.label6.Text = "Differential:";
      // 
      // AIConfigurationDialog
      // 
      this.AcceptButton = this.m_okButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_cancelButton;
      this.ClientSize = new System.Drawing.Size(307, 291);
      this.Controls.Add(this.m_differentialTextBox);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.m_highAlarmLimitTextBox);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.m_lowAlarmLimitTextBox);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.m_highWarningLimitTextBox);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.m_lowWarningLimitTextBox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.m_dividerLabel);
      this.Controls.Add(this.m_panel);
      this.Controls.Add(this.m_alarmEnabledCheckBox);
      this.Controls.Add(this.m_alarmEnabledLabel);
      this.Controls.Add(this.m_warningEnabledCheckBox);
      this.Controls.Add(this.m_warningEnabledLabel);
      this.Controls.Add(this.m_cosEnabledCheckBox);
      this.Controls.Add(this.m_cosEnabledLabel);
      this.Controls.Add(this.m_nameValueLabel);
      this.Controls.Add(this.label1);
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(450, 325);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(315, 325);
      this.Name = "AIConfigurationDialog";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Shown += new System.EventHandler(this.OnForm_Shown);
      this.m_panel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

//********************************************************************************************//
  }
}
