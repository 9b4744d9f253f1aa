/*
 * Runs in the background, receives pushed messages through NoticeNetwork and shows each one as a
 * system notification. OnStartCommand records the start id and starts a background loop that keeps
 * calling NoticeNetwork.BeginReceNotify, with MessageHandler as the callback, until it reports
 * success. It also registers a screen listener: screen off puts NoticeNetwork into sleep mode, and
 * screen on restarts the whole service when NoticeNetwork is not running. MessageHandler first
 * reads a message as a MessageModel whose DATA is colon-separated, then as a kf_message chat
 * message. A chat message goes straight to an open chat if there is one; otherwise it becomes a
 * notification whose tap broadcasts to NoticeClick.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using alsavex.Notice;
using alsavex.model;
using Android.Database;
using System.Threading.Tasks;
using System.Threading;

namespace alsavex
{
    [Service(Permission = "android.permission.INTERNET")]
    public class NoticeService : Service
    {
        /// <summary>
        /// Large icon for every notification. It is static and is assigned only in OnBind, so it
        /// stays null until OnBind has run.
        /// </summary>
        public static Bitmap notifyBmp;
        private ScreenListener screenListener;
        /// <summary>
        /// Notification id, also used as the PendingIntent request code. Each generic message adds
        /// one to it, while chat messages reuse the id stored for their JXSID.
        /// </summary>
        int nid = 1;

        /// <summary>
        /// Every start id this instance has received. Reset stops each of them, and the list is
        /// never cleared here.
        /// </summary>
        List<int> serverList = new List<int>();
        /// <summary>
        /// Set to true once BeginReceNotify succeeds. The background task reads and writes it and
        /// uses it to decide whether a running receive must be ended before a new one starts.
        /// </summary>
        bool begin = false;
        /// <summary>
        /// Returning null means the service cannot be bound. This is also the only place the
        /// notification bitmap is decoded.
        /// </summary>
        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            notifyBmp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.notifyicon);
            return null;
        }

        public override StartCommandResult OnStartCommand(Android.Content.Intent intent, Android.App.StartCommandFlags flags, int startId)
        {
            serverList.Add(startId);
            Log.Debug("notice", "StartCommandResult ");
            // On a repeated start, the task first ends the receive that is already running. It
            // then waits NoticeNetwork.Interval × 5 milliseconds before each attempt and retries
            // until BeginReceNotify returns true. For example, an Interval of 1000 gives a 5000 ms
            // pause between attempts.
            global::System.Threading.Tasks.Task.Run(() =>
            {
                if (begin == true)
                {
                    NoticeNetwork.EndRece();
                    begin = false;
                }
                while (begin == false)
                {
                    Log.Debug("notice", "begin ");
                    Thread.Sleep(NoticeNetwork.Interval * 5);
                    begin = NoticeNetwork.BeginReceNotify(MessageHandler);
                }
            });

            // Unregisters the previous listener first, so repeated start commands do not leave
            // several screen receivers registered at once.
            if (screenListener != null)
            {
                screenListener.UnRegisterListener();
                screenListener = null;
            }
            screenListener = new ScreenListener(this, ScreenOff, ScreenOn);
            screenListener.RegisterListener();
            // Sticky asks Android to recreate the service after the system kills it.
            return StartCommandResult.Sticky;
        }

        private void ScreenOff()
        {
            NoticeNetwork.SetSleepMode(true);
        }

        /// <summary>
        /// Restarts the service only when NoticeNetwork says it is not running. Sleep mode is
        /// turned off in both cases.
        /// </summary>
        private void ScreenOn()
        {
            if (NoticeNetwork.isRun == false)
            {
                Reset();
            }
            NoticeNetwork.SetSleepMode(false);
        }

        /// <summary>
        /// Runs off the UI thread. StopSelf(int) stops the service only when the id matches the
        /// most recent start id. After a five-second pause, StartService sends a new start command,
        /// and OnStartCommand then starts the receive loop again.
        /// </summary>
        private void Reset()
        {
            global::System.Threading.Tasks.Task.Run(() =>
            {
                foreach (int i in serverList)
                {
                    Log.Debug("notice", "stop id :" + i);
                    StopSelf(i);
                }
                Thread.Sleep(5 * 1000);
                Log.Debug("notice", "Reset begin ");
                Intent intent = new Intent(this, typeof(NoticeService));
                StartService(intent);
                Log.Debug("notice", "Reset end ");
            });
        }
        public override void OnCreate()
        {
            Log.Debug("notice", "OnCreate ");
            base.OnCreate();
        }

        public override void OnDestroy()
        {
            // Ends receiving so the network loop does not outlive the service.
            NoticeNetwork.EndRece();
            Log.Debug("notice", "OnDestroy ");
            base.OnDestroy();

        }

        /// <summary>
        /// Returns true when a notification was shown or the message was forwarded to an open chat.
        /// It returns false for blank input or input that neither format accepts.
        /// </summary>
        private bool MessageHandler(string msgStr)
        {
            if (String.IsNullOrWhiteSpace(msgStr))
            {
                return false;
            }
            bool reslut = false;
            string strTitle = "";
            string strText = "";
            string contentParam = "";

            string kfzh = "";
            string kfm = "";
            string jxsid = "";

            var serverModel = JsonConvert.DeserializeObject<MessageModel>(msgStr);
            if (serverModel != null)
            {
                if (!string.IsNullOrWhiteSpace(serverModel.DATA))
                {
                    reslut = true;
                    // For example, the DATA "Title:Body:42" gives title "Title", text "Body" and
                    // contentParam "0:42:". Any segments after the third are ignored.
                    string[] arr = serverModel.DATA.Split(':');
                    if (arr.Length >= 1)
                    {
                        strTitle = arr[0];
                    }
                    if (arr.Length >= 2)
                    {
                        strText = arr[1];
                    }
                    if (arr.Length >= 3)
                    {
                        contentParam = "0:" + arr[2] + ":";
                    }
                    nid = nid + 1;
                }
            }

            if (!reslut)
            {
                // Runs only when the MessageModel route produced nothing, so a message with a
                // non-blank DATA never reaches this chat parsing.
                kf_message message = kf_message.Parse(msgStr);
                if (message != null)
                {
                    reslut = true;
                    strTitle = message.KFM;
                    // MTYPE "1" and "2" replace the content with fixed placeholder text, and any
                    // other type shows XXNR as it is.
                    if (message.MTYPE == "1")
                    {
                        strText = "[图片]";
                    }
                    else if (message.MTYPE == "2")
                    {
                        strText = "[语音]";
                    }
                    else
                    {
                        strText = message.XXNR;
                    }
                    // The leading "1:" marks a chat message, while generic messages start with
                    // "0:". NoticeClick receives this string as the "message" extra.
                    contentParam = "1:" + message.KFZH + ":" + message.KFM + ":" + message.JXSID;

                    // While a chat is open, the raw JSON is forwarded and no notification is
                    // posted.
                    if (ChatMesageListener.IsChating)
                    {
                        ChatMesageListener.SendMessage(this, msgStr);
                        return true;
                    }
                    else
                    {
                        // Keeps one notification id per JXSID, so a new message from the same
                        // conversation replaces its earlier notification. For example, if nid is
                        // 3, the first message from JXSID "a" stores 4, and later messages from
                        // "a" reuse 4. The shared nid is also set to the reused value.
                        if (NoticeClick.NotiList.ContainsKey(message.JXSID))
                        {
                            nid = NoticeClick.NotiList[message.JXSID];
                        }
                        else
                        {
                            nid = nid + 1;
                            NoticeClick.NotiList.Add(message.JXSID, nid);
                        }

                        kfzh = message.KFZH;
                        kfm = message.KFM;
                        jxsid = message.JXSID;
                    }
                }
            }
            if (!reslut)
            {
                return false;
            }
            Intent intent = new Intent(this, typeof(NoticeClick));
            intent.PutExtra("message", contentParam);
            intent.PutExtra("id", nid);
            intent.PutExtra("kfzh", kfzh);
            intent.PutExtra("kfm", kfm);
            intent.PutExtra("jxsid", jxsid);
            // Using nid as the request code gives each notification its own PendingIntent.
            // UpdateCurrent refreshes the extras when the same id is reused.
            PendingIntent pendIntent = PendingIntent.GetBroadcast(this, nid, intent, PendingIntentFlags.UpdateCurrent);
            NotificationManager notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            Notification notify1 = new Notification.Builder(this)
                   .SetContentTitle(strTitle)
                   .SetContentText(strText)
                   .SetLargeIcon(notifyBmp)
                   .SetSmallIcon(Resource.Drawable.icon_small_notify)
                   .SetContentIntent(pendIntent)
                   .Build();
            notify1.Flags = NotificationFlags.AutoCancel;//点击之后消失
            notificationManager.Notify(nid, notify1);
            return true;
        }

    }
}
