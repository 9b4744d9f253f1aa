/*
 * Handles a tap on a notice notification. It first drops the notification's jxsid from the shared
 * NotiList. If the app is alive, it parses the "message" extra as colon-separated fields and opens
 * either a message detail page or a chat. Otherwise it starts the app's launch activity with the
 * same extras.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;

namespace alsavex
{
	[BroadcastReceiver]
	public class NoticeClick:BroadcastReceiver
	{
		//通知字典

		public static Dictionary<string,int> NotiList = new Dictionary<string, int> ();

		//点击通知消息后
		public override void OnReceive (Context context, Intent intent)
		{
			string kfzh = intent.GetStringExtra ("kfzh");
			string jxsid = intent.GetStringExtra ("jxsid");
			var id = intent.GetIntExtra ("id", 0);
			if (jxsid != null && NotiList.ContainsKey (jxsid))
				NotiList.Remove (jxsid);


			if (alsavex.bll.Common.IsAppAlive (context, context.PackageName)) {
				Android.Util.Log.Debug ("notice", "alive");
				Intent intent2 = new Intent (context, typeof(MainTabsActivity));
				intent2.SetFlags (ActivityFlags.NewTask);

				var message = intent.GetStringExtra ("message");
				string type="";
				string tag="";
				string kfm="";
				string jxsid2="";;

				// The message has the form type:tag:kfm with an optional fourth jxsid field. For
				// example, "1:u7:Desk:42" opens ChatActivity with kfzh u7, kfm Desk and jxsid 42,
				// while "0:15:x" opens MyMessageItemActivity with tag 15.
				if (!string.IsNullOrWhiteSpace (message)) {
					if (message.Split (new char[]{':'}).Length>=3) {
						type=message.Split (new char[]{':'})[0];
						tag=message.Split (new char[]{':'})[1];
						kfm=message.Split (new char[]{':'})[2];
						if (message.Split (new char[]{':'}).Length>=4)
							jxsid2=message.Split (new char[]{':'})[3];
					}
				}


				// A message with fewer than three fields leaves type empty, so nothing is opened.
				if (string.IsNullOrWhiteSpace (type) || string.IsNullOrWhiteSpace (tag))
					return;
				Intent intentTag = null;
				if (type == "0") {
					intentTag = new Intent (context, typeof(MyMessageItemActivity));
					intentTag.PutExtra ("tag", tag);
				} else {
					intentTag = new Intent (context, typeof(ChatActivity));
					intentTag.PutExtra ("kfzh", tag);
					intentTag.PutExtra ("kfm", kfm);
					intentTag.PutExtra ("jxsid", jxsid2);
				}

				intentTag.SetFlags (ActivityFlags.NewTask);
				context.StartActivities (new Intent[]{ intentTag });

			} else {
				Android.Util.Log.Debug ("notice", "not alive");
				// When the app is not running, the original extras are copied onto the launch
				// intent so the started activity can read them.
				Intent intent2 = context.PackageManager.GetLaunchIntentForPackage (context.PackageName)
					.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);

				Bundle bundle = new Bundle ();
				intent2.PutExtras (intent.Extras);
				context.StartActivity (intent2);
			}


		}
	}
}
