// Stand-in for Android.OS: bundles, the UI thread's looper and handlers, timers and background tasks.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle other) { if (other != null) foreach (var kv in other.Map) Map[kv.Key] = kv.Value; }
        public void PutString(string key, string value) => Map[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => Map[key] = value;
        public void PutAll(Bundle other) { if (other != null) foreach (var kv in other.Map) Map[kv.Key] = kv.Value; }
        /// <summary>
        /// Any stored value comes back through ToString, where Android gives null for a value that
        /// is not a string.
        /// </summary>
        public string GetString(string key) => Map.TryGetValue(key, out var v) ? v?.ToString() : null;
        public void Remove(string key) => Map.Remove(key);
        public object Get(string key) => Map.TryGetValue(key, out var v) ? v : null;
    }

    /// <summary>The device's one UI thread; Handler, RunOnUiThread and View.Post all queue on it.</summary>
    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper => Device.Phone.Looper;
        /// <summary>
        /// Both do nothing here; on Android, Prepare gives the calling thread a looper and Loop
        /// runs its queue until it quits.
        /// </summary>
        public static void Prepare() { }
        public static void Loop() { }

        readonly System.Threading.Thread thread;
        readonly object gate = new object();
        readonly List<(long due, long seq, Action action, bool quiet)> queue = new List<(long, long, Action, bool)>();
        long seq;
        internal long LastBusy = System.Environment.TickCount64;
        internal bool Running;

        internal Looper()
        {
            thread = new System.Threading.Thread(RunLoop) { IsBackground = true, Name = "main" };
            thread.Start();
        }
        public bool IsCurrentThread => System.Threading.Thread.CurrentThread == thread;

        /// <summary>Queues work; quiet work (timer ticks) does not count as the UI being busy.</summary>
        internal void Post(Action action, long delayMs = 0, bool quiet = false)
        {
            lock (gate)
            {
                queue.Add((System.Environment.TickCount64 + Math.Max(0, delayMs), seq++, action, quiet));
                if (!quiet && delayMs <= 0) LastBusy = System.Environment.TickCount64;
                System.Threading.Monitor.PulseAll(gate);
            }
        }

        /// <summary>True when no non-quiet work is queued, due soon, or running.</summary>
        internal bool Idle(long horizonMs)
        {
            lock (gate)
            {
                if (Running) return false;
                long now = System.Environment.TickCount64;
                foreach (var q in queue) if (!q.quiet && q.due <= now + horizonMs) return false;
                return true;
            }
        }

        void RunLoop()
        {
            while (true)
            {
                (long due, long seq, Action action, bool quiet) next;
                lock (gate)
                {
                    while (true)
                    {
                        long now = System.Environment.TickCount64;
                        int best = -1;
                        for (int i = 0; i < queue.Count; i++)
                            if (best < 0 || queue[i].due < queue[best].due || (queue[i].due == queue[best].due && queue[i].seq < queue[best].seq)) best = i;
                        if (best >= 0 && queue[best].due <= now) { next = queue[best]; queue.RemoveAt(best); break; }
                        System.Threading.Monitor.Wait(gate, best < 0 ? 1000 : (int)Math.Min(1000, queue[best].due - now));
                    }
                    Running = !next.quiet;
                }
                try { next.action(); }
                catch (Exception e)
                {
                    if (Android.Runtime.AndroidEnvironment.Raise(e)) Console.Error.WriteLine("[handled by the app] " + e);
                    else Device.Phone.Crash(e);
                }
                finally
                {
                    lock (gate) { if (Running) LastBusy = System.Environment.TickCount64; Running = false; }
                }
            }
        }
    }

    public class Message : Java.Lang.Object
    {
        public int What;
        public Java.Lang.Object Obj;
        public Bundle Data { get; set; } = new Bundle();
        public Handler Target { get; set; }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Action<Message> callback;
        public Handler() { }
        /// <summary>
        /// The looper is ignored: every message and action goes to the device's one UI thread,
        /// where Android posts to the thread of the looper given.
        /// </summary>
        public Handler(Looper looper) { }
        public virtual void HandleMessage(Message msg) => callback?.Invoke(msg);
        public virtual void DispatchMessage(Message msg) => HandleMessage(msg);
        public bool Post(Action action) { Device.Phone.Looper.Post(action); return true; }
        public bool SendMessage(Message msg) => SendMessageDelayed(msg, 0);
        public bool SendMessageDelayed(Message msg, long delayMillis)
        {
            msg.Target = this;
            Device.Phone.Looper.Post(() => DispatchMessage(msg), delayMillis);
            return true;
        }
        public bool SendEmptyMessage(int what) => SendMessage(new Message { What = what });
    }

    /// <summary>Ticks on the UI thread until cancelled or finished; its ticks are quiet work for the device.</summary>
    public abstract class CountDownTimer : Java.Lang.Object
    {
        readonly long millisInFuture, interval;
        int generation;
        protected CountDownTimer(long millisInFuture, long countDownInterval) { this.millisInFuture = millisInFuture; interval = countDownInterval; }
        public abstract void OnTick(long millisUntilFinished);
        public abstract void OnFinish();
        public CountDownTimer Start()
        {
            int gen = ++generation;
            long end = System.Environment.TickCount64 + millisInFuture;
            void Tick()
            {
                if (gen != generation) return;
                long left = end - System.Environment.TickCount64;
                if (left <= 0) { OnFinish(); return; }
                OnTick(left);
                Device.Phone.Looper.Post(Tick, Math.Min(interval, left), quiet: true);
            }
            Device.Phone.Looper.Post(Tick, 0, quiet: true);
            return this;
        }
        public void Cancel() => generation++;
    }

    public static class Build
    {
        /// <summary>
        /// Fixed values, unlike Android, which reports the device's own model, brand and release.
        /// </summary>
        public static string Model => "Headless";
        public static string Brand => "Device";
        public static class VERSION
        {
            public static string Release => "4.4";
        }
    }
}
