// Stand-in for Android.App activities, the application, services and the manifest attributes, run by the headless device.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public class Activity : ContextThemeWrapper
    {
        LayoutInflater inflater;
        public Activity() { }

        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public LayoutInflater LayoutInflater => inflater ??= new LayoutInflater(this);
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed { get; internal set; }
        public string Title { get; set; }
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal int RequestCode = -1;
        internal Activity Caller;

        /// <summary>The content view, the root of what the device prints.</summary>
        public View ContentView => Window.DecorView;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back) { OnBackPressed(); return true; }
            return false;
        }
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        /// <summary>
        /// Android passes a touch to the window's views first and calls OnTouchEvent only when none
        /// of them takes it; this stub sends every touch straight to OnTouchEvent.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);

        internal void Lifecycle(string step, Bundle bundle = null)
        {
            switch (step)
            {
                case "create": OnCreate(bundle); break;
                // Unlike Android, which calls OnBackPressed from OnKeyUp after tracking the Back
                // press in OnKeyDown, this stub calls it on key down, and OnKeyUp returns false
                // for every key.
                case "start": OnStart(); break;
                case "restart": OnRestart(); break;
                case "resume": OnResume(); break;
                case "pause": OnPause(); break;
                case "stop": OnStop(); break;
                case "destroy": OnDestroy(); break;
            }
        }
        internal void DeliverNewIntent(Intent intent) => OnNewIntent(intent);
        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>
        /// Android inflates the layout into the window's content frame; this stub makes the
        /// inflated view the whole DecorView and replaces any earlier one.
        /// </summary>
        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));
        public virtual void SetContentView(View view) { Window.DecorView = view; }
        public View FindViewById(int id) => Window.DecorView?.FindViewById(id);
        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);
        /// <summary>The view of this activity that has the focus, if any.</summary>
        public View CurrentFocus => Focused(Window.DecorView);
        static View Focused(View v)
        {
            if (v == null || v.IsFocused) return v;
            if (v is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) if (Focused(g.GetChildAt(i)) is View f) return f;
            return null;
        }
        /// <summary>The progress shown in the title bar (0 to 10000).</summary>
        public int Progress { get; private set; }
        public void SetProgress(int progress) => Progress = progress;
        /// <summary>The activity's own preferences, named after its class.</summary>
        public ISharedPreferences GetPreferences(FileCreationMode mode) => GetSharedPreferences(GetType().Name, mode);
        /// <summary>
        /// A view of another type gives null here, while the Xamarin.Android cast throws
        /// InvalidCastException.
        /// </summary>
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public void RunOnUiThread(Action action)
        {
            if (Device.Phone.Looper.IsCurrentThread) action(); else Device.Phone.Looper.Post(action);
        }

        public override void StartActivity(Intent intent) => Device.Phone.StartActivity(this, intent, -1);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.Phone.StartActivity(this, intent, requestCode);
        public void StartActivityForResult(Type type, int requestCode) => StartActivityForResult(new Intent(this, type), requestCode);

        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public virtual void Finish() => Device.Phone.Finish(this);
    }

    public class Application : ContextWrapper
    {
        public Application() { }
        protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }
        public virtual void OnCreate() { }
        public static Context Context => Device.Phone.Application;
    }

    public abstract class Service : ContextWrapper
    {
        public Service() { }
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnDestroy() { }
        public void StopSelf() => Device.Phone.StopService(this);
        /// <summary>
        /// Android stops the service only when startId is its latest start id; this stub ignores
        /// startId and always stops.
        /// </summary>
        public void StopSelf(int startId) => StopSelf();
    }

    public enum StartCommandResult { Sticky = 1 }
    [Flags] public enum StartCommandFlags { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public bool Exported { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait = 1 }
    public enum LaunchMode { Multiple = 0, SingleTask = 2 }
}

namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject { }
    public class Binder : Java.Lang.Object, IBinder { }
}

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
    }
}
