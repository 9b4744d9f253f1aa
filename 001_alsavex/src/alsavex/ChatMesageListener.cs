/*
 * Two separate ways for chat screens to receive strings. ChatMesageListener relays them through a
 * broadcast on one action. SendMessage puts the text in the "msg" extra, each registered receiver
 * hands it to its callback, and a static count of registrations backs IsChating. ChatService,
 * ChatBinder and ChatServiceConnection form a bound service. A connection adds its callback to the
 * binder's funcList and calls Begin, which starts NoticeNetwork delivery into ChatHandler, and
 * ChatHandler passes each string to every callback. UnBindService removes the callback, calls End,
 * which stops NoticeNetwork only when funcList is empty, and then unbinds.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using ZZBaseDll.core;
using ZZBaseDll.data;
using ZZBaseDll.dal;
using Android.Util;

namespace alsavex
{
    public class ChatMesageListener
    {
        private static string ChatMessageAction = "zz.alsavex.chatmessage";
        private static IntentFilter chatMessageIntentFilter = null;
        /// <summary>
        /// The filter passed to every Register call; it matches only ChatMessageAction.
        /// </summary>
        private static IntentFilter ChatMessageIntentFilter = new IntentFilter(ChatMessageAction);

        /// <summary>
        /// One Intent is reused for every send. Each SendMessage overwrites its "msg" extra before
        /// broadcasting.
        /// </summary>
        private static Intent sendIntent = new Intent(ChatMessageAction);

        /// <summary>
        /// True while any listener instance anywhere is registered. The count is static, so every
        /// Register must be paired with one Unregister or the value stays wrong.
        /// </summary>
        public static bool IsChating { get { return ChatingCount > 0; } }

        public Context context;

        public ChatMesageListener()
        {

        }
        /// <summary>
        /// Register and Unregister use this context. The parameterless constructor leaves it null
        /// until the public field is set.
        /// </summary>
        public ChatMesageListener(Context context)
        {
            this.context = context;
        }

        private ChatMessageReceiver receiver;

        static int ChatingCount;

        /// <summary>
        /// Each call creates a new receiver and replaces the stored one. A second Register on the
        /// same instance therefore leaves Unregister able to remove only the latest.
        /// </summary>
        public void Register(Func<string, int> func)
        {
            ChatingCount++;
            receiver = new ChatMessageReceiver(func);
            context.RegisterReceiver(receiver, ChatMessageIntentFilter);
        }

        public void Unregister()
        {
            ChatingCount--;
            context.UnregisterReceiver(receiver);
        }

        public static void SendMessage(Context context, string msg)
        {
            sendIntent.PutExtra("msg", msg);
            context.SendBroadcast(sendIntent);
        }

        [BroadcastReceiverAttribute()]
        protected class ChatMessageReceiver : BroadcastReceiver
        {
            Func<string, int> handler;

            /// <summary>
            /// A receiver built this way has no handler, and OnReceive then does nothing.
            /// </summary>
            public ChatMessageReceiver()
            {
            }

            public ChatMessageReceiver(Func<string, int> func)
            {
                handler = func;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // Ignores broadcasts for any other action.
                if (intent.Action == ChatMessageAction)
                {
                    var msg = intent.GetStringExtra("msg");
                    if (handler != null)
                    {
                        // The callback's int result is discarded.
                        handler(msg);
                    }
                }
            }
        }
    }

    [Service]
    public class ChatService : Android.App.Service
    {
        public ChatBinder binder;

        /// <summary>
        /// One binder per service instance, returned from every OnBind, so all bound screens share
        /// the same funcList.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            //做一些初始化操作吧...
            binder = new ChatBinder();
        }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            return binder;
        }
    }

    public class ChatBinder : Android.OS.Binder
    {
        int i;

        /// <summary>
        /// Runs on each service connection, passing ChatHandler as the receiver of notices.
        /// </summary>
        public void Begin()
        {
            i++;
            Log.Debug("Chat", "Begin");

            // 先重启推送，再接受消息
            NoticeNetwork.BeginReceNotify(ChatHandler);
        }

        public void End()
        {
            Log.Debug("Chat", "End");
            // Delivery stops only when no callback remains. UnBindService removes its callback
            // before calling End, so the last screen to unbind stops it.
            if (funcList.Count <= 0)
            {
                NoticeNetwork.EndRece();
            }
        }

        /// <summary>
        /// Passes the string to every registered callback in list order, ignores their results and
        /// always reports true.
        /// </summary>
        private bool ChatHandler(string str)
        {
            Log.Debug("Chat", str);
            foreach (var item in funcList)
                item(str);
            return true;
        }

        public List<Func<string, bool>> funcList = new List<Func<string, bool>>();
    }

    public class ChatServiceConnection : Java.Lang.Object, IServiceConnection
    {
        Activity activity;
        ChatBinder binder;

        private bool isUnBind = false;

        private Func<string, bool> func;

        public void OnServiceConnected(ComponentName name, Android.OS.IBinder service)
        {
            Log.Debug("Chat", "OnServiceConnected");
            // The cast relies on the service running in the same process, so the IBinder received
            // is the ChatBinder returned by OnBind.
            binder = (ChatBinder)service;

            // With no callback, nothing is added to funcList, but delivery still starts.
            if (func != null)
            {
                binder.funcList.Add(func);
            }
            binder.Begin();
        }

        public ChatBinder Binder { get { return binder; } }

        public void OnServiceDisconnected(ComponentName name)
        {
            binder.End();
            Log.Debug("Chat", "system OnServiceDisconnected");
        }

        /// <summary>
        /// Bind.AutoCreate starts the service if needed. Resetting isUnBind lets UnBindService act
        /// again after a rebind.
        /// </summary>
        public void BindService(Activity aty, Func<string, bool> f = null)
        {
            activity = aty;
            func = f;
            activity.BindService(new Intent(activity, typeof(ChatService)), this, Bind.AutoCreate);
            isUnBind = false;
        }

        public void UnBindService()
        {
            // Repeat calls do nothing. binder is null if the service never connected, and then
            // only the unbind runs.
            if (!isUnBind)
            {
                if (func != null && binder != null)
                {
                    binder.funcList.Remove(func);
                }
                isUnBind = true;
                if (binder != null)
                    Binder.End();
                activity.UnbindService(this);
            }
        }
    }
}
