/*
 * Carries a password string for a handler to fill in; it stays null until then.
 */
using System;
using System.Windows.Forms;

namespace TreNotes
{
    class PromptPasswordEventArgs : EventArgs
    {
        public string Password;

        public PromptPasswordEventArgs()
        {
        }
    }
}
