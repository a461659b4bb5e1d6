// Stand-in for the Infragistics controls: Infragistics.Win.Misc.UltraPopupControlContainer, which
// shows a control in a drop-down below the control that opens it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraPopupControlContainer : Component
    {
        Control mPopupControl;
        ToolStripDropDown mDropDown;

        /// <summary>For the drop-down buttons of the editors.</summary>
        internal UltraPopupControlContainer()
        {
        }

        public UltraPopupControlContainer(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Raised after the drop-down is shown.</summary>
        public event EventHandler Opened;

        /// <summary>Only the control's own size is used.</summary>
        public Size PreferredDropDownSize { get; set; }
        public DropDownResizeHandleStyle DropDownResizeHandleStyle { get; set; }

        /// <summary>The control to show. It is hidden where it stands (the designer leaves it among
        /// its form's controls) and moves into the drop-down when that first opens; hiding it
        /// while open closes the drop-down.</summary>
        public Control PopupControl
        {
            get { return mPopupControl; }
            set
            {
                mPopupControl = value;
                mPopupControl.Visible = false;
            }
        }

        public void Close()
        {
            if (mDropDown != null)
                mDropDown.Close();
        }

        internal void Show(Control owner)
        {
            if (mDropDown == null)
            {
                ToolStripControlHost host = new ToolStripControlHost(mPopupControl);
                host.AutoSize = false;
                host.Margin = Padding.Empty;
                host.Padding = Padding.Empty;
                host.Size = mPopupControl.Size;
                // Left to the finalizer, the host disposes the control it holds on the finalizer
                // thread, which Mono does not survive; the control stays its form's to dispose.
                GC.SuppressFinalize(host);
                mDropDown = new ToolStripDropDown();
                mDropDown.Padding = Padding.Empty;
                mDropDown.Items.Add(host);
                mPopupControl.Location = Point.Empty;
                mDropDown.Opened += delegate
                {
                    if (Opened != null)
                        Opened(this, EventArgs.Empty);
                };
                mPopupControl.VisibleChanged += delegate
                {
                    if (!mPopupControl.Visible && mDropDown.Visible)
                        mDropDown.Close();
                };
            }
            mPopupControl.Visible = true;
            mDropDown.Show(owner, new Point(0, owner.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mDropDown != null)
                mDropDown.Dispose();
            base.Dispose(disposing);
        }
    }
}
