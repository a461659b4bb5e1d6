/*
 * Dialog that lets the user choose an export separator and stores the choice in the shared
 * Configs. Combo type 0 lists view padding options in the same index order that
 * TextExport.GetViewSeparator decodes, and edits ExportViewSeparator. Type 1 lists
 * TextExport.OtherSeps and edits ExportOtherSeparator. The two message labels are filled from
 * AppRes using the keys passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TreNotes
{
    class TextExportForm : System.Windows.Forms.Form
    {
        private Configs AppConf;
        /// <summary>
        /// 0 selects the view separator combo and 1 selects the other separator combo; any other
        /// value leaves the combo empty and saves nothing.
        /// </summary>
        private int iType; //type of combo box
        private Label ExpMsg;
        private Label ComboDesc;
        private System.Windows.Forms.ComboBox SepCombo;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.ComponentModel.Container components = null;

        //takes in display strings to show in the form
        public TextExportForm(Configs Conf, string ExportMsg , string DescMsg , int iComboType)
        {
            AppConf = Conf;
            iType = iComboType;
            AppRes appRes=null;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //language support
            appRes = new AppRes() ;
            // ExportMsg and DescMsg are resource keys that AppRes looks up, not the text to
            // display.
            ExpMsg.Text = appRes.GetString( ExportMsg);            
            ComboDesc.Text = appRes.GetString( DescMsg);
            
            switch ( iComboType ){
                    
                case 0: //view separator
                    SepCombo.Items.Add ("(None)");
                    SepCombo.Items.Add ("Tab");
                    SepCombo.Items.Add ("1 space");
                    SepCombo.Items.Add ("2 spaces");
                    SepCombo.Items.Add ("3 spaces");
                    SepCombo.Items.Add ("4 spaces");
                    SepCombo.Items.Add ("5 spaces");
                    
                    // The stored setting is used directly as the combo index, so only values 0 to
                    // 6 correspond to an entry.
                    SepCombo.SelectedIndex = AppConf.ExportViewSeparator;
                    break;
                    
                case 1://link and note separators
                    SepCombo.Items.AddRange (TextExport.OtherSeps) ;
                    SepCombo.SelectedIndex = AppConf.ExportOtherSeparator;
                    break;
            }
        }

        private void DisposeComponents() {
            if( (components != null) ) {
                components.Dispose();
            }
        }

        private void InitializeComponent() {
            this.ExpMsg = new System.Windows.Forms.Label();
            this.ComboDesc = new System.Windows.Forms.Label();
            this.SepCombo = new System.Windows.Forms.ComboBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ExpMsg
            // 
            this.ExpMsg.Location = new System.Drawing.Point(13, 13);
            this.ExpMsg.Name = "ExpMsg";
            this.ExpMsg.Size = new System.Drawing.Size(299, 50);
            this.ExpMsg.TabIndex = 0;
            this.ExpMsg.Text = "<>";
            // 
            // ComboDesc
            // 
            this.ComboDesc.Location = new System.Drawing.Point(16, 81);
            this.ComboDesc.Name = "ComboDesc";
            this.ComboDesc.Size = new System.Drawing.Size(149, 19);
            this.ComboDesc.TabIndex = 1;
            this.ComboDesc.Text = "<>";
            // 
            // SepCombo
            // 
            this.SepCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SepCombo.FormattingEnabled = true;
            this.SepCombo.Location = new System.Drawing.Point(171, 78);
            this.SepCombo.Name = "SepCombo";
            this.SepCombo.Size = new System.Drawing.Size(141, 21);
            this.SepCombo.TabIndex = 2;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(319, 13);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(319, 40);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // TextExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 138);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.SepCombo);
            this.Controls.Add(this.ComboDesc);
            this.Controls.Add(this.ExpMsg);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export...";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Configs is written only on OK; Cancel leaves both settings as they were.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            switch ( iType){
                    
                case 0: //view separator
                    AppConf.ExportViewSeparator = (short)SepCombo.SelectedIndex ;
                    break;

                    
                case 1://link and note separators
                    AppConf.ExportOtherSeparator = (short)SepCombo.SelectedIndex ;
                    break;
            }
        }

        #region Overrides
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
                base.Dispose( disposing );
        }
        #endregion

    }
}
