/*
 * Shows the user's system messages and customer-service chats as two tabs driven by a pair of
 * check boxes. Both lists are reloaded on a pool thread on every resume, and system messages get
 * their unread flag from local storage. The results reach the two adapters on the UI thread.
 * Tapping a system message opens MyMessageItemActivity with its ID, and the unread badge is
 * recounted after each reload and after a chat row is handled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using alsavex.bll;
using alsavex.model;

namespace alsavex
{
    /// <summary>
    /// 我的消息：系统消息和客服会话两页；Intent "tag"为"chat"时打开客服会话页
    /// </summary>
    [Activity(Label = "MyMessageActivity", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyMessageActivity : BaseActivity
    {
        CheckBox chk_message, chk_chat;
        View layout_message, layout_chat;
        MessageAdapter messageAdapter;
        ChatPage_DataAdapter chatAdapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_my_message);
            setupBackView();

            chk_message = FindViewById<CheckBox>(Resource.Id.chk_message);
            chk_chat = FindViewById<CheckBox>(Resource.Id.chk_chat);
            layout_message = FindViewById<View>(Resource.Id.layout_message);
            layout_chat = FindViewById<View>(Resource.Id.layout_chat);

            messageAdapter = new MessageAdapter(this);
            FindViewById<ListView>(Resource.Id.listView_message).Adapter = messageAdapter;
            chatAdapter = new ChatPage_DataAdapter(this);
            // When the chat adapter signals that a click has finished, the unread-message badge is
            // recounted.
            chatAdapter.clickCompleteFunc = () => { TipNum.Update_UserMessageCount(this); return 0; };
            FindViewById<ListView>(Resource.Id.listView_chat).Adapter = chatAdapter;

            chk_message.Click += (s, e) => showPage(false);
            chk_chat.Click += (s, e) => showPage(true);
            // Both check boxes behave as tabs: showPage sets both Checked states itself, so
            // clicking the already selected one keeps it checked instead of toggling it off.
            showPage(Intent.GetStringExtra("tag") == "chat");
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Reloading on every resume picks up read flags and counts that changed while another
            // screen was open.
            refresh();
        }

        void showPage(bool chat)
        {
            chk_message.Checked = !chat;
            chk_chat.Checked = chat;
            layout_message.Visibility = chat ? ViewStates.Gone : ViewStates.Visible;
            layout_chat.Visibility = chat ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// 后台读两页的数据，本地记录已读的系统消息不显示未读标记
        /// </summary>
        void refresh()
        {
            Task.Run(() =>
            {
                int ercode = NetworkManager.UserMsgListAsk(NetworkManager.UserId);
                // The shared NetworkManager.UserMsgList is copied so the adapter gets its own
                // list; after a failed request it still copies whatever that list holds.
                var messages = new List<UserMsgInfo>(NetworkManager.UserMsgList);
                var read = new LocalStorage.UserMessage();
                // Read state is kept only on the device, keyed by the message ID converted to int.
                messages.ForEach(p => p.IsRead = read.IsRead(System.Convert.ToInt32(p.ID)));
                var chats = new List<kf_message>();
                // Chats are fetched only when the system-message request succeeded; otherwise the
                // chat tab is set to an empty list.
                if (ercode == 0)
                    ercode = new ChatMgr().GetNewMessageList(1, ref chats);
                if (ercode != 0)
                    myToast.Show(this, myToast.GetNetError(ercode));
                RunOnUiThread(() =>
                {
                    messageAdapter.lists = messages;
                    messageAdapter.NotifyDataSetChanged();
                    chatAdapter.lists = chats;
                    chatAdapter.NotifyDataSetChanged();
                });
                // Starts its own reload on another pool thread to refresh the badge numbers.
                TipNum.Update_UserMessageCount(this);
            });
        }

        /// <summary>
        /// 系统消息列表，点击打开消息内容
        /// </summary>
        class MessageAdapter : myBaseAdapter<UserMsgInfo>
        {
            public MessageAdapter(Activity aty) : base(aty)
            {
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                if (convertView == null)
                {
                    convertView = activity.LayoutInflater.Inflate(Resource.Layout.activity_my_message_item, null, false);
                    // The handler is attached once per inflated row, so it reads the message ID
                    // from the row's tag at click time instead of capturing a position.
                    convertView.Click += (s, e) =>
                    {
                        var intent = new Intent(activity, typeof(MyMessageItemActivity));
                        intent.PutExtra("tag", ((View)s).GetTag(Resource.Id.msg_title).ToString());
                        activity.StartActivity(intent);
                    };
                }
                UserMsgInfo msg = lists[position];
                convertView.SetTag(Resource.Id.msg_title, msg.ID);
                convertView.FindViewById<TextView>(Resource.Id.msg_title).Text = msg.BT;
                convertView.FindViewById<TextView>(Resource.Id.msg_date).Text = msg.CJSJ;
                convertView.FindViewById(Resource.Id.view_newmessageflag).Visibility = msg.IsRead ? ViewStates.Gone : ViewStates.Visible;
                return convertView;
            }
        }
    }
}
