/*
 * Shows order lines, one layout_order_item row per OrderReport, and reuses rows through a
 * ViewHolder stored as a tag on each recycled view. setData swaps the whole list on the UI thread
 * and triggers a redraw. GetView fills product, price, quantity, order code, payment and rebate
 * fields from that row's order. The title and operation areas are hidden on every row. The adapter
 * registers itself as the click listener, so tapping a row's product area reaches OnClick, which
 * opens the product detail for that order's spid.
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

using alsavex.common;
using System.Web.Services;
namespace alsavex.bll
{
    public class OrderInfoAdapter : BaseAdapter, Android.Views.View.IOnClickListener
    {
        Activity activity;
        /// <summary>
        /// Public so callers can read it; setData replaces the reference rather than copying items.
        /// </summary>
        public List<OrderReport> lists;
        /// <summary>
        /// One shared field, rebound on every GetView call to the holder of the row being filled,
        /// not one per position.
        /// </summary>
        ViewHolder holder;
        public class ViewHolder : Java.Lang.Object
        {
            public Android.Views.View layout_root;
            //layout_item
            public ImageView mProduct_image;
            public TextView mProduct_name;
            public TextView mProduct_price;
            public TextView mProduct_num;
            public TextView mProduct_money;
            public TextView tv_sczc;
            public Bitmap bmp;

            //title
            public TextView mOrder_code;
            public TextView mOrder_createtime;
            //info
            public TextView tv_orderinfo;
            //oper
            public TextView tv_paytype;
            public TextView tv_paymoney;
            public TextView mOrder_remark;


            public Android.Views.View layout_oper;
            public Android.Views.View layout_title;
            public Android.Views.View product_info;



            public Button btn_ok;
            public Button btn_cancel;
            public Button btn_pay;
            public Button btn_comment;
            public Button btn_payhelp;
            public Button btn_payed;

            public TextView tv_activity_flag;
        };
        public OrderInfoAdapter(Activity aty)
            : base()
        {
            activity = aty;
            lists = new List<OrderReport>();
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
            // Wraps the order so it can be returned as a Java.Lang.Object; a new wrapper is made
            // on every call.
            return new alsavex.common.JavaObjectWrapper<OrderReport>()
            {
                Obj = lists[position]
            };
        }

        public override long GetItemId(int position)
        {
            // The id is just the position, so ids shift whenever the list changes.
            return position;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {

            if (convertView == null)
            {// 如果缓存convertView为空，则需要创建View
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.layout_order_item, null, false);
                holder = new ViewHolder();

                holder.layout_root = convertView.FindViewById(Resource.Id.root);
                holder.layout_title = convertView.FindViewById(Resource.Id.layout_title);
                holder.product_info = convertView.FindViewById(Resource.Id.product_info);
                holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.iv_image);
                holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.tv_name);
                holder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.tv_price);
                holder.mProduct_num = convertView.FindViewById<TextView>(Resource.Id.tv_num);
                holder.mProduct_money = convertView.FindViewById<TextView>(Resource.Id.tv_totalmoney);
                holder.mOrder_code = convertView.FindViewById<TextView>(Resource.Id.header_tv_2);
                holder.mOrder_createtime = convertView.FindViewById<TextView>(Resource.Id.header_tv_3);
                holder.tv_sczc = convertView.FindViewById<TextView>(Resource.Id.tv_sczc);
                holder.tv_orderinfo = convertView.FindViewById<TextView>(Resource.Id.tv_header_info);
                holder.tv_paytype = convertView.FindViewById<TextView>(Resource.Id.tv_paytype);
                holder.tv_paymoney = convertView.FindViewById<TextView>(Resource.Id.tv_paymoney);
                holder.layout_oper = convertView.FindViewById(Resource.Id.layout_oper);
                holder.mOrder_remark = convertView.FindViewById<TextView>(Resource.Id.tv_header_note);

                holder.btn_pay = convertView.FindViewById<Button>(Resource.Id.btn_pay);

                holder.btn_ok = convertView.FindViewById<Button>(Resource.Id.btn_2);
                holder.btn_cancel = convertView.FindViewById<Button>(Resource.Id.btn_comment);
                holder.btn_comment = convertView.FindViewById<Button>(Resource.Id.btn_cancel);
                holder.btn_payhelp = convertView.FindViewById<Button>(Resource.Id.btn_payhelp);
                holder.btn_payed = convertView.FindViewById<Button>(Resource.Id.btn_ok);
                holder.tv_activity_flag = convertView.FindViewById<TextView>(Resource.Id.tv_price_flag);
                // The tag is keyed by the layout resource id and the else branch reads it back
                // with the same key; if the keys differ the holder comes back null and the row is
                // left unfilled.
                convertView.SetTag(Resource.Layout.layout_order_item, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.layout_order_item);
            }

            if (holder != null)
            {
                // A position past the end leaves the row showing whatever its recycled view showed
                // before.
                if (lists.Count > position)
                {
                    OrderReport order_ = lists[position];

                    // Tag records the url this row now expects before BmpCache.Get's result is set
                    // as the bitmap.
                    holder.mProduct_image.SetImageBitmap(null);//解决图片重用
                    holder.mProduct_image.Tag = order_.url;
                    holder.mProduct_image.SetImageBitmap(BmpCache.Get(order_.url, 2));

                    holder.mProduct_name.Text = order_.spmc;
                    holder.mProduct_price.Text = "￥" + Utilitys.FormatMoney(order_.jg);
                    holder.mProduct_num.Text = "x " + order_.sl;
                    holder.mOrder_code.Text = order_.ordercode;
                    holder.mOrder_createtime.Text = order_.createtime;
                    // An itemtype of "0" marks a plain item: the price shows and the activity flag
                    // is hidden. Any other value shows the flag and hides the price with
                    // Invisible, which keeps its space.
                    holder.tv_activity_flag.Visibility = (order_.itemtype=="0")?ViewStates.Gone:ViewStates.Visible;
                    holder.mProduct_price.Visibility = (order_.itemtype == "0") ? ViewStates.Visible : ViewStates.Invisible;

                    holder.tv_paytype.Text = order_.paytype_name;
                    holder.tv_paymoney.Text = "￥" + Utilitys.FormatMoney(order_.paymoney);


                    // Rebate label: itemtype "1" hides it. Otherwise sczc "0" shows a "none" text
                    // in one color, and "1" and "2" both show a "yes" text in another. Any other
                    // sczc leaves the label as the recycled view left it.
                    if (order_.itemtype == "1")
                    {
                        holder.tv_sczc.Visibility = ViewStates.Gone;
                    }
                    else if (order_.sczc == "0")
                    {
                        holder.tv_sczc.Visibility = ViewStates.Visible;
                        holder.tv_sczc.Text = "积分返利 无";
                        holder.tv_sczc.SetTextColor(activity.Resources.GetColor(2131296283));
                    }
                    else if (order_.sczc == "1")
                    {
                        holder.tv_sczc.Visibility = ViewStates.Visible;
                        holder.tv_sczc.Text = "积分返利 有";
                        holder.tv_sczc.SetTextColor(activity.Resources.GetColor(2131296293));
                    }
                    else if (order_.sczc == "2")
                    {
                        holder.tv_sczc.Visibility = ViewStates.Visible;
                        holder.tv_sczc.Text = "积分返利 有";
                        holder.tv_sczc.SetTextColor(activity.Resources.GetColor(2131296293));
                    }

                    // Title and operation sections are hidden on every row, whatever the order's
                    // state.
                    holder.layout_title.Visibility = ViewStates.Gone;

                    holder.layout_oper.Visibility = ViewStates.Gone;
                    // The product id is tagged under the product_info id so OnClick can read it
                    // back; the same listener instance serves every row.
                    holder.product_info.SetTag(Resource.Id.product_info, order_.spid);
                    holder.product_info.SetOnClickListener(this);
                }
            }
            return convertView;
        }




        public void setData(List<OrderReport> list_)
        {
            // Assigning and notifying together on the UI thread keeps Count and GetView in step
            // with what the list view is told. The caller's list is kept, not copied, so later
            // changes to it show on the next redraw.
            activity.RunOnUiThread(() => { lists = list_;   NotifyDataSetChanged(); });
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.product_info://查看商品
                    {
                        // ToString on the tag gives back the spid set in GetView; a view with this
                        // id but no tag would make ToString throw.
                        String tag = v.GetTag(Resource.Id.product_info).ToString();
                        Common.ShowProductDetail(activity, tag);
                    }
                    break;
                default:
                    break;
            }
        }

    }
}
