/*
 * Runs the application's startup and wraps Win32 calls for the clipboard, hot keys, messages and
 * window state. Main turns on visual styles and sends UI-thread and unhandled exceptions to an
 * AppExcept log. It then loads Configs and shows a trial notice. If single instance is on and
 * another instance's window is found, it passes the first command-line argument to that window,
 * brings it forward and exits. Otherwise it builds MainForm from the process id and configs and
 * runs it, with the single-instance object released in a finally block. The clipboard helpers
 * share a CClipboard whose flag is set by ClipboardOpen and checked by the set, empty and close
 * calls.
 */
using System;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using UiSupportNet;
using TreNotes;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;

class Module1
{
	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern void Sleep(uint milliseconds);

	[DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	public static extern unsafe int wcscpy_s(char* destination, uint size, char* source);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe void* SetClipboardData(uint format, void* memory);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int GlobalUnlock(void* memory);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wideText, int wideLength, sbyte* multiByteText, int multiByteLength, sbyte* defaultChar, int* usedDefaultChar);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe void* GlobalLock(void* memory);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe void* GlobalAlloc(uint flags, uint bytes);

	[DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	public static extern unsafe uint wcslen(char* text);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern int CloseClipboard();

	[DllImport("tapi32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int tapiRequestMakeCallW(char* destAddress, char* appName, char* calledParty, char* comment);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int PostMessageW(HWND__* hWnd, uint msg, uint wParam, int lParam);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int SendMessageW(HWND__* hWnd, uint msg, uint wParam, int lParam);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int UnregisterHotKey(HWND__* hWnd, int id);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int RegisterHotKey(HWND__* hWnd, int id, uint modifiers, uint virtualKey);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern int EmptyClipboard();

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int OpenClipboard(HWND__* hOwner);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int ShowWindow(HWND__* hWnd, int command);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int IsIconic(HWND__* hWnd);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	public static extern unsafe int SetForegroundWindow(HWND__* hWnd);

	/// <summary>
	/// Clears the flag so that set, empty and close calls refuse to run until ClipboardOpen
	/// succeeds, and returns the same pointer so creation can be chained.
	/// </summary>
	internal static unsafe CClipboard* ClipboardCreate(CClipboard* clipboard)
	{
		clipboard->opened = 0;
		return clipboard;
	}

	/// <summary>
	/// Closes the clipboard only when the flag says this object opened it, so destroying a
	/// never-opened object makes no Win32 call.
	/// </summary>
	internal static unsafe void ClipboardDestroy(CClipboard* clipboard)
	{
		if (clipboard->opened != 0)
			CloseClipboard();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ClipboardSetText(CClipboard* clipboard, char* psText)
	{
		// The clipboard object holds whether OpenClipboard succeeded; every operation refuses to
		// run while it is zero.
		if (clipboard->opened == 0)
			return false;

		// A null or empty string counts as success and leaves the clipboard contents as they are.
		if (psText == null)
			return true;

		int length = (int)wcslen(psText);
		if (length == 0)
			return true;

		// Sized in bytes for the ANSI copy, as the conversion measures it with no buffer: one byte
		// per character plus the terminator, e.g. 5 characters take 6 bytes, and more where
		// characters need two bytes in the active code page.
		int size = WideCharToMultiByte(0, 0, psText, -1, null, 0, null, null);
		// Flag 2 is GMEM_MOVEABLE, the kind of memory the clipboard takes; movable memory has no
		// usable address until GlobalLock returns one.
		void* memory = GlobalAlloc(2, (uint)size);
		if (memory == null)
			return false;

		sbyte* buffer = (sbyte*)GlobalLock(memory);
		// A length of -1 makes the conversion run through the source terminator, so the terminator
		// is written within the size bytes allocated.
		WideCharToMultiByte(0, 0, psText, -1, buffer, size, null, null);
		GlobalUnlock(memory);

		// Format 1 is CF_TEXT, the ANSI text format, matching the code-page conversion above.
		SetClipboardData(1, memory);

		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ClipboardSetUnicodeText(CClipboard* clipboard, char* psText)
	{
		if (clipboard->opened == 0)
			return false;

		if (psText == null)
			return true;

		int length = (int)wcslen(psText);
		if (length == 0)
			return true;

		// Sized in bytes at two per character plus the terminator, so 5 characters take (5 + 1) *
		// 2 = 12 bytes.
		void* memory = GlobalAlloc(2, (uint)((length + 1) * 2));
		if (memory == null)
			return false;

		char* buffer = (char*)GlobalLock(memory);
		// The size wcscpy_s takes is counted in characters, not bytes, so length + 1 (6 for 5
		// characters) leaves room for the terminator.
		wcscpy_s(buffer, (uint)(length + 1), psText);
		GlobalUnlock(memory);

		SetClipboardData(13, memory);

		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ClipboardOpen(CClipboard* clipboard, HWND__* hOwner)
	{
		// Only a return of exactly 1 sets the flag; any other value leaves the object unopened and
		// returns false.
		clipboard->opened = (byte)(OpenClipboard(hOwner) == 1 ? 1 : 0);
		return clipboard->opened != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ClipboardClose(CClipboard* clipboard)
	{
		if (clipboard->opened == 0)
			return false;

		return CloseClipboard() == 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ClipboardEmpty(CClipboard* clipboard)
	{
		if (clipboard->opened == 0)
			return false;

		return EmptyClipboard() == 1;
	}

	internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Sent as the message with ICON_SMALL as wParam to set a window's small icon.
	/// </summary>
	internal const uint WM_SETICON = 0x0080;
	internal const uint ICON_SMALL = 0;

	/// <summary>
	/// The IntPtr overloads let callers pass handles such as Form.Handle and convert them to the
	/// pointer form the imports take.
	/// </summary>
	internal static unsafe int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessage((HWND__*)hWnd.ToPointer(), Msg, wParam, lParam);
	}

	internal static unsafe int RegisterHotKey(IntPtr hWnd, int id, uint modifiers, uint virtualKey)
	{
		return RegisterHotKey((HWND__*)hWnd.ToPointer(), id, modifiers, virtualKey);
	}

	internal static unsafe int UnregisterHotKey(IntPtr hWnd, int id)
	{
		return UnregisterHotKey((HWND__*)hWnd.ToPointer(), id);
	}

	/// <summary>
	/// Windows Forms and the clipboard require the main thread to be a single-threaded apartment.
	/// </summary>
	[STAThread]
	internal static unsafe int Main(string[] args)
	{
		Configs configs = null;

		AppExcept appExcept = null;
		AppDomain appDomain = null;

		// Both calls must come before any window is created; SetCompatibleTextRenderingDefault
		// throws once a window exists.
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.SafeTopLevelCaptionFormat = "Desktop TreNotes";

		// UI-thread exceptions arrive through ThreadException and all others through
		// UnhandledException; both go to the same AppExcept.
		appExcept = new AppExcept("tnError.log");
		Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(appExcept.OnThreadException);

		appDomain = AppDomain.CurrentDomain;
		appDomain.UnhandledException += new UnhandledExceptionEventHandler(appExcept.OnUnhandledException);

		configs = new Configs();
		// Loaded before the trial and single-instance checks, because SingleInstance and WinBound
		// come from it.
		configs.Load();

		bool trialExpired = false;
        int daysLeft;

        // The switch treats -2 as a trial not yet set up, -1 as expired, and any other value as
        // the days remaining.
        daysLeft = OneWayWrapper.AppStatus("TRIAL_KEY_PLACEHOLDER");

        switch (daysLeft)
        {
            case -2:
                // daysLeft is -2 on this path, so the notice states the 15 days just set up.
                OneWayWrapper.AppSetupTrial("TRIAL_KEY_PLACEHOLDER", 15);

                StringBuilder trialMsg1 = new StringBuilder();
                trialMsg1.AppendFormat("Thank you for using the trial version of {0}. You have 15 days left in your fully functional trial period.\r\nPlease visit http://www.notes-vendor.example for purchase details.", Application.SafeTopLevelCaptionFormat, daysLeft);
                MessageBox.Show(trialMsg1.ToString(), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                break;

            case -1:
                MessageBox.Show("Your trial period has expired. Please visit http://www.notes-vendor.example for purchase details.", Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Exit is deferred until after the single-instance check, so a second launch still
                // hands its argument to a running window and returns before this flag is read.
                trialExpired = true;
                break;

            default:
                StringBuilder trialMsg = new StringBuilder();
                trialMsg.AppendFormat("Thank you for using the trial version of {0}. You have {1} day(s) left in your fully functional trial period.\r\nPlease visit http://www.notes-vendor.example for purchase details.", Application.SafeTopLevelCaptionFormat, daysLeft);
                MessageBox.Show(trialMsg.ToString(), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                break;
        }

		IntPtr pRunningWindow = IntPtr.Zero;
		AppSingleInst singleInst = null;

		if (configs.SingleInstance)
		{
			// The fixed name is what lets separate launches of the program detect one another.
			singleInst = new AppSingleInst("TreNotes{EA8D26E3-634B-4100-AAEE-898DF646FAF2}");

			if (singleInst.IsRunning())
			{
				// If no window is found, the launch goes on as a new instance even though another
				// one is running.
				pRunningWindow = singleInst.GetRunningWindow("TreNotes");
				if (pRunningWindow.Equals(IntPtr.Zero) == false)
				{
					string[] CommandLine = Environment.GetCommandLineArgs();
					// Element 0 is the program path, so only a count above 1 means an argument was
					// given; just the first argument is forwarded.
					if (CommandLine.Length > 1)
					{
						// The data is written before the running window is called, so it is in
						// place when that window is notified.
						RegTalk RegTalk = new RegTalk("Software\\TreNotes", "TreNotesTalk{03EE68D6-8438-4ac0-BB25-133FEBD8C575}");

						RegTalk.WriteData(CommandLine[1]);

						RegTalk.CallWindow(pRunningWindow);

						RegTalk.Close();
					}

					// Command 9 is SW_RESTORE, used only when the window is minimized so a normal
					// or maximized window keeps its state.
					Module1.SetForegroundWindow((HWND__*)pRunningWindow.ToPointer());

					if (Module1.IsIconic((HWND__*)pRunningWindow.ToPointer()) != 0)
						Module1.ShowWindow((HWND__*)pRunningWindow.ToPointer(), 9);

					// This early return is outside the try block below, so the object is released
					// here.
					singleInst.Release();

					return 0;
				}
			}
		}

		// An expired trial ends before any form is built, releasing the single-instance object if
		// one was made.
		if (trialExpired)
		{
			if (pRunningWindow.Equals(IntPtr.Zero) == false)
				Module1.PostMessageW((HWND__*)pRunningWindow.ToPointer(), 16, 0, 0);

			if (singleInst != null)
				singleInst.Release();

			return 0;
		}

		MainForm mainForm = null;

		try
		{
			IntPtr applicationID = new IntPtr(System.Diagnostics.Process.GetCurrentProcess().Id);

			mainForm = new MainForm(applicationID, configs);

			// A width above zero is taken to mean bounds were saved. Manual start position makes
			// the form keep the saved location instead of a default one.
			if (configs.WinBound.Width > 0)
			{
				mainForm.DesktopBounds = configs.WinBound;
				mainForm.StartPosition = FormStartPosition.Manual;
			}

			Size minSize = new Size(460, 300);

			((Form)mainForm).MinimumSize = minSize;

			// Blocks until the main form closes; the finally block releases the single-instance
			// object even if Run throws.
			Application.Run(mainForm);
		}
		finally
		{
			if (singleInst != null)
				singleInst.Release();
		}

		return 0;
	}
}

// The windows.h window handle shape, used only through pointers.
[StructLayout(LayoutKind.Sequential)]
struct HWND__
{
	public int unused;
}

// Byte 0 holds whether this object opened the clipboard (see Module1.ClipboardOpen).
[StructLayout(LayoutKind.Sequential)]
struct CClipboard
{
	public byte opened;
}

// The rich edit text modes sent with EM_SETTEXTMODE.
enum tagTextMode
{
	TM_PLAINTEXT = 1,
	TM_RICHTEXT = 2
}
