/*
 * Base for list adapters backed by a public List<T>. Count and item ids follow the list position,
 * and subclasses supply the row views.
 */
using System;

using System.Collections.Generic;

using Android.App;
using Android.Content;

using Android.Widget;
using alsavex.model;

namespace alsavex.bll
{
    public abstract class myBaseAdapter<T> : BaseAdapter
    {
        public Activity activity;

        public List<T> lists = null;
        public myBaseAdapter(Activity aty)
        {
            activity = aty;
            lists=new List<T>();
        }
        public void Clear()
        {
            // The clear is posted to the UI thread, so the list still holds its items right after
            // Clear returns. No change notification is sent.
            activity.RunOnUiThread(() =>
            {
                this.lists.Clear();
            });
        }

        public override int Count
        {
            get { return lists.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
       {
            // Items are wrapped in JavaObjectWrapper because GetItem must return a
            // Java.Lang.Object.
            var jObj = new common.JavaObjectWrapper<T>() { Obj = lists[position] };
            return jObj;
        }

        public override long GetItemId(int position)
        {
            return position;
        }


    }
}
