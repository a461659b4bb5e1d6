/*
 * Dialog listing due reminders, each row showing the item and how long until or since it is due.
 * The scheduler fills it through LoadEvents, possibly several times while it stays open. A
 * one-minute timer refreshes the Due In column. Open raises ReminderOpen for the selected row.
 * Dismiss All, which Enter and Esc also press, clears ReminderSet on every listed item, marks the
 * file modified and closes the form.
 */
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

        /// <summary>
        /// If InitializeComponent throws, the half-built form is disposed in the finally block and
        /// the exception still propagates.
        /// </summary>
        public RemindForm(CommonData ComData)
        {
            this.AppData = ComData;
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

        /// <summary>
        /// The container owns ListIm and CheckTimer, so disposing it stops the timer and frees the
        /// images.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// SetAllBtn is both AcceptButton and CancelButton, so Enter and Esc both dismiss every
        /// reminder. Closing with the title bar button leaves the reminders set. CheckTimer fires
        /// every 60000 ms once RemindForm_Load enables it.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.ItemList.Columns.AddRange(new ColumnHeader[] { this.ItemCol, this.DueCol });
            this.ItemList.FullRowSelect = true;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new Point(13, 13);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new Size(422, 224);
            this.ItemList.SmallImageList = this.ListIm;
            this.ItemList.TabIndex = 0;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = View.Details;
            this.ItemList.SelectedIndexChanged += new EventHandler(this.ItemList_SelectedIndexChanged);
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

        protected void OnReminderOpen(object sender, ReminderOpenEventArgs e)
        {
            ReminderOpenEventHandler Handler = this._ReminderOpenEvent;
            if (Handler != null)
            {
                Handler(sender, e);
            }
        }

        /// <summary>
        /// Returns null when nothing is selected; OpenBtn passes that result on unchecked, which is
        /// why the button stays disabled while no row is selected.
        /// </summary>
        public StdItem GetSelectedItem()
        {
            StdItem SelItem;
            if (this.ItemList.SelectedItems.Count == 0)
            {
                SelItem = null;
            }
            else
            {
                SelItem = (StdItem)this.ItemList.SelectedItems[0].Tag;
            }
            return SelItem;
        }

        /// <summary>
        /// Appends rows and does not clear earlier ones. Each row gets its own image, added just
        /// before it, so the image index is always the last one in ListIm.
        /// </summary>
        public void LoadEvents(DateTime RemindTime, ArrayList ListEvents)
        {
            StdItem EventItem;
            ListViewItem Row;
            IEnumerator EventEnum = null;
            EventItem = null;
            Row = null;
            EventEnum = ListEvents.GetEnumerator();
            while (EventEnum.MoveNext())
            {
                EventItem = (StdItem)EventEnum.Current;
                if (EventItem.ShowIcon)
                {
                    this.ListIm.Images.Add(this.AppData.Icons.GetSmallIcon(Convert.ToString(EventItem.Icon), false));
                }
                else
                {
                    this.ListIm.Images.Add(this.AppData.Icons.GetDueDateFolderIcon());
                }
                Row = new ListViewItem(EventItem.Name, this.ListIm.Images.Count - 1);
                Row.SubItems.Add(this.CalcTimes(RemindTime, EventItem));
                Row.Tag = EventItem;
                this.ItemList.Items.Add(Row);
            }
            // Refreshes every row, old and new, against the current time. The text computed from
            // RemindTime above is replaced at once.
            this.CheckTimer_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Measures from DueDate when one is set, otherwise from ReminderTime. Only the largest
        /// non-zero unit is shown, with its sign dropped, and both signs use the same resource
        /// strings. For example, minus 27 hours has Days of -1 and shows 1 day, 90 minutes shows 1
        /// hour, and 45 seconds either way shows DueNow.
        /// </summary>
        public string CalcTimes(DateTime CurTime, StdItem AItem)
        {
            StringBuilder Bldr;
            AppRes LocRes = new AppRes();
            TimeSpan TimeLeft;
            if (AItem.DueDate != DateTime.MinValue)
            {
                TimeLeft = AItem.DueDate - CurTime;
            }
            else
            {
                TimeLeft = AItem.ReminderTime - CurTime;
            }
            Bldr = new StringBuilder();
            if (TimeLeft.Days != 0)
            {
                if (TimeLeft.Days < 0)
                {
                    Bldr.AppendFormat(LocRes.GetString("OverdueDays"), -TimeLeft.Days);
                }
                else
                {
                    Bldr.AppendFormat(LocRes.GetString("OverdueDays"), TimeLeft.Days);
                }
            }
            else if (TimeLeft.Hours != 0)
            {
                if (TimeLeft.Hours < 0)
                {
                    Bldr.AppendFormat(LocRes.GetString("OverdueHours"), -TimeLeft.Hours);
                }
                else
                {
                    Bldr.AppendFormat(LocRes.GetString("OverdueHours"), TimeLeft.Hours);
                }
            }
            else if (TimeLeft.Minutes != 0)
            {
                if (TimeLeft.Minutes < 0)
                {
                    Bldr.AppendFormat(LocRes.GetString("OverdueMins"), -TimeLeft.Minutes);
                }
                else
                {
                    Bldr.AppendFormat(LocRes.GetString("OverdueMins"), TimeLeft.Minutes);
                }
            }
            else
            {
                Bldr.Append(LocRes.GetString("DueNow"));
            }
            return Bldr.ToString();
        }

        /// <summary>
        /// Starts the periodic refresh only once the form is loaded.
        /// </summary>
        private void RemindForm_Load(object sender, EventArgs e)
        {
            this.CheckTimer.Enabled = true;
        }

        /// <summary>
        /// All rows are measured against one shared reading of the clock.
        /// </summary>
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            ListViewItem Row;
            IEnumerator RowEnum = null;
            Row = null;
            StdItem RowItem = null;
            DateTime CurTime = DateTime.Now;
            RowEnum = this.ItemList.Items.GetEnumerator();
            while (RowEnum.MoveNext())
            {
                Row = (ListViewItem)RowEnum.Current;
                RowItem = (StdItem)Row.Tag;
                Row.SubItems[1].Text = this.CalcTimes(CurTime, RowItem);
            }
        }

        /// <summary>
        /// The dialog stays open, so several items can be opened one after another.
        /// </summary>
        private void OpenBtn_Click(object sender, EventArgs e)
        {
            this.OnReminderOpen(this, new ReminderOpenEventArgs(this.GetSelectedItem()));
        }

        /// <summary>
        /// Clearing ReminderSet keeps these items from coming back after the scheduler empties its
        /// shown list. Marking the file modified lets the change be saved.
        /// </summary>
        private void SetAllBtn_Click(object sender, EventArgs e)
        {
            IEnumerator RowEnum = null;
            StdItem RowItem;
            ListViewItem Row = null;
            RowItem = null;
            RowEnum = this.ItemList.Items.GetEnumerator();
            while (RowEnum.MoveNext())
            {
                Row = (ListViewItem)RowEnum.Current;
                RowItem = (StdItem)Row.Tag;
                RowItem.ReminderSet = false;
            }
            this.AppData.CurFile.Modified = true;
            this.Close();
        }

        private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps Open usable only while a row is selected: it runs on every change of the
            // selection, a click on empty list space that clears it too.
            this.OpenBtn.Enabled = this.ItemList.SelectedItems.Count > 0;
        }

        /// <summary>
        /// The owned components are released first, and base disposal still runs if that throws.
        /// </summary>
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
