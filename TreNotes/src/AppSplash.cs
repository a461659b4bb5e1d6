/*
 * Shows one static splash form and later closes it, pumping pending messages after each step so
 * the change is drawn at once.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

using TreNotes;

/// <summary>
/// Handle Splash screen display
/// </summary>
internal class AppSplash
{
	protected static SplashForm mScr = null;

	public AppSplash()
	{

	}

	public static void Display()
	{
		mScr = new SplashForm();
		mScr.Show();

		Application.DoEvents();
	}

	public static void Close()
	{
		if (mScr == null)
			return;

		try
		{
			mScr.Close();
			Application.DoEvents();
		}
		catch(Exception)
		{
		}

		mScr = null;
	}
}
