// Stand-in for the Baidu location SDK (Com.Baidu.Location): the location comes from the setting DEVICE_LOCATION "lat,lng[,address]".
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;

namespace Com.Baidu.Location
{
    public interface IBDLocationListener : Android.Runtime.IJavaObject
    {
        void OnReceiveLocation(BDLocation p0);
    }

    public class BDLocation : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string AddrStr { get; set; }
        public string CoorType { get; set; }

        /// <summary>The device's location: the setting DEVICE_LOCATION "lat,lng[,address]", else a plain default.</summary>
        public static BDLocation FromSetting()
        {
            var parts = (Environment.GetEnvironmentVariable("DEVICE_LOCATION") ?? "39.9087,116.3975,北京市东城区").Split(',', 3);
            return new BDLocation
            {
                Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture),
                AddrStr = parts.Length > 2 ? parts[2] : null
            };
        }
    }

    public class LocationClientOption : Java.Lang.Object
    {
        public enum LocationMode { HightAccuracy }

        public LocationMode Mode { get; private set; }
        public string CoorType { get; set; }
        public int ScanSpan { get; set; }
        public bool LocationNotify { get; set; }
        public bool IsNeedAddress { get; private set; }
        public bool IsNeedLocationDescribe { get; private set; }
        public bool IsNeedLocationPoiList { get; private set; }
        public bool NeedDeviceDirect { get; private set; }
        public bool IgnoreKillProcess { get; private set; }

        public void SetLocationMode(LocationMode mode) => Mode = mode;
        public void SetIsNeedAddress(bool need) => IsNeedAddress = need;
        public void SetIsNeedLocationDescribe(bool need) => IsNeedLocationDescribe = need;
        public void SetIsNeedLocationPoiList(bool need) => IsNeedLocationPoiList = need;
        public void SetNeedDeviceDirect(bool need) => NeedDeviceDirect = need;
        public void SetIgnoreKillProcess(bool ignore) => IgnoreKillProcess = ignore;
    }

    public class LocationClient : Java.Lang.Object
    {
        readonly List<IBDLocationListener> listeners = new List<IBDLocationListener>();

        public LocationClient(Context context) { }

        public LocationClientOption LocOption { get; set; } = new LocationClientOption();
        public bool IsStarted { get; private set; }

        public void RegisterLocationListener(IBDLocationListener listener) { lock (listeners) if (!listeners.Contains(listener)) listeners.Add(listener); }
        public void UnRegisterLocationListener(IBDLocationListener listener) { lock (listeners) listeners.Remove(listener); }

        /// <summary>Starts locating: the listeners get the device's location on the UI thread.</summary>
        public void Start()
        {
            if (IsStarted) return;
            IsStarted = true;
            // Unlike the Baidu SDK, where start with a ScanSpan of 1000 ms or more keeps
            // delivering locations, this stub ignores ScanSpan and posts one location per Start. A
            // Stop before the post runs cancels that post, and Start after Stop posts again.
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                if (!IsStarted) return;
                var location = BDLocation.FromSetting();
                location.CoorType = LocOption?.CoorType;
                IBDLocationListener[] targets;
                lock (listeners) targets = listeners.ToArray();
                foreach (var l in targets) l.OnReceiveLocation(location);
            });
        }

        public void Stop() => IsStarted = false;
    }
}
