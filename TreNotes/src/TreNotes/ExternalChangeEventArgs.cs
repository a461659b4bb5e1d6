/*
 * Carries a proposed action and a filename for a file changed outside the program; handlers can
 * overwrite both public fields.
 */
using System;
using System.Windows.Forms;

namespace TreNotes
{
    class ExternalChangeEventArgs : EventArgs
    {
        public FileChangeActions Action;
        public string NewName;

        public ExternalChangeEventArgs(FileChangeActions DefAction, string Filename)
        {
            Action = DefAction;
            NewName = Filename;
        }
    }
}
