/*
 * Keeps a static, process-wide list of activities in the order they were added, so the app can
 * fetch the newest one, close all or some of them, or kill the process. Activities must call add
 * and remove themselves, and nothing here synchronizes access to the list.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace alsavex
{
	internal class ActivityStackManager
	{
		private static List<Activity> sActivityList = new List<Activity>(); // 管理后台activity的activity栈
		public static void remove(Activity activity) // 移除相应的activity
		{
			sActivityList.Remove(activity);
		}
		public static void add(Activity activity) // 添加相应的activity
		{
			sActivityList.Add(activity);
		}
		
		public static Activity getTheLastActivity()// 获取最后的activity
		{
			// On an empty list position is -1, so null is returned instead of indexing.
			int position = sActivityList.Count - 1;
			if (position > -1)
			{
				return sActivityList[position];
			}
			return null;
		}
		public static void finish()
		{
			for (int i = 0; i < sActivityList.Count; i++)
			{
				Activity activity = sActivityList[i];
				activity.Finish();
			}
		}
		public static void finishToLogin() // 结束応用前把除login页的activity都一次关闭
		{
			// Starting at index 1 spares whatever was added first, whatever its type;
			// finishToLogin2 spares every LoginActivity instead.
			for (int i = 1; i < sActivityList.Count; i++)
			{
				Activity activity = sActivityList[i];
				activity.Finish();
			}
		}

		public static void finishToLogin2() // 结束応用前把除login页的activity都一次关闭
		{
			for (int i = 0; i < sActivityList.Count; i++)
			{
				Activity activity = sActivityList[i];
				if (!(activity is LoginActivity))
				{
					activity.Finish();
				}
			}
		}

		public static void forceFinish()
		{
			finish();

			//强制结束进程
			Process.KillProcess(Process.MyPid());
		}
		public static bool isContain(string activityName)
		{
			bool flag = false;
			for (int i = 0; i < sActivityList.Count; i++)
			{
				Activity activity = sActivityList[i];
				if (activity.Class.Name.Equals(activityName))
				{
					flag = true;
					break;
				}
			}
			return flag;
		}
	}
}
