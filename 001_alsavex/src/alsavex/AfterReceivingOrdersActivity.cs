using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Java.IO;
using alsavex.model;
using alsavex.business;
using Android.Util;
using alsavex.bll;

namespace alsavex
{
    /// <summary>
    /// Shows the current user's orders whose orderstart is 0 or 1 in a list, filled by a lazy-load
    /// adapter; each row's button opens AfterReceivingOrdersDetailsActivity for that order.
    /// </summary>
    [Activity(Label = "待收货订单", WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AfterReceivingOrdersActivity : BaseActivity
    {
        private Activity mContext;
        private ImageView mBack;
        private ListView mListView;
        /// <summary>
        /// mDataAdapter1 and list are static, so they outlive one activity instance and are shared
        /// by all of them. MyHandler reaches the adapter through this field, and setupView resets
        /// both before building a new adapter.
        /// </summary>
        private static DataAdapter1 mDataAdapter1;
        private MyHandler handler;
        private static List<ReceiveOrdersInfo> list = new List<ReceiveOrdersInfo>();

        /// <summary>
        /// The order matters: the layout must be set before setupView looks up views, and setupView
        /// must create the adapter before setControl calls loadMoreData on it.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.afterreceivingorder);
            mContext = this;
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            TextView tv_top_title = FindViewById<TextView>(Resource.Id.top_title);
            tv_top_title.SetText(Resource.String.AfterReceivingOrdersActivity_activity_name);

            handler = new MyHandler(mContext);
            


            // If an earlier instance left an adapter behind, the static list is emptied so that
            // the new load does not append the same orders a second time.
            if (mDataAdapter1 != null)
            {
                mDataAdapter1 = null;
                list.Clear();
            }
            // The adapter gets this activity's handler so that it can ask for a redraw after each
            // load attempt.
            mDataAdapter1 = new DataAdapter1(mContext, this.handler);
            mListView = (ListView)FindViewById(Resource.Id.listview);
            mListView.Adapter = mDataAdapter1;
        }

        private void setControl()
        {
            // Starts the first load from OnCreate. loadMoreData reads the request's int result as
            // soon as the call returns.
            mDataAdapter1.loadMoreData();
        }
        


        #region ListView类-------------------------------------------------------------
        /// <summary>
        /// Every message, whether 0 after new rows or 1 after an empty or failed load, only tells
        /// the static adapter to redraw.
        /// </summary>
        public class MyHandler : Handler
        {
            private Activity cxt;
            public MyHandler(Activity c)
            {
                cxt = c;
            }
            public override void HandleMessage(Message msg)
            {
                AfterReceivingOrdersActivity.mDataAdapter1.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Reads its rows from the activity's static list. It overrides getDataCount, getDataView,
        /// hasMoreData, isLoadFailed and loadMoreData from BaseLazyLoadAdapter.
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            private Activity cxt;
            /// <summary>
            /// startIndex starts at 1 and only rises when a full page arrives. It is not sent with
            /// the request.
            /// </summary>
            int startIndex = 1;
            bool hasMore = true;
            /// <summary>
            /// isLoading stops a second loadMoreData call from starting while one is under way. It
            /// is cleared on both the success path and the failure path.
            /// </summary>
            bool isLoading=false;
            int curCount = 0;
            bool loadFailed = false;//加载失败
            MyHandler handler;

            public DataAdapter1(Activity context, MyHandler h) : base(context)
            {
                cxt = context;
                handler = h;
            }
            public override Java.Lang.Object GetItem(int position)
            {
                // Indexes the list directly, so a position at or past list.Count throws.
                return AfterReceivingOrdersActivity.list[position];
            }

            public override long GetItemId(int position)
            {
                // The row position serves as the id, so an id is not tied to a particular order.
                return position;
            }

            protected override int getDataCount()
            {
                if (AfterReceivingOrdersActivity.list == null)
                {
                    return 0;
                }
                return AfterReceivingOrdersActivity.list.Count;
            }

            /// <summary>
            /// Rows are recycled. A new row inflates the layout and stores a ViewHolder as a tag
            /// keyed by the layout resource id. A reused convertView gets its holder back with the
            /// same key.
            /// </summary>
            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder viewHolder = null;
                if (convertView == null)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.afterreceivingorder_datalist, null, false);
                    viewHolder = new ViewHolder();
                    viewHolder.mTview_ordernumber = convertView.FindViewById<TextView>(Resource.Id.ordernumber);
                    viewHolder.mTview_price = convertView.FindViewById<TextView>(Resource.Id.price);
                    viewHolder.mTview_name = convertView.FindViewById<TextView>(Resource.Id.name);
                    viewHolder.mBtn_detail = convertView.FindViewById<Button>(Resource.Id.chakan);
                    convertView.SetTag(Resource.Layout.afterreceivingorder_datalist, viewHolder);
                }
                else
                {
                    viewHolder = (ViewHolder)convertView.GetTag(Resource.Layout.afterreceivingorder_datalist);
                }
                if (viewHolder != null)
                {
                    // A position at or past list.Count leaves the row's old text in place instead
                    // of throwing.
                    if (AfterReceivingOrdersActivity.list.Count > position)
                    {
                        ReceiveOrdersInfo h1 = null;
                        h1 = AfterReceivingOrdersActivity.list[position];
                        viewHolder.mTview_ordernumber.Text = h1.ORDERNUM;
                        // For example, an HJJE of 12.5 shows as "￥：12.5".
                        viewHolder.mTview_price.Text = "￥：" + h1.HJJE + "";
                        viewHolder.mTview_name.Text = h1.CREATETIME;
                        // The adapter itself listens to every detail button. The row position is
                        // stored on the button under the chakan id so that OnClick can find the
                        // order.
                        viewHolder.mBtn_detail.SetOnClickListener(this);
                        viewHolder.mBtn_detail.SetTag(Resource.Id.chakan, position);
                    }
                }

                return convertView;
            }

            public void OnClick(View v)
            {
                Button B = v as Button;
                if (B != null)
                {
                    // The tag is read using the button's own id as the key. This matches the key
                    // set in getDataView for the chakan button, which is the only case handled
                    // below.
                    int position_now = Convert.ToInt32(B.GetTag(B.Id));
                    switch (B.Id)
                    {
                        case Resource.Id.chakan:
                            ReceiveOrdersInfo h1 = null;
                            h1 = AfterReceivingOrdersActivity.list[position_now];
                            // The order's fields travel as string-keyed extras. Any key changed
                            // here must also change where the extras are read.
                            Intent it = new Intent(cxt, typeof(AfterReceivingOrdersDetailsActivity));
                            it.PutExtra("id", h1.ID);
                            it.PutExtra("ddbh", h1.ORDERNUM);
                            it.PutExtra("ddzj", h1.HJJE);
                            it.PutExtra("fhfs", h1.FLLX);
                            it.PutExtra("zffs", h1.ZFFS);
                            it.PutExtra("shrxm", h1.SHRMC);
                            it.PutExtra("shrdz", h1.SHRDZ);
                            it.PutExtra("sfsyjq", h1.SFJQ);
                            it.PutExtra("shryb", h1.SHRYB);
                            it.PutExtra("ddzt", h1.ORDERSTATE);
                            cxt.StartActivity(it);
                            break;
                        default:
                            break;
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
            /// Fetches the whole list in one request. A result of 0 means success; any other value
            /// marks the load as failed and sends message 1.
            /// </summary>
            public override void loadMoreData()
            {
                if (!this.isLoading)
                {
                    this.isLoading = true;

                    int result = 0;
                    // The filter is a string fragment built from NetworkManager.UserId. It limits
                    // orderstart to 0 or 1.
                    result = NetworkManager.ReceiveOrdersListAsk("and a.userid="+ NetworkManager.UserId + " and a.orderstart in(0,1)");
                    if (result == 0)
                    {
                        this.isLoading = false;
                        // An empty reply when nothing has been loaded yet is reported as a failure
                        // through isLoadFailed. An empty reply after earlier rows only stops
                        // further loading.
                        if (NetworkManager.ReceiveOrdersList.Count == 0)
                        {
                            if (AfterReceivingOrdersActivity.list.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;//刷新失败 或者 没有数据 就不继续刷新了
                            }
                            else
                            {
                                hasMore = false;
                            }
                            handler.SendEmptyMessage(1);
                            return;
                        }

                        // A reply shorter than Defines.Page_Count is treated as the last page. For
                        // example, with a Page_Count of 10, a reply of 7 rows ends loading.
                        if (NetworkManager.ReceiveOrdersList.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            // The request names no page: its reply holds every order, so none comes after it.
                            hasMore = false;
                            startIndex++;
                        }

                        // Rows are copied from the shared NetworkManager.ReceiveOrdersList into
                        // the static list before message 0 triggers a redraw.
                        for (int i = 0; i < NetworkManager.ReceiveOrdersList.Count; i++)
                        {
                            AfterReceivingOrdersActivity.list.Add(NetworkManager.ReceiveOrdersList[i]);
                        }
                        handler.SendEmptyMessage(0);
                    }
                    else
                    {
                        this.isLoading = false;
                        loadFailed = true;
                        handler.SendEmptyMessage(1);
                    }
                }
            }
        }

        /// <summary>
        /// Extends Java.Lang.Object so that it can be stored on a view with SetTag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public TextView mTview_ordernumber;
            public TextView mTview_price;
            public TextView mTview_name;
            public Button mBtn_detail;
        }
        #endregion
    }
}
