using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TreNotes
{
    /// <summary>
    /// Modeless dialog listing due reminders. Each row's Tag holds its StdItem and its image index
    /// points at the icon added for that row, so ListIm only grows while the form is open.
    /// </summary>
    internal class RemindForm : Form
    {
        private ListView ItemList;
        private ColumnHeader ItemCol;
        private ColumnHeader DueCol;
        private Button OpenBtn;
        private Button SetAllBtn;
        private ImageList ListIm;
        private Timer CheckTimer;
        private IContainer components;
        private CommonData AppData;
        private ReminderOpenEventHandler _ReminderOpenEvent;

        public RemindForm(CommonData ComData)
        {
            this.AppData = ComData;
            // If InitializeComponent throws, the partly built form is disposed here instead of
            // leaking its components.
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                // Dispose releases the ImageList and the Timer, both created with this container.
                IDisposable disposable1 = this.components;
                if (disposable1 != null)
                {
                    disposable1.Dispose();
                }
            }
        }

        private void InitializeComponent()
        {
            ColumnHeader[] headerArray1;
            ComponentResourceManager resources = null;
            this.components = new Container();
            resources = new ComponentResourceManager(typeof(RemindForm));
            this.ItemList = new ListView();
            this.ItemCol = new ColumnHeader();
            this.DueCol = new ColumnHeader();
            this.ListIm = new ImageList(this.components);
            this.OpenBtn = new Button();
            this.SetAllBtn = new Button();
            this.CheckTimer = new Timer(this.components);
            base.SuspendLayout();
            this.ItemList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            headerArray1 = new ColumnHeader[] { this.ItemCol, this.DueCol };
            this.ItemList.Columns.AddRange(headerArray1);
            this.ItemList.FullRowSelect = true;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new Point(13, 13);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new Size(422, 224);
            this.ItemList.SmallImageList = this.ListIm;
            this.ItemList.TabIndex = 0;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = View.Details;
            this.ItemList.SelectedIndexChanged += new EventHandler(this.ItemList_Click);
            this.ItemCol.Text = "Item";
            this.ItemCol.Width = 263;
            this.DueCol.Text = "Due In";
            this.DueCol.Width = 130;
            this.ListIm.ColorDepth = ColorDepth.Depth24Bit;
            this.ListIm.ImageSize = new Size(16, 16);
            this.ListIm.TransparentColor = Color.Transparent;
            this.OpenBtn.Enabled = false;
            this.OpenBtn.Location = new Point(13, 0xf3);
            this.OpenBtn.Name = "OpenBtn";
            this.OpenBtn.Size = new Size(88, 0x18);
            this.OpenBtn.TabIndex = 1;
            this.OpenBtn.Text = "&Open";
            this.OpenBtn.UseVisualStyleBackColor = true;
            this.OpenBtn.Click += new EventHandler(this.OpenBtn_Click);
            this.SetAllBtn.DialogResult = DialogResult.Cancel;
            this.SetAllBtn.Location = new Point(0x15b, 0xf3);
            this.SetAllBtn.Name = "SetAllBtn";
            this.SetAllBtn.Size = new Size(88, 0x18);
            this.SetAllBtn.TabIndex = 2;
            this.SetAllBtn.Text = "Dismiss &All";
            this.SetAllBtn.UseVisualStyleBackColor = true;
            this.SetAllBtn.Click += new EventHandler(this.SetAllBtn_Click);
            this.CheckTimer.Interval = 0xea60;
            this.CheckTimer.Tick += new EventHandler(this.CheckTimer_Tick);
            base.AcceptButton = this.SetAllBtn;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.SetAllBtn;
            base.ClientSize = new Size(0x1bf, 0x117);
            base.Controls.Add(this.SetAllBtn);
            base.Controls.Add(this.OpenBtn);
            base.Controls.Add(this.ItemList);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "RemindForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TreNotes Reminder";
            base.Load += new EventHandler(this.RemindForm_Load);
            base.ResumeLayout(false);
        }

        public event ReminderOpenEventHandler ReminderOpen
        {
            // Synchronized locks on the instance, so concurrent add and remove calls cannot lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._ReminderOpenEvent = (ReminderOpenEventHandler)Delegate.Combine(this._ReminderOpenEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._ReminderOpenEvent = (ReminderOpenEventHandler)Delegate.Remove(this._ReminderOpenEvent, value);
            }
        }

        [SpecialName]
        protected void raise_ReminderOpen(object value0, ReminderOpenEventArgs value1)
        {
            ReminderOpenEventHandler handler1 = null;
            // Copying the field first means a handler removed between the null test and the call
            // cannot cause a null invocation.
            handler1 = this._ReminderOpenEvent;
            if (handler1 != null)
            {
                handler1(value0, value1);
            }
        }

        /// <summary>
        /// Returns null when nothing is selected; OpenBtn passes that result on unchecked, which is
        /// why the button stays disabled while no row is selected.
        /// </summary>
        public StdItem GetSelectedItem()
        {
            StdItem item1;
            if (this.ItemList.SelectedItems.Count == 0)
            {
                item1 = null;
            }
            else
            {
                item1 = (StdItem)this.ItemList.SelectedItems[0].Tag;
            }
            return item1;
        }

        /// <summary>
        /// Appends rows; it may be called again on a form already open, so earlier rows stay in the
        /// list.
        /// </summary>
        public void LoadEvents(DateTime RemindTime, ArrayList ListEvents)
        {
            StdItem item1;
            ListViewItem item2;
            IEnumerator enumerator1 = null;
            item1 = null;
            item2 = null;
            string text1 = null;
            enumerator1 = ListEvents.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                item1 = (StdItem)enumerator1.Current;
                if (item1.ShowIcon)
                {
                    this.ListIm.Images.Add(this.AppData.Icons.GetSmallIcon(Convert.ToString(item1.Icon), false));
                }
                else
                {
                    this.ListIm.Images.Add(this.AppData.Icons.GetDueDateFolderIcon());
                }
                // The icon was just added, so the last image index belongs to this row.
                item2 = new ListViewItem(item1.Name, this.ListIm.Images.Count - 1);
                text1 = this.CalcTimes(RemindTime, item1);
                item2.SubItems.Add(text1);
                item2.Tag = item1;
                this.ItemList.Items.Add(item2);
            }
            // Recomputes every row against DateTime.Now, so the RemindTime texts above are
            // replaced at once.
            this.CheckTimer_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Uses DueDate when set and falls back to ReminderTime. Only the largest nonzero unit is
        /// shown, truncated: 1 day 5 hours gives 1 day; 59 seconds gives DueNow. The sign is
        /// dropped and the same resource key serves past and future.
        /// </summary>
        public string CalcTimes(DateTime CurTime, StdItem AItem)
        {
            StringBuilder builder1;
            AppRes localizedRes1 = null;
            builder1 = null;
            localizedRes1 = new AppRes();
            TimeSpan span1;
            span1 = new TimeSpan();
            // DateTime.MinValue means no due date.
            if (AItem.DueDate != DateTime.MinValue)
            {
                span1 = (TimeSpan)(AItem.DueDate - CurTime);
            }
            else
            {
                span1 = (TimeSpan)(AItem.ReminderTime - CurTime);
            }
            builder1 = new StringBuilder();
            if (span1.Days != 0)
            {
                if (span1.Days < 0)
                {
                    builder1.AppendFormat(localizedRes1.GetString("OverdueDays"), -span1.Days);
                }
                else
                {
                    builder1.AppendFormat(localizedRes1.GetString("OverdueDays"), span1.Days);
                }
            }
            else if (span1.Hours != 0)
            {
                if (span1.Hours < 0)
                {
                    builder1.AppendFormat(localizedRes1.GetString("OverdueHours"), -span1.Hours);
                }
                else
                {
                    builder1.AppendFormat(localizedRes1.GetString("OverdueHours"), span1.Hours);
                }
            }
            else if (span1.Minutes != 0)
            {
                if (span1.Minutes < 0)
                {
                    builder1.AppendFormat(localizedRes1.GetString("OverdueMins"), -span1.Minutes);
                }
                else
                {
                    builder1.AppendFormat(localizedRes1.GetString("OverdueMins"), span1.Minutes);
                }
            }
            else
            {
                builder1.Append(localizedRes1.GetString("DueNow"));
            }
            return builder1.ToString();
        }

        private void RemindForm_Load(object sender, EventArgs e)
        {
            // The minute timer starts only once the form loads, so rows refresh every 60000 ms
            // after that.
            this.CheckTimer.Enabled = true;
        }

        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            ListViewItem item1;
            IEnumerator enumerator1 = null;
            item1 = null;
            string text1;
            StdItem item2 = null;
            text1 = null;
            DateTime time1 = DateTime.Now;
            enumerator1 = this.ItemList.Items.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                item1 = (ListViewItem)enumerator1.Current;
                item2 = (StdItem)item1.Tag;
                text1 = this.CalcTimes(time1, item2);
                item1.SubItems[1].Text = text1;
            }
        }

        private void OpenBtn_Click(object sender, EventArgs e)
        {
            this.raise_ReminderOpen(this, new ReminderOpenEventArgs(this.GetSelectedItem()));
        }

        /// <summary>
        /// Clears ReminderSet on every listed note and marks the file modified so the change gets
        /// saved. Since this is also the Accept and Cancel button, Enter or Escape dismisses all as
        /// well.
        /// </summary>
        private void SetAllBtn_Click(object sender, EventArgs e)
        {
            IEnumerator enumerator1 = null;
            StdItem item1;
            ListViewItem item2 = null;
            item1 = null;
            enumerator1 = this.ItemList.Items.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                item2 = (ListViewItem)enumerator1.Current;
                item1 = (StdItem)item2.Tag;
                item1.ReminderSet = false;
            }
            this.AppData.CurFile.Modified = true;
            this.Close();
        }

        private void ItemList_Click(object sender, EventArgs e)
        {
            byte num1;
            if (this.ItemList.SelectedItems.Count > 0)
            {
                num1 = 1;
            }
            else
            {
                num1 = 0;
            }
            // Keeps Open usable only while a row is selected: it runs on every change of the
            // selection, a click on empty list space that clears it too.
            this.OpenBtn.Enabled = (bool)(num1 == 1);
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        public delegate void ReminderOpenEventHandler(object sender, ReminderOpenEventArgs e);
    }
}
