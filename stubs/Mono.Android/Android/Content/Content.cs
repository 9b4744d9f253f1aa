// Stand-in for Android.Content: contexts, intents, shared preferences and broadcasts on the headless device.
using System;
using System.Collections.Generic;
using System.IO;
using Android.OS;
using Newtonsoft.Json;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string TelephonyService = "phone";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string WifiService = "wifi";
        public const string WindowService = "window";
        public const string ActivityService = "activity";
        public const string ClipboardService = "clipboard";

        public virtual Context ApplicationContext => Device.Phone.Application;
        public virtual PM.PackageManager PackageManager => new PM.PackageManager();
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Res.Resources Resources => Res.Resources.Instance;
        public virtual string PackageName => Device.Phone.PackageName;

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void StartActivity(Intent intent) => Device.Phone.StartActivity(this, intent, -1);
        public void StartActivities(Intent[] intents) { foreach (var i in intents) StartActivity(i); }
        /// <summary>
        /// The flags are ignored in this stub: the first bind always creates the service. In
        /// Android, a bind without AutoCreate does not create a service that is not already
        /// running.
        /// </summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => Binding.Bind(service, conn);
        public virtual void UnbindService(IServiceConnection conn) => Binding.Unbind(conn);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual ComponentName StartService(Intent service) { Device.Phone.StartService(this, service); return service.Component; }
        public virtual void SendBroadcast(Intent intent) => Device.Phone.SendBroadcast(this, intent);
        /// <summary>
        /// This stub always returns null, unlike Android, which returns the last sticky broadcast
        /// that matches the filter (for example the battery state).
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { Device.Phone.RegisterReceiver(receiver, filter); return null; }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => Device.Phone.UnregisterReceiver(receiver);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
        public virtual Java.Lang.Object GetSystemService(string name) => Device.Phone.GetSystemService(this, name);
    }

    public enum FileCreationMode { Private = 0 }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        /// <summary>
        /// This field is never assigned and there is no constructor that takes a base context. So
        /// BaseContext is always the application here, unlike Android, where it is the context
        /// given to the wrapper's constructor or to AttachBaseContext.
        /// </summary>
        readonly Context baseContext;
        /// <summary>The wrapped context; activities and services wrap the application's.</summary>
        public Context BaseContext => baseContext ?? (this == Device.Phone.Application ? this : Device.Phone.Application);
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type) { Type = type; PackageName = Device.Phone.PackageName; ClassName = type.FullName; }
        public ComponentName(string package, string className) { PackageName = package; ClassName = className; }
        public string PackageName { get; }
        public Type Type { get; }
        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string ActionUserPresent = "android.intent.action.USER_PRESENT";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        Bundle extras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { Component = new ComponentName(context, type); }

        public string Action { get; set; }
        public ComponentName Component { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; set; }
        public string Type { get; set; }
        public Bundle Extras => extras == null ? null : new Bundle(extras);

        Bundle Ex => extras ??= new Bundle();

        public Intent SetClass(Context context, Type type) { Component = new ComponentName(context, type); return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetClassName(string packageName, string className) { Component = new ComponentName(packageName, className); return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        /// <summary>The device has the app's own activities only: a component of another app resolves to nothing.</summary>
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm) => Component?.Type != null ? Component : null;
        public string DataString => Data?.ToString();
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetData(Android.Net.Uri uri) { Data = uri; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetDataAndType(Android.Net.Uri uri, string type) { Data = uri; Type = type; return this; }

        public Intent PutExtra(string name, string value) { Ex.Map[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Ex.Map[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { Ex.Map[name] = value; return this; }
        public Intent PutExtra(string name, double value) { Ex.Map[name] = value; return this; }
        public Intent PutExtra(string name, Bundle value) { Ex.Map[name] = value; return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable value) { Ex.Map[name] = value; return this; }
        public Intent PutExtras(Bundle extras) { Ex.PutAll(extras); return this; }
        public void RemoveExtra(string name) => extras?.Remove(name);

        object Get(string name) => extras?.Get(name);
        /// <summary>
        /// Any stored value comes back as its text in this stub, so an int extra of 5 gives "5".
        /// Android returns null when the extra is not a string.
        /// </summary>
        public string GetStringExtra(string name) => Get(name)?.ToString();
        public int GetIntExtra(string name, int def) => Get(name) is int i ? i : def;
        public bool GetBooleanExtra(string name, bool def) => Get(name) is bool b ? b : def;
        public double GetDoubleExtra(string name, double def) => Get(name) is double d ? d : def;
        public Bundle GetBundleExtra(string name) => Get(name) as Bundle;
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x4000000, SingleTop = 0x20000000, ReorderToFront = 0x20000, ResetTaskIfNeeded = 0x200000 }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> Actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { Actions.Add(action); }
        public void AddAction(string action) => Actions.Add(action);
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
    }

    /// <summary>One JSON file per preferences name in the device's data folder.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string path;
        readonly Dictionary<string, object> values;

        SharedPreferences(string path)
        {
            this.path = path;
            values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) : new Dictionary<string, object>();
        }

        internal static SharedPreferences Open(string name)
        {
            lock (open)
            {
                string path = Path.Combine(Device.Phone.DataDir("shared_prefs"), name + ".json");
                if (!open.TryGetValue(path, out var p)) open[path] = p = new SharedPreferences(path);
                return p;
            }
        }
        /// <summary>
        /// A value that is not a string comes back as its text in this stub, unlike Android's
        /// GetString, which throws a ClassCastException for such a key.
        /// </summary>
        public string GetString(string key, string defValue) { lock (values) return values.TryGetValue(key, out var v) ? v?.ToString() : defValue; }
    }
}
