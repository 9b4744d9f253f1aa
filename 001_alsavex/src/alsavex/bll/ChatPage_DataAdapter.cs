using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using alsavex.model;
using Android.Support.V4.View;
using Android.Graphics.Drawables;
using Android.Text;
using System.Text.RegularExpressions;
using Android.Views.Animations;
using System.Timers;
using Android.Graphics;
using Android.Text.Style;
using Android.Util;

namespace alsavex.bll
{
    /// <summary>
    /// Adapter for the conversation list: one row per conversation, with a badge while the latest
    /// incoming message is unread.
    /// </summary>
    public class ChatPage_DataAdapter : myBaseAdapter<kf_message>
    {
        public Func<int> clickCompleteFunc = null;
        private ViewHolder holder = null;

        public ChatPage_DataAdapter(Activity aty) : base(aty)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.item_page_chat, null, false);
                holder = new ViewHolder();
              
                holder.layout_root = convertView.FindViewById<View>(Resource.Id.layout_root);
                holder.layout_ico = convertView.FindViewById<View>(Resource.Id.layout_ico);
                holder.v_newflag = convertView.FindViewById<View>(Resource.Id.v_newflag);
                holder.bv_newflag = new BadgeView(activity, holder.v_newflag);
                holder.iv_ico = convertView.FindViewById<ImageView>(Resource.Id.iv_ico);
                holder.tv_user = convertView.FindViewById<TextView>(Resource.Id.tv_user);
                holder.tv_content = convertView.FindViewById<TextView>(Resource.Id.tv_content);
                holder.tv_time = convertView.FindViewById<TextView>(Resource.Id.tv_time);

                // The holder is stored under the layout id as key, and the else branch must read
                // it back under that same key.
                convertView.SetTag(Resource.Layout.item_page_chat, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.item_page_chat);

            }
          
            kf_message m = lists[position];
            holder.tv_user.Text = m.KFM;
            // MTYPE "0" is text, "1" an image and "2" a voice clip. Any other value leaves
            // tv_content with whatever a recycled row last showed.
            if (m.MTYPE == "0")
            {
                holder.tv_content.TextFormatted = GetTextFormatted(m.XXNR);
            }
            else if (m.MTYPE == "1")
            {
                holder.tv_content.Text = "[图片]";
            }
            else if (m.MTYPE == "2")
            {
                holder.tv_content.Text = "[语音]";
            }
            // The row keeps its own position as a tag, so a single shared click handler can tell
            // which conversation was tapped.
            holder.layout_root.SetTag(Resource.Id.layout_root, position);
            // Removing the handler before adding it keeps a recycled row from firing once per past
            // bind.
            holder.layout_root.Click -= layout_root_Click;
            holder.layout_root.Click += layout_root_Click;
            // The badge shows only when the message is unread (YDZT "0") and FSFX is "1".
            if (m.YDZT == "0" && m.FSFX=="1")
            {
                holder.bv_newflag.show();
            }
            else
            {
                holder.bv_newflag.hide();
            }
            holder.tv_time.Text = m.XXSJ;
            return convertView;
        }
        private void layout_root_Click(object sender, EventArgs e)
        {
            var arg = ((View)sender).GetTag(Resource.Id.layout_root);
            if (arg != null)
            {
                // Convert.ToInt16 overflows past 32767 rows.
                var position = Convert.ToInt16(arg.ToString());
                var intent = new Intent(activity, typeof(ChatActivity));
                intent.PutExtra("kfzh", lists[position].KFZH);
                intent.PutExtra("kfm", lists[position].KFM);
                intent.PutExtra("jxsid", lists[position].JXSID);
                // The message is marked read before the list refreshes, so the badge is gone when
                // the user comes back.
                lists[position].YDZT = "1";
                activity.StartActivity(intent);
                NotifyDataSetChanged();
                if (clickCompleteFunc != null)
                {
                    // The callback runs on a pool thread after a 3 s delay, not on the UI thread.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(3000);
                        clickCompleteFunc();
                    });

                }
            }
        }
        /// <summary>
        /// Swaps every "#...#" token that names a known face for its drawable, drawn at 37x37. The
        /// text itself is left as it is, so copying still gives the token.
        /// </summary>
        public SpannableString GetTextFormatted(string msg)
        {
            var Builder = new SpannableString(msg);
            // [^#]+ stops at the next '#', so "#a##b#" gives two tokens, and a lone '#' matches
            // nothing.
            Regex newRegex = new Regex("#([^#]+)#");
            foreach (Match match in newRegex.Matches(msg))
            {
                var item = ChatFace.GetItemForTxt(match.Value);
                if (item != null)
                {
                    var resources = activity.Resources;
                    int resourceId = resources.GetIdentifier(item.imgName, "drawable", activity.PackageName);
                    // GetIdentifier returns 0 when no drawable has that name. Such a token stays
                    // plain text.
                    if (resourceId > 0)
                    {
                        Drawable drawable = resources.GetDrawable(resourceId);
                        drawable.SetBounds(0, 0, 37, 37);
                        VerticalImageSpan imageSpan = new VerticalImageSpan(drawable);
                        Builder.SetSpan(imageSpan, match.Index, match.Index + match.Length, SpanTypes.ExclusiveExclusive);
                    }
                }
            }
            return Builder;

        }

        public  class ViewHolder : Java.Lang.Object
        {
            public View layout_root;
            public View v_newflag;
            public View layout_ico;
            public BadgeView bv_newflag;
            public ImageView iv_ico;
            public TextView tv_user;
            public TextView tv_content;
            public TextView tv_time;
        }
    }
}
