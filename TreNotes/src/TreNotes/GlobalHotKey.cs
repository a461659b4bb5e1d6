/*
 * Registers and unregisters system-wide hot keys with no owning window, first turning a key name
 * (a single character, an F-number or a listed key name) into a key code.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
	internal class GlobalHotKey
	{
		public GlobalHotKey()
		{
		}

		public static bool Register(int KeyID, int ModKey, int KeyValue)
		{
			// Success is judged by the call returning exactly 1.
			return Module1.RegisterHotKey(IntPtr.Zero, KeyID, (uint)ModKey, (uint)KeyValue) == 1;
		}

		public static bool Register(int KeyID, int ModKey, string KeyValue)
		{
			int KeyCode = 0;

			if (KeyValue.Length == 1)
				KeyCode = Convert.ToInt32(Convert.ToChar(KeyValue));
			else if (KeyValue.StartsWith("F"))
			{
				// F-keys map by offset from F1: "F5" gives 5 + F1 - 1, the code for F5.
				KeyCode = Convert.ToInt32(KeyValue.Substring(1)) + (int)Keys.F1-1;
			}
			else
			{
				// A name not listed below leaves the key code at zero.
				if (string.Compare(KeyValue, "Space") == 0)
					KeyCode = (int)Keys.Space;

				if (string.Compare(KeyValue, "Return") == 0)
					KeyCode = (int)Keys.Return;

				if (string.Compare(KeyValue, "Home") == 0)
					KeyCode = (int)Keys.Home;

				if (string.Compare(KeyValue, "End") == 0)
					KeyCode = (int)Keys.End;

				if (string.Compare(KeyValue, "Insert") == 0)
					KeyCode = (int)Keys.Insert;

				if (string.Compare(KeyValue, "Delete") == 0)
					KeyCode = (int)Keys.Delete;
			}

			return Module1.RegisterHotKey(IntPtr.Zero, KeyID, (uint)ModKey, (uint)KeyCode) == 1;
		}

		public static bool Unregister(int KeyID)
		{
			return Module1.UnregisterHotKey(IntPtr.Zero, KeyID) == 1;
		}
	}
}
