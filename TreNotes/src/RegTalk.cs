/*
 * Passes a string between processes through one value under a current-user registry key, guarded
 * by a named mutex, and signals another window with the TalkMsg message.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;


internal class RegTalk
{
	private string mKeyName;
	private Mutex mLock;
	public static int TalkMsg = 0x04D1;

	public RegTalk(string KeyName, string MutexName)
	{
		mKeyName = KeyName;
		mLock = new Mutex(false, MutexName);
	}

	public bool WriteData(string StrData)
	{
		RegistryKey Key = null;
		bool LockTaken;

		// Waits up to 30 seconds for the named mutex; on timeout nothing is written and false is
		// returned.
		LockTaken = mLock.WaitOne(30000, false);

		if (LockTaken == false)
			return(false);

		Key = Registry.CurrentUser.CreateSubKey(mKeyName);
		Key.SetValue("RegTalkData", StrData);
		Key.Close();

		mLock.ReleaseMutex();
		return(true);
	}

	public string GetData()
	{
		RegistryKey Key = null;
		bool LockTaken;
		string Data = null;

		LockTaken = mLock.WaitOne(30000, false);

		if (LockTaken == false)
			return(null);

		Key = Registry.CurrentUser.CreateSubKey(mKeyName);
		// Reading also deletes the value, so each written string is read once; when no value
		// exists an empty string comes back.
		Data = Convert.ToString(Key.GetValue("RegTalkData"));
		Key.DeleteValue("RegTalkData", false);
		Key.Close();

		mLock.ReleaseMutex();
		return(Data);
	}

	public void Close()
	{
		mLock.Close();
	}


	public void CallWindow(IntPtr AWin)
	{
		Module1.SendMessage(AWin, (uint)RegTalk.TalkMsg, 0, 0);
	}
}
