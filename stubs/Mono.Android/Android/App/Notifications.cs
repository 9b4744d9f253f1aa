// Stand-in for Android.App notifications, pending intents and the activity manager of the headless device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.App
{
    [Flags] public enum NotificationFlags { AutoCancel = 16 }
    [Flags] public enum PendingIntentFlags { UpdateCurrent = 134217728 }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; private set; }
        public string Text { get; private set; }
        public PendingIntent ContentIntent { get; set; }
        public NotificationFlags Flags { get; set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            /// <summary>
            /// Both icon setters ignore their argument in this stub, unlike Android, where the
            /// notification shows these icons.
            /// </summary>
            public Builder SetLargeIcon(Bitmap icon) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Notification Build() => n;
        }
    }

    /// <summary>Posts notifications to the device; `notification [N]` taps the Nth shown one (the last by default).</summary>
    public class NotificationManager : Java.Lang.Object
    {
        static readonly List<(int id, Notification n)> shown = new List<(int, Notification)>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Device.Phone.Commands["notification"] = (w, line) =>
            {
                (int id, Notification n) tapped;
                lock (shown)
                {
                    int i = w.Length > 1 && int.TryParse(w[1], out var k) ? k : shown.Count - 1;
                    if (i < 0 || i >= shown.Count) return "no notification " + i;
                    tapped = shown[i];
                    if ((tapped.n.Flags & NotificationFlags.AutoCancel) != 0) { shown.RemoveAt(i); Repost(); }
                }
                tapped.n.ContentIntent?.Send();
                return null;
            };
        }

        static void Repost()
        {
            Device.Phone.CancelNotification();
            foreach (var s in shown) Device.Phone.Notify(s.id, Line(s.n));
        }

        static string Line(Notification n) => string.IsNullOrEmpty(n.Title) ? n.Text : n.Title + ": " + n.Text;

        public void Notify(int id, Notification notification)
        {
            lock (shown)
            {
                int i = shown.FindIndex(s => s.id == id);
                if (i >= 0) { shown[i] = (id, notification); Repost(); return; }
                shown.Add((id, notification));
            }
            Device.Phone.Notify(id, Line(notification));
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly Intent intent;
        readonly Action<Context, Intent> send;
        PendingIntent(Context context, Intent intent, Action<Context, Intent> send) { this.context = context; this.intent = intent; this.send = send; }

        /// <summary>
        /// The request code and flags are ignored in this stub. In Android they identify the
        /// pending intent, and UpdateCurrent updates the extras of a matching one that already
        /// exists.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, (c, i) => c.SendBroadcast(i));

        public void Send() => send(context ?? Device.Phone.Application, intent);
    }

    public class ActivityManager : Java.Lang.Object
    {
        public class RunningTaskInfo : Java.Lang.Object
        {
            public ComponentName BaseActivity { get; internal set; }
            public ComponentName TopActivity { get; internal set; }
        }

        /// <summary>The app's one task while it has activities.</summary>
        public IList<RunningTaskInfo> GetRunningTasks(int maxNum)
        {
            // The stub reports the top activity as the task's base too, unlike Android, where
            // BaseActivity is the activity at the root of the task.
            var top = Device.Phone.Top;
            if (top == null || maxNum < 1) return new List<RunningTaskInfo>();
            var c = new ComponentName(top.PackageName, top.GetType().FullName);
            return new List<RunningTaskInfo> { new RunningTaskInfo { BaseActivity = c, TopActivity = c } };
        }
    }
}
