namespace Evlavik.Windows.IconControls.Colour_Controls {
    partial class ColourComboBox {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.DropDownBtn = new Infragistics.Win.Misc.UltraDropDownButton();
            this.PopupContainer = new Infragistics.Win.Misc.UltraPopupControlContainer( this.components );
            this.ColourCtrlPanel = new Infragistics.Win.Misc.UltraPanel();
            this.ColourCtrlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DropDownBtn
            // 
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.DropDownBtn.Appearance = appearance1;
            this.DropDownBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.DropDownBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DropDownBtn.Location = new System.Drawing.Point( 0 , 0 );
            this.DropDownBtn.Name = "DropDownBtn";
            this.DropDownBtn.Size = new System.Drawing.Size( 111 , 31 );
            this.DropDownBtn.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.DropDownBtn.TabIndex = 0;
            this.DropDownBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // PopupContainer
            // 
            this.PopupContainer.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.None;
            this.PopupContainer.PreferredDropDownSize = new System.Drawing.Size( 0 , 0 );
            // 
            // ColourCtrlPanel
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            this.ColourCtrlPanel.Appearance = appearance2;
            this.ColourCtrlPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.ColourCtrlPanel.Location = new System.Drawing.Point( 82 , -66 );
            this.ColourCtrlPanel.Name = "ColourCtrlPanel";
            this.ColourCtrlPanel.Size = new System.Drawing.Size( 203 , 100 );
            this.ColourCtrlPanel.TabIndex = 1;
            // 
            // ColourComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.ColourCtrlPanel );
            this.Controls.Add( this.DropDownBtn );
            this.Name = "ColourComboBox";
            this.Size = new System.Drawing.Size( 111 , 31 );
            this.ColourCtrlPanel.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private Infragistics.Win.Misc.UltraDropDownButton DropDownBtn;
        private Infragistics.Win.Misc.UltraPopupControlContainer PopupContainer;
        private Infragistics.Win.Misc.UltraPanel ColourCtrlPanel;
        private Infragistics.Win.CustomColorBox ColourBox;
    }
}
