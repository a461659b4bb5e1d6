/*
 * Carries a password as bytes to an event handler, which reports the result through the public
 * CheckPassed flag.
 */
using System;
using System.Windows.Forms;

namespace TreNotes
{
    class CheckPasswordEventArgs : EventArgs
    {
        public bool CheckPassed;
        public byte[] Password;

        public CheckPasswordEventArgs(bool bDefPassed, byte[] Pwd)
        {
            CheckPassed = false;
            Password = Pwd;
        }
    }
}
