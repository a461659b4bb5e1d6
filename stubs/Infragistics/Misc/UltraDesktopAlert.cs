// Stand-in for the Infragistics controls: Infragistics.Win.Misc.UltraDesktopAlert, which shows a
// small topmost window with a caption, a text, an image and a footer, any of them as a link, in a
// corner of a screen.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum ScreenPosition { BottomRight }

    public enum DesktopAlertStyle { Office2007 }

    public enum DesktopAlertLinkType { Caption, Text, Footer }

    public class DesktopAlertLinkClickedEventArgs : EventArgs
    {
        internal DesktopAlertLinkClickedEventArgs(DesktopAlertLinkType linkType)
        {
            LinkType = linkType;
        }

        /// <summary>Which of the alert's texts was clicked.</summary>
        public DesktopAlertLinkType LinkType { get; private set; }
    }

    public class DesktopAlertClosedEventArgs : EventArgs
    {
    }

    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

    public delegate void DesktopAlertClosedHandler(object sender, DesktopAlertClosedEventArgs e);

    public class UltraDesktopAlertShowWindowInfo
    {
        public UltraDesktopAlertShowWindowInfo(string caption, string text)
        {
            Caption = caption;
            Text = text;
        }

        internal string Caption { get; private set; }
        internal string Text { get; private set; }

        /// <summary>The screen to show on; the primary screen when unset.</summary>
        public Screen Screen { get; set; }
        public ScreenPosition ScreenPosition { get; set; }
        public string FooterText { get; set; }
        /// <summary>Played when the alert is shown.</summary>
        public SystemSound Sound { get; set; }
        public Image Image { get; set; }
    }

    public class UltraDesktopAlert : Component, ISupportInitialize
    {
        public UltraDesktopAlert(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Raised when a text shown as a link is clicked.</summary>
        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;

        /// <summary>Raised when an alert window is closed.</summary>
        public event DesktopAlertClosedHandler DesktopAlertClosed;

        /// <summary>An alert always stays until the user closes it.</summary>
        public DefaultableBoolean AutoClose { get; set; }
        public DefaultableBoolean DropDownButtonVisible { get; set; }
        public DesktopAlertStyle Style { get; set; }

        /// <summary>True shows the text as a link; otherwise it is plain.</summary>
        public DefaultableBoolean TreatCaptionAsLink { get; set; }
        public DefaultableBoolean TreatTextAsLink { get; set; }
        public DefaultableBoolean TreatFooterTextAsLink { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Opens an alert window at the bottom right of the screen's working area.</summary>
        public void Show(UltraDesktopAlertShowWindowInfo info)
        {
            AlertWindow window = new AlertWindow();
            window.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            window.ShowInTaskbar = false;
            window.TopMost = true;
            window.StartPosition = FormStartPosition.Manual;
            window.ClientSize = new Size(300, 120);
            if (info.Image != null)
            {
                PictureBox picture = new PictureBox();
                picture.Bounds = new Rectangle(8, 8, 32, 32);
                picture.SizeMode = PictureBoxSizeMode.Zoom;
                picture.Image = info.Image;
                window.Controls.Add(picture);
            }
            LinkLabel caption = AddLabel(window, info.Caption, new Rectangle(48, 8, 244, 18), TreatCaptionAsLink, DesktopAlertLinkType.Caption);
            caption.Font = new Font(window.Font, FontStyle.Bold);
            AddLabel(window, info.Text, new Rectangle(48, 28, 244, 64), TreatTextAsLink, DesktopAlertLinkType.Text);
            AddLabel(window, info.FooterText, new Rectangle(48, 96, 244, 18), TreatFooterTextAsLink, DesktopAlertLinkType.Footer);
            window.FormClosed += delegate
            {
                if (DesktopAlertClosed != null)
                    DesktopAlertClosed(this, new DesktopAlertClosedEventArgs());
            };
            Rectangle area = (info.Screen ?? Screen.PrimaryScreen).WorkingArea;
            window.Location = new Point(area.Right - window.Width - 8, area.Bottom - window.Height - 8);
            window.Show();
            if (info.Sound != null)
                info.Sound.Play();
        }

        LinkLabel AddLabel(Form window, string text, Rectangle bounds, DefaultableBoolean asLink, DesktopAlertLinkType linkType)
        {
            LinkLabel label = new LinkLabel();
            label.Bounds = bounds;
            label.Text = text;
            if (asLink == DefaultableBoolean.True)
                label.LinkClicked += delegate
                {
                    if (DesktopAlertLinkClicked != null)
                        DesktopAlertLinkClicked(this, new DesktopAlertLinkClickedEventArgs(linkType));
                };
            else
                label.LinkArea = new LinkArea(0, 0);
            window.Controls.Add(label);
            return label;
        }

        /// <summary>Does not take the focus from the program's window.</summary>
        class AlertWindow : Form
        {
            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }
    }
}
