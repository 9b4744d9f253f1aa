/*
 * Sets up crash logging for the whole process. OnCreate makes sure the error-log folder on
 * external storage exists and subscribes to AndroidEnvironment.UnhandledExceptionRaiser, and
 * Dispose removes that subscription. When an unhandled exception arrives, a background task writes
 * a report to logcat and appends it to a daily text file. Meanwhile the raising thread sleeps five
 * seconds and then marks the exception handled.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using System.Threading.Tasks;

namespace alsavex
{
	public class MyApplication :Application
	{

		public MyApplication(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{

		}

		public override void OnCreate ()
		{

			// If the folder cannot be created, the error is only logged and startup continues.
			try {
				if (!Directory.Exists (logDirectory)) {
					Directory.CreateDirectory (logDirectory);
				}			
			} catch (Exception ex) {	
				Log.Error("myException",ex.ToString());		
			}

			AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;

			base.OnCreate ();

		}
		protected override void Dispose (bool disposing)
		{		
			AndroidEnvironment.UnhandledExceptionRaiser -= AndroidEnvironment_UnhandledExceptionRaiser;

			base.Dispose (disposing);
		}

		private void AndroidEnvironment_UnhandledExceptionRaiser (object sender, Android.Runtime.RaiseThrowableEventArgs e)
		{
			UnhandledExceptionHandler (e.Exception, e);
		}

		private void UnhandledExceptionHandler (Exception ex, Android.Runtime.RaiseThrowableEventArgs e)
		{
			// The report is built on a pool thread. Looper.Prepare gives that thread a message
			// loop, and Looper.Loop at the end runs it, so the thread stays in the loop after the
			// log is written.
			Task.Run (() => {
				

				Android.OS.Looper.Prepare ();
				StringBuilder sbErrorMessage = new StringBuilder ();
				sbErrorMessage.AppendLine (DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss.fff") + "\n");
				sbErrorMessage.AppendLine ("Source:" + ex.Source + "\n");
				Android.Util.Log.Error ("myException", "Source:" + ex.Source);
				sbErrorMessage.AppendLine ("Message:" + ex.Message + "\n");
				Android.Util.Log.Error ("myException", "Message:" + ex.Message);
				sbErrorMessage.AppendLine ("ToString:" + ex.ToString () + "\n");
				Android.Util.Log.Error ("myException", "ToString:" + ex.ToString ());
				sbErrorMessage.AppendLine ("StackTrace:" + ex.StackTrace + "\n");
				Android.Util.Log.Error ("myException", "StackTrace:" + ex.StackTrace);
				// Passing true asks for file information. Frame 0 is the frame nearest the throw,
				// and its file, line and column come back empty or zero when no debug symbols
				// exist.
				var st = new System.Diagnostics.StackTrace (ex, true);
				var frame = st.GetFrame (0);

				sbErrorMessage.AppendLine (String.Format ("文件名:{0},行号:{1},列号:{2}", frame.GetFileName (), frame.GetFileLineNumber (), frame.GetFileColumnNumber ()) + "\n");
				Android.Util.Log.Error ("myException", "文件名:{0},行号:{1},列号:{2}", frame.GetFileName (), frame.GetFileLineNumber (), frame.GetFileColumnNumber ());
				// A failed write is only sent to logcat, so the report is never lost from both
				// places.
				try {
					writeLog (sbErrorMessage.ToString ());
				} catch (Exception error) {		
					Android.Util.Log.Error ("myException", error.ToString ());	
				}
				Android.OS.Looper.Loop ();

			});
			// Blocking five seconds gives the background task time to write the file before the
			// runtime goes on. Handled = true then tells the runtime the exception was dealt with.
			System.Threading.Thread.Sleep (5000);
			e.Handled = true;

		}

		/// <summary>
		/// 错误日志
		/// </summary>
		public string logFile {
			get {
				// 错误日志名
				string logName = "error" + DateTime.Now.ToString ("yyyyMMdd") + ".txt";
				return Path.Combine (logDirectory, logName);
			}
		}
		/// <summary>
		/// 路径str
		/// </summary>
		string logDirectory {
			get {
				string Directory = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/.zz/errlog/";
				return Directory;

			}
		}
		private void writeLog (string err)
		{

			// FileMode.Append creates the file if needed and writes at its end, so every crash on
			// the same day goes into one file.
			FileStream fileStream = new FileStream (logFile, FileMode.Append);

			using (StreamWriter sw = new StreamWriter (fileStream,UTF8Encoding.UTF8)) {
				sw.Write (err);
				sw.Close ();
				fileStream.Close ();
			}
		}

	}
}
