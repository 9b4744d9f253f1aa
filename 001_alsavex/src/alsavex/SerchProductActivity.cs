/*
 * Shows a paged product list for either a keyword or a category id passed in the starting intent,
 * and lets the user open a product's details or add it to the shopping cart. OnCreate reads the
 * intent extras, builds a MyHandler and then a DataAdapter1 that copies those extras, and finally
 * asks the adapter for the first page. DataAdapter1 fetches pages through NetworkManager, appends
 * them to its own list and posts a message to MyHandler. MyHandler shows any toast the message
 * code calls for and then refreshes the list. Row clicks come back to the adapter, which reads the
 * row's position from a tag on the clicked view.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace alsavex
{
    [Activity(Label = "产品查询",WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SerchProductActivity : BaseActivity
    {
        private Activity mContext;
        private ImageView mBack;
        private ListView mListView;

        private DataAdapter1 mDataAdapter1;

        private MyHandler handler;

        /// <summary>
        /// The order matters: setupView creates the adapter that setControl then asks for the first
        /// page.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this;
            SetContentView(Resource.Layout.serchproduct);

            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            // 标题
            TextView mTitle = FindViewById<TextView>(Resource.Id.toolbar_title);
            mTitle.SetText(Resource.String.product);
            mBack = FindViewById<ImageView>(Resource.Id.back_button);
            mBack.Visibility = (ViewStates.Visible);

            // The handler keeps the activity so that HandleMessage can reach mDataAdapter1 through
            // it.
            handler = new MyHandler(mContext);

            Intent _intent = this.Intent;
            // int.Parse throws on a missing or non-numeric SPLBBID extra, so callers must pass it
            // as a numeric string even for keyword searches.
            mSplbbid = int.Parse(_intent.GetStringExtra("SPLBBID"));
            mNR = _intent.GetStringExtra("NR");

            // The adapter copies mSplbbid and mNR in its constructor, so both must be assigned
            // above this line; assigning them later would leave the adapter querying with 0 and
            // null.
            mDataAdapter1 = new DataAdapter1(mContext, handler);

            mListView = (ListView)FindViewById (Resource.Id.listview) ;
			mListView.Adapter = mDataAdapter1;
        }

        private void setControl()
        {
            // Requests page one, since startIndex starts at 1.
            mDataAdapter1.loadMoreData();
        }

        /// <summary>
        /// Turns result codes into toasts: 1 means the product is already in the cart, 2 means it
        /// was added, and 3 means there is no data. Every message, including the 6 and 7 the
        /// adapter sends after a load, then refreshes the list.
        /// </summary>
        public class MyHandler : Handler
        {
            Activity cxt;
            public MyHandler(Activity c)
            {
                cxt = c;
            }
            public override void HandleMessage(Message msg)
            {
                if (msg.What == 1)//检查待验证购物车(1  购物车中已经有相关产品！ 2 加入购物车成功！3
                {
                    Toast.MakeText(cxt, "购物车中已经有相关产品！", ToastLength.Long).Show();
                }
                else if (msg.What == 2)
                {
                    Toast.MakeText(cxt, "加入购物车成功！", ToastLength.Long).Show();
                }
                else if (msg.What == 3)
                {
                    //提示
                    Toast.MakeText(cxt, "无数据", ToastLength.Long).Show();
                }

                ((SerchProductActivity)cxt).mDataAdapter1.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// These are the search inputs read from the intent: a category id, and keyword text that
        /// takes precedence over the id whenever it is not an empty string.
        /// </summary>
        private int mSplbbid;
        private string mNR;
        /// <summary>
        /// Holds the loaded products and the paging state. startIndex is the next page number to
        /// request, hasMore and loadFailed reach the base class through hasMoreData and
        /// isLoadFailed, and isLoading stops a new load from starting while one is running.
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            private Activity cxt;

            private int startIndex = 1;
            private bool isLoading;
            private bool hasMore = true;
            private int curCount;
            private bool loadFailed;

            MyHandler handler;
            // Each search screen's own results and query, so that another search screen opened on top changes none of them.
            private List<ProductInfo> list = new List<ProductInfo>();
            private int mSplbbid;
            private string mNR;

            public DataAdapter1(Activity context, MyHandler h)
                : base(context)
            {
                cxt = context;
                handler = h;
                // The cast requires the context to be a SerchProductActivity whose search fields
                // are already set.
                var screen = (SerchProductActivity)context;
                mSplbbid = screen.mSplbbid;
                mNR = screen.mNR;
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return list[position];
            }

            /// <summary>
            /// The row id is simply the position in the list.
            /// </summary>
            public override long GetItemId(int position)
            {
                return position;
            }

            protected override int getDataCount()
            {
                if (list == null)
                {
                    return 0;
                }
                return list.Count;
            }

            /// <summary>
            /// Inflates and caches the row's child views only when no recycled view is given.
            /// Otherwise it reuses the cached views, then fills them from the item at this
            /// position.
            /// </summary>
            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder viewHolder = null;
                if (convertView == null)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.productinfo, null);

                    viewHolder = new ViewHolder();

                    viewHolder.mProduct_info = convertView.FindViewById<LinearLayout>(Resource.Id.product_info);
                    viewHolder.mLinearlayout_ljgm = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_ljgm);
                    viewHolder.mLinearlayout_jrgwc = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_jrgwc);
                    viewHolder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.product_image);
                    viewHolder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.product_name);
                    viewHolder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.product_price);
                    viewHolder.mProduct_price_cx = convertView.FindViewById<TextView>(Resource.Id.product_price_cx);
                    // The SCJ price is drawn struck through, next to the CXJ price.
                    viewHolder.mProduct_price.Paint.StrikeThruText = true;

                    // The holder is stored under a key equal to the layout id, which is the same
                    // key GetTag uses below.
                    convertView.SetTag(Resource.Layout.productinfo, viewHolder);
                }
                else
                {
                    viewHolder = (ViewHolder)convertView.GetTag(Resource.Layout.productinfo);
                }

                if (viewHolder != null)
                {
                    // This guard leaves the row unfilled if the list is shorter than the requested
                    // position.
                    if (list.Count > position)
                    {
                        ProductInfo appInfo = null;
                        appInfo = list[position];

                        // The image is downloaded only once per item; the returned file path is
                        // kept on the item so later binds skip the download.
                        if (appInfo.IMGPATH == null)
                        {
                            string imgpath = NetworkManager.DownImageAsk(appInfo.URL);
                            appInfo.IMGPATH = imgpath;
                        }

                        // The bitmap is decoded from the file on every bind, including each time a
                        // row scrolls back into view.
                        viewHolder.bmp = BitmapFactory.DecodeFile(appInfo.IMGPATH);
                        viewHolder.mProduct_image.SetImageBitmap(viewHolder.bmp);

                        viewHolder.mProduct_name.Text = appInfo.SPMC;
                        viewHolder.mProduct_price_cx.Text = "¥" + appInfo.CXJ;
                        viewHolder.mProduct_price.Text = "¥" + appInfo.SCJ;

                        // Each clickable area gets the row position as a tag keyed by its own view
                        // id, which is what OnClick reads back with GetTag(vg.Id). Tagging again
                        // on every bind keeps recycled rows pointing at their current item.
                        viewHolder.mProduct_info.SetOnClickListener(this);
                        viewHolder.mProduct_info.SetTag(Resource.Id.product_info, position);
                        viewHolder.mLinearlayout_ljgm.SetOnClickListener(this);
                        viewHolder.mLinearlayout_ljgm.SetTag(Resource.Id.linearlayout_ljgm, position);
                        viewHolder.mLinearlayout_jrgwc.SetOnClickListener(this);
                        viewHolder.mLinearlayout_jrgwc.SetTag(Resource.Id.linearlayout_jrgwc, position);
                    }
                }
                return convertView;
            }
            /// <summary>
            /// Only LinearLayout sources are handled. The product area and the ljgm area both open
            /// ProductDetailsActivity with every field of the item, while the jrgwc area adds the
            /// item to the cart.
            /// </summary>
            public void OnClick(View v)
            {
                LinearLayout vg = v as LinearLayout;
                if (vg != null)
                {
                    int position = Convert.ToInt32(vg.GetTag(vg.Id));
                    if (vg.Id == Resource.Id.product_info || vg.Id == Resource.Id.linearlayout_ljgm)
                    {
                        //跳转到产品详细页面

                        ProductInfo appInfo = null;
                        appInfo = list[position];

                        Intent intent = new Intent(cxt, typeof(ProductDetailsActivity));
                        intent.PutExtra("ID", appInfo.ID);
                        intent.PutExtra("SPBH", appInfo.SPBH);
                        intent.PutExtra("SPMC", appInfo.SPMC);
                        intent.PutExtra("MCJX", appInfo.MCJX);
                        intent.PutExtra("SCJ", appInfo.SCJ);
                        intent.PutExtra("CXJ", appInfo.CXJ);
                        intent.PutExtra("JZL", appInfo.JZL);
                        intent.PutExtra("CD", appInfo.CD);
                        intent.PutExtra("JC", appInfo.JC);
                        intent.PutExtra("SL", appInfo.SL);
                        intent.PutExtra("JXRY", appInfo.JXRY);
                        intent.PutExtra("JJD", appInfo.JJD);
                        intent.PutExtra("LZGY", appInfo.LZGY);
                        intent.PutExtra("CCTJ", appInfo.CCTJ);
                        intent.PutExtra("YL", appInfo.YL);
                        intent.PutExtra("XX", appInfo.XX);
                        intent.PutExtra("GG", appInfo.GG);
                        intent.PutExtra("RL", appInfo.RL);
                        intent.PutExtra("CXSPLBBID", appInfo.CXSPLBBID);
                        intent.PutExtra("CPSM", appInfo.CPSM);
                        intent.PutExtra("SPLBBID", appInfo.SPLBBID);
                        intent.PutExtra("DW", appInfo.DW);
                        intent.PutExtra("LPBID", appInfo.LPBID);
                        intent.PutExtra("JF", appInfo.JF);
                        intent.PutExtra("JFSM", appInfo.JFSM);
                        intent.PutExtra("URL", appInfo.URL);
                        intent.PutExtra("YWSTD", appInfo.YWSTD);
                        intent.PutExtra("YWWH", appInfo.YWWH);
                        cxt.StartActivity(intent);
                    }
                    else if (vg.Id == Resource.Id.linearlayout_jrgwc)
                    {
                        //检查登录
                        if (NetworkManager.UserId == null)
                        {
                            //去登录页面

                            Intent intent = new Intent(cxt, typeof(LoginActivity));
                            // Without a user id the tap opens LoginActivity and nothing is added,
                            // so the user must tap again after logging in.
                            intent.PutExtra("logintype", "0");
                            cxt.StartActivity(intent);
                            return;
                        }

                        ProductInfo appInfo = null;
                        appInfo = list[position];

                        //检查待验证购物车
                        int countCheck = 0;
                        // A zero result is treated as the product already being in the cart:
                        // message 1 shows that toast, and the add is skipped.
                        countCheck = NetworkManager.CheckShoppingCart(appInfo.ID, NetworkManager.UserId, "0");
                        if (countCheck == 0)
                        {
                            //提示
                            Message m = new Message();
                            m.What = 1;
                            handler.SendMessage(m);
                            return;
                        }
                        //加入购物车

                        NetworkManager.BuyOrAddShoppingCart(appInfo.ID, "0");

                        // Message 2 shows the success toast and refreshes the list.
                        Message m1 = new Message();
                        m1.What = 2;
                        handler.SendMessage(m1);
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
            /// Fetches the page at startIndex, updates the paging flags from its size, appends the
            /// items and posts a refresh message. A call made while isLoading is set does nothing.
            /// </summary>
            public override void loadMoreData()
            {
                if (!isLoading)
                {
                    List<ProductInfo> temp = new List<ProductInfo>();
                    isLoading = true;

                    int errCode=0;
                    // A null mNR also takes this branch, and ?? turns it into an empty keyword, so
                    // the filter becomes like '%%'.
                    if (mNR != "")
                    {
                        // Single quotes are doubled so that the keyword stays inside the SQL
                        // string literal; for example, a'b becomes a''b.
                        errCode = NetworkManager.ProductListAsk(startIndex, "and a.scbz=0 and SPLBMC like '%" + (mNR ?? "").Replace("'", "''") + "%'", ref temp);
                    }
                    else
                    {
                        errCode = NetworkManager.ProductListAsk(startIndex, "and a.scbz=0 and SPLBBID = " + mSplbbid, ref temp);
                    }

                    // On a non-zero error code only isLoading is cleared. hasMore and loadFailed
                    // stay as they were, and no message is sent.
                    if (errCode == 0)
                    {
                        isLoading = false;

                        // An empty page ends paging. It counts as a failed load only when nothing
                        // has been loaded at all.
                        if (temp.Count == 0)
                        {
                            if (list.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }

                            handler.SendEmptyMessage(7);
                            return;
                        }
                        // With a page size of 10, for example, a 10-item reply sets hasMore and
                        // moves startIndex from 1 to 2. A 7-item reply stops paging, and
                        // startIndex stays at 1.
                        if (temp.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }

                        for (int i = 0; i < temp.Count; ++i)
                        {
                            list.Add(temp[i]);
                        }

                        // Message 6 only triggers the list refresh in MyHandler.
                        handler.SendEmptyMessage(6);
                    }
                    else
                    {
                        isLoading = false;
                    }
                }
            }
        }
        /// <summary>
        /// Derives from Java.Lang.Object because SetTag can only store Java objects. bmp holds the
        /// bitmap decoded at the row's most recent bind.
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
            public Bitmap bmp;
        }
    }
}
