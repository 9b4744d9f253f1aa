// Stand-in for Android.OS.AsyncTask, Environment and Process: background work on real threads, results on the UI thread.
// In the stand-ins themselves, Environment is System's (Android.OS.Environment is for the app).
global using Environment = System.Environment;
using System;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject { }

    /// <summary>
    /// OnPreExecute runs on the UI thread before the work, DoInBackground on a thread of its own (so that a task that never ends
    /// does not keep the device busy), OnProgressUpdate and OnPostExecute on the UI thread.
    /// </summary>
    public abstract class AsyncTask : Java.Lang.Object
    {
        public static readonly Java.Util.Concurrent.IExecutor ThreadPoolExecutor = new Java.Util.Concurrent.ThreadExecutor();

        bool started;
        volatile bool cancelled;

        public bool IsCancelled => cancelled;
        /// <summary>Marks the task cancelled: DoInBackground sees IsCancelled, and OnPostExecute is not called.</summary>
        public bool Cancel(bool mayInterruptIfRunning) { cancelled = true; return true; }

        protected virtual void OnPreExecute() { }
        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);
        protected virtual void OnProgressUpdate(params Java.Lang.Object[] values) { }
        protected virtual void OnPostExecute(Java.Lang.Object result) { }

        public AsyncTask Execute(params Java.Lang.Object[] @params) => ExecuteOnExecutor(ThreadPoolExecutor, @params);

        public AsyncTask ExecuteOnExecutor(Java.Util.Concurrent.IExecutor executor, params Java.Lang.Object[] @params)
        {
            if (started) throw new InvalidOperationException("Cannot execute task: the task has already been executed (a task can be executed only once)");
            started = true;
            Device.Phone.OnUi(OnPreExecute);
            executor.Execute(new Java.Lang.Runnable(() =>
            {
                Java.Lang.Object result = null;
                try { result = DoInBackground(@params); }
                catch (Exception e) { Device.Phone.Crash(e); return; }
                Device.Phone.Looper.Post(() => { if (!cancelled) OnPostExecute(result); });
            }));
            return this;
        }

        protected void PublishProgress(params Java.Lang.Object[] values) => Device.Phone.Looper.Post(() => OnProgressUpdate(values));
    }

    public static class Environment
    {
        /// <summary>The shared storage of the device: a folder in its data folder.</summary>
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Device.Phone.DataDir("sdcard"));
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>Killing the app's own process ends the app on the device.</summary>
        public static void KillProcess(int pid) { if (pid == MyPid()) Device.Phone.ExitApp(0); }
    }
}

namespace Java.Util.Concurrent
{
    public interface IExecutor : Android.Runtime.IJavaObject
    {
        void Execute(Java.Lang.IRunnable command);
    }

    /// <summary>
    /// Runs each command on a new background thread. While one of them is working (not sleeping or waiting) the device counts
    /// as busy, so a command waits for it; a task that loops and sleeps between rounds does not keep the device busy.
    /// </summary>
    sealed class ThreadExecutor : Java.Lang.Object, IExecutor
    {
        static readonly System.Collections.Generic.List<System.Threading.Thread> working = new System.Collections.Generic.List<System.Threading.Thread>();
        static System.Threading.Thread watcher;

        public void Execute(Java.Lang.IRunnable command)
        {
            var t = new System.Threading.Thread(command.Run) { IsBackground = true, Name = "AsyncTask" };
            lock (working)
            {
                working.Add(t);
                if (watcher == null) (watcher = new System.Threading.Thread(Watch) { IsBackground = true, Name = "AsyncTask watcher" }).Start();
            }
            Device.Phone.Looper.LastBusy = System.Environment.TickCount64;
            t.Start();
        }

        static void Watch()
        {
            while (true)
            {
                System.Threading.Thread.Sleep(20);
                bool busy;
                lock (working)
                {
                    working.RemoveAll(t => !t.IsAlive && (t.ThreadState & System.Threading.ThreadState.Unstarted) == 0);
                    busy = working.Exists(t => (t.ThreadState & System.Threading.ThreadState.WaitSleepJoin) == 0);
                }
                if (busy) Device.Phone.Looper.LastBusy = System.Environment.TickCount64;
            }
        }
    }
}
