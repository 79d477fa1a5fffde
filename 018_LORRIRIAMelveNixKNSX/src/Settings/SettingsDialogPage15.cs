/*
 * Builds a settings page with two groups, one for the combustion air damper and one for alarm
 * silence, and ties each combo box and the proof-time up-down to a named setting in the Settings
 * list passed to the constructor. The designer method creates and lays out the controls. The
 * constructor then gives each control its choices or limits and binds it, so it must run after the
 * controls exist. Group and Pages report the page's place in the settings dialog.
 */
using System;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
    internal class SettingsDialogPage15 : SettingsDialogPage
    {
        #region CONSTANTS

        /// <summary>
        /// "Setup"
        /// </summary>
        private const string DIALOG_GROUP = "Setup";

        /// <summary>
        /// "Combustion Air Damper,Alarm"
        /// </summary>
        private const string DIALOG_PAGES = "Combustion Air Damper,Alarm";
        #endregion

        #region CONSTRUCTORS

        public SettingsDialogPage15 (Settings settingsList) : base (settingsList)
        {
            // This must run first, because it creates every control used below and they are null
            // until then.
            InitializeComponent ();

            this.Initialize (m_damperTypeComboBox, typeof (CADamperTypeItems));
            this.BindCurrent (m_damperTypeComboBox, "CADamperType");

            this.Initialize (m_damperInUseComboBox, typeof (YesNoItems));
            this.BindCurrent (m_damperInUseComboBox, "CADamperEnabled");

            this.Initialize (m_damperInputComboBox, typeof (CADamperInputItems));
            this.BindCurrent (m_damperInputComboBox, "CADamperInput");

            // This is set after InitializeComponent, which assigns Format = null, so this
            // formatter is the one that stays in effect.
            m_damperProofTimeUpDown.Format = new IntegerMinSecFormater ();
            // The range and default come from Limits.CADamper.ProofTime, not from the designer.
            this.Initialize (m_damperProofTimeUpDown, Limits.CADamper.ProofTime.Min, Limits.CADamper.ProofTime.Max, Limits.CADamper.ProofTime.Default);
            this.BindCurrent (m_damperProofTimeUpDown, "CADamperProofTime");

            this.Initialize (m_alarmInUseComboBox, typeof (YesNoItems));
            this.BindCurrent (m_alarmInUseComboBox, "AlarmSilenceEnabled");

            this.Initialize (m_alarmInputComboBox, typeof (AlarmSilenceInputItems));
            this.BindCurrent (m_alarmInputComboBox, "AlarmSilenceInput");
        }
        #endregion

        #region PROPERTIES (PUBLIC)

        public override string   Group         { get {return DIALOG_GROUP;} }
        /// <summary>
        /// This is computed on each read from the comma-separated constant, split at ','.
        /// </summary>
        public override string[] Pages         { get {return StringConvert.ToArray (DIALOG_PAGES, ',');} }
        #endregion

        #region METHODS (PROTECTED)

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            // components is only ever assigned null in the shown code, so this check keeps Dispose
            // from touching it.
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            // This runs in every case, so the base class still disposes the page and its child
            // controls.
            base.Dispose (disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_alarmGroupBox = new System.Windows.Forms.GroupBox();
            this.m_alarmInUseLabel = new System.Windows.Forms.Label();
            this.m_alarmInUseComboBox = new System.Windows.Forms.ComboBox();
            this.m_alarmInputComboBox = new System.Windows.Forms.ComboBox();
            this.m_alarmInputLabel = new System.Windows.Forms.Label();
            this.m_damperGroupBox = new System.Windows.Forms.GroupBox();
            this.m_damperProofTimeUnitsLabel = new System.Windows.Forms.Label();
            this.m_damperProofTimeUpDown = new LORRIRIA.Controls.IntegerUpDown();
            this.m_damperTypeLabel = new System.Windows.Forms.Label();
            this.m_damperTypeComboBox = new System.Windows.Forms.ComboBox();
            this.m_damperInUseLabel = new System.Windows.Forms.Label();
            this.m_damperInUseComboBox = new System.Windows.Forms.ComboBox();
            this.m_damperInputComboBox = new System.Windows.Forms.ComboBox();
            this.m_damperProofTimeLabel = new System.Windows.Forms.Label();
            this.m_damperInputLabel = new System.Windows.Forms.Label();
            this.m_alarmGroupBox.SuspendLayout();
            this.m_damperGroupBox.SuspendLayout();
            this.SuspendLayout ();
            // 
            // m_alarmGroupBox
            // 
            this.m_alarmGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_alarmGroupBox.Controls.Add (this.m_alarmInUseLabel);
            this.m_alarmGroupBox.Controls.Add (this.m_alarmInUseComboBox);
            this.m_alarmGroupBox.Controls.Add (this.m_alarmInputComboBox);
            this.m_alarmGroupBox.Controls.Add (this.m_alarmInputLabel);
            this.m_alarmGroupBox.Location = new System.Drawing.Point (0, 148);
            this.m_alarmGroupBox.Name = "m_alarmGroupBox";
            this.m_alarmGroupBox.Size = new System.Drawing.Size (350, 83);
            this.m_alarmGroupBox.TabIndex = 1;
            this.m_alarmGroupBox.TabStop = false;
            this.m_alarmGroupBox.Text = "Alarm Silence";
            // 
            // m_alarmInUseLabel
            // 
            this.m_alarmInUseLabel.AutoSize = true;
            this.m_alarmInUseLabel.Location = new System.Drawing.Point (16, 25);
            this.m_alarmInUseLabel.Name = "m_alarmInUseLabel";
            this.m_alarmInUseLabel.Size = new System.Drawing.Size (41, 13);
            this.m_alarmInUseLabel.TabIndex = 0;
            this.m_alarmInUseLabel.Text = "In Use:";
            // 
            // m_alarmInUseComboBox
            // 
            this.m_alarmInUseComboBox.FormattingEnabled = true;
            this.m_alarmInUseComboBox.Location = new System.Drawing.Point (90, 22);
            this.m_alarmInUseComboBox.Name = "m_alarmInUseComboBox";
            this.m_alarmInUseComboBox.Size = new System.Drawing.Size (65, 21);
            this.m_alarmInUseComboBox.TabIndex = 1;
            // 
            // m_alarmInputComboBox
            // 
            this.m_alarmInputComboBox.FormattingEnabled = true;
            this.m_alarmInputComboBox.Location = new System.Drawing.Point (90, 49);
            this.m_alarmInputComboBox.Name = "m_alarmInputComboBox";
            this.m_alarmInputComboBox.Size = new System.Drawing.Size (112, 21);
            this.m_alarmInputComboBox.TabIndex = 3;
            // 
            // m_alarmInputLabel
            // 
            this.m_alarmInputLabel.AutoSize = true;
            this.m_alarmInputLabel.Location = new System.Drawing.Point (16, 51);
            this.m_alarmInputLabel.Name = "m_alarmInputLabel";
            this.m_alarmInputLabel.Size = new System.Drawing.Size (34, 13);
            this.m_alarmInputLabel.TabIndex = 2;
            this.m_alarmInputLabel.Text = "Input:";
            // 
            // m_damperGroupBox
            // 
            this.m_damperGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_damperGroupBox.Controls.Add (this.m_damperProofTimeUnitsLabel);
            this.m_damperGroupBox.Controls.Add (this.m_damperProofTimeUpDown);
            this.m_damperGroupBox.Controls.Add (this.m_damperTypeLabel);
            this.m_damperGroupBox.Controls.Add (this.m_damperTypeComboBox);
            this.m_damperGroupBox.Controls.Add (this.m_damperInUseLabel);
            this.m_damperGroupBox.Controls.Add (this.m_damperInUseComboBox);
            this.m_damperGroupBox.Controls.Add (this.m_damperInputComboBox);
            this.m_damperGroupBox.Controls.Add (this.m_damperProofTimeLabel);
            this.m_damperGroupBox.Controls.Add (this.m_damperInputLabel);
            this.m_damperGroupBox.Location = new System.Drawing.Point (0, 0);
            this.m_damperGroupBox.Name = "m_damperGroupBox";
            this.m_damperGroupBox.Size = new System.Drawing.Size (350, 136);
            this.m_damperGroupBox.TabIndex = 0;
            this.m_damperGroupBox.TabStop = false;
            this.m_damperGroupBox.Text = "Combustion Air Damper";
            // 
            // m_damperProofTimeUnitsLabel
            // 
            this.m_damperProofTimeUnitsLabel.AutoSize = true;
            this.m_damperProofTimeUnitsLabel.Location = new System.Drawing.Point (158, 108);
            this.m_damperProofTimeUnitsLabel.Name = "m_damperProofTimeUnitsLabel";
            this.m_damperProofTimeUnitsLabel.Size = new System.Drawing.Size (86, 13);
            this.m_damperProofTimeUnitsLabel.TabIndex = 8;
            this.m_damperProofTimeUnitsLabel.Text = "minutes:seconds";
            // 
            // m_damperProofTimeUpDown
            // 
            this.m_damperProofTimeUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.m_damperProofTimeUpDown.Format = null;
            this.m_damperProofTimeUpDown.Location = new System.Drawing.Point (90, 104);
            this.m_damperProofTimeUpDown.Name = "m_damperProofTimeUpDown";
            this.m_damperProofTimeUpDown.Size = new System.Drawing.Size (65, 20);
            this.m_damperProofTimeUpDown.TabIndex = 7;
            this.m_damperProofTimeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_damperTypeLabel
            // 
            this.m_damperTypeLabel.AutoSize = true;
            this.m_damperTypeLabel.Location = new System.Drawing.Point (16, 54);
            this.m_damperTypeLabel.Name = "m_damperTypeLabel";
            this.m_damperTypeLabel.Size = new System.Drawing.Size (34, 13);
            this.m_damperTypeLabel.TabIndex = 0;
            this.m_damperTypeLabel.Text = "Type:";
            // 
            // m_damperTypeComboBox
            // 
            this.m_damperTypeComboBox.FormattingEnabled = true;
            this.m_damperTypeComboBox.Location = new System.Drawing.Point (90, 50);
            this.m_damperTypeComboBox.Name = "m_damperTypeComboBox";
            this.m_damperTypeComboBox.Size = new System.Drawing.Size (112, 21);
            this.m_damperTypeComboBox.TabIndex = 1;
            // 
            // m_damperInUseLabel
            // 
            this.m_damperInUseLabel.AutoSize = true;
            this.m_damperInUseLabel.Location = new System.Drawing.Point (16, 26);
            this.m_damperInUseLabel.Name = "m_damperInUseLabel";
            this.m_damperInUseLabel.Size = new System.Drawing.Size (41, 13);
            this.m_damperInUseLabel.TabIndex = 2;
            this.m_damperInUseLabel.Text = "In Use:";
            // 
            // m_damperInUseComboBox
            // 
            this.m_damperInUseComboBox.FormattingEnabled = true;
            this.m_damperInUseComboBox.Location = new System.Drawing.Point (90, 22);
            this.m_damperInUseComboBox.Name = "m_damperInUseComboBox";
            this.m_damperInUseComboBox.Size = new System.Drawing.Size (65, 21);
            this.m_damperInUseComboBox.TabIndex = 3;
            // 
            // m_damperInputComboBox
            // 
            this.m_damperInputComboBox.FormattingEnabled = true;
            this.m_damperInputComboBox.Location = new System.Drawing.Point (90, 77);
            this.m_damperInputComboBox.Name = "m_damperInputComboBox";
            this.m_damperInputComboBox.Size = new System.Drawing.Size (112, 21);
            this.m_damperInputComboBox.TabIndex = 5;
            // 
            // m_damperProofTimeLabel
            // 
            this.m_damperProofTimeLabel.AutoSize = true;
            this.m_damperProofTimeLabel.Location = new System.Drawing.Point (16, 108);
            this.m_damperProofTimeLabel.Name = "m_damperProofTimeLabel";
            this.m_damperProofTimeLabel.Size = new System.Drawing.Size (61, 13);
            this.m_damperProofTimeLabel.TabIndex = 6;
            this.m_damperProofTimeLabel.Text = "Proof Time:";
            // 
            // m_damperInputLabel
            // 
            this.m_damperInputLabel.AutoSize = true;
            this.m_damperInputLabel.Location = new System.Drawing.Point (16, 81);
            this.m_damperInputLabel.Name = "m_damperInputLabel";
            this.m_damperInputLabel.Size = new System.Drawing.Size (34, 13);
            this.m_damperInputLabel.TabIndex = 4;
            this.m_damperInputLabel.Text = "Input:";
            // 
            // SettingsDialogPage15
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add (this.m_alarmGroupBox);
            this.Controls.Add (this.m_damperGroupBox);
            this.Name = "SettingsDialogPage15";
            this.m_alarmGroupBox.ResumeLayout (false);
            this.m_alarmGroupBox.PerformLayout();
            this.m_damperGroupBox.ResumeLayout (false);
            this.m_damperGroupBox.PerformLayout();
            this.ResumeLayout (false);
        }

        private System.Windows.Forms.GroupBox m_alarmGroupBox;
        private System.Windows.Forms.Label m_alarmInUseLabel;
        private System.Windows.Forms.ComboBox m_alarmInUseComboBox;
        private System.Windows.Forms.ComboBox m_alarmInputComboBox;
        private System.Windows.Forms.Label m_alarmInputLabel;
        /// <summary>
        /// The damper group sits at the top (y 0, height 136) and the alarm group sits below it at
        /// y 148, which leaves a 12-pixel gap.
        /// </summary>
        private System.Windows.Forms.GroupBox m_damperGroupBox;
        private System.Windows.Forms.Label m_damperInUseLabel;
        private System.Windows.Forms.ComboBox m_damperInUseComboBox;
        private System.Windows.Forms.ComboBox m_damperInputComboBox;
        private System.Windows.Forms.Label m_damperProofTimeLabel;
        private System.Windows.Forms.Label m_damperInputLabel;
        private System.Windows.Forms.Label m_damperTypeLabel;
        private System.Windows.Forms.ComboBox m_damperTypeComboBox;
        private IntegerUpDown m_damperProofTimeUpDown;
        private System.Windows.Forms.Label m_damperProofTimeUnitsLabel;
        #endregion
    }
}
