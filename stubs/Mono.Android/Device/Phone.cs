// The headless stand-in device: it runs the app's activities, services and receivers on one UI thread,
// reads typed commands and prints the screen (see DESIGN.md, "The device").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Device
{
    /// <summary>A window above the activity: a dialog, a popup or a menu.</summary>
    public interface IWindow
    {
        View Content { get; }
        /// <summary>The line the device prints for it, e.g. "[dialog] title: message (buttons: OK)".</summary>
        string Describe();
        /// <summary>Presses the button with this text; false when it has none.</summary>
        bool Press(string button);
        /// <summary>Back while it is open: closes it when it may be cancelled.</summary>
        void Back();
    }

    public static partial class Phone
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<IWindow> windows = new List<IWindow>();
        static readonly List<string> toasts = new List<string>();
        static readonly List<string> notifications = new List<string>();
        static readonly List<string> crashes = new List<string>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        static readonly Dictionary<string, Func<Context, Java.Lang.Object>> systemServices = new Dictionary<string, Func<Context, Java.Lang.Object>>();
        static Assembly app;
        static string dataFolder;

        public static Looper Looper { get; private set; }
        public static Application Application { get; private set; }
        public static string PackageName => "alsavex";
        public static bool Exited { get; private set; }
        public static Activity Top { get { lock (stack) return stack.LastOrDefault(); } }
        public static IReadOnlyList<IWindow> Windows { get { lock (windows) return windows.ToList(); } }

        /// <summary>Where the app's files, preferences and databases live: the setting DEVICE_DATA, else a fresh folder.</summary>
        public static string DataFolder
        {
            get => dataFolder ??= Environment.GetEnvironmentVariable("DEVICE_DATA") ?? Path.Combine(Path.GetTempPath(), "device-" + Environment.ProcessId);
            set
            {
                dataFolder = value;
                Directory.CreateDirectory(value);
                // The app's personal folder (Environment.SpecialFolder.Personal) is its files folder, as on Android.
                Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataDir("files"));
            }
        }

        public static string DataDir(string sub)
        {
            var d = Path.Combine(DataFolder, sub);
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>Turns the device on with the app: its resources, its application and then its launcher activity.</summary>
        public static void Start(Assembly appAssembly)
        {
            app = appAssembly;
            Looper ??= new Looper();
            if (Top != null) OnUi(() => { foreach (var a in stack.ToArray()) Destroy(a); });
            lock (toasts) toasts.Clear();
            lock (windows) windows.Clear();
            Exited = false;
            DataFolder = DataFolder;
            baseline = int.MaxValue;
            for (int i = 0; i < 20; i++) { BusyWorkers(); Thread.Sleep(10); }
            Resources.Load(appAssembly);
            var appType = appAssembly.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
            OnUi(() =>
            {
                Application = appType == null ? new Application() : (Application)Activator.CreateInstance(appType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
                Application.OnCreate();
            });
            var launcher = appAssembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            StartActivity(Application, new Intent(Application, launcher).SetAction(Intent.ActionMain), -1);
            WaitIdle();
        }

        /// <summary>Runs work on the UI thread and waits for it.</summary>
        public static void OnUi(Action action)
        {
            if (Looper.IsCurrentThread) { action(); return; }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Looper.Post(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw new InvalidOperationException(error.Message, error);
        }

        public static T OnUi<T>(Func<T> f) { T r = default; OnUi(() => { r = f(); }); return r; }

        // ---- activities ----

        public static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var type = intent.Component?.Type;
            if (type == null)
            {
                // The file chooser: the typed command `pick FILE` answers the asking activity with that file.
                if (intent.Action == Intent.ActionGetContent && from is Activity asker && requestCode >= 0)
                {
                    // Android would open a system file picker; here the typed command is the
                    // chooser. It removes itself after one answer and hands the asking activity
                    // Result.Ok with the file as a file URI.
                    Commands["pick"] = (w, line) =>
                    {
                        Commands.Remove("pick");
                        var file = new Java.IO.File(line.Substring(w[0].Length).Trim());
                        asker.DeliverResult(requestCode, Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(file)));
                        return null;
                    };
                    Toast("(choose a file: pick FILE)");
                    return;
                }
                // The package installer: viewing a package installs the app again, and PACKAGE_ADDED goes to its receivers.
                if (intent.Action == Intent.ActionView && intent.Type == "application/vnd.android.package-archive")
                {
                    Toast("(installed " + intent.Data + ")");
                    // Android would show its installer; this installs nothing. It only adds a
                    // toast and sends PACKAGE_ADDED for the app's own package.
                    SendBroadcast(from, new Intent("android.intent.action.PACKAGE_ADDED").SetData(Android.Net.Uri.Parse("package:" + PackageName)));
                    return;
                }
                // An implicit intent that nothing here handles only leaves a toast, where
                // Android's startActivity throws ActivityNotFoundException.
                Toast("(no activity for " + (intent.Action ?? "intent") + (intent.Data != null ? " " + intent.Data : "") + ")");
                return;
            }
            var caller = from as Activity;
            Looper.Post(() =>
            {
                // An app that has ended starts again only in a new task (from a notification, a receiver or a service).
                if (Exited && (intent.Flags & ActivityFlags.NewTask) == 0) return;
                Exited = false;
                var attr = type.GetCustomAttribute<ActivityAttribute>();
                // A launch mode other than Multiple, or any of ClearTop, SingleTop or
                // ReorderToFront, reuses the newest unfinished instance of the type anywhere in
                // the stack and destroys every activity above it. On Android, SingleTop reuses
                // only an instance already on top, and ReorderToFront moves the instance forward
                // without destroying the others.
                bool reuse = (intent.Flags & (ActivityFlags.ClearTop | ActivityFlags.SingleTop | ActivityFlags.ReorderToFront)) != 0 ||
                             (attr != null && attr.LaunchMode != Android.Content.PM.LaunchMode.Multiple);
                Activity existing;
                lock (stack) existing = reuse ? stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing) : null;
                if (existing != null)
                {
                    List<Activity> above;
                    lock (stack) above = stack.Skip(stack.IndexOf(existing) + 1).ToList();
                    foreach (var a in above) Destroy(a);
                    existing.Intent = intent;
                    existing.DeliverNewIntent(intent);
                    existing.Lifecycle("restart"); existing.Lifecycle("start"); existing.Lifecycle("resume");
                    return;
                }
                var previous = Top;
                var act = (Activity)Activator.CreateInstance(type);
                act.Intent = intent;
                act.RequestCode = requestCode;
                act.Caller = requestCode >= 0 ? caller : null;
                lock (stack) stack.Add(act);
                previous?.Lifecycle("pause");
                act.Lifecycle("create");
                if (act.IsFinishing) return;
                act.Lifecycle("start");
                act.Lifecycle("resume");
                previous?.Lifecycle("stop");
            });
        }

        public static void Finish(Activity act)
        {
            if (act.IsFinishing) return;
            act.IsFinishing = true;
            Looper.Post(() =>
            {
                bool wasTop = Top == act;
                Destroy(act);
                if (act.Caller != null && act.RequestCode >= 0)
                    act.Caller.DeliverResult(act.RequestCode, act.ResultCode, act.ResultData);
                var top = Top;
                if (wasTop && top != null) { top.Lifecycle("restart"); top.Lifecycle("start"); top.Lifecycle("resume"); }
                if (top == null && !Exited) { Exited = true; }
            });
        }

        static void Destroy(Activity act)
        {
            act.IsFinishing = true;
            lock (stack) { if (!stack.Remove(act)) return; }
            act.Lifecycle("pause"); act.Lifecycle("stop"); act.Lifecycle("destroy");
            act.IsDestroyed = true;
            lock (windows) windows.RemoveAll(w => w.Content?.Context == act);
        }

        /// <summary>The app ends: every activity goes, as after System.exit.</summary>
        public static void ExitApp(int status)
        {
            Exited = true;
            lock (stack) stack.Clear();
            lock (windows) windows.Clear();
        }

        // ---- services and broadcasts ----

        public static void StartService(Context from, Intent intent)
        {
            var type = intent.Component?.Type;
            if (type == null) return;
            Looper.Post(() =>
            {
                if (!services.TryGetValue(type, out var s))
                {
                    services[type] = s = (Service)Activator.CreateInstance(type);
                    s.OnCreate();
                }
                // The flags are always 0 and the start id always 1, where Android gives each start
                // of a service a new id.
                s.OnStartCommand(intent, 0, 1);
            });
        }
        public static bool StopService(Service s)
        {
            if (s == null || !services.Remove(s.GetType())) return false;
            Looper.Post(s.OnDestroy);
            return true;
        }

        public static void RegisterReceiver(BroadcastReceiver r, IntentFilter f) { lock (receivers) receivers.Add((r, f)); }
        public static void UnregisterReceiver(BroadcastReceiver r) { lock (receivers) receivers.RemoveAll(x => x.receiver == r); }

        public static void SendBroadcast(Context from, Intent intent)
        {
            List<BroadcastReceiver> targets;
            // Receivers match on the action alone, where Android's IntentFilter matching also
            // checks the intent's data and categories.
            lock (receivers) targets = receivers.Where(x => x.filter.Actions.Contains(intent.Action)).Select(x => x.receiver).ToList();
            if (intent.Component?.Type != null) targets.Add((BroadcastReceiver)Activator.CreateInstance(intent.Component.Type));
            else if (app != null)
                foreach (var t in app.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract))
                    foreach (var f in t.GetCustomAttributes<IntentFilterAttribute>())
                        if (f.Actions.Contains(intent.Action)) targets.Add((BroadcastReceiver)Activator.CreateInstance(t));
            foreach (var r in targets) Looper.Post(() => r.OnReceive(from ?? Application, intent));
        }

        // ---- what the app shows ----

        public static void AddWindow(IWindow w) { lock (windows) { windows.Remove(w); windows.Add(w); } }
        public static void RemoveWindow(IWindow w) { lock (windows) windows.Remove(w); }
        public static void ShowToast(Toast t) => Toast(t.Text ?? DescribeTree(t.View));
        static void Toast(string text) { lock (toasts) toasts.Add(text); }
        public static void Notify(int id, string text) { lock (notifications) notifications.Add(text); }
        public static void CancelNotification() { lock (notifications) notifications.Clear(); }

        public static void Crash(Exception e)
        {
            lock (crashes) crashes.Add(e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine("[crash] " + e);
        }

        public static void RegisterSystemService(string name, Func<Context, Java.Lang.Object> factory) { lock (systemServices) systemServices[name] = factory; }
        public static Java.Lang.Object GetSystemService(Context context, string name)
        {
            if (name == Context.LayoutInflaterService) return new LayoutInflater(context);
            lock (systemServices) return systemServices.TryGetValue(name, out var f) ? f(context) : null;
        }

        // ---- waiting ----

        /// <summary>Workers busy with the host's own work (a test runner's) before the app started.</summary>
        static int baseline;

        static int BusyWorkers()
        {
            ThreadPool.GetMaxThreads(out int max, out _);
            ThreadPool.GetAvailableThreads(out int available, out _);
            int busy = max - available - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
            if (busy < baseline) baseline = busy;
            return busy - baseline + (int)ThreadPool.PendingWorkItemCount;
        }

        /// <summary>Threads of this process that run now (state R or D), the calling one left out; -1 where /proc cannot tell.</summary>
        static int RunningThreads()
        {
            if (!Directory.Exists("/proc/self/task")) return -1;
            string self = File.ReadAllText("/proc/thread-self/stat").Split(' ')[0];
            int n = 0;
            foreach (var dir in Directory.GetDirectories("/proc/self/task"))
            {
                if (Path.GetFileName(dir) == self) continue;
                try
                {
                    string stat = File.ReadAllText(Path.Combine(dir, "stat"));
                    char state = stat[stat.LastIndexOf(')') + 2];
                    if (state == 'R' || state == 'D') n++;
                }
                catch (IOException) { }
            }
            return n;
        }

        /// <summary>Waits until the UI thread and the background work have been idle for a moment: no UI work, no queued
        /// background work and no thread running (a worker that sleeps, such as a poll every few seconds, does not hold
        /// the device).</summary>
        public static void WaitIdle(int quietMs = 250, int timeoutMs = 20000)
        {
            var end = Environment.TickCount64 + timeoutMs;
            long quietSince = -1;
            while (Environment.TickCount64 < end)
            {
                long now = Environment.TickCount64;
                int running = RunningThreads();
                bool idle = Looper.Idle(50) && ThreadPool.PendingWorkItemCount == 0 && (running < 0 ? BusyWorkers() <= 0 : running == 0);
                if (!idle) quietSince = -1;
                else if (quietSince < 0) quietSince = now;
                else if (now - quietSince >= quietMs && now - Looper.LastBusy >= quietMs) return;
                Thread.Sleep(10);
            }
        }
    }
}
