/*
 * Location callback that only writes a fixed debug line and ignores the location it receives.
 */
using System;
using Android.Util;
using Com.Baidu.Location;

namespace alsavex.Location
{
	public class LocationListener : Java.Lang.Object, IBDLocationListener
	{
		public void OnReceiveLocation(BDLocation p0)
		{
			Android.Util.Log.Debug("baidu", "ttttttttttt");
		}
	}
}
