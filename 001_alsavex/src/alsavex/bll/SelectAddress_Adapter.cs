/*
 * Shows a list of region names and, when a row is tapped, passes that region's ID to SelectFunc.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace alsavex.bll
{
    /// <summary>
    /// 地区选择列表：level 为当前显示的级别(1省 2市 3区)，点击一行把它的ID交给 SelectFunc
    /// </summary>
    public class SelectAddress_Adapter : myBaseAdapter<Dlqyb>
    {
        public Func<int, int> SelectFunc;
        public int level = 1;

        public SelectAddress_Adapter(Activity aty) : base(aty)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.window_select_address_item, null, false);
                convertView.Click += (s, e) =>
                {
                    // The ID is read from the row's tag, which is set on each bind, and parsed as
                    // an int, so its text must be numeric; with no SelectFunc the tap does
                    // nothing.
                    if (SelectFunc != null)
                        SelectFunc(int.Parse(((View)s).GetTag(Resource.Id.tv_name).ToString()));
                };
            }
            Dlqyb item = lists[position];
            convertView.SetTag(Resource.Id.tv_name, item.ID);
            convertView.FindViewById<TextView>(Resource.Id.tv_name).Text = item.MC;
            return convertView;
        }
    }
}
