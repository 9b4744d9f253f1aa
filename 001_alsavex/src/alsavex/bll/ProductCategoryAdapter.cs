/*
 * Backs a product grid with five separate lists, chosen by CurIndex from 0 to 4. GetItem,
 * getDataCount, getDataView and OnClick all read the list that matches CurIndex, so changing
 * CurIndex changes what the grid shows. loadMoreData shows a loading dialog and runs loadDataing
 * inside it. loadDataing pages through NetworkManager.ProductListAsk using startIndex and appends
 * the results on the UI thread. A request is made only when CurIndex is 0, and fetched rows are
 * always appended to list0. Tapping a product's info area or its linearlayout_ljgm area opens
 * ProductDetailsActivity, with the product's fields passed as extras.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using CFDL;
using Newtonsoft.Json;
using alsavex.common;

namespace alsavex.bll
{
    public class ProductCategoryAdapter : BaseLazyLoadAdapter, View.IOnClickListener
    {
        private bool isLoading;
        private int curCount;
        private bool loadFailed;
        private Activity cxt;
        /// <summary>
        /// Picks which of list0 to list4 every other member reads. Any value outside 0 to 4 makes
        /// the grid report zero items.
        /// </summary>
        private int mCurIndex=0;
        GridView mGridView;
        List<ProductInfo> list0 = new List<ProductInfo>();
        List<ProductInfo> list1 = new List<ProductInfo>();
        List<ProductInfo> list2 = new List<ProductInfo>();
        List<ProductInfo> list3 = new List<ProductInfo>();
        List<ProductInfo> list4 = new List<ProductInfo>();
        public List<ProductInfo> List0
        {
            get { return list0; }
        }
        public List<ProductInfo> List1
        {
            get { return list1; }
        }
        public List<ProductInfo> List2
        {
            get { return list2; }
        }
        public List<ProductInfo> List3
        {
            get { return list3; }
        }
        public List<ProductInfo> List4
        {
            get { return list4; }
        }

        public int CurIndex
        {
            get { return mCurIndex; }
            set { mCurIndex = value; }
        }

        /// <summary>
        /// Page number sent to ProductListAsk. It starts at 1 and goes up only after a full page
        /// comes back.
        /// </summary>
        private int startIndex = 1;
        private bool hasMore = true;
        /// <summary>
        /// InSampleSize is set to 2 in the constructor, which halves each bitmap dimension when
        /// these options are given to BitmapFactory.
        /// </summary>
        private BitmapFactory.Options options = new BitmapFactory.Options();

        public ProductCategoryAdapter(Activity context, GridView gv)
            : base(context)
        {
            this.mGridView = gv;
            this.cxt = context;
            options.InSampleSize = 2;
        }

        /// <summary>
        /// Returns null when CurIndex is outside 0 to 4. A position past the end of the selected
        /// list throws.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            switch (mCurIndex)
            {
                case 0:
                    return list0[position];
                case 1:
                    return list1[position];
                case 2:
                    return list2[position];
                case 3:
                    return list3[position];
                case 4:
                    return list4[position];
                default:
                    return null;
            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }



        /// <summary>
        /// Counts a null list as 0, and counts an unknown CurIndex as 0.
        /// </summary>
        protected override int getDataCount()
        {
            switch (mCurIndex)
            {
                case 0:
                    if (list0 == null)
                    {
                        return 0;
                    }
                    else
                        return list0.Count;
                case 1:
                    if (list1 == null)
                    {
                        return 0;
                    }
                    else
                        return list1.Count;
                case 2:
                    if (list2 == null)
                    {
                        return 0;
                    }
                    else
                        return list2.Count;
                case 3:
                    if (list3 == null)
                    {
                        return 0;
                    }
                    else
                        return list3.Count;
                case 4:
                    if (list4 == null)
                    {
                        return 0;
                    }
                    else
                        return list4.Count;
                default:
                    return 0;

            }
        }
        /// <summary>
        /// Unlike the other adapters, the holder here is a local variable. It uses the
        /// namespace-level ViewHolder class and is stored under the product_item layout id.
        /// </summary>
        protected override View getDataView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder = null;
            if (convertView == null)
            {
                convertView = cxt.LayoutInflater.Inflate(Resource.Layout.product_item, null, false);
                holder = new ViewHolder();
                holder.mProduct_info =convertView.FindViewById<LinearLayout>(Resource.Id.product_info);
                holder.mLinearlayout_ljgm = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_ljgm);
                holder.mLinearlayout_jrgwc = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_jrgwc);
                holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.product_image);
                holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.product_name);
                holder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.product_price);
                holder.mProduct_price_cx = convertView.FindViewById<TextView>(Resource.Id.product_price_cx);
                // Strike-through is set only once, at inflation. Recycled views keep it, so
                // mProduct_price is always drawn crossed out.
                holder.mProduct_price.Paint.StrikeThruText = true;
                convertView.SetTag(Resource.Layout.product_item, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.product_item);
            }


            // While a myGridView is measuring, the view is returned without binding, so measure
            // passes skip image loading and listener setup.
            if (parent is myGridView && ((myGridView)parent).IsOnMeasure)
            {
                return convertView;
            }

            if (holder != null)
            {
                if ((mCurIndex == 0 && list0.Count > position) ||
                    (mCurIndex == 1 && list1.Count > position) ||
                    (mCurIndex == 2 && list2.Count > position) ||
                    (mCurIndex == 3 && list3.Count > position) ||
                    (mCurIndex == 4 && list4.Count > position))
                {
                    ProductInfo info = null;
                    switch (mCurIndex)
                    {
                        case 0:
                            info = list0[position];
                            break;
                        case 1:
                            info = list1[position];
                            break;
                        case 2:
                            info = list2[position];
                            break;
                        case 3:
                            info = list3[position];
                            break;
                        case 4:
                            info = list4[position];
                            break;
                    }

                    // Clears the image before BmpCache.SetBmp so a recycled cell doesn't keep
                    // showing the previous product's bitmap.
                    holder.mProduct_image.SetImageBitmap(null);


                    BmpCache.SetBmp(info.URL, holder.mProduct_image, 2);
                    holder.mProduct_name.Text = info.SPMC;

                    holder.mProduct_price_cx.Text = "￥" + info.CXJ;
                    holder.mProduct_price.Text = "￥" + info.SCJ;
                    // Each clickable area stores the position under its own id as the tag key, and
                    // OnClick reads it back with GetTag(ll.Id). OnClick acts only on product_info
                    // and linearlayout_ljgm, so linearlayout_jrgwc gets a listener but a tap on it
                    // has no effect there.
                    holder.mProduct_info.SetOnClickListener(this);
                    holder.mProduct_info.SetTag(Resource.Id.product_info, position);
                    holder.mLinearlayout_ljgm.SetOnClickListener(this);
                    holder.mLinearlayout_ljgm.SetTag(Resource.Id.linearlayout_ljgm, position);
                    holder.mLinearlayout_jrgwc.SetOnClickListener(this);
                    holder.mLinearlayout_jrgwc.SetTag(Resource.Id.linearlayout_jrgwc, position);
                }
            }

            return convertView;
        }

        /// <summary>
        /// The stored tag is turned back into a position in the list selected by CurIndex. If
        /// CurIndex is outside 0 to 4, info stays null and reading info.ID throws.
        /// </summary>
        public void OnClick(View v)
        {
            LinearLayout ll = v as LinearLayout;
            if (ll != null)
            {
                int pos = Convert.ToInt32(ll.GetTag(ll.Id));
                if (ll.Id == Resource.Id.product_info || ll.Id == Resource.Id.linearlayout_ljgm)
                {
                    ProductInfo info = null;
                    switch (mCurIndex)
                    {
                        case 0:
                            info = list0[pos];
                            break;
                        case 1:
                            info = list1[pos];
                            break;
                        case 2:
                            info = list2[pos];
                            break;
                        case 3:
                            info = list3[pos];
                            break;
                        case 4:
                            info = list4[pos];
                            break;
                    }
                    // Each extra is keyed by the name of the ProductInfo property it carries.
                    Intent intent = new Intent(cxt, typeof(ProductDetailsActivity));
                    intent.PutExtra("ID", info.ID);
                    intent.PutExtra("SPBH", info.SPBH);
                    intent.PutExtra("SPMC", info.SPMC);
                    intent.PutExtra("MCJX", info.MCJX);
                    intent.PutExtra("SCJ", info.SCJ);
                    intent.PutExtra("CXJ", info.CXJ);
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

                    cxt.StartActivity(intent);
                }
            }
        }

        protected override bool hasMoreData()
        {
            return hasMore;
        }

        protected override bool isLoadFailed()
        {
            return loadFailed;
        }

        /// <summary>
        /// Returns at once while isLoading is set. Otherwise it runs loadDataing through
        /// LoadingDialogRun with a dialog showing, and sets isLoading before the call and clears it
        /// after.
        /// </summary>
        public override void loadMoreData()
        {
            if (isLoading)
            {
                return;
            }
            new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(() =>
            {
                isLoading = true;
                loadDataing();
                isLoading = false;
            });
        }

        /// <summary>
        /// Only CurIndex 0 sends a request. For any other index, ret stays 0 and listTmp stays
        /// empty, so the empty-reply branch runs and turns off hasMore for that index.
        /// </summary>
        public void loadDataing()
        {
            int ret = 0;
            List<ProductInfo> listTmp = new List<ProductInfo>();
            switch (mCurIndex)
            {
                case 0:
                    ret = NetworkManager.ProductListAsk(startIndex, "and a.scbz=0 ", ref listTmp);
                    break;
                default:
                    break;
            }
            // A failed request only shows a toast on the UI thread. startIndex and the flags stay
            // unchanged, so the next call asks for the same page again.
            if (ret != 0)
            {
                RunOnUI(() =>
                {
                    Toast.MakeText(cxt, "连接网络失败!", ToastLength.Long).Show();
                });
            }
            else
            {
                // An empty reply turns off hasMore. It also sets loadFailed, but only when the
                // selected list holds nothing yet.
                if (listTmp.Count == 0)
                {
                    switch (mCurIndex)
                    {
                        case 0:
                            if (list0.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }
                            break;
                        case 1:
                            if (list1.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }
                            break;
                        case 2:
                            if (list2.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }
                            break;
                        case 3:
                            if (list3.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }
                            break;
                        case 4:
                            if (list4.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }
                            break;
                    }


                }
                else
                {
                    // A short page ends paging. If Defines.Page_Count is 20, a reply of 20 rows
                    // keeps hasMore on and moves startIndex from 1 to 2, while a reply of 7 rows
                    // turns hasMore off and leaves startIndex unchanged.
                    if (listTmp.Count < Defines.Page_Count)
                    {
                        hasMore = false;
                    }
                    else
                    {
                        hasMore = true;
                        startIndex++;
                    }

                    // The rows are added and NotifyDataSetChanged is called in the same UI-thread
                    // action, so the grid never sees the data change apart from the notification.
                    // The rows always go into list0, whatever the value of CurIndex.
                    RunOnUI(() =>
                    {
                        list0.AddRange(listTmp);

                        NotifyDataSetChanged();

                    });
                }
            }
        }
    }
}
