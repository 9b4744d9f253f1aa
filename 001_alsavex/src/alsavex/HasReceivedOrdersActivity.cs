/*
 * Shows the current user's received orders in a list. On creation, the activity builds one
 * adapter. The adapter asks the network layer for orders in state 2 or 3, appends the reply to a
 * static list and posts a message to a handler that refreshes the list view. The list and adapter
 * are static, so they outlive a single activity instance, and setupView empties the list whenever
 * an earlier adapter exists. Tapping an order's details button opens the details activity with
 * that order's fields as extras.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using alsavex.bll;


namespace alsavex
{
    [Activity(Label = "已收货订单", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.AdjustPan)]
    public class HasReceivedOrdersActivity : BaseActivity
    {
        private Activity mContext;
        private ImageView mBack;

        private ListView mListView;

        /// <summary>
        /// Static so the nested handler and adapter can reach the rows; it persists across activity
        /// instances, which is why setupView clears it before a new load.
        /// </summary>
        private static List<ReceiveOrdersInfo> list = new List<ReceiveOrdersInfo>();
        /// <summary>
        /// Read by MyHandler.HandleMessage, so it must be assigned before any message arrives;
        /// setupView assigns it before setControl starts loading.
        /// </summary>
        private static DataAdapter1 mDataAdapter1;

        private MyHandler handler;

        /// <summary>
        /// setupView must run before setControl, because setControl calls loadMoreData on the
        /// adapter that setupView creates.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.has_receiced_orders);
            mContext = this;
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            TextView tv_title = FindViewById<TextView>(Resource.Id.tv_title);
            tv_title.SetText(Resource.String.has_received_orders);
            handler = new MyHandler(mContext);

            // An existing adapter means an earlier visit already filled the static list; without
            // the Clear, the new load would append the same orders again and double every row.
            if (mDataAdapter1 != null)
            {
                mDataAdapter1 = null;
                list.Clear();
            }
            mDataAdapter1 = new DataAdapter1(mContext, handler);


            mListView = (ListView)FindViewById(Resource.Id.listMainListView);
            mListView.Adapter = mDataAdapter1;

        }
        private void setControl()
        {
            // Starts the first load at once; the adapter reads the reply right after the request
            // call returns.
            mDataAdapter1.loadMoreData();
        }

        public class MyHandler : Handler
        {
            private Activity cxt;

            public MyHandler(Activity c)
            {
                cxt = c;
            }

            /// <summary>
            /// Every message, whether What is 0 after new rows or 1 after an empty or failed load,
            /// only refreshes the static adapter so the list redraws.
            /// </summary>
            public override void HandleMessage(Message msg)
            {
                mDataAdapter1.NotifyDataSetChanged();

            }
        }

        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            private Activity cxt;
            private int startIndex = 1;

            /// <summary>
            /// Reported through hasMoreData; every successful reply sets it false, so it stays
            /// false after the first answer.
            /// </summary>
            private bool hasMore = true;
            /// <summary>
            /// isLoading keeps loadMoreData from starting a second request while one is running;
            /// loadFailed is reported through isLoadFailed and is never set back to false here.
            /// </summary>
            private bool isLoading, loadFailed;

            private int curCount;
            private MyHandler handler;
            public DataAdapter1(Activity context, MyHandler h) : base(context)
            {
                this.cxt = context;
                handler = h;
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return list[position];
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            protected override int getDataCount()
            {
                if (list == null)
                    return 0;

                return list.Count;
            }

            /// <summary>
            /// Reuses convertView when one is given, taking its holder from the tag keyed by the
            /// row layout id; otherwise a new row is inflated and its four views are cached once.
            /// </summary>
            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder vh = null;
                if (null == convertView)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.has_received_orders_child_item, null);
                    vh = new ViewHolder();
                    vh.mTview_ordernumber = convertView.FindViewById<TextView>(Resource.Id.tv_ordernumber);
                    vh.mTview_price = convertView.FindViewById<TextView>(Resource.Id.tv_price);
                    vh.mTview_name = convertView.FindViewById<TextView>(Resource.Id.tv_name);
                    vh.mBtn_detail = convertView.FindViewById<Button>(Resource.Id.btn_details);


                    convertView.SetTag(Resource.Layout.has_received_orders_child_item, vh);
                }
                else
                {
                    vh = (ViewHolder)convertView.GetTag(Resource.Layout.has_received_orders_child_item);
                }

                if (vh != null)
                {
                    // Skips binding when the position is past the list, which leaves the row
                    // showing whatever it held before.
                    if (list.Count > position)
                    {
                        ReceiveOrdersInfo info = null;
                        info = list[position];


                        vh.mTview_ordernumber.Text = info.ORDERNUM;
                        vh.mTview_price.Text = "￥：" + info.HJJE;
                        vh.mTview_name.Text = info.CREATETIME;
                        // Every row's button shares this adapter as its listener, and the position
                        // stored under the button's id tells OnClick which order was tapped: row 3
                        // stores 3, and OnClick reads list[3].
                        vh.mBtn_detail.SetOnClickListener(this);
                        vh.mBtn_detail.SetTag(Resource.Id.btn_details, position);
                    }
                }

                return convertView;
            }

            public void OnClick(View v)
            {
                Button imgv = v as Button;
                if (imgv != null)
                {
                    // The tag is looked up by the view's own id, which for the details button is
                    // Resource.Id.btn_details, the same key getDataView used to store it.
                    int index = Convert.ToInt32(imgv.GetTag(imgv.Id));


                    if (imgv.Id == Resource.Id.btn_details)
                    {
                        ReceiveOrdersInfo model = null;
                        model = list[index];
                        Intent detailsIntent = new Intent(cxt, typeof(AfterReceivingOrdersDetailsActivity));
                        // Passes the order's fields under these short keys, so the details screen
                        // receives them through the intent.
                        detailsIntent.PutExtra("id", model.ID);
                        detailsIntent.PutExtra("ddbh", model.ORDERNUM);
                        detailsIntent.PutExtra("ddzj", model.HJJE);
                        detailsIntent.PutExtra("fhfs", model.FLLX);
                        detailsIntent.PutExtra("zffs", model.ZFFS);
                        detailsIntent.PutExtra("shrxm", model.SHRMC);
                        detailsIntent.PutExtra("shrdz", model.SHRDZ);
                        detailsIntent.PutExtra("sfsyjq", model.SFJQ);
                        detailsIntent.PutExtra("shryb", model.SHRYB);
                        detailsIntent.PutExtra("ddzt", model.ORDERSTATE);

                        cxt.StartActivity(detailsIntent);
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

            public override void loadMoreData()
            {
                if (!isLoading)
                {

                    isLoading = true;
                    int iret = 0;

                    // Filters to the current user and order states 2 and 3; a return of 0 means
                    // success, and the rows are then read from NetworkManager.ReceiveOrdersList.
                    iret = NetworkManager.ReceiveOrdersListAsk("and a.userid=" + NetworkManager.UserId + " and a.orderstart in(2,3)");




                    if (iret == 0)
                    {
                        isLoading = false;
                        if (NetworkManager.ReceiveOrdersList.Count == 0)
                        {

                            // An empty reply while no rows are shown counts as a failure; if rows
                            // are already present, it only ends loading.
                            if (list.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }
                            handler.SendEmptyMessage(1);
                        }
                        else
                        {
                            // A reply shorter than Defines.Page_Count ends the list: with a page
                            // count of 10 and 7 rows, hasMore becomes false.
                            if (NetworkManager.ReceiveOrdersList.Count < Defines.Page_Count)
                                hasMore = false;
                            else
                            {
                                // The request names no page: its reply holds every order, so none comes after it.
                                hasMore = false;
                                startIndex++;

                            }
                            // Appends rather than replaces, so the rows are added after any
                            // already in the static list.
                            for (int i = 0; i < NetworkManager.ReceiveOrdersList.Count; i++)
                            {
                                list.Add(NetworkManager.ReceiveOrdersList[i]);
                            }
                            handler.SendEmptyMessage(0);
                        }

                    }
                    else
                    {
                        // A non-zero return marks the load as failed but leaves hasMore unchanged;
                        // message 1 then redraws the list.
                        isLoading = false;
                        loadFailed = true;
                        handler.SendEmptyMessage(1);
                    }


                }
            }
        }

        /// <summary>
        /// Extends Java.Lang.Object so it can be stored on a view with SetTag and read back with
        /// GetTag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public TextView mTview_ordernumber;
            public TextView mTview_price;
            public TextView mTview_name;
            public Button mBtn_detail;

        }
    }
}
