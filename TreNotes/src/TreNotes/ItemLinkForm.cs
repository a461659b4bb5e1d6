using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
	/// <summary>
	/// Picks the item an item link goes to from the file's tree. SelItem is selected when the
	/// dialog opens and holds the item picked after OK.
	/// </summary>
	internal class ItemLinkForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private UltraTree ItemTree;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;

		private CommonData AppData;
		public StdItem SelItem;

		public ItemLinkForm(CommonData ComData)
		{
			//
			// Required for Windows Form Designer support
			//
			AppData = ComData;
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.ItemTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ItemTree)).BeginInit();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "&Select the item to link to:";
			this.ItemTree.HideSelection = false;
			this.ItemTree.Location = new System.Drawing.Point(12, 32);
			this.ItemTree.Name = "ItemTree";
			this.ItemTree.Size = new System.Drawing.Size(320, 300);
			this.ItemTree.TabIndex = 1;
			this.ItemTree.DoubleClick += new System.EventHandler(this.OKBtn_Click);
			this.OKBtn.Location = new System.Drawing.Point(344, 32);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(344, 61);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(444, 344);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.ItemTree);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ItemLinkForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Item Link...";
			this.Load += new System.EventHandler(this.ItemLinkForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ItemTree)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void ItemLinkForm_Load(object sender, System.EventArgs e)
		{
			ViewDisplay Display = new ViewDisplay(AppData);
			UltraTreeNode Node = null;

			// Every item is shown, whatever the file's filters hide, with no status images.
			Display.ForSelection = ViewDisplay.DisplayModes.ItemSelection;
			Display.DisplayDefaultView(ItemTree);
			if (SelItem != null)
				Node = ItemTree.GetNodeByKey(Convert.ToString(SelItem.GetHashCode()));
			if (Node != null)
			{
				Node.Selected = true;
				ItemTree.ActiveNode = Node;
				Node.BringIntoView();
			}
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// The root node holds the file's folder, not an item, so OK does nothing on it.
			if (ItemTree.SelectedNodes.Count == 0 || !(ItemTree.SelectedNodes[0].Tag is StdItem))
				return;
			SelItem = (StdItem)ItemTree.SelectedNodes[0].Tag;
			this.DialogResult = DialogResult.OK;
		}
	}
}
