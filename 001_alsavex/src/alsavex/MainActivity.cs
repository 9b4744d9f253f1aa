/*
 * Home screen that lists products from up to three categories, with one tab button per category.
 * DataAdapter1 fetches pages from NetworkManager, and MyHandler refreshes the list after each page
 * or cart action. The three product lists, the current tab index mCurIndex and the adapter are
 * static, so they outlive the activity and are shared with the nested handler and adapter. Every
 * list access switches on mCurIndex to pick list1, list2 or list3. The ListView is sized to the
 * total height of its items by setListViewHeightBasedOnChildren, so the handler re-measures it
 * whenever data changes. Tapping an item opens ProductDetailsActivity; the cart area either opens
 * LoginActivity or calls the cart service.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZZDLL;
using alsavex;
using alsavex.common;

using Java.Lang;
using Android.Content.PM;
using Android.Net;
namespace alsavex
{
    [Activity(Label = "e批酒批发", WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : BaseActivity
    {
        private Activity mContext;

        private ImageView mBack;

        private EditText mMain_serch_editview;
        private ImageView notify_message_iv;
        //商品列表
        private ListView mListView;
        /// <summary>
        /// Static so MyHandler, a nested class with no reference to the activity, can call
        /// NotifyDataSetChanged; it survives the activity and is replaced in setupView.
        /// </summary>
        private static DataAdapter1 mDataAdapter1;

        /// <summary>
        /// Index 0 to 2 of the selected category tab; decides which static list the adapter reads
        /// and which category loadMoreData requests.
        /// </summary>
        private static int mCurIndex;

        /// <summary>
        /// One page-accumulating list per tab. They are static, so items persist across activity
        /// instances until a tab click or setupView clears them.
        /// </summary>
        static List<ProductInfo> list1 = new List<ProductInfo>();
        static List<ProductInfo> list2 = new List<ProductInfo>();
        static List<ProductInfo> list3 = new List<ProductInfo>();

        private Button main_search_btn_rxjp;
        private Button main_search_btn_xpss;
        private Button main_search_btn_dzsp;

        MainActivity.MyHandler handler;

        #region 重写基类
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this;
            SetContentView(Resource.Layout.MainActivity);
            // Reset to the first tab before setupView, which relies on this index when clearing
            // leftover data.
            mCurIndex = 0;
            setupSerchView();
            setSerchView();
            setupMenuView();
            setMenuControl();
            //图片banner初始化
            SlideShowInit();

            setupView();
            setControl();
            ClassName = "alsavex.MainActivity";
        }


        private void setupView()
        {
            TextView topTitle = FindViewById<TextView>(Resource.Id.top_text);
            topTitle.SetText(Resource.String.shouye);

            mBack = FindViewById<ImageView>(Resource.Id.iv_logo);
            mBack.Visibility = ViewStates.Gone;

            handler = new MyHandler(mContext);
            main_search_btn_rxjp = FindViewById<Button>(Resource.Id.main_search_btn_rxjp);
            main_search_btn_xpss = FindViewById<Button>(Resource.Id.main_search_btn_xpss);
            main_search_btn_dzsp = FindViewById<Button>(Resource.Id.main_search_btn_dzsp);

            // A leftover adapter from an earlier instance means old items are still in the static
            // lists. Because OnCreate has just set mCurIndex to 0, only list1 is cleared here, and
            // list2 and list3 keep their items.
            if (mDataAdapter1 != null)
            {
                mDataAdapter1 = null;
                switch (mCurIndex)
                {
                    case 0:
                        list1.Clear();
                        break;
                    case 1:
                        list2.Clear();
                        break;
                    case 2:
                        list3.Clear();
                        break;
                }
            }
            mDataAdapter1 = new DataAdapter1(mContext, handler);
            mListView = (ListView)FindViewById(Resource.Id.listView1);
            mListView.Adapter = mDataAdapter1;

            // Sizes the list to its current items; MyHandler repeats this after every data change.
            setListViewHeightBasedOnChildren(mListView);

            //设置按钮
            main_search_btn_rxjp.Visibility = ViewStates.Gone;
            main_search_btn_xpss.Visibility = ViewStates.Gone;
            main_search_btn_dzsp.Visibility = ViewStates.Gone;
            // Categories are fetched here and at most the first three get a button. For example, 2
            // categories make length 2, so the third button stays Gone.
            NetworkManager.ProductCategoryListAsk();
            int length = 3;
            if (NetworkManager.ProductCategoryList.Count < 3)
            {
                length = NetworkManager.ProductCategoryList.Count;
            }
            for (int i = 0; i < length; ++i)
            {

                switch (i)
                {
                    case 0:
                        main_search_btn_rxjp.Text = NetworkManager.ProductCategoryList[i].SPLBMC;
                        main_search_btn_rxjp.Visibility = ViewStates.Visible;
                        break;
                    case 1:
                        main_search_btn_xpss.Text = NetworkManager.ProductCategoryList[i].SPLBMC;
                        main_search_btn_xpss.Visibility = ViewStates.Visible;
                        break;
                    case 2:
                        main_search_btn_dzsp.Text = NetworkManager.ProductCategoryList[i].SPLBMC;
                        main_search_btn_dzsp.Visibility = ViewStates.Visible;
                        break;

                }
            }
        }


        void setControl()
        {
            // Each tab click selects its index, highlights its own button and clears its own list.
            // Because that list is now empty, loadMoreData resets paging to page 1 and fetches
            // from the start.
            main_search_btn_rxjp.Click += delegate
            {
                mCurIndex = 0;
                main_search_btn_rxjp.SetBackgroundResource(Resource.Drawable.edit_search);
                main_search_btn_xpss.SetBackgroundResource(Resource.Drawable.edit_search_line);
                main_search_btn_dzsp.SetBackgroundResource(Resource.Drawable.edit_search_line);
                //清空上一页ListA
                MainActivity.list1.Clear();
                mDataAdapter1.loadMoreData();

            };
            main_search_btn_xpss.Click += delegate
            {
                mCurIndex = 1;
                main_search_btn_rxjp.SetBackgroundResource(Resource.Drawable.edit_search_line);
                main_search_btn_xpss.SetBackgroundResource(Resource.Drawable.edit_search);
                main_search_btn_dzsp.SetBackgroundResource(Resource.Drawable.edit_search_line);
                //清空上一页ListA
                MainActivity.list2.Clear();
                mDataAdapter1.loadMoreData();
            };

            main_search_btn_dzsp.Click += delegate
            {
                mCurIndex = 2;
                main_search_btn_rxjp.SetBackgroundResource(Resource.Drawable.edit_search_line);
                main_search_btn_xpss.SetBackgroundResource(Resource.Drawable.edit_search_line);
                main_search_btn_dzsp.SetBackgroundResource(Resource.Drawable.edit_search);
                //清空上一页ListA
                MainActivity.list3.Clear();
                mDataAdapter1.loadMoreData();
            };

        }
        #endregion
        /// <summary>
        /// Receives codes 1 to 3 from OnClick for cart outcomes and 6 or 7 from loadMoreData. Only
        /// 1 to 3 show a toast, but every code refreshes the adapter and re-measures the ListView.
        /// </summary>
        public class MyHandler : Handler
        {
            private Activity cxt;

            public MyHandler(Activity c)
            {
                this.cxt = c;

            }


            public override void HandleMessage(Message msg)
            {

                if (msg.What == 1)
                {
                    Toast.MakeText(this.cxt, "购物车中已经有相关产品！", ToastLength.Long).Show();
                }
                else if (msg.What == 2)
                {
                    Toast.MakeText(this.cxt, "加入购物车成功！", ToastLength.Long).Show();

                }
                else if (msg.What == 3)
                {
                    Toast.MakeText(this.cxt, "加入购物车成功，请检查网络！", ToastLength.Long).Show();
                }

                // Uses the static adapter; the activity passed to the constructor is used only for
                // toasts and to find the list view to re-measure.
                mDataAdapter1.NotifyDataSetChanged();
                setListViewHeightBasedOnChildren(this.cxt.FindViewById<ListView>(Resource.Id.listView1));
            }
        }



        //商品列表适配器
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            /// <summary>
            /// Paging state is shared by all three tabs. startIndex is the next page to request,
            /// hasMore and loadFailed are reported to BaseLazyLoadAdapter, and isLoading blocks
            /// overlapping requests. The state is reset only when loadMoreData finds the current
            /// list empty.
            /// </summary>
            private Activity cxt;
            private int startIndex = 1;
            private bool hasMore = true;
            private bool isLoading;
            private int curCount;
            private bool loadFailed;
            private MyHandler handler;
            public DataAdapter1(Activity context, MyHandler h) : base(context)
            {
                cxt = context;
                this.handler = h;
            }
            /// <summary>
            /// A position outside the current list makes the List indexer throw
            /// ArgumentOutOfRangeException; an index outside 0 to 2 returns null.
            /// </summary>
            public override Java.Lang.Object GetItem(int position)
            {
                switch (mCurIndex)
                {
                    case 0:
                        return list1[position];
                    case 1:
                        return list2[position];
                    case 2:
                        return list3[position];
                    default:
                        return null;
                }
            }

            public override long GetItemId(int position)
            {
                return position;
            }



            /// <summary>
            /// Counts only the current tab's list, and returns 0 for an index outside 0 to 2.
            /// </summary>
            protected override int getDataCount()
            {
                switch (mCurIndex)
                {
                    case 0:
                        return (list1 == null) ? 0 : list1.Count;
                    case 1:
                        return (list2 == null) ? 0 : list2.Count;
                    case 2:
                        return (list3 == null) ? 0 : list3.Count;
                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Reuses convertView when one is given, reading the ViewHolder stored under the
            /// GoodsItem layout id. A new view gets a holder with its child views, and its SCJ
            /// price is drawn struck through while CXJ stays plain.
            /// </summary>
            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder viewHolder = null;
                if (convertView == null) //没用过的就创建，用过的就复用了
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.GoodsItem, null, false);
                    viewHolder = new ViewHolder();
                    viewHolder.mProduct_info = convertView.FindViewById<LinearLayout>(Resource.Id.product_info);
                    viewHolder.mLinearlayout_ljgm = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_ljgm);
                    viewHolder.mLinearlayout_jrgwc = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_jrgwc);
                    viewHolder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.product_image);
                    viewHolder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.product_name);
                    viewHolder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.product_price);
                    viewHolder.mProduct_price_cx = convertView.FindViewById<TextView>(Resource.Id.product_price_cx);
                    viewHolder.mProduct_price.Paint.StrikeThruText = true;
                    convertView.SetTag(Resource.Layout.GoodsItem, viewHolder);
                }//如果设置了setTag就直接取出来
                else
                {
                    viewHolder = (ViewHolder)convertView.GetTag(Resource.Layout.GoodsItem);
                }
                if (viewHolder != null)
                {
                    // Binding is skipped when the position is past the end of the current list,
                    // which leaves a recycled view showing its previous content.
                    if ((mCurIndex == 0 && list1.Count > position) ||
                    (mCurIndex == 1 && list2.Count > position) ||
                    (mCurIndex == 2 && list3.Count > position))
                    {
                        ProductInfo mCard = null;
                        switch (mCurIndex)
                        {
                            case 0:
                                mCard = list1[position];
                                break;
                            case 1:
                                mCard = list2[position];
                                break;
                            case 2:
                                mCard = list3[position];
                                break;
                        }
                        // The image is downloaded only on the first bind. The returned file name
                        // is kept on the ProductInfo, so later binds decode the local file
                        // instead.
                        if (mCard.IMGPATH == null)
                        {
                            string filename = NetworkManager.DownImageAsk(mCard.URL);
                            mCard.IMGPATH = filename;

                        }

                        viewHolder.bmp = null;
                        if (viewHolder.bmp == null)
                        {
                            // Decoded from the file on every bind, so scrolling back to an item
                            // decodes its image again.
                            viewHolder.bmp = (Android.Graphics.Bitmap)(Android.Graphics.BitmapFactory.DecodeFile(mCard.IMGPATH));
                        }

                        viewHolder.mProduct_image.SetImageBitmap(viewHolder.bmp);
                        viewHolder.mProduct_name.Text = mCard.SPMC;
                        viewHolder.mProduct_price_cx.Text = "¥" + mCard.CXJ;
                        viewHolder.mProduct_price.Text = "¥" + mCard.SCJ;

                        //给每个商品appItem设置单击响应 

                        viewHolder.mProduct_info.SetOnClickListener(this);
                        // Each clickable area stores the position under its own view id, which
                        // OnClick reads back with layout.Id; the adapter itself is the listener
                        // for all three areas.
                        viewHolder.mProduct_info.SetTag(viewHolder.mProduct_info.Id, position);
                        viewHolder.mLinearlayout_ljgm.SetOnClickListener(this);
                        viewHolder.mLinearlayout_ljgm.SetTag(viewHolder.mLinearlayout_ljgm.Id, position);
                        viewHolder.mLinearlayout_jrgwc.SetOnClickListener(this);
                        viewHolder.mLinearlayout_jrgwc.SetTag(viewHolder.mLinearlayout_jrgwc.Id, position);
                    }
                }
                return convertView;
            }



            /// <summary>
            /// Handles only LinearLayout sources. The detail area and the buy-now area both open
            /// ProductDetailsActivity with every ProductInfo field as an extra; the cart area needs
            /// a logged-in UserId.
            /// </summary>
            public void OnClick(View v)
            {
                LinearLayout layout = v as LinearLayout;
                if (layout != null)
                {
                    // The position comes from the tag set in getDataView, and the product is
                    // looked up in whichever list the current tab selects at click time.
                    int position = Convert.ToInt32(layout.GetTag(layout.Id));
                    switch (layout.Id)
                    {
                        case Resource.Id.product_info:
                        case Resource.Id.linearlayout_ljgm:
                            {
                                ProductInfo myclass = null;
                                switch (mCurIndex)
                                {
                                    case 0:
                                        myclass = list1[position];
                                        break;
                                    case 1:
                                        myclass = list2[position];
                                        break;
                                    case 2:
                                        myclass = list3[position];
                                        break;
                                }
                                Intent intent = new Intent(cxt, typeof(ProductDetailsActivity));
                                intent.PutExtra("ID", myclass.ID);
                                intent.PutExtra("SPBH", myclass.SPBH);
                                intent.PutExtra("MCJX", myclass.MCJX);
                                intent.PutExtra("SPMC", myclass.SPMC);
                                intent.PutExtra("SCJ", myclass.SCJ);
                                intent.PutExtra("CXJ", myclass.CXJ);
                                intent.PutExtra("JZL", myclass.JZL);
                                intent.PutExtra("CD", myclass.CD);
                                intent.PutExtra("JC", myclass.JC);
                                intent.PutExtra("SL", myclass.SL);

                                intent.PutExtra("JXRY", myclass.JXRY);
                                intent.PutExtra("JJD", myclass.JJD);
                                intent.PutExtra("LZGY", myclass.LZGY);
                                intent.PutExtra("CCTJ", myclass.CCTJ);
                                intent.PutExtra("YL", myclass.YL);
                                intent.PutExtra("XX", myclass.XX);
                                intent.PutExtra("GG", myclass.GG);
                                intent.PutExtra("RL", myclass.RL);

                                intent.PutExtra("CXSPLBBID", myclass.CXSPLBBID);
                                intent.PutExtra("CPSM", myclass.CPSM);
                                intent.PutExtra("SPLBBID", myclass.SPLBBID);
                                intent.PutExtra("DW", myclass.DW);
                                intent.PutExtra("LPBID", myclass.LPBID);
                                intent.PutExtra("JF", myclass.JF);
                                intent.PutExtra("JFSM", myclass.JFSM);
                                intent.PutExtra("URL", myclass.URL);
                                intent.PutExtra("YWSTD", myclass.YWSTD);
                                intent.PutExtra("YWWH", myclass.YWWH);

                                cxt.StartActivity(intent);
                                break;
                            }
                        case Resource.Id.linearlayout_jrgwc:
                            {
                                // With no user id, LoginActivity opens with logintype 0, which in
                                // that activity simply finishes after a successful login.
                                if (NetworkManager.UserId == null)
                                {
                                    Intent intent = new Intent(cxt, typeof(LoginActivity));
                                    intent.PutExtra("logintype", "0");
                                    cxt.StartActivity(intent);

                                }
                                else
                                {
                                    ProductInfo myclass = null;
                                    switch (mCurIndex)
                                    {
                                        case 0:
                                            myclass = list1[position];
                                            break;
                                        case 1:
                                            myclass = list2[position];
                                            break;
                                        case 2:
                                            myclass = list3[position];
                                            break;
                                    }
                                    int res = 0;
                                    // CheckShoppingCart returning 0 means the product is already
                                    // in the cart (message 1), and -2 gives message 3. Any other
                                    // value goes on to BuyOrAddShoppingCart, where 0 gives message
                                    // 2 and anything else gives message 3.
                                    res = NetworkManager.CheckShoppingCart(myclass.ID, NetworkManager.UserId, "0");
                                    if (res == 0)
                                    {
                                        handler.SendEmptyMessage(1);//"购物车已有产品"
                                    }
                                    else if (res == -2)
                                    {
                                        handler.SendEmptyMessage(3);
                                    }
                                    else
                                    {
                                        res = NetworkManager.BuyOrAddShoppingCart(myclass.ID, "0");
                                        if (res == 0)
                                        {
                                            handler.SendEmptyMessage(2);// 加入购物车成功
                                        }
                                        else if (res != 0)
                                        {
                                            handler.SendEmptyMessage(3);// 网络异常
                                        }
                                    }
                                }
                                break;
                            }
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
            /// Requests page startIndex of the current tab's category and appends it to that tab's
            /// list. While isLoading is set, a further call does nothing. An empty current list
            /// restarts paging at page 1, which is how a tab click refetches from the start.
            /// </summary>
            public override void loadMoreData()
            {
                if (!isLoading)
                {
                    isLoading = true;
                    if (getDataCount() == 0)
                    {
                        startIndex = 1;
                        hasMore = true;
                        loadFailed = false;
                    }
                    int ss = 0;
                    // Requires at least mCurIndex + 1 categories, or the indexer throws. The
                    // category ID becomes part of the filter text passed to ProductListAsk.
                    ProductCategoryInfo productcateinfo = NetworkManager.ProductCategoryList[mCurIndex];
                    List<ProductInfo> mDatainfos = new List<ProductInfo>();
                    // All three cases send the same request; they differ only through
                    // productcateinfo, chosen by mCurIndex.
                    switch (mCurIndex)
                    {
                        case 0:
                            //从服务器请求数据
                            ss = NetworkManager.ProductListAsk(startIndex, "and a.scbz=0 and a.CXSPLBBID=" + productcateinfo.ID, ref mDatainfos);
                            break;
                        case 1:
                            //从服务器请求数据
                            ss = NetworkManager.ProductListAsk(startIndex, "and a.scbz=0 and a.CXSPLBBID=" + productcateinfo.ID, ref mDatainfos);
                            break;
                        case 2:
                            //从服务器请求数据
                            ss = NetworkManager.ProductListAsk(startIndex, "and a.scbz=0 and a.CXSPLBBID=" + productcateinfo.ID, ref mDatainfos);
                            break;
                    }
                    // A non-zero ss only clears isLoading and leaves hasMore, loadFailed and
                    // startIndex unchanged.
                    if (ss == 0)
                    {
                        isLoading = false;
                        // An empty page marks the end. If the tab's list is also empty, the tab
                        // has no products at all and loadFailed is set. Message 6 only triggers
                        // the refresh.
                        if (mDatainfos.Count == 0)
                        {
                            switch (mCurIndex)
                            {
                                case 0:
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
                                case 1:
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
                                case 2:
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
                            }
                            handler.SendEmptyMessage(6);
                            return;
                        }

                        // A short page is the last one; a full page advances startIndex. For
                        // example, if Page_Count were 10, a page of 10 items moves startIndex from
                        // 1 to 2, while a page of 7 sets hasMore to false.
                        if (mDatainfos.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }

                        //这里发送Handler商品更新结果通知
                        for (var i = 0; i < mDatainfos.Count; i++)
                        {
                            // Appends to the current tab's list, so items already shown keep their
                            // positions and the position tags on their views stay valid.
                            switch (mCurIndex)
                            {
                                case 0:
                                    list1.Add(mDatainfos[i]);
                                    break;
                                case 1:
                                    list2.Add(mDatainfos[i]);
                                    break;
                                case 2:
                                    list3.Add(mDatainfos[i]);
                                    break;
                            }
                        }
                        // Message 7 shows no toast; it makes MyHandler refresh the list and
                        // re-measure its height.
                        handler.SendEmptyMessage(7);
                    }
                    else
                    {
                        isLoading = false;
                    }
                }
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored with SetTag on the item view; bmp
        /// holds the bitmap decoded for the current bind.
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
            public Android.Graphics.Bitmap bmp;



        }
        /// <summary>
        /// Sets the ListView height to the sum of its items' measured heights. Each item view is
        /// created afresh with GetView and measured with Measure(0, 0), which gives it an
        /// unspecified size. For example, three items measuring 180 pixels each give a height of
        /// 540. The cast to LinearLayout.LayoutParams requires the ListView's parent to be a
        /// LinearLayout; otherwise it throws InvalidCastException.
        /// </summary>
        public static void setListViewHeightBasedOnChildren(ListView listView)
        {
            IListAdapter listAdapter = listView.Adapter;
            if (listAdapter == null)
            {
                return;
            }

            int totalHeight = 0;
            for (int i = 0; i < listAdapter.Count; i++)
            {
                // listAdapter.getCount()返回数据项的数目
                View listItem = listAdapter.GetView(i, null, listView);

                // 计算子项View 的宽高
                listItem.Measure(0, 0);

                // 计算所有子项的高度和
                totalHeight += listItem.MeasuredHeight;
            }
            LinearLayout.LayoutParams ll = (LinearLayout.LayoutParams)listView.LayoutParameters;

            ll.Height = totalHeight;
            listView.LayoutParameters = ll;
        }



    }
}
