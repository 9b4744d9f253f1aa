// Stand-in for Android.Content service binding, the clipboard, the content resolver and the system services the app asks for.
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public interface IServiceConnection : Android.Runtime.IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    [Flags] public enum Bind { AutoCreate = 1 }

    /// <summary>Bound services: the first bind creates the service and takes its binder; the last unbind destroys it.</summary>
    static class Binding
    {
        static readonly Dictionary<Type, (Service service, IBinder binder, List<IServiceConnection> conns)> bound = new Dictionary<Type, (Service, IBinder, List<IServiceConnection>)>();

        internal static bool Bind(Intent intent, IServiceConnection conn)
        {
            var type = intent.Component?.Type;
            if (type == null) return false;
            Device.Phone.Looper.Post(() =>
            {
                if (!bound.TryGetValue(type, out var b))
                {
                    var s = (Service)Activator.CreateInstance(type);
                    s.OnCreate();
                    bound[type] = b = (s, s.OnBind(intent), new List<IServiceConnection>());
                }
                b.conns.Add(conn);
                conn.OnServiceConnected(intent.Component, b.binder);
            });
            return true;
        }

        internal static void Unbind(IServiceConnection conn)
        {
            Device.Phone.Looper.Post(() =>
            {
                foreach (var kv in new List<KeyValuePair<Type, (Service service, IBinder binder, List<IServiceConnection> conns)>>(bound))
                    if (kv.Value.conns.Remove(conn) && kv.Value.conns.Count == 0)
                    {
                        bound.Remove(kv.Key);
                        kv.Value.service.OnDestroy();
                    }
            });
        }
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public string Text { get; set; }
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        /// <summary>Opens what the URI names: a file:// URI or a plain path on the device.</summary>
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);
    }

    /// <summary>The system services of the device that the app looks up with GetSystemService.</summary>
    static class SystemServices
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Device.Phone.RegisterSystemService(Context.NotificationService, c => new NotificationManager());
            Device.Phone.RegisterSystemService(Context.ActivityService, c => new ActivityManager());
            Device.Phone.RegisterSystemService(Context.ClipboardService, c => Clipboard);
            Device.Phone.RegisterSystemService(Context.TelephonyService, c => new Android.Telephony.TelephonyManager());
            Device.Phone.RegisterSystemService(Context.WifiService, c => new Android.Net.Wifi.WifiManager());
        }

        static readonly ClipboardManager Clipboard = new ClipboardManager();
    }
}
