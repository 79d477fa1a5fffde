namespace LORRIRIA.MelveNix.PELTARIA
{
   internal partial class NumericLedIndicator
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         Dundas.Gauges.WinControl.NumericIndicator indicator = new Dundas.Gauges.WinControl.NumericIndicator();
         Dundas.Gauges.WinControl.InputValue inputValue = new Dundas.Gauges.WinControl.InputValue();
         this.m_titleLabel = new System.Windows.Forms.Label();
         this.m_indentPanel = new System.Windows.Forms.Panel();
         this.m_borderPanel = new System.Windows.Forms.Panel();
         this.m_guageContainer = new Dundas.Gauges.WinControl.GaugeContainer();
         this.m_indentPanel.SuspendLayout();
         this.m_borderPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_guageContainer)).BeginInit();
         this.SuspendLayout();
         // 
         // m_titleLabel
         // 
         this.m_titleLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.m_titleLabel.Location = new System.Drawing.Point(0, 97);
         this.m_titleLabel.Name = "m_titleLabel";
         this.m_titleLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 3);
         this.m_titleLabel.Size = new System.Drawing.Size(181, 19);
         this.m_titleLabel.TabIndex = 18;
         this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // m_indentPanel
         // 
         this.m_indentPanel.Controls.Add(this.m_borderPanel);
         this.m_indentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_indentPanel.Location = new System.Drawing.Point(0, 0);
         this.m_indentPanel.Name = "m_indentPanel";
         this.m_indentPanel.Size = new System.Drawing.Size(181, 97);
         this.m_indentPanel.TabIndex = 19;
         // 
         // m_borderPanel
         // 
         this.m_borderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.m_borderPanel.Controls.Add(this.m_guageContainer);
         this.m_borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_borderPanel.Location = new System.Drawing.Point(0, 0);
         this.m_borderPanel.Name = "m_borderPanel";
         this.m_borderPanel.Size = new System.Drawing.Size(181, 97);
         this.m_borderPanel.TabIndex = 18;
         // 
         // m_guageContainer
         // 
         this.m_guageContainer.BackColor = System.Drawing.SystemColors.Window;
         this.m_guageContainer.BackFrame.BackColor = System.Drawing.Color.DimGray;
         this.m_guageContainer.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
         this.m_guageContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.HorizontalCenter;
         this.m_guageContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
         this.m_guageContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
         this.m_guageContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
         this.m_guageContainer.BackFrame.FrameWidth = 0F;
         this.m_guageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_guageContainer.InternalBackgroundPaint = false;
         this.m_guageContainer.Location = new System.Drawing.Point(0, 0);
         this.m_guageContainer.Name = "m_guageContainer";
         indicator.BackColor = System.Drawing.Color.Black;
         indicator.BackGradientEndColor = System.Drawing.Color.DimGray;
         indicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
         indicator.BorderWidth = 0;
         indicator.DecimalColor = System.Drawing.Color.Lime;
         indicator.Decimals = 0;
         indicator.DigitColor = System.Drawing.Color.Lime;
         indicator.Digits = 3;
         indicator.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Bold);
         indicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
         indicator.LedDimColor = System.Drawing.Color.FromArgb(40, 0, 255, 0);
         indicator.Location.X = 0F;
         indicator.Location.Y = 0F;
         indicator.Name = "Indicator";
         indicator.OffString = "";
         indicator.Parent = "";
         indicator.ShowDecimalPoint = true;
         indicator.ShowLeadingZeros = false;
         indicator.ShowSign = Dundas.Gauges.WinControl.ShowSign.None;
         indicator.Size.Height = 100F;
         indicator.Size.Width = 100F;
         indicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
         indicator.Value = 0D;
         indicator.ValueSource = "Value";
         this.m_guageContainer.NumericIndicators.Add(indicator);
         this.m_guageContainer.RefreshRate = 5D;
         this.m_guageContainer.Size = new System.Drawing.Size(179, 95);
         this.m_guageContainer.TabIndex = 0;
         inputValue.Name = "Value";
         inputValue.Value = 0D;
         this.m_guageContainer.Values.Add(inputValue);
         // 
         // NumericLedIndicator
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_indentPanel);
         this.Controls.Add(this.m_titleLabel);
         this.Name = "NumericLedIndicator";
         this.Size = new System.Drawing.Size(181, 116);
         this.m_indentPanel.ResumeLayout(false);
         this.m_borderPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.m_guageContainer)).EndInit();
         this.ResumeLayout(false);
      }

      private System.Windows.Forms.Label m_titleLabel;
      private System.Windows.Forms.Panel m_indentPanel;
      private System.Windows.Forms.Panel m_borderPanel;
      private Dundas.Gauges.WinControl.GaugeContainer m_guageContainer;
   }
}
