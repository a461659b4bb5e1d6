/*
 * Reports fatal errors. The constructor sets a log path in the user's Personal folder and deletes
 * any old log. Both handlers forward their exception to DispMsg, which appends the time, version
 * and exception details to the log, shows a message box and then exits the application.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace TreNotes
{
	class AppExcept
	{
      /// <summary>
      /// Formats as major.minor(2 digits).build(4 digits).private, e.g. 2.03.0041.1. SplashForm and
      /// AboutForm show it too.
      /// </summary>
      internal static string GetAppVersion()
      {
         StringBuilder SB;

         FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
         SB = new StringBuilder();
         SB.AppendFormat("{0}.{1:00}.{2:0000}.{3}", new object[] {fileInfo.FileMajorPart, fileInfo.FileMinorPart,
                                                         fileInfo.FileBuildPart, fileInfo.FilePrivatePart});
         return SB.ToString();
      }

		private string mLogName;
		public AppExcept(string LogName)
		{
			try
			{
				mLogName = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), LogName);

				// Each run starts with an empty log, and a failure to delete it is ignored.
				File.Delete(mLogName);
			}
			catch (Exception) {}
		}

		// Implement the event handler. 
		public void OnThreadException(object sender, ThreadExceptionEventArgs t) 
		{
			DispMsg(t.Exception);	
		}

		// Implement the UnhandledExceptionEventHandler 
		public void OnUnhandledException(object sender, UnhandledExceptionEventArgs t) 
		{
			DispMsg(t.ExceptionObject as Exception);
		}

		public void DispMsg(Exception e)
		{
			StreamWriter logFile = null;
			StringBuilder sb = null;

			try
			{
				sb = new StringBuilder();
				sb.AppendFormat("A fatal error has occurred. Please email {0} to support@vendor.example. Error details:\n\n",
										 mLogName);
				sb.AppendFormat("{0}", e.Message);

				// Append mode creates the file if it is missing and keeps any earlier entries from
				// the same run.
				FileStream logStream = new FileStream(mLogName, FileMode.Append);
				logFile = new StreamWriter(logStream);
				try
				{
					logFile.Write(System.DateTime.Now.ToShortDateString());
					logFile.Write(" ");
               logFile.WriteLine(System.DateTime.Now.ToLongTimeString());
               logFile.WriteLine("Version {0}", GetAppVersion());
					logFile.WriteLine(e.ToString());
				}
				finally
				{
					// Closing in finally releases the file even if a write fails, before the
					// message box is shown.
					logFile.Close();
				}

				MessageBox.Show(sb.ToString(), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception except)
			{
				// If building the message or writing the log fails, the message of that failure is
				// shown instead of the original error.
				MessageBox.Show(except.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Runs after either message box, so the application exits whatever happened above.
				Application.Exit();
			}
		}
	}
}
