/*
 * Renders the public lists field into product_item cells through a plain BaseAdapter. Callers fill
 * lists directly, and can set CustomViewFunc to adjust each cell. GetView shows MCJX as the name,
 * falling back to SPMC when MCJX is blank. It also shows PRICE1 and a rebate label chosen by SCZC.
 * OnClick either opens ProductDetailsActivity for a tap on the info area, or adds the product to
 * the cart through NetworkManager.BuyOrAddShoppingCart from the cart icon and then updates the
 * cart count through TipNum.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using alsavex.common;

namespace alsavex.bll
{
    public class ProductLists_Adapter : BaseAdapter, View.IOnClickListener
    {
        private Activity activity;
        public List<ProductInfo> lists;
        /// <summary>
        /// Inside this class, this nested type hides the namespace-level ViewHolder. It adds the
        /// sczc label, the cart icon and two more views.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public LinearLayout mProduct_info;
            public LinearLayout mLinearlayout_ljgm;
            public LinearLayout mLinearlayout_jrgwc;
            public ImageView mProduct_image;
            public TextView mProduct_name;
            public TextView mProduct_price;
            public TextView mProduct_price_cx;
            public TextView mProduct_sczc;
            public ImageView iv_shopping;
            public Bitmap bmp;
            public View layout_1;
            public View product_info;
        }

        public ProductLists_Adapter(Activity aty)
        {
            activity = aty;
            lists = new List<ProductInfo>();
        }

        /// <summary>
        /// The clear is posted to the UI thread, so lists empties later and Count may still return
        /// the old size right after Clear returns. No change notification is sent.
        /// </summary>
        public void Clear()
        {
            activity.RunOnUiThread(() =>
            {
                lists.Clear();
            });
        }

        public override int Count
        {
            get { return lists.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return lists[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Called on every cell before the measure check, so it also runs during measure passes.
        /// Any change it makes to the name, prices, image, sczc label or the visibility of those
        /// fields is overwritten by the binding that follows.
        /// </summary>
        public System.Action<ViewHolder, ProductInfo> CustomViewFunc;

        /// <summary>
        /// Shared across GetView calls and reassigned each time; it holds the holder of the cell
        /// bound most recently.
        /// </summary>
        ViewHolder holder;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.product_item, null, false);
                holder = new ViewHolder();
                holder.mProduct_info = convertView.FindViewById<LinearLayout>(Resource.Id.product_info);
                holder.mLinearlayout_ljgm = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_ljgm);
                holder.mLinearlayout_jrgwc = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_jrgwc);
                holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.product_image);
                holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.product_name);
                holder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.product_price);
                holder.mProduct_price_cx = convertView.FindViewById<TextView>(Resource.Id.product_price_cx);
                holder.mProduct_sczc = convertView.FindViewById<TextView>(Resource.Id.product_sczc);
                holder.iv_shopping = convertView.FindViewById<ImageView>(Resource.Id.iv_shopping);
                holder.layout_1 = convertView.FindViewById<View>(Resource.Id.layout_1);
                holder.product_info = convertView.FindViewById<View>(Resource.Id.product_info);
                convertView.SetTag(Resource.Layout.product_item, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.product_item);
            }

            // The item is read before any check, so a position past the end of lists throws.
            ProductInfo info = lists[position];

            if (CustomViewFunc != null)
            {
                CustomViewFunc(holder, info);
            }
            if (parent is myGridView && ((myGridView)parent).IsOnMeasure)
            {
                return convertView;
            }

            holder.mProduct_image.SetImageBitmap(null);
            BmpCache.SetBmp(info.URL, holder.mProduct_image, 2);
            holder.mProduct_name.Text = string.IsNullOrWhiteSpace(info.MCJX) ? info.SPMC : info.MCJX;
            holder.mProduct_price_cx.Text = info.PRICE1;
            holder.mProduct_price.Text = info.PRICE4;
            holder.mProduct_info.SetOnClickListener(this);
            holder.mProduct_info.SetTag(Resource.Id.product_info, position);
            holder.iv_shopping.SetOnClickListener(this);
            holder.iv_shopping.SetTag(Resource.Id.iv_shopping, position);
            // mProduct_price is always hidden and the sczc label is always shown. SCZC "1" and "2"
            // give the same text and background. Any other value sets neither, so a recycled cell
            // keeps the label it showed last.
            holder.mProduct_sczc.Visibility = ViewStates.Visible;
            holder.mProduct_price.Visibility = ViewStates.Gone;
            if (info.SCZC == "0")
            {
                holder.mProduct_sczc.Text = "积分返利 无";
                holder.mProduct_sczc.SetBackgroundResource(Resource.Drawable.Alsavex_26);
            }
            else if (info.SCZC == "1")
            {
                holder.mProduct_sczc.Text = "积分返利 有";
                holder.mProduct_sczc.SetBackgroundResource(Resource.Drawable.Alsavex_25);
            }
            else if (info.SCZC == "2")
            {
                holder.mProduct_sczc.Text = "积分返利 有";
                holder.mProduct_sczc.SetBackgroundResource(Resource.Drawable.Alsavex_25);
            }
            return convertView;
        }

        /// <summary>
        /// Each branch reads the position back from the tag keyed by the tapped view's own id.
        /// </summary>
        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.product_info:
                    {
                        LinearLayout ll = v as LinearLayout;
                        if (ll != null)
                        {
                            int pos = Convert.ToInt32(ll.GetTag(ll.Id));
                            if (ll.Id == Resource.Id.product_info || ll.Id == Resource.Id.linearlayout_ljgm)
                            {
                                ProductInfo info = lists[pos];
                                Intent intent = new Intent(activity, typeof(ProductDetailsActivity));
                                intent.PutExtra("ID", info.ID);
                                intent.PutExtra("SPBH", info.SPBH);
                                intent.PutExtra("SPMC", info.SPMC);
                                intent.PutExtra("MCJX", info.MCJX);
                                intent.PutExtra("SPBZ", info.SPBZ);
                                intent.PutExtra("SCJ", info.SCJ);
                                intent.PutExtra("CXJ", info.CXJ);
                                intent.PutExtra("PRICE", info.PRICE);
                                intent.PutExtra("PRICE1", info.PRICE1);
                                intent.PutExtra("PRICE2", info.PRICE2);
                                intent.PutExtra("PRICE3", info.PRICE3);
                                intent.PutExtra("PRICE4", info.PRICE4);
                                intent.PutExtra("JZL", info.JZL);
                                intent.PutExtra("CD", info.CD);
                                intent.PutExtra("JC", info.JC);
                                intent.PutExtra("SL", info.SL);
                                intent.PutExtra("JXRY", info.JXRY);
                                intent.PutExtra("JJD", info.JJD);
                                intent.PutExtra("LZGY", info.LZGY);
                                intent.PutExtra("CCTJ", info.CCTJ);
                                intent.PutExtra("YL", info.YL);
                                intent.PutExtra("XX", info.XX);
                                intent.PutExtra("GG", info.GG);
                                intent.PutExtra("RL", info.RL);
                                intent.PutExtra("CXSPLBBID", info.CXSPLBBID);
                                intent.PutExtra("CPSM", info.CPSM);
                                intent.PutExtra("SPLBBID", info.SPLBBID);
                                intent.PutExtra("DW", info.DW);
                                intent.PutExtra("LPBID", info.LPBID);
                                intent.PutExtra("JF", info.JF);
                                intent.PutExtra("JFSM", info.JFSM);
                                intent.PutExtra("URL", info.URL);
                                intent.PutExtra("YWSTD", info.YWSTD);
                                intent.PutExtra("YWWH", info.YWWH);
                                intent.PutExtra("SCZC", info.SCZC);
                                activity.StartActivity(intent);
                            }
                        }
                        break;
                    }

                // The cart request runs inside LoadingDialogRun. A return code of 0 counts as
                // success, shows a toast and refreshes the cart count. Any other code only shows a
                // failure toast.
                case Resource.Id.iv_shopping:
                    {
                        ImageView iv = v as ImageView;
                        int pos = Convert.ToInt32(iv.GetTag(iv.Id));

                        ProductInfo info = lists[pos];
                        new LoadingDialogRun(activity)
                            .Show("提示", "请稍后...")
                            .Run(() =>
                            {
                                int ret = 0;
                                ret = NetworkManager.BuyOrAddShoppingCart(info.ID, "0");
                                if (ret == 0)
                                {
                                    myToast.Show(activity, "加入购物车成功！", ToastLength.Long);
                                    TipNum.Update_ShopingCarCount(activity);
                                }
                                else
                                {
                                    myToast.Show(activity, "加入购物车失败，请检查网络", ToastLength.Long);
                                }
                            });
                        break;
                    }

            }

        }

    }
}
