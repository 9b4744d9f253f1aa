/*
 * Feeds a list of Ask records into an Android list view and opens a detail screen when a row is
 * tapped. Callers fill the public lists field directly and can empty it with Clear. GetView binds
 * each row through a cached ViewHolder and stores the row's position on the row layout. OnClick
 * reads that position back to pick the record whose fields are copied into the intent extras.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace alsavex.bll
{
    public class Ask_Adapter : BaseAdapter, Android.Views.View.IOnClickListener
    {
        private Activity activity;
        public List<alsavex.model.Ask> lists; //获取数据后存放产品信息的容器
        /// <summary>
        /// Holds the holder for whichever row GetView bound last; each call overwrites it, so it
        /// only has meaning inside GetView.
        /// </summary>
        private ViewHolder holder;
        public class ViewHolder : Java.Lang.Object
        {
            public View layout_item;
            public TextView tv_time;
            public TextView tv_ask;
        }
        public Ask_Adapter(Activity aty)
            : base()
        {
            activity = aty;
            lists = new List<alsavex.model.Ask>();
        }

        public void Clear()
        {
            lists.Clear();
        }
        public override int Count
        {
            get { return lists.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return lists[position];
        }

        /// <summary>
        /// The position doubles as the id, so ids shift whenever the contents of lists change.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.cell_ask, null, false);
                holder = new ViewHolder();
                holder.layout_item = convertView.FindViewById<View>(Resource.Id.layout_item);
                holder.tv_time = convertView.FindViewById<TextView>(Resource.Id.tv_time);
                holder.tv_ask = convertView.FindViewById<TextView>(Resource.Id.tv_ask);
                // The holder is stored with the layout resource id as the key, and the else branch
                // reads it back with the same key, so the two must stay in step.
                convertView.SetTag(Resource.Layout.cell_ask, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.cell_ask);
            }

            alsavex.model.Ask model = lists[position];
            holder.tv_time.Text = model.ASKTIME;
            holder.tv_ask.Text = model.ToString();
            // A row is bold only when REPLYED is "1" and REPLAYREADED is "0"; any other pair,
            // including null values, gives normal text.
            holder.tv_ask.Paint.FakeBoldText = (model.REPLYED == "1" && model.REPLAYREADED == "0") ? true : false;



            holder.layout_item.SetOnClickListener(this);
            // The position is kept as a tag keyed by Resource.Id.layout_item, and OnClick looks it
            // up with v.Id, which equals that key for this view.
            holder.layout_item.SetTag(Resource.Id.layout_item, position);
            return convertView;
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.layout_item)
            {
                // The tag holds a boxed int, so it is turned into text and parsed back before it
                // indexes lists.
                alsavex.model.Ask model = lists[int.Parse(v.GetTag(v.Id).ToString())];
                //to 详情页
                Intent intent = new Intent(activity, typeof(AskViewActivity));
                intent.PutExtra("ID", model.ID);
                intent.PutExtra("ASK_TIME", model.ASKTIME);
                intent.PutExtra("ASK_ASKITEM1", model.ASKITEM1);
                intent.PutExtra("ASK_ASKITEM2", model.ASKITEM2);
                intent.PutExtra("ASK_ASKITEM3", model.ASKITEM3);
                intent.PutExtra("ASK_ASKITEM4", model.ASKITEM4);
                intent.PutExtra("ASK_ASKITEM5", model.ASKITEM5);
                intent.PutExtra("REPLY_CONTENT", model.REPLYCONTENT);
                intent.PutExtra("REPLY_REPLYED", model.REPLYED);
                intent.PutExtra("REPLY_READED", model.REPLAYREADED);
                activity.StartActivity(intent);
            }
        }
    }
}
