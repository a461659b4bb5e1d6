/*
 * Uses a named mutex to detect another running copy. IsRunning tries to take the mutex, Release
 * gives it back only if this instance took it, and Close frees the handle. GetRunningWindow finds
 * the main window of a process with the given name.
 */
using System;
using System.Threading;
using System.Diagnostics;

public class AppSingleInst
{
	private Mutex mMutex;
	private Boolean bOwnMutex;

    public AppSingleInst(string AName)
	{
		bOwnMutex = false;
      mMutex = new Mutex(false, AName);
	}

	public Boolean IsRunning()
	{
		// Waits at most 50 ms for the mutex. It returns false while another process holds it, so
		// IsRunning then reports true.
		bOwnMutex = mMutex.WaitOne(50, true);
		return !bOwnMutex;

	}

	public void Release()
	{
		try
		{
			if (bOwnMutex)
         {
				mMutex.ReleaseMutex();
			}
		}
		catch (ApplicationException) {}
	}

	public void Close()
	{
		mMutex.Close();
	}

   // Find the prior window for ExeName
   public IntPtr GetRunningWindow(string ExeName)
   {
      Process[] ProcessesByName;
      ProcessesByName = Process.GetProcessesByName(ExeName);
      if(ProcessesByName.Length == 0)
         return IntPtr.Zero;
      foreach (Process CurrProc in ProcessesByName)
      {
         if (CurrProc.MainWindowHandle != IntPtr.Zero)
         {
            return CurrProc.MainWindowHandle;
         }
      }
      return IntPtr.Zero;
   }
}
