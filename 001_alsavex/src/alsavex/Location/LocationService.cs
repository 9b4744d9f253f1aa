/*
 * Wraps one location client per instance, set up at construction with a cached default option set.
 * Listeners are added to and removed from that client, and a custom option can replace the
 * default. Start and Stop act only when the client's started state differs from the request, and
 * both hold an instance lock.
 */
using Android.Content;
using Android.Util;
using Com.Baidu.Location;

namespace alsavex.Location
{
	public class LocationService
	{
		private LocationClient client;
		private LocationClientOption mOption;
		private LocationClientOption DIYoption;
		private readonly object objLock = new object();

		public LocationService(Context locationContext)
		{
			lock (objLock)
			{
				if (client == null)
				{
					client = new LocationClient(locationContext);
					client.LocOption = GetDefaultLocationClientOption();
				}
			}
		}
		/// <summary>
		/// 注册监听函数
		/// </summary>
		/// <param name="listener">监听函数</param>
		/// <returns></returns>
		public bool RegisterListener(IBDLocationListener listener)
		{
			bool isSuccess = false;
			if (listener != null)
			{
				client.RegisterLocationListener(listener);
				isSuccess = true;
			}
			return isSuccess;
		}

		public void UnRegisterListener(IBDLocationListener listener)
		{
			if (listener != null)
			{
				client.UnRegisterLocationListener(listener);
			}
		}

		/// <summary>
		/// 设置参数
		/// </summary>
		/// <param name="option"></param>
		/// <returns></returns>
		public bool SetLocationOption(LocationClientOption option)
		{
			bool isSuccess = false;
			if (option != null)
			{
				// A running client is stopped before the option changes and is not restarted here,
				// so the caller must call Start again.
				if (client.IsStarted)
				{
					client.Stop();
				}


				DIYoption = option;
				client.LocOption = option;
				isSuccess = true;
			}
			return isSuccess;
		}

		/// <summary>
		/// 获取参数
		/// </summary>
		/// <returns></returns>
		public LocationClientOption GetOption()
		{
			// Returns only an option set through SetLocationOption. Before that call it returns
			// null, even though the default option is in use.
			return DIYoption;
		}

		/// <summary>
		/// 获取默认参数
		/// </summary>
		/// <returns></returns>
		public LocationClientOption GetDefaultLocationClientOption()
		{
			// Built once and cached in mOption. SetIgnoreKillProcess is called with true and then
			// false, so the option keeps false.
			if (mOption == null)
			{
				mOption = new LocationClientOption();
				mOption.SetLocationMode(LocationClientOption.LocationMode.HightAccuracy);
				mOption.CoorType = "bd09ll";
				mOption.ScanSpan = 0;
				mOption.SetIsNeedAddress(true);
				mOption.SetIsNeedLocationDescribe(true);
				mOption.SetNeedDeviceDirect(false);
				mOption.LocationNotify = false;
				mOption.SetIgnoreKillProcess(true);
				mOption.SetIsNeedLocationDescribe(true);
				mOption.SetIsNeedLocationPoiList(true);
				mOption.SetIgnoreKillProcess(false);
			}
			return mOption;
		}

		public void Start()
		{
			lock (objLock)
			{
				if (client != null && !client.IsStarted)
				{
					client.Start();
				}
			}
		}

		public void Stop()
		{
			lock (objLock)
			{
				if (client != null && client.IsStarted)
				{
					client.Stop();
				}
			}
		}
	}
}
