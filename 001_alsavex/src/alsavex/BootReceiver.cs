/*
 * Handles package-added broadcasts and, when the added package is this app itself, deletes
 * whatever exists at the AppSavePath resource path.
 */
using Java.IO;

using Android.Content;

 

using System;

namespace alsavex
{
	[BroadcastReceiver]
	[Android.App.IntentFilter(new[]{ "android.intent.action.PACKAGE_ADDED" }, DataScheme = "package")]
	public class BootReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context m_Context, Intent m_Intent)
		{
			// DataString takes the form "package:" followed by the package name.
			if (m_Intent.Action.Equals("android.intent.action.PACKAGE_ADDED") == true && m_Intent.DataString == "package:" + m_Context.PackageName)
			{
				string path = m_Context.GetString(Resource.String.AppSavePath);
				File file = new File(path);
				if (file.Exists())
				{
					file.Delete();
				}
			}
		}
	}
}
