/*
 * Starts NoticeService when the device finishes booting or when a Wi-Fi state change reports Wi-Fi
 * enabled, but only if Common.IsAppAlive says the app's own package is not already running.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Util;

namespace alsavex
{
	[BroadcastReceiver]
	[IntentFilter(new[]{ "android.intent.action.BOOT_COMPLETED",
		"android.intent.category.LAUNCHER",
		"android.net.wifi.WIFI_STATE_CHANGED"})]
	public class BootBroadcastReceiver : BroadcastReceiver
	{
		public override void OnReceive (Context context, Intent intent)
		{
			bool startNotice=false;

			Android.Util.Log.Debug ("notice", intent.Action);

			// 开机启动广播  
			if (intent.Action == "android.intent.action.BOOT_COMPLETED") {
				startNotice=true;
			}
			//启动时检测是否启动通知接收服务
			if (intent.Action== "android.net.wifi.WIFI_STATE_CHANGED"
				&& intent.GetIntExtra ("wifi_state", 0) == (int)Android.Net.WifiState.Enabled) {			
				startNotice=true;
			}

			// Any other action, including the launcher category listed in the filter, leaves
			// startNotice false and starts nothing.
			if (startNotice
				&& !alsavex.bll.Common.IsAppAlive (context, context.PackageName)) {
				Android.Util.Log.Debug ("notice", "broadcast start");	
				Intent _intent = new Intent (context, typeof(NoticeService));
				context.StartService (_intent);
			}	
		}


	}
}
