/*
 * Edits four night setback entries, each on its own tab with an on/off choice, a setback amount,
 * and a start and end day and time. InitializeComponent builds the group box, the tab control and
 * the controls of the four tabs. The constructor then sets up each control through the base page's
 * Initialize, passing either an item type or a minimum, maximum and default, and ties it with Bind
 * to a named property of NightSetback1 to NightSetback4 on Settings.Current. Group and Pages tell
 * the hosting dialog where this page belongs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;

using LORRIRIA;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
  /// <summary>
  /// Summary description for SettingsDialogPage13.
  /// </summary>
  internal class SettingsDialogPage13 : SettingsDialogPage
  {
    /// <summary>
    /// Returned by Group, so the dialog files this page under this group name.
    /// </summary>
    private const string DIALOG_GROUP = "Setup";
    /// <summary>
    /// Used twice: as the group box caption and, split on commas, as the result of Pages; adding a
    /// comma here would change the caption as well as the page list.
    /// </summary>
    private const string DIALOG_PAGES = "Night Setback";
    /// <summary>
    /// Docked to the top of the page; its only child is the tab control, which fills it.
    /// </summary>
    private System.Windows.Forms.GroupBox m_nightSetbackGroupBox;
    private System.Windows.Forms.TabControl m_tabControl;
    /// <summary>
    /// Each entry tab holds thirteen controls at the same positions, and every control's Tag is the
    /// entry number as a string; the fields for entries 2 to 4 mirror entry 1 one for one.
    /// </summary>
    private System.Windows.Forms.TabPage m_entry1Tab;
    private System.Windows.Forms.Label m_setbackUnits1Label;
    private System.Windows.Forms.ComboBox m_endDay1ComboBox;
    private System.Windows.Forms.Label m_endTime1Label;
    private System.Windows.Forms.Label m_endDay1Label;
    private System.Windows.Forms.ComboBox m_startDay1ComboBox;
    /// <summary>
    /// The designer sets a maximum of 50 and a value of 20; the constructor later passes the
    /// Limits.NightSetback.Setback minimum, maximum and default to Initialize for this control.
    /// </summary>
    private System.Windows.Forms.NumericUpDown m_setback1UpDown;
    private System.Windows.Forms.Label m_startTime1Label;
    private System.Windows.Forms.Label m_startDay1Label;
    private System.Windows.Forms.Label m_setback1Label;
    private System.Windows.Forms.ComboBox m_entryOn1ComboBox;
    private System.Windows.Forms.Label m_entryOn1Label;
    private System.Windows.Forms.TabPage m_entry2Tab;
    private System.Windows.Forms.Label m_setbackUnits2Label;
    private System.Windows.Forms.ComboBox m_endDay2ComboBox;
    private System.Windows.Forms.Label m_endTime2Label;
    private System.Windows.Forms.Label m_endDay2Label;
    private System.Windows.Forms.ComboBox m_startDay2ComboBox;
    private System.Windows.Forms.NumericUpDown m_setback2UpDown;
    private System.Windows.Forms.Label m_startTime2Label;
    private System.Windows.Forms.Label m_startDay2Label;
    private System.Windows.Forms.Label m_setback2Label;
    private System.Windows.Forms.ComboBox m_entryOn2ComboBox;
    private System.Windows.Forms.Label m_entryOn2Label;
    private System.Windows.Forms.TabPage m_entry3Tab;
    private System.Windows.Forms.Label m_setbackUnits3Label;
    private System.Windows.Forms.ComboBox m_endDay3ComboBox;
    private System.Windows.Forms.Label m_endTime3Label;
    private System.Windows.Forms.Label m_endDay3Label;
    private System.Windows.Forms.ComboBox m_startDay3ComboBox;
    private System.Windows.Forms.NumericUpDown m_setback3UpDown;
    private System.Windows.Forms.Label m_startTime3Label;
    private System.Windows.Forms.Label m_startDay3Label;
    private System.Windows.Forms.Label m_setback3Label;
    private System.Windows.Forms.ComboBox m_entryOn3ComboBox;
    private System.Windows.Forms.Label m_entryOn3Label;
    private System.Windows.Forms.TabPage m_entry4Tab;
    private System.Windows.Forms.Label m_setbackUnits4Label;
    private System.Windows.Forms.ComboBox m_endDay4ComboBox;
    private System.Windows.Forms.Label m_endTime4Label;
    private System.Windows.Forms.Label m_endDay4Label;
    private System.Windows.Forms.ComboBox m_startDay4ComboBox;
    private System.Windows.Forms.NumericUpDown m_setback4UpDown;
    private System.Windows.Forms.Label m_startTime4Label;
    private System.Windows.Forms.Label m_startDay4Label;
    private System.Windows.Forms.Label m_setback4Label;
    private System.Windows.Forms.ComboBox m_entryOn4ComboBox;
    private System.Windows.Forms.Label m_entryOn4Label;
    /// <summary>
    /// The designer gives each time picker a range of 00:00:00 to 23:59:59 and a value of 00:00:00;
    /// the constructor passes the Limits.NightSetback.Time values to Initialize afterwards.
    /// </summary>
    private LORRIRIA.Controls.TimePicker m_startTime1Picker;
    private LORRIRIA.Controls.TimePicker m_endTime1Picker;
    private LORRIRIA.Controls.TimePicker m_endTime2Picker;
    private LORRIRIA.Controls.TimePicker m_startTime2Picker;
    private LORRIRIA.Controls.TimePicker m_endTime3Picker;
    private LORRIRIA.Controls.TimePicker m_startTime3Picker;
    private LORRIRIA.Controls.TimePicker m_endTime4Picker;
    private LORRIRIA.Controls.TimePicker m_startTime4Picker;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The managed components are released only when Dispose is called explicitly, not from a
      // finalizer.
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }
      // Runs on both paths so the base control still releases its own resources.
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_nightSetbackGroupBox = new System.Windows.Forms.GroupBox();
      this.m_tabControl = new System.Windows.Forms.TabControl();
      this.m_entry1Tab = new System.Windows.Forms.TabPage();
      this.m_setbackUnits1Label = new System.Windows.Forms.Label();
      this.m_endDay1ComboBox = new System.Windows.Forms.ComboBox();
      this.m_endTime1Label = new System.Windows.Forms.Label();
      this.m_endDay1Label = new System.Windows.Forms.Label();
      this.m_startDay1ComboBox = new System.Windows.Forms.ComboBox();
      this.m_setback1UpDown = new System.Windows.Forms.NumericUpDown();
      this.m_startTime1Label = new System.Windows.Forms.Label();
      this.m_startDay1Label = new System.Windows.Forms.Label();
      this.m_setback1Label = new System.Windows.Forms.Label();
      this.m_entryOn1ComboBox = new System.Windows.Forms.ComboBox();
      this.m_entryOn1Label = new System.Windows.Forms.Label();
      this.m_entry2Tab = new System.Windows.Forms.TabPage();
      this.m_setbackUnits2Label = new System.Windows.Forms.Label();
      this.m_endDay2ComboBox = new System.Windows.Forms.ComboBox();
      this.m_endTime2Label = new System.Windows.Forms.Label();
      this.m_endDay2Label = new System.Windows.Forms.Label();
      this.m_startDay2ComboBox = new System.Windows.Forms.ComboBox();
      this.m_setback2UpDown = new System.Windows.Forms.NumericUpDown();
      this.m_startTime2Label = new System.Windows.Forms.Label();
      this.m_startDay2Label = new System.Windows.Forms.Label();
      this.m_setback2Label = new System.Windows.Forms.Label();
      this.m_entryOn2ComboBox = new System.Windows.Forms.ComboBox();
      this.m_entryOn2Label = new System.Windows.Forms.Label();
      this.m_entry3Tab = new System.Windows.Forms.TabPage();
      this.m_setbackUnits3Label = new System.Windows.Forms.Label();
      this.m_endDay3ComboBox = new System.Windows.Forms.ComboBox();
      this.m_endTime3Label = new System.Windows.Forms.Label();
      this.m_endDay3Label = new System.Windows.Forms.Label();
      this.m_startDay3ComboBox = new System.Windows.Forms.ComboBox();
      this.m_setback3UpDown = new System.Windows.Forms.NumericUpDown();
      this.m_startTime3Label = new System.Windows.Forms.Label();
      this.m_startDay3Label = new System.Windows.Forms.Label();
      this.m_setback3Label = new System.Windows.Forms.Label();
      this.m_entryOn3ComboBox = new System.Windows.Forms.ComboBox();
      this.m_entryOn3Label = new System.Windows.Forms.Label();
      this.m_entry4Tab = new System.Windows.Forms.TabPage();
      this.m_setbackUnits4Label = new System.Windows.Forms.Label();
      this.m_endDay4ComboBox = new System.Windows.Forms.ComboBox();
      this.m_endTime4Label = new System.Windows.Forms.Label();
      this.m_endDay4Label = new System.Windows.Forms.Label();
      this.m_startDay4ComboBox = new System.Windows.Forms.ComboBox();
      this.m_setback4UpDown = new System.Windows.Forms.NumericUpDown();
      this.m_startTime4Label = new System.Windows.Forms.Label();
      this.m_startDay4Label = new System.Windows.Forms.Label();
      this.m_setback4Label = new System.Windows.Forms.Label();
      this.m_entryOn4ComboBox = new System.Windows.Forms.ComboBox();
      this.m_entryOn4Label = new System.Windows.Forms.Label();
      this.m_startTime1Picker = new LORRIRIA.Controls.TimePicker();
      this.m_endTime1Picker = new LORRIRIA.Controls.TimePicker();
      this.m_startTime2Picker = new LORRIRIA.Controls.TimePicker();
      this.m_endTime2Picker = new LORRIRIA.Controls.TimePicker();
      this.m_startTime3Picker = new LORRIRIA.Controls.TimePicker();
      this.m_endTime3Picker = new LORRIRIA.Controls.TimePicker();
      this.m_startTime4Picker = new LORRIRIA.Controls.TimePicker();
      this.m_endTime4Picker = new LORRIRIA.Controls.TimePicker();
      this.m_nightSetbackGroupBox.SuspendLayout();
      this.m_tabControl.SuspendLayout();
      this.m_entry1Tab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback1UpDown)).BeginInit();
      this.m_entry2Tab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback2UpDown)).BeginInit();
      this.m_entry3Tab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback3UpDown)).BeginInit();
      this.m_entry4Tab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback4UpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // m_nightSetbackGroupBox
      // 
      this.m_nightSetbackGroupBox.Controls.Add(this.m_tabControl);
      this.m_nightSetbackGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_nightSetbackGroupBox.Location = new System.Drawing.Point(0, 0);
      this.m_nightSetbackGroupBox.Name = "m_nightSetbackGroupBox";
      this.m_nightSetbackGroupBox.Padding = new System.Windows.Forms.Padding(10, 15, 10, 15);
      this.m_nightSetbackGroupBox.Size = new System.Drawing.Size(350, 286);
      this.m_nightSetbackGroupBox.TabIndex = 0;
      this.m_nightSetbackGroupBox.TabStop = false;
      this.m_nightSetbackGroupBox.Text = DIALOG_PAGES;
      // 
      // m_tabControl
      // 
      this.m_tabControl.Controls.Add(this.m_entry1Tab);
      this.m_tabControl.Controls.Add(this.m_entry2Tab);
      this.m_tabControl.Controls.Add(this.m_entry3Tab);
      this.m_tabControl.Controls.Add(this.m_entry4Tab);
      this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tabControl.Location = new System.Drawing.Point(10, 28);
      this.m_tabControl.Name = "m_tabControl";
      this.m_tabControl.SelectedIndex = 0;
      this.m_tabControl.Size = new System.Drawing.Size(330, 243);
      this.m_tabControl.TabIndex = 0;
      // 
      // m_entry1Tab
      // 
      this.m_entry1Tab.Controls.Add(this.m_endTime1Picker);
      this.m_entry1Tab.Controls.Add(this.m_startTime1Picker);
      this.m_entry1Tab.Controls.Add(this.m_setbackUnits1Label);
      this.m_entry1Tab.Controls.Add(this.m_endDay1ComboBox);
      this.m_entry1Tab.Controls.Add(this.m_endTime1Label);
      this.m_entry1Tab.Controls.Add(this.m_endDay1Label);
      this.m_entry1Tab.Controls.Add(this.m_startDay1ComboBox);
      this.m_entry1Tab.Controls.Add(this.m_setback1UpDown);
      this.m_entry1Tab.Controls.Add(this.m_startTime1Label);
      this.m_entry1Tab.Controls.Add(this.m_startDay1Label);
      this.m_entry1Tab.Controls.Add(this.m_setback1Label);
      this.m_entry1Tab.Controls.Add(this.m_entryOn1ComboBox);
      this.m_entry1Tab.Controls.Add(this.m_entryOn1Label);
      this.m_entry1Tab.ImageIndex = 0;
      this.m_entry1Tab.Location = new System.Drawing.Point(4, 22);
      this.m_entry1Tab.Name = "m_entry1Tab";
      this.m_entry1Tab.Padding = new System.Windows.Forms.Padding(3);
      this.m_entry1Tab.Size = new System.Drawing.Size(322, 217);
      this.m_entry1Tab.TabIndex = 0;
      this.m_entry1Tab.Text = "Entry 1";
      this.m_entry1Tab.UseVisualStyleBackColor = true;
      // 
      // m_setbackUnits1Label
      // 
      this.m_setbackUnits1Label.AutoSize = true;
      this.m_setbackUnits1Label.Location = new System.Drawing.Point(157, 52);
      this.m_setbackUnits1Label.Name = "m_setbackUnits1Label";
      this.m_setbackUnits1Label.Size = new System.Drawing.Size(17, 13);
      this.m_setbackUnits1Label.TabIndex = 4;
      this.m_setbackUnits1Label.Tag = "1";
      this.m_setbackUnits1Label.Text = "°F";
      // 
      // m_endDay1ComboBox
      // 
      this.m_endDay1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_endDay1ComboBox.FormattingEnabled = true;
      this.m_endDay1ComboBox.Location = new System.Drawing.Point(84, 150);
      this.m_endDay1ComboBox.Name = "m_endDay1ComboBox";
      this.m_endDay1ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_endDay1ComboBox.TabIndex = 10;
      this.m_endDay1ComboBox.Tag = "1";
      // 
      // m_endTime1Label
      // 
      this.m_endTime1Label.AutoSize = true;
      this.m_endTime1Label.Location = new System.Drawing.Point(17, 180);
      this.m_endTime1Label.Name = "m_endTime1Label";
      this.m_endTime1Label.Size = new System.Drawing.Size(55, 13);
      this.m_endTime1Label.TabIndex = 11;
      this.m_endTime1Label.Tag = "1";
      this.m_endTime1Label.Text = "End Time:";
      // 
      // m_endDay1Label
      // 
      this.m_endDay1Label.AutoSize = true;
      this.m_endDay1Label.Location = new System.Drawing.Point(17, 154);
      this.m_endDay1Label.Name = "m_endDay1Label";
      this.m_endDay1Label.Size = new System.Drawing.Size(51, 13);
      this.m_endDay1Label.TabIndex = 9;
      this.m_endDay1Label.Tag = "1";
      this.m_endDay1Label.Text = "End Day:";
      // 
      // m_startDay1ComboBox
      // 
      this.m_startDay1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_startDay1ComboBox.FormattingEnabled = true;
      this.m_startDay1ComboBox.Location = new System.Drawing.Point(84, 86);
      this.m_startDay1ComboBox.Name = "m_startDay1ComboBox";
      this.m_startDay1ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_startDay1ComboBox.TabIndex = 6;
      this.m_startDay1ComboBox.Tag = "1";
      // 
      // m_setback1UpDown
      // 
      this.m_setback1UpDown.Location = new System.Drawing.Point(84, 48);
      this.m_setback1UpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
      this.m_setback1UpDown.Name = "m_setback1UpDown";
      this.m_setback1UpDown.Size = new System.Drawing.Size(67, 20);
      this.m_setback1UpDown.TabIndex = 3;
      this.m_setback1UpDown.Tag = "1";
      this.m_setback1UpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
      // 
      // m_startTime1Label
      // 
      this.m_startTime1Label.AutoSize = true;
      this.m_startTime1Label.Location = new System.Drawing.Point(17, 116);
      this.m_startTime1Label.Name = "m_startTime1Label";
      this.m_startTime1Label.Size = new System.Drawing.Size(58, 13);
      this.m_startTime1Label.TabIndex = 7;
      this.m_startTime1Label.Tag = "1";
      this.m_startTime1Label.Text = "Start Time:";
      // 
      // m_startDay1Label
      // 
      this.m_startDay1Label.AutoSize = true;
      this.m_startDay1Label.Location = new System.Drawing.Point(17, 90);
      this.m_startDay1Label.Name = "m_startDay1Label";
      this.m_startDay1Label.Size = new System.Drawing.Size(54, 13);
      this.m_startDay1Label.TabIndex = 5;
      this.m_startDay1Label.Tag = "1";
      this.m_startDay1Label.Text = "Start Day:";
      // 
      // m_setback1Label
      // 
      this.m_setback1Label.AutoSize = true;
      this.m_setback1Label.Location = new System.Drawing.Point(17, 52);
      this.m_setback1Label.Name = "m_setback1Label";
      this.m_setback1Label.Size = new System.Drawing.Size(50, 13);
      this.m_setback1Label.TabIndex = 2;
      this.m_setback1Label.Tag = "1";
      this.m_setback1Label.Text = "Setback:";
      // 
      // m_entryOn1ComboBox
      // 
      this.m_entryOn1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_entryOn1ComboBox.FormattingEnabled = true;
      this.m_entryOn1ComboBox.Items.AddRange(new object[] {
            "Off",
            "On"});
      this.m_entryOn1ComboBox.Location = new System.Drawing.Point(84, 23);
      this.m_entryOn1ComboBox.Name = "m_entryOn1ComboBox";
      this.m_entryOn1ComboBox.Size = new System.Drawing.Size(67, 21);
      this.m_entryOn1ComboBox.TabIndex = 1;
      this.m_entryOn1ComboBox.Tag = "1";
      this.m_entryOn1ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnEntryOn1_SelectedValueChanged);
      // 
      // m_entryOn1Label
      // 
      this.m_entryOn1Label.AutoSize = true;
      this.m_entryOn1Label.Location = new System.Drawing.Point(17, 26);
      this.m_entryOn1Label.Name = "m_entryOn1Label";
      this.m_entryOn1Label.Size = new System.Drawing.Size(44, 13);
      this.m_entryOn1Label.TabIndex = 0;
      this.m_entryOn1Label.Tag = "1";
      this.m_entryOn1Label.Text = "Entry is:";
      // 
      // m_entry2Tab
      // 
      this.m_entry2Tab.Controls.Add(this.m_endTime2Picker);
      this.m_entry2Tab.Controls.Add(this.m_startTime2Picker);
      this.m_entry2Tab.Controls.Add(this.m_setbackUnits2Label);
      this.m_entry2Tab.Controls.Add(this.m_endDay2ComboBox);
      this.m_entry2Tab.Controls.Add(this.m_endTime2Label);
      this.m_entry2Tab.Controls.Add(this.m_endDay2Label);
      this.m_entry2Tab.Controls.Add(this.m_startDay2ComboBox);
      this.m_entry2Tab.Controls.Add(this.m_setback2UpDown);
      this.m_entry2Tab.Controls.Add(this.m_startTime2Label);
      this.m_entry2Tab.Controls.Add(this.m_startDay2Label);
      this.m_entry2Tab.Controls.Add(this.m_setback2Label);
      this.m_entry2Tab.Controls.Add(this.m_entryOn2ComboBox);
      this.m_entry2Tab.Controls.Add(this.m_entryOn2Label);
      this.m_entry2Tab.ImageIndex = 0;
      this.m_entry2Tab.Location = new System.Drawing.Point(4, 22);
      this.m_entry2Tab.Name = "m_entry2Tab";
      this.m_entry2Tab.Padding = new System.Windows.Forms.Padding(3);
      this.m_entry2Tab.Size = new System.Drawing.Size(322, 217);
      this.m_entry2Tab.TabIndex = 1;
      this.m_entry2Tab.Text = "Entry 2";
      this.m_entry2Tab.UseVisualStyleBackColor = true;
      // 
      // m_setbackUnits2Label
      // 
      this.m_setbackUnits2Label.AutoSize = true;
      this.m_setbackUnits2Label.Location = new System.Drawing.Point(157, 52);
      this.m_setbackUnits2Label.Name = "m_setbackUnits2Label";
      this.m_setbackUnits2Label.Size = new System.Drawing.Size(17, 13);
      this.m_setbackUnits2Label.TabIndex = 4;
      this.m_setbackUnits2Label.Tag = "2";
      this.m_setbackUnits2Label.Text = "°F";
      // 
      // m_endDay2ComboBox
      // 
      this.m_endDay2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_endDay2ComboBox.FormattingEnabled = true;
      this.m_endDay2ComboBox.Location = new System.Drawing.Point(84, 150);
      this.m_endDay2ComboBox.Name = "m_endDay2ComboBox";
      this.m_endDay2ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_endDay2ComboBox.TabIndex = 10;
      this.m_endDay2ComboBox.Tag = "2";
      // 
      // m_endTime2Label
      // 
      this.m_endTime2Label.AutoSize = true;
      this.m_endTime2Label.Location = new System.Drawing.Point(17, 180);
      this.m_endTime2Label.Name = "m_endTime2Label";
      this.m_endTime2Label.Size = new System.Drawing.Size(55, 13);
      this.m_endTime2Label.TabIndex = 11;
      this.m_endTime2Label.Tag = "2";
      this.m_endTime2Label.Text = "End Time:";
      // 
      // m_endDay2Label
      // 
      this.m_endDay2Label.AutoSize = true;
      this.m_endDay2Label.Location = new System.Drawing.Point(17, 154);
      this.m_endDay2Label.Name = "m_endDay2Label";
      this.m_endDay2Label.Size = new System.Drawing.Size(51, 13);
      this.m_endDay2Label.TabIndex = 9;
      this.m_endDay2Label.Tag = "2";
      this.m_endDay2Label.Text = "End Day:";
      // 
      // m_startDay2ComboBox
      // 
      this.m_startDay2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_startDay2ComboBox.FormattingEnabled = true;
      this.m_startDay2ComboBox.Location = new System.Drawing.Point(84, 86);
      this.m_startDay2ComboBox.Name = "m_startDay2ComboBox";
      this.m_startDay2ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_startDay2ComboBox.TabIndex = 6;
      this.m_startDay2ComboBox.Tag = "2";
      // 
      // m_setback2UpDown
      // 
      this.m_setback2UpDown.Location = new System.Drawing.Point(84, 48);
      this.m_setback2UpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
      this.m_setback2UpDown.Name = "m_setback2UpDown";
      this.m_setback2UpDown.Size = new System.Drawing.Size(67, 20);
      this.m_setback2UpDown.TabIndex = 3;
      this.m_setback2UpDown.Tag = "2";
      this.m_setback2UpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
      // 
      // m_startTime2Label
      // 
      this.m_startTime2Label.AutoSize = true;
      this.m_startTime2Label.Location = new System.Drawing.Point(17, 116);
      this.m_startTime2Label.Name = "m_startTime2Label";
      this.m_startTime2Label.Size = new System.Drawing.Size(58, 13);
      this.m_startTime2Label.TabIndex = 7;
      this.m_startTime2Label.Tag = "2";
      this.m_startTime2Label.Text = "Start Time:";
      // 
      // m_startDay2Label
      // 
      this.m_startDay2Label.AutoSize = true;
      this.m_startDay2Label.Location = new System.Drawing.Point(17, 90);
      this.m_startDay2Label.Name = "m_startDay2Label";
      this.m_startDay2Label.Size = new System.Drawing.Size(54, 13);
      this.m_startDay2Label.TabIndex = 5;
      this.m_startDay2Label.Tag = "2";
      this.m_startDay2Label.Text = "Start Day:";
      // 
      // m_setback2Label
      // 
      this.m_setback2Label.AutoSize = true;
      this.m_setback2Label.Location = new System.Drawing.Point(17, 52);
      this.m_setback2Label.Name = "m_setback2Label";
      this.m_setback2Label.Size = new System.Drawing.Size(50, 13);
      this.m_setback2Label.TabIndex = 2;
      this.m_setback2Label.Tag = "2";
      this.m_setback2Label.Text = "Setback:";
      // 
      // m_entryOn2ComboBox
      // 
      this.m_entryOn2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_entryOn2ComboBox.FormattingEnabled = true;
      this.m_entryOn2ComboBox.Items.AddRange(new object[] {
            "Off",
            "On"});
      this.m_entryOn2ComboBox.Location = new System.Drawing.Point(84, 23);
      this.m_entryOn2ComboBox.Name = "m_entryOn2ComboBox";
      this.m_entryOn2ComboBox.Size = new System.Drawing.Size(67, 21);
      this.m_entryOn2ComboBox.TabIndex = 1;
      this.m_entryOn2ComboBox.Tag = "2";
      // 
      // m_entryOn2Label
      // 
      this.m_entryOn2Label.AutoSize = true;
      this.m_entryOn2Label.Location = new System.Drawing.Point(17, 26);
      this.m_entryOn2Label.Name = "m_entryOn2Label";
      this.m_entryOn2Label.Size = new System.Drawing.Size(44, 13);
      this.m_entryOn2Label.TabIndex = 0;
      this.m_entryOn2Label.Tag = "2";
      this.m_entryOn2Label.Text = "Entry is:";
      // 
      // m_entry3Tab
      // 
      this.m_entry3Tab.Controls.Add(this.m_endTime3Picker);
      this.m_entry3Tab.Controls.Add(this.m_startTime3Picker);
      this.m_entry3Tab.Controls.Add(this.m_setbackUnits3Label);
      this.m_entry3Tab.Controls.Add(this.m_endDay3ComboBox);
      this.m_entry3Tab.Controls.Add(this.m_endTime3Label);
      this.m_entry3Tab.Controls.Add(this.m_endDay3Label);
      this.m_entry3Tab.Controls.Add(this.m_startDay3ComboBox);
      this.m_entry3Tab.Controls.Add(this.m_setback3UpDown);
      this.m_entry3Tab.Controls.Add(this.m_startTime3Label);
      this.m_entry3Tab.Controls.Add(this.m_startDay3Label);
      this.m_entry3Tab.Controls.Add(this.m_setback3Label);
      this.m_entry3Tab.Controls.Add(this.m_entryOn3ComboBox);
      this.m_entry3Tab.Controls.Add(this.m_entryOn3Label);
      this.m_entry3Tab.ImageIndex = 0;
      this.m_entry3Tab.Location = new System.Drawing.Point(4, 22);
      this.m_entry3Tab.Name = "m_entry3Tab";
      this.m_entry3Tab.Padding = new System.Windows.Forms.Padding(3);
      this.m_entry3Tab.Size = new System.Drawing.Size(322, 217);
      this.m_entry3Tab.TabIndex = 2;
      this.m_entry3Tab.Text = "Entry 3";
      this.m_entry3Tab.UseVisualStyleBackColor = true;
      // 
      // m_setbackUnits3Label
      // 
      this.m_setbackUnits3Label.AutoSize = true;
      this.m_setbackUnits3Label.Location = new System.Drawing.Point(157, 52);
      this.m_setbackUnits3Label.Name = "m_setbackUnits3Label";
      this.m_setbackUnits3Label.Size = new System.Drawing.Size(17, 13);
      this.m_setbackUnits3Label.TabIndex = 4;
      this.m_setbackUnits3Label.Tag = "3";
      this.m_setbackUnits3Label.Text = "°F";
      // 
      // m_endDay3ComboBox
      // 
      this.m_endDay3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_endDay3ComboBox.FormattingEnabled = true;
      this.m_endDay3ComboBox.Location = new System.Drawing.Point(84, 150);
      this.m_endDay3ComboBox.Name = "m_endDay3ComboBox";
      this.m_endDay3ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_endDay3ComboBox.TabIndex = 10;
      this.m_endDay3ComboBox.Tag = "3";
      // 
      // m_endTime3Label
      // 
      this.m_endTime3Label.AutoSize = true;
      this.m_endTime3Label.Location = new System.Drawing.Point(17, 180);
      this.m_endTime3Label.Name = "m_endTime3Label";
      this.m_endTime3Label.Size = new System.Drawing.Size(55, 13);
      this.m_endTime3Label.TabIndex = 11;
      this.m_endTime3Label.Tag = "3";
      this.m_endTime3Label.Text = "End Time:";
      // 
      // m_endDay3Label
      // 
      this.m_endDay3Label.AutoSize = true;
      this.m_endDay3Label.Location = new System.Drawing.Point(17, 154);
      this.m_endDay3Label.Name = "m_endDay3Label";
      this.m_endDay3Label.Size = new System.Drawing.Size(51, 13);
      this.m_endDay3Label.TabIndex = 9;
      this.m_endDay3Label.Tag = "3";
      this.m_endDay3Label.Text = "End Day:";
      // 
      // m_startDay3ComboBox
      // 
      this.m_startDay3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_startDay3ComboBox.FormattingEnabled = true;
      this.m_startDay3ComboBox.Location = new System.Drawing.Point(84, 86);
      this.m_startDay3ComboBox.Name = "m_startDay3ComboBox";
      this.m_startDay3ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_startDay3ComboBox.TabIndex = 6;
      this.m_startDay3ComboBox.Tag = "3";
      // 
      // m_setback3UpDown
      // 
      this.m_setback3UpDown.Location = new System.Drawing.Point(84, 48);
      this.m_setback3UpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
      this.m_setback3UpDown.Name = "m_setback3UpDown";
      this.m_setback3UpDown.Size = new System.Drawing.Size(67, 20);
      this.m_setback3UpDown.TabIndex = 3;
      this.m_setback3UpDown.Tag = "3";
      this.m_setback3UpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
      // 
      // m_startTime3Label
      // 
      this.m_startTime3Label.AutoSize = true;
      this.m_startTime3Label.Location = new System.Drawing.Point(17, 116);
      this.m_startTime3Label.Name = "m_startTime3Label";
      this.m_startTime3Label.Size = new System.Drawing.Size(58, 13);
      this.m_startTime3Label.TabIndex = 7;
      this.m_startTime3Label.Tag = "3";
      this.m_startTime3Label.Text = "Start Time:";
      // 
      // m_startDay3Label
      // 
      this.m_startDay3Label.AutoSize = true;
      this.m_startDay3Label.Location = new System.Drawing.Point(17, 90);
      this.m_startDay3Label.Name = "m_startDay3Label";
      this.m_startDay3Label.Size = new System.Drawing.Size(54, 13);
      this.m_startDay3Label.TabIndex = 5;
      this.m_startDay3Label.Tag = "3";
      this.m_startDay3Label.Text = "Start Day:";
      // 
      // m_setback3Label
      // 
      this.m_setback3Label.AutoSize = true;
      this.m_setback3Label.Location = new System.Drawing.Point(17, 52);
      this.m_setback3Label.Name = "m_setback3Label";
      this.m_setback3Label.Size = new System.Drawing.Size(50, 13);
      this.m_setback3Label.TabIndex = 2;
      this.m_setback3Label.Tag = "3";
      this.m_setback3Label.Text = "Setback:";
      // 
      // m_entryOn3ComboBox
      // 
      this.m_entryOn3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_entryOn3ComboBox.FormattingEnabled = true;
      this.m_entryOn3ComboBox.Items.AddRange(new object[] {
            "Off",
            "On"});
      this.m_entryOn3ComboBox.Location = new System.Drawing.Point(84, 23);
      this.m_entryOn3ComboBox.Name = "m_entryOn3ComboBox";
      this.m_entryOn3ComboBox.Size = new System.Drawing.Size(67, 21);
      this.m_entryOn3ComboBox.TabIndex = 1;
      this.m_entryOn3ComboBox.Tag = "3";
      // 
      // m_entryOn3Label
      // 
      this.m_entryOn3Label.AutoSize = true;
      this.m_entryOn3Label.Location = new System.Drawing.Point(17, 26);
      this.m_entryOn3Label.Name = "m_entryOn3Label";
      this.m_entryOn3Label.Size = new System.Drawing.Size(44, 13);
      this.m_entryOn3Label.TabIndex = 0;
      this.m_entryOn3Label.Tag = "3";
      this.m_entryOn3Label.Text = "Entry is:";
      // 
      // m_entry4Tab
      // 
      this.m_entry4Tab.Controls.Add(this.m_endTime4Picker);
      this.m_entry4Tab.Controls.Add(this.m_startTime4Picker);
      this.m_entry4Tab.Controls.Add(this.m_setbackUnits4Label);
      this.m_entry4Tab.Controls.Add(this.m_endDay4ComboBox);
      this.m_entry4Tab.Controls.Add(this.m_endTime4Label);
      this.m_entry4Tab.Controls.Add(this.m_endDay4Label);
      this.m_entry4Tab.Controls.Add(this.m_startDay4ComboBox);
      this.m_entry4Tab.Controls.Add(this.m_setback4UpDown);
      this.m_entry4Tab.Controls.Add(this.m_startTime4Label);
      this.m_entry4Tab.Controls.Add(this.m_startDay4Label);
      this.m_entry4Tab.Controls.Add(this.m_setback4Label);
      this.m_entry4Tab.Controls.Add(this.m_entryOn4ComboBox);
      this.m_entry4Tab.Controls.Add(this.m_entryOn4Label);
      this.m_entry4Tab.ImageIndex = 0;
      this.m_entry4Tab.Location = new System.Drawing.Point(4, 22);
      this.m_entry4Tab.Name = "m_entry4Tab";
      this.m_entry4Tab.Padding = new System.Windows.Forms.Padding(3);
      this.m_entry4Tab.Size = new System.Drawing.Size(322, 217);
      this.m_entry4Tab.TabIndex = 3;
      this.m_entry4Tab.Text = "Entry 4";
      this.m_entry4Tab.UseVisualStyleBackColor = true;
      // 
      // m_setbackUnits4Label
      // 
      this.m_setbackUnits4Label.AutoSize = true;
      this.m_setbackUnits4Label.Location = new System.Drawing.Point(157, 52);
      this.m_setbackUnits4Label.Name = "m_setbackUnits4Label";
      this.m_setbackUnits4Label.Size = new System.Drawing.Size(17, 13);
      this.m_setbackUnits4Label.TabIndex = 4;
      this.m_setbackUnits4Label.Tag = "4";
      this.m_setbackUnits4Label.Text = "°F";
      // 
      // m_endDay4ComboBox
      // 
      this.m_endDay4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_endDay4ComboBox.FormattingEnabled = true;
      this.m_endDay4ComboBox.Location = new System.Drawing.Point(84, 150);
      this.m_endDay4ComboBox.Name = "m_endDay4ComboBox";
      this.m_endDay4ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_endDay4ComboBox.TabIndex = 10;
      this.m_endDay4ComboBox.Tag = "4";
      // 
      // m_endTime4Label
      // 
      this.m_endTime4Label.AutoSize = true;
      this.m_endTime4Label.Location = new System.Drawing.Point(17, 180);
      this.m_endTime4Label.Name = "m_endTime4Label";
      this.m_endTime4Label.Size = new System.Drawing.Size(55, 13);
      this.m_endTime4Label.TabIndex = 11;
      this.m_endTime4Label.Tag = "4";
      this.m_endTime4Label.Text = "End Time:";
      // 
      // m_endDay4Label
      // 
      this.m_endDay4Label.AutoSize = true;
      this.m_endDay4Label.Location = new System.Drawing.Point(17, 154);
      this.m_endDay4Label.Name = "m_endDay4Label";
      this.m_endDay4Label.Size = new System.Drawing.Size(51, 13);
      this.m_endDay4Label.TabIndex = 9;
      this.m_endDay4Label.Tag = "4";
      this.m_endDay4Label.Text = "End Day:";
      // 
      // m_startDay4ComboBox
      // 
      this.m_startDay4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_startDay4ComboBox.FormattingEnabled = true;
      this.m_startDay4ComboBox.Location = new System.Drawing.Point(84, 86);
      this.m_startDay4ComboBox.Name = "m_startDay4ComboBox";
      this.m_startDay4ComboBox.Size = new System.Drawing.Size(115, 21);
      this.m_startDay4ComboBox.TabIndex = 6;
      this.m_startDay4ComboBox.Tag = "4";
      // 
      // m_setback4UpDown
      // 
      this.m_setback4UpDown.Location = new System.Drawing.Point(84, 48);
      this.m_setback4UpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
      this.m_setback4UpDown.Name = "m_setback4UpDown";
      this.m_setback4UpDown.Size = new System.Drawing.Size(67, 20);
      this.m_setback4UpDown.TabIndex = 3;
      this.m_setback4UpDown.Tag = "4";
      this.m_setback4UpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
      // 
      // m_startTime4Label
      // 
      this.m_startTime4Label.AutoSize = true;
      this.m_startTime4Label.Location = new System.Drawing.Point(17, 116);
      this.m_startTime4Label.Name = "m_startTime4Label";
      this.m_startTime4Label.Size = new System.Drawing.Size(58, 13);
      this.m_startTime4Label.TabIndex = 7;
      this.m_startTime4Label.Tag = "4";
      this.m_startTime4Label.Text = "Start Time:";
      // 
      // m_startDay4Label
      // 
      this.m_startDay4Label.AutoSize = true;
      this.m_startDay4Label.Location = new System.Drawing.Point(17, 90);
      this.m_startDay4Label.Name = "m_startDay4Label";
      this.m_startDay4Label.Size = new System.Drawing.Size(54, 13);
      this.m_startDay4Label.TabIndex = 5;
      this.m_startDay4Label.Tag = "4";
      this.m_startDay4Label.Text = "Start Day:";
      // 
      // m_setback4Label
      // 
      this.m_setback4Label.AutoSize = true;
      this.m_setback4Label.Location = new System.Drawing.Point(17, 52);
      this.m_setback4Label.Name = "m_setback4Label";
      this.m_setback4Label.Size = new System.Drawing.Size(50, 13);
      this.m_setback4Label.TabIndex = 2;
      this.m_setback4Label.Tag = "4";
      this.m_setback4Label.Text = "Setback:";
      // 
      // m_entryOn4ComboBox
      // 
      this.m_entryOn4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_entryOn4ComboBox.FormattingEnabled = true;
      this.m_entryOn4ComboBox.Items.AddRange(new object[] {
            "Off",
            "On"});
      this.m_entryOn4ComboBox.Location = new System.Drawing.Point(84, 23);
      this.m_entryOn4ComboBox.Name = "m_entryOn4ComboBox";
      this.m_entryOn4ComboBox.Size = new System.Drawing.Size(67, 21);
      this.m_entryOn4ComboBox.TabIndex = 1;
      this.m_entryOn4ComboBox.Tag = "4";
      // 
      // m_entryOn4Label
      // 
      this.m_entryOn4Label.AutoSize = true;
      this.m_entryOn4Label.Location = new System.Drawing.Point(17, 26);
      this.m_entryOn4Label.Name = "m_entryOn4Label";
      this.m_entryOn4Label.Size = new System.Drawing.Size(44, 13);
      this.m_entryOn4Label.TabIndex = 0;
      this.m_entryOn4Label.Tag = "4";
      this.m_entryOn4Label.Text = "Entry is:";
      // 
      // m_startTime1Picker
      // 
      this.m_startTime1Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_startTime1Picker.Location = new System.Drawing.Point(84, 113);
      this.m_startTime1Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_startTime1Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_startTime1Picker.Name = "m_startTime1Picker";
      this.m_startTime1Picker.Size = new System.Drawing.Size(80, 20);
      this.m_startTime1Picker.TabIndex = 8;
      this.m_startTime1Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // m_endTime1Picker
      // 
      this.m_endTime1Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_endTime1Picker.Location = new System.Drawing.Point(84, 177);
      this.m_endTime1Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_endTime1Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_endTime1Picker.Name = "m_endTime1Picker";
      this.m_endTime1Picker.Size = new System.Drawing.Size(80, 20);
      this.m_endTime1Picker.TabIndex = 12;
      this.m_endTime1Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // m_startTime2Picker
      // 
      this.m_startTime2Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_startTime2Picker.Location = new System.Drawing.Point(84, 113);
      this.m_startTime2Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_startTime2Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_startTime2Picker.Name = "m_startTime2Picker";
      this.m_startTime2Picker.Size = new System.Drawing.Size(80, 20);
      this.m_startTime2Picker.TabIndex = 8;
      this.m_startTime2Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // m_endTime2Picker
      // 
      this.m_endTime2Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_endTime2Picker.Location = new System.Drawing.Point(84, 177);
      this.m_endTime2Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_endTime2Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_endTime2Picker.Name = "m_endTime2Picker";
      this.m_endTime2Picker.Size = new System.Drawing.Size(80, 20);
      this.m_endTime2Picker.TabIndex = 12;
      this.m_endTime2Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // m_startTime3Picker
      // 
      this.m_startTime3Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_startTime3Picker.Location = new System.Drawing.Point(84, 113);
      this.m_startTime3Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_startTime3Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_startTime3Picker.Name = "m_startTime3Picker";
      this.m_startTime3Picker.Size = new System.Drawing.Size(80, 20);
      this.m_startTime3Picker.TabIndex = 8;
      this.m_startTime3Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // m_endTime3Picker
      // 
      this.m_endTime3Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_endTime3Picker.Location = new System.Drawing.Point(84, 177);
      this.m_endTime3Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_endTime3Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_endTime3Picker.Name = "m_endTime3Picker";
      this.m_endTime3Picker.Size = new System.Drawing.Size(80, 20);
      this.m_endTime3Picker.TabIndex = 12;
      this.m_endTime3Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // m_startTime4Picker
      // 
      this.m_startTime4Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_startTime4Picker.Location = new System.Drawing.Point(84, 113);
      this.m_startTime4Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_startTime4Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_startTime4Picker.Name = "m_startTime4Picker";
      this.m_startTime4Picker.Size = new System.Drawing.Size(80, 20);
      this.m_startTime4Picker.TabIndex = 8;
      this.m_startTime4Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // m_endTime4Picker
      // 
      this.m_endTime4Picker.Format = LORRIRIA.Controls.TimePickerFormat.Custom;
      this.m_endTime4Picker.Location = new System.Drawing.Point(84, 177);
      this.m_endTime4Picker.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.m_endTime4Picker.MinTime = System.TimeSpan.Parse("00:00:00");
      this.m_endTime4Picker.Name = "m_endTime4Picker";
      this.m_endTime4Picker.Size = new System.Drawing.Size(80, 20);
      this.m_endTime4Picker.TabIndex = 12;
      this.m_endTime4Picker.Value = System.TimeSpan.Parse("00:00:00");
      // 
      // SettingsDialogPage13
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_nightSetbackGroupBox);
      this.Name = "SettingsDialogPage13";
      this.m_nightSetbackGroupBox.ResumeLayout(false);
      this.m_tabControl.ResumeLayout(false);
      this.m_entry1Tab.ResumeLayout(false);
      this.m_entry1Tab.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback1UpDown)).EndInit();
      this.m_entry2Tab.ResumeLayout(false);
      this.m_entry2Tab.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback2UpDown)).EndInit();
      this.m_entry3Tab.ResumeLayout(false);
      this.m_entry3Tab.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback3UpDown)).EndInit();
      this.m_entry4Tab.ResumeLayout(false);
      this.m_entry4Tab.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_setback4UpDown)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
    /// <summary>
    /// The settings list goes to the base page, which exposes it as Settings. InitializeComponent
    /// must run before any Initialize or Bind call, because the control fields stay null until it
    /// has run.
    /// </summary>
    public SettingsDialogPage13( Settings settingsList ) : base( settingsList )
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      //
      // Night Setback 1 tab
      //
      Initialize( m_entryOn1ComboBox, typeof( OnOffItems ) );
      // The bound property is named by a string, so renaming Enabled on the setback entry type
      // would not be caught at compile time.
      Bind( m_entryOn1ComboBox, this.Settings.Current.NightSetback1, "Enabled");

      // NumericUpDown works in decimal, so each limit is cast before it is passed.
      Initialize( m_setback1UpDown, (decimal)Limits.NightSetback.Setback.Min, (decimal)Limits.NightSetback.Setback.Max, (decimal)Limits.NightSetback.Setback.Default );
      Bind( m_setback1UpDown, this.Settings.Current.NightSetback1, "Setback");

      // The start and end day lists are filled from the same NightSetbackDayItems type, so they
      // always offer the same choices.
      Initialize( m_startDay1ComboBox, typeof( NightSetbackDayItems ) );
      Bind( m_startDay1ComboBox, this.Settings.Current.NightSetback1, "StartDay");
      Initialize( m_startTime1Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      // Time pickers use the overload that names the control property, here Value, because they
      // are not a standard control type.
      Bind( m_startTime1Picker, "Value", this.Settings.Current.NightSetback1, "StartTime");

      Initialize( m_endDay1ComboBox, typeof( NightSetbackDayItems ) );
      // End day and end time go to separate properties, so a period that crosses midnight or a
      // weekend is described by the day and time pairs together.
      Bind( m_endDay1ComboBox, this.Settings.Current.NightSetback1, "EndDay");
      Initialize( m_endTime1Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      Bind( m_endTime1Picker, "Value", this.Settings.Current.NightSetback1, "EndTime");

      //
      // Night Setback 2 tab
      //
      Initialize( m_entryOn2ComboBox, typeof( OnOffItems ) );
      // Entry 2 repeats entry 1 step for step against NightSetback2; any change to one tab's setup
      // has to be copied to all four.
      Bind( m_entryOn2ComboBox, this.Settings.Current.NightSetback2, "Enabled");
      Initialize( m_setback2UpDown, (decimal)Limits.NightSetback.Setback.Min, (decimal)Limits.NightSetback.Setback.Max, (decimal)Limits.NightSetback.Setback.Default );
      Bind( m_setback2UpDown, this.Settings.Current.NightSetback2, "Setback");

      Initialize( m_startDay2ComboBox, typeof( NightSetbackDayItems ) );
      Bind( m_startDay2ComboBox, this.Settings.Current.NightSetback2, "StartDay");
      Initialize( m_startTime2Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      Bind( m_startTime2Picker, "Value", this.Settings.Current.NightSetback2, "StartTime");

      Initialize( m_endDay2ComboBox, typeof( NightSetbackDayItems ) );
      Bind( m_endDay2ComboBox, this.Settings.Current.NightSetback2, "EndDay");
      Initialize( m_endTime2Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      Bind( m_endTime2Picker, "Value", this.Settings.Current.NightSetback2, "EndTime");

      //
      // Night Setback 3 tab
      //
      Initialize( m_entryOn3ComboBox, typeof( OnOffItems ) );
      // Entry 3 follows the same steps against NightSetback3.
      Bind( m_entryOn3ComboBox, this.Settings.Current.NightSetback3, "Enabled");

      Initialize( m_setback3UpDown, (decimal)Limits.NightSetback.Setback.Min, (decimal)Limits.NightSetback.Setback.Max, (decimal)Limits.NightSetback.Setback.Default );
      Bind( m_setback3UpDown, this.Settings.Current.NightSetback3, "Setback");

      Initialize( m_startDay3ComboBox, typeof( NightSetbackDayItems ) );
      Bind( m_startDay3ComboBox, this.Settings.Current.NightSetback3, "StartDay");
      Initialize( m_startTime3Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      Bind( m_startTime3Picker, "Value", this.Settings.Current.NightSetback3, "StartTime");

      Initialize( m_endDay3ComboBox, typeof( NightSetbackDayItems ) );
      Bind( m_endDay3ComboBox, this.Settings.Current.NightSetback3, "EndDay");
      Initialize( m_endTime3Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      Bind( m_endTime3Picker, "Value", this.Settings.Current.NightSetback3, "EndTime");

      //
      // Night Setback 4 tab
      //
      Initialize( m_entryOn4ComboBox, typeof( OnOffItems ) );
      // Entry 4 follows the same steps against NightSetback4, the last of the four entries.
      Bind( m_entryOn4ComboBox, this.Settings.Current.NightSetback4, "Enabled");

      Initialize( m_setback4UpDown, (decimal)Limits.NightSetback.Setback.Min, (decimal)Limits.NightSetback.Setback.Max, (decimal)Limits.NightSetback.Setback.Default );
      Bind( m_setback4UpDown, this.Settings.Current.NightSetback4, "Setback");

      Initialize( m_startDay4ComboBox, typeof( NightSetbackDayItems ) );
      Bind( m_startDay4ComboBox, this.Settings.Current.NightSetback4, "StartDay");
      Initialize( m_startTime4Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      Bind( m_startTime4Picker, "Value", this.Settings.Current.NightSetback4, "StartTime");

      Initialize( m_endDay4ComboBox, typeof( NightSetbackDayItems ) );
      Bind( m_endDay4ComboBox, this.Settings.Current.NightSetback4, "EndDay");
      Initialize( m_endTime4Picker, Limits.NightSetback.Time.Min, Limits.NightSetback.Time.Max, Limits.NightSetback.Time.Default );
      Bind( m_endTime4Picker, "Value", this.Settings.Current.NightSetback4, "EndTime");
    }

    /// <summary>
    /// Reports the constant group name; it does not depend on any settings.
    /// </summary>
    public override string Group { get { return DIALOG_GROUP; } }

    /// <summary>
    /// Built on each call by splitting DIALOG_PAGES at commas; the current text has no comma, so it
    /// yields a single page name that matches the group box caption.
    /// </summary>
    public override string[] Pages { get { return StringConvert.ToArray( DIALOG_PAGES, ',' ); } }

    private void OnEntryOn1_SelectedValueChanged(object sender, EventArgs e)
    {
      
    }
  }
}
