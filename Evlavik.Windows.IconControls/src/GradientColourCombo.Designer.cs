namespace Evlavik.Windows.IconControls {
    partial class GradientColourCombo {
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
            this.DropDownBtn = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ColourList = new Evlavik.Windows.IconControls.GradientColourCtrl();
            this.PopupContainer = new Infragistics.Win.Misc.UltraPopupControlContainer( this.components );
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
            this.DropDownBtn.PopupItemKey = "ColourList";
            this.DropDownBtn.PopupItemProvider = this.PopupContainer;
            this.DropDownBtn.Size = new System.Drawing.Size( 165 , 28 );
            this.DropDownBtn.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.DropDownBtn.TabIndex = 0;
            this.DropDownBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ColourList
            // 
            this.ColourList.Location = new System.Drawing.Point( 81 , -78 );
            this.ColourList.Name = "ColourList";
            this.ColourList.Size = new System.Drawing.Size( 105 , 105 );
            this.ColourList.TabIndex = 1;
            this.ColourList.Text = "gradientColourCtrl1";
            this.ColourList.Visible = false;
            this.ColourList.ColourSelected += new System.EventHandler( this.ColourList_ColourSelected );
            // 
            // PopupContainer
            // 
            this.PopupContainer.PopupControl = this.ColourList;
            // 
            // GradientColourCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.ColourList );
            this.Controls.Add( this.DropDownBtn );
            this.Name = "GradientColourCombo";
            this.Size = new System.Drawing.Size( 165 , 28 );
            this.ResumeLayout( false );

        }

        #endregion

        private Infragistics.Win.Misc.UltraDropDownButton DropDownBtn;
        private Infragistics.Win.Misc.UltraPopupControlContainer PopupContainer;
        private GradientColourCtrl ColourList;
    }
}
