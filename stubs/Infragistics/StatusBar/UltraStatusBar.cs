// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinStatusBar.UltraStatusBar, a status strip
// (docked at the bottom) whose panels, found by index or key, show text, an image from the bar's ImageList or
// a key's lock state.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelSizingMode { Fixed, Automatic, Spring }

    public enum PanelStyle { Text, KeyState, ControlContainer }

    public enum KeyState { NumLock, CapsLock }

    public enum ViewStyle { Default, Office2007 }

    public class KeyStateInfo
    {
        /// <summary>The lock key a KeyState panel shows.</summary>
        public KeyState Key { get; set; }
    }

    public class UltraStatusPanel
    {
        internal readonly ToolStripStatusLabel mLabel = new ToolStripStatusLabel();
        internal UltraStatusBar mOwner;
        readonly KeyStateInfo mKeyStateInfo = new KeyStateInfo();
        Appearance mAppearance;
        PanelSizingMode mSizingMode;

        public UltraStatusPanel()
        {
            mLabel.AutoSize = false;
            mLabel.TextAlign = ContentAlignment.MiddleLeft;
            Appearance = new Appearance();
        }

        public string Key { get; set; }

        public string Text
        {
            get { return mLabel.Text; }
            set { mLabel.Text = value; }
        }

        public string ToolTipText
        {
            get { return mLabel.ToolTipText; }
            set { mLabel.ToolTipText = value; }
        }

        public int Width
        {
            get { return mLabel.Width; }
            set { mLabel.Width = value; }
        }

        public int MinWidth { get; set; }
        public Size Padding { get; set; }
        public PanelStyle Style { get; set; }

        public KeyStateInfo KeyStateInfo
        {
            get { return mKeyStateInfo; }
        }

        /// <summary>The control of a ControlContainer panel. It is only remembered: the control stays where it
        /// is and is never moved onto the bar.</summary>
        public Control Control { get; set; }

        /// <summary>Spring fills the room the other panels leave; Automatic fits the text.</summary>
        public PanelSizingMode SizingMode
        {
            get { return mSizingMode; }
            set
            {
                mSizingMode = value;
                mLabel.Spring = value == PanelSizingMode.Spring;
                mLabel.AutoSize = value != PanelSizingMode.Fixed;
            }
        }

        /// <summary>Its Image may be an int index into the bar's ImageList.</summary>
        public Appearance Appearance
        {
            get { return mAppearance; }
            set
            {
                if (mAppearance != null)
                    mAppearance.Changed -= ShowImage;
                mAppearance = value;
                mAppearance.Changed += ShowImage;
                ShowImage(this, EventArgs.Empty);
            }
        }

        internal void ShowImage(object sender, EventArgs e)
        {
            mLabel.Image = mAppearance.GetImage(mOwner == null ? null : mOwner.ImageList);
        }

        internal void ShowKeyState()
        {
            bool bCaps = mKeyStateInfo.Key == KeyState.CapsLock;
            mLabel.Text = bCaps ? "CAPS" : "NUM";
            mLabel.Enabled = System.Windows.Forms.Control.IsKeyLocked(bCaps ? Keys.CapsLock : Keys.NumLock);
        }
    }

    public class UltraStatusPanelsCollection
    {
        readonly UltraStatusBar mOwner;
        internal readonly List<UltraStatusPanel> mPanels = new List<UltraStatusPanel>();

        internal UltraStatusPanelsCollection(UltraStatusBar owner)
        {
            mOwner = owner;
        }

        public UltraStatusPanel this[int index]
        {
            get { return mPanels[index]; }
        }

        /// <summary>The panel with the key, or null.</summary>
        public UltraStatusPanel this[string key]
        {
            get { return mPanels.Find(panel => panel.Key == key); }
        }

        public void AddRange(UltraStatusPanel[] panels)
        {
            foreach (UltraStatusPanel panel in panels)
            {
                panel.mOwner = mOwner;
                mPanels.Add(panel);
                mOwner.Items.Add(panel.mLabel);
                panel.ShowImage(this, EventArgs.Empty);
            }
        }
    }

    public class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        readonly UltraStatusPanelsCollection mPanels;

        public UltraStatusBar()
        {
            mPanels = new UltraStatusPanelsCollection(this);
            Application.Idle += ShowKeyStates;
        }

        public UltraStatusPanelsCollection Panels
        {
            get { return mPanels; }
        }

        public ViewStyle ViewStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>KeyState panels follow the lock keys whenever the application goes idle.</summary>
        void ShowKeyStates(object sender, EventArgs e)
        {
            foreach (UltraStatusPanel panel in mPanels.mPanels)
                if (panel.Style == PanelStyle.KeyState)
                    panel.ShowKeyState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Application.Idle -= ShowKeyStates;
            base.Dispose(disposing);
        }
    }
}
