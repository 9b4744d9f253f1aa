/*
 * Fills a list of price quotes, one layout_scanprice_item row per Scan_Price, showing a source
 * logo, source name and formatted price. GetView reuses recycled rows through a ViewHolder stored
 * as a keyed tag. It asks getLogo for a drawable that matches the start of the source name and
 * falls back to a placeholder logo when none matches. Clear empties the list without notifying, so
 * the caller must call NotifyDataSetChanged afterwards.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using alsavex.base_;
using alsavex.com.alsavex.eshop;
using Android.OS;
using Android.Webkit;
using alsavex.widget;
using Android.Views;
using Android.Graphics;
using Android;
using alsavex.dal;
using Newtonsoft.Json;
using alsavex.model;

namespace alsavex.bll
{
    public class ScanPrice_DataAdapter : BaseAdapter
    {
        Activity activity;
        public List<Scan_Price> lists;
        /// <summary>
        /// Shared across calls; each GetView rebinds it to the holder of the row being filled.
        /// </summary>
        ViewHolder holder;
        public class ViewHolder : Java.Lang.Object
        {
            public Android.Views.View layout_item;
            public ImageView iv_image;
            public TextView tv_name;
            public TextView tv_price;
        };
        public ScanPrice_DataAdapter(Activity aty)
            : base()
        {
            activity = aty;
            lists = new List<Scan_Price>();
        }
        /// <summary>
        /// Does not notify the list view; callers refresh it themselves before the next layout pass
        /// reads Count.
        /// </summary>
        public void Clear() {
            lists.Clear();
        }
        public override int Count
        {
            get
            {
                return lists.Count;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the stored item directly, with no wrapper.
            return lists[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {

            if (convertView == null)
            {// 如果缓存convertView为空，则需要创建View
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.layout_scanprice_item, null, false);
                holder = new ViewHolder();
                holder.iv_image = convertView.FindViewById<ImageView>(Resource.Id.iv_logo);
                holder.tv_name = convertView.FindViewById<TextView>(Resource.Id.tv_company);
                holder.tv_price = convertView.FindViewById<TextView>(Resource.Id.tv_price);
     
                // The same layout id is the tag key used to read the holder back below.
                convertView.SetTag(Resource.Layout.layout_scanprice_item, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.layout_scanprice_item);
            }

            // Unlike the order adapter there is no bounds check here, so position must be below
            // lists.Count.
            Scan_Price order_ = lists[position];

            int _logo = getLogo(order_.LY);
            // getLogo returns 0 when no prefix matches; Android resource ids are positive, so any
            // match takes this branch.
            if (_logo > 0)
            {
                holder.iv_image.SetImageResource(_logo);
            }
            else { holder.iv_image.SetImageResource(Resource.Drawable.tmp_logo); }
           
            holder.tv_name.Text = order_.LY;
            // JG goes through the shared money formatter, the same one the order rows use.
            holder.tv_price.Text = "￥" + Utilitys.FormatMoney(order_.JG);
            return convertView;
        }

        /// <summary>
        /// Matches by prefix: IndexOf returning 0 means flag starts with that text. A name with
        /// extra text after a known prefix still maps to its logo, but one with text before it does
        /// not. Checks run top to bottom and the first hit wins. A null flag throws, and a flag
        /// that matches nothing returns 0.
        /// </summary>
        public  int getLogo(string flag)
        {
            int _logo = 0;
            if (flag.IndexOf("京东") == 0)
            {
                _logo = Resource.Drawable.sp_jd;
            }
            else if (flag.IndexOf("家乐福") == 0)
            {
                _logo = Resource.Drawable.sp_jlf;
            }
            else if (flag.IndexOf("欧尚") == 0)
            {
                _logo = Resource.Drawable.sp_os;
            }
            else if (flag.IndexOf("沃尔玛") == 0)
            {
                _logo = Resource.Drawable.sp_wem;
            }
            else if (flag.IndexOf("人人乐") == 0)
            {
                _logo = Resource.Drawable.sp_rrl;
            }
            else if (flag.IndexOf("苏宁") == 0)
            {
                _logo = Resource.Drawable.sp_sn;
            }
            else if (flag.IndexOf("淘宝") == 0)
            {
                _logo = Resource.Drawable.sp_tb;
            }
            else if (flag.IndexOf("天猫") == 0)
            {
                _logo = Resource.Drawable.sp_tb_tm;
            }
            else if (flag.IndexOf("国美") == 0)
            {
                _logo = Resource.Drawable.sp_gm;
            }
            else if (flag.IndexOf("1919") == 0)
            {
                _logo = Resource.Drawable.sp_1919;
            }
            else if (flag.IndexOf("1号店") == 0)
            {
                _logo = Resource.Drawable.sp_1hd;
            }
            else if (flag.IndexOf("飞牛网") == 0)
            {
                _logo = Resource.Drawable.sp_fnw;
            }
            else if (flag.IndexOf("购酒网") == 0)
            {
                _logo = Resource.Drawable.sp_gjw;
            }
            else if (flag.IndexOf("酒仙网") == 0)
            {
                _logo = Resource.Drawable.sp_jxw;
            }
            else if (flag.IndexOf("麦德龙") == 0)
            {
                _logo = Resource.Drawable.sp_mdl;
            }
            else if (flag.IndexOf("也买酒") == 0)
            {
                _logo = Resource.Drawable.sp_ymj;
            }
            else if (flag.IndexOf("伊藤洋华堂") == 0)
            {
                _logo = Resource.Drawable.sp_ytyht;
            }
            else if (flag.IndexOf("中酒网") == 0)
            {
                _logo = Resource.Drawable.sp_zjw;
            }
            else if (flag.IndexOf("永辉") == 0)
            {
                _logo = Resource.Drawable.sp_yh;
            }
            else if (flag.IndexOf("参考价") == 0)
            {
                _logo = Resource.Drawable.sp_ckj;
            }
           
            return _logo;
        }
    }
}
