/*
 * Shows the cart as an activity whose rows, per-row amounts, unit prices and selection flags all
 * live in static collections shared with the nested DataAdapter1. The three dictionaries are keyed
 * by row position and hold strings: an amount, a unit price and a flag of 1 or 0. getDataView
 * seeds them the first time a position is drawn, and the plus, minus, delete, checkbox and
 * select-all controls edit them. computAllShoppingCart then sums price times amount over the
 * selected positions into the total label. loadMoreData appends server rows to the static list and
 * posts codes to MyHandler, which refreshes the adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Content.PM;


using alsavex.bll;

namespace alsavex
{
    [Activity(  Label = "我的购物车", WindowSoftInputMode = SoftInput.StateHidden, ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/activity_base_style_no_title_black")]
    public class ShoppingCartActivity : BaseActivity
    {
        /// <summary>
        /// Set to this activity in OnCreate before setupView, which hands it to the handler and the
        /// adapter.
        /// </summary>
        private Activity mContext;

        private ImageView mBack;      //返回图标

        private ListView mListView;     // 购物车列表
        /// <summary>
        /// Static, so the static computAllShoppingCart and the nested handler can reach it.
        /// </summary>
        static DataAdapter1 mDataAdapter1;

        /// <summary>
        /// Rows in display order; a row's index here is its key in the three dictionaries below.
        /// </summary>
        static  List<ShoppingCartInfo> list = new  List<ShoppingCartInfo>();
        private MyHandler handler;
        
        /// <summary>
        /// All three dictionaries must keep the same keys from 0 to n-1. Delete shifts them
        /// together, and select-all loops from 0 to Count-1 relying on that.
        /// </summary>
        static Dictionary<int, string> AmountStrings = new Dictionary<int, string>();
		static Dictionary<int, string> PriceStrings = new Dictionary<int, string>();
		static Dictionary<int, string> SelectStrings = new Dictionary<int, string>();

        static CheckBox mCbox_all;     // 全选

        static TextView mTview_allprice;
        static Button mBtn_ok;         // 确认

        public class MyHandler : Handler
        {
            private Activity cxt;
            public MyHandler(Activity c)
            {
                cxt = c;
            }
            public override void HandleMessage(Message msg)
            {
                // Codes 1 to 5 show delete and follow results. Codes 6 and 7 from loadMoreData
                // show nothing, but every code ends in NotifyDataSetChanged, so the list redraws
                // after a load.
                if (msg.What == 1)
                {
                    Toast.MakeText(cxt, "删除数据成功！", ToastLength.Long).Show();
                }
                if (msg.What == 2)
                {
                    Toast.MakeText(cxt, "删除数据失败，请检查网络！", ToastLength.Long).Show();
                }
                if (msg.What == 3)
                {
                    Toast.MakeText(cxt, "加关注成功！", ToastLength.Long).Show();
                }
                if (msg.What == 4)
                {
                    Toast.MakeText(cxt, "已经关注过了！", ToastLength.Long).Show();
                }
                if (msg.What == 5)
                {
                    Toast.MakeText(cxt, "加关注失败，请检查网络！", ToastLength.Long).Show();
                }
                mDataAdapter1.NotifyDataSetChanged();
            }
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_shopping_cart);

            mContext = this;
            setupBackView();
            setupView();
            setControl();
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        void setupView()
        {
            // 标题 
            TextView TitleTv = this.FindViewById<TextView>(Resource.Id.tv_sphz_key);
            TitleTv.SetText(Resource.String.title_shopingcar);

            mCbox_all = this.FindViewById<CheckBox>(Resource.Id.mCbox_all);
           
            mTview_allprice = this.FindViewById<TextView>(Resource.Id.mTview_allprice);
            mBtn_ok = this.FindViewById<Button>(Resource.Id.mBtn_ok);
            mBack = this.FindViewById<ImageView>(Resource.Id.btn_back);
            mBack.Visibility = ViewStates.Visible;


            // The handler is bound to this activity, so its toasts show here.
            handler = new MyHandler(mContext);
            // Rows and amounts from an earlier instance of this activity survive in the static
            // fields, so they are cleared before a new adapter is made. Without this, old entries
            // would sit at the same positions as the new rows.
            if (mDataAdapter1 != null)
            {
                mDataAdapter1 = null;
                list.Clear();
                AmountStrings.Clear();
                PriceStrings.Clear();
                SelectStrings.Clear();
            }
            mDataAdapter1 = new DataAdapter1(mContext, handler);
            mListView = (ListView)this.FindViewById<ListView>(Resource.Id.mListView);

            mListView.Adapter = mDataAdapter1;
            // The first load is started here directly.
            mDataAdapter1.loadMoreData();
        }


        //给界面控件设置属性
        private void setControl()
        {

            //确认
            mBtn_ok.Click += (sender, e) =>
            {
                return;
            };

            //选中全选
            mCbox_all.Click += (sender, e) =>
            {
                // Each flag at keys 0 to Count-1 becomes 1 or 0 to match the box, then the total
                // and the list are refreshed; amounts are left unchanged.
                if (mCbox_all.Checked)
                {
                    for (int i = 0; i < SelectStrings.Count; i++)
                    {
                        SelectStrings[i] = "1";
                    }
                }
                else
                {
                    for (int i = 0; i < SelectStrings.Count; i++)
                    {
                        SelectStrings[i] = "0";
                    }
                }
                computAllShoppingCart();
                mDataAdapter1.NotifyDataSetChanged();
            };
        }
        
        //重新计算价格
        private static void computAllShoppingCart()
        {
            // Example: positions 0 and 2 are selected, with price 12.5 and amount 2, and price 3
            // and amount 4. That gives 25 + 12 = 37, shown as ￥37. A position with no selection
            // entry reads as null and counts as unselected.
            float AllPrice = 0;

            for (int i = 0; i < AmountStrings.Count; i++)
            {
                String isSelect = "0";
                SelectStrings.TryGetValue(i, out isSelect);

                if (isSelect == "1")
                {
                    String amount = null;
                    AmountStrings.TryGetValue(i, out amount);
                    String price = null;
                    PriceStrings.TryGetValue(i, out price);

                    AllPrice += (float.Parse(price) * int.Parse(amount));
                }

            }

            mTview_allprice.Text = "￥" + AllPrice;
            mDataAdapter1.NotifyDataSetChanged();
        }

        
        /**
         * 适配器;Get View Interface ;设置视图接口 
         * @date：2013-6-10 上午11:31:03
         */
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            private Activity cxt;
            private int startIndex = 1;     // 数据表中的ID
            /// <summary>
            /// isLoading stops a second loadMoreData from starting while one is running. hasMore
            /// and loadFailed are reported to the base adapter through hasMoreData and
            /// isLoadFailed.
            /// </summary>
            private bool hasMore = true;    // 是否存在更多数据
            private bool isLoading;         // 是否正在加载
            private int curCount;           // 当前数量
            private bool loadFailed;        // 是否加载失败
            private MyHandler handler;

            public DataAdapter1(Activity context, MyHandler h)
                : base(context)
            {
                cxt = context;
                handler = h;
            }

            /**
             * Get the data item associated with the specified position in the data set.
             * @date：2013-6-10 上午11:31:13
             * 
             * @param position
             * 	Position of the item whose data we want within the adapter's data set.
             * @return The data at the specified position.
             */
            public override Java.Lang.Object GetItem(int position)
            {
                // Returns the entry at that position of the static list; GetItemId uses the
                // position itself as the row id.
                return list[position];
            }

            /**
             * Get the row id associated with the specified position in the list.
             * @date：2013-6-10 上午11:31:17
             * 
             * @param position
             * 	The position of the item within the adapter's data set whose row id we want.
             * @return The id of the item at the specified position.
             */
            public override long GetItemId(int position)
            {
                return position;
            }

            /**
             * Get the size of the group.
             * @date：2013-6-10 上午11:31:37
             * 
             * @return Count of the items in list.（在这里两组或者多组数据合到一起计算有多少数据）
             */
            protected override int getDataCount()
            {
                if (list == null)
                    return 0;
                return list.Count;
            }

            /**
             * Get a View that displays the data at the specified position in the data set.
             * @date：2013-6-10 上午11:31:44
             * 
             * @param position
             * 	The position of the item within the adapter's data set of the item whose view we want.
             * @param convertView
             * 	The old view to reuse, if possible. Note: You should check that this view is non-null and of an appropriate type before using.
             * 	If it is not possible to convert this view to display the correct data, this method can create a new view.
             * @param parent
             * 	The parent that this view will eventually be attached to.
             * @return View corresponding to the data at the specified position.
             */
            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder holder = null;
                // A new row view is inflated only when no recycled view is given. Its child views
                // are found once and kept in a ViewHolder tagged under the row layout id, so
                // recycled rows skip the lookups.
                if (convertView == null)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.customer_item, null, false);

                    holder = new ViewHolder();

                    holder.mCbox_selected = convertView.FindViewById<CheckBox>(Resource.Id.mCbox_selected);
                    holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.mProduct_image);
                    holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.mProduct_name);
                    holder.mProduct_price_dj = convertView.FindViewById<TextView>(Resource.Id.mProduct_price_dj);
                    holder.mProduct_price_hj = convertView.FindViewById<TextView>(Resource.Id.mProduct_price_hj);
                    holder.mButton_dec = convertView.FindViewById<Button>(Resource.Id.mButton_dec);
                    holder.mEdittext_sl = convertView.FindViewById<EditText>(Resource.Id.mEdittext_sl);
                    holder.mButton_add = convertView.FindViewById<Button>(Resource.Id.mButton_add);
                    holder.mLinearlayout_sc = convertView.FindViewById<LinearLayout>(Resource.Id.mLinearlayout_sc);
                    holder.mLinearlayout_jgz = convertView.FindViewById<LinearLayout>(Resource.Id.mLinearlayout_jgz);

                    convertView.SetTag(Resource.Layout.customer_item, holder);
                }
                else
                {
                    holder = (ViewHolder)convertView.GetTag(Resource.Layout.customer_item);
                }

                // 确保holder不为空
                if (holder != null && list.Count > position)
                {

                    ShoppingCartInfo m_Info = null;
                    m_Info = (ShoppingCartInfo)list[position];

                    // The image is downloaded only once per row object: the local path returned by
                    // DownImageAsk is stored back in IMGPATH and reused on later draws.
                    if (m_Info.URL != null && m_Info.IMGPATH == null)
                    {
                        String appPath = NetworkManager.DownImageAsk(m_Info.URL);
                        m_Info.IMGPATH = appPath;
                    }
                    // The bitmap is decoded again from the stored path on every draw of the row.
                    holder.bmp = Android.Graphics.BitmapFactory.DecodeFile(m_Info.IMGPATH);
                    holder.mProduct_image.SetImageBitmap(holder.bmp);
                    holder.mProduct_name.Text = m_Info.SPMC;
                    holder.mProduct_price_dj.Text = m_Info.JG;
                    // The first draw of a position seeds amount 1, the row's price and flag 0.
                    // Later draws read the stored amount, so edits survive scrolling. The test
                    // compares the dictionary count with the position, so positions must first be
                    // drawn in order.
                    if (AmountStrings.Count > position)
                    {
                        AmountStrings.TryGetValue(position, out holder.amount);
                    }
                    else
                    {
                        AmountStrings.Add(position, "1");
                        holder.amount = "1";
                        PriceStrings.Add(position, m_Info.JG);
                        SelectStrings.Add(position, "0");
                    }
                    // The line total is unit price times amount in decimal; a price of 9.90 with
                    // amount 3 shows 29.70.
                    holder.mProduct_price_hj.Text = ((decimal.Parse(m_Info.JG) * int.Parse((holder.amount)))).ToString();
                    holder.mEdittext_sl.Text = (holder.amount).ToString();

                    string selected = "0";
                    SelectStrings.TryGetValue(position, out selected);
                    holder.mCbox_selected.Checked = selected == "1";
                    holder.mCbox_selected.SetOnClickListener(this);
                    // Each control stores its position under its own view id as the key, which is
                    // how OnClick reads it back with GetTag(v.Id). The listener for every control
                    // is the adapter itself.
                    holder.mCbox_selected.SetTag(Resource.Id.mCbox_selected, position);

                    holder.mButton_dec.SetOnClickListener(this);
                    holder.mButton_dec.SetTag(Resource.Id.mButton_dec, position);

                    holder.mButton_add.SetOnClickListener(this);
                    holder.mButton_add.SetTag(Resource.Id.mButton_add, position);

                    holder.mLinearlayout_sc.SetOnClickListener(this);
                    holder.mLinearlayout_sc.SetTag(Resource.Id.mLinearlayout_sc, position);

                    holder.mLinearlayout_jgz.SetOnClickListener(this);
                    holder.mLinearlayout_jgz.SetTag(Resource.Id.mLinearlayout_jgz, position);
                }
                return convertView;
            }

            /// <summary>
            /// Dispatches by view type and id. Plus and minus only change local amounts and then
            /// refresh the total. The delete and follow layouts call the server, and checkbox taps
            /// set the row's selection flag.
            /// </summary>
            public void OnClick(View v) {

                //首先要运行的用if语句判断是哪个view产生的对象,然后才能在if里面GetTag拿到之前的position
                {
                    if (v is Button)
                    {
                        Button button = (Button)v;
                        int position = Convert.ToInt32(button.GetTag(button.Id));
                        if (button.Id == Resource.Id.mButton_dec)
                        {
                            string num = "1";
                            AmountStrings.TryGetValue(position, out num);
                            // Example: amount 1 becomes 0, and 0 stays 0, because values below
                            // zero are raised to 0.
                            int newNum = int.Parse(num) - 1;
                            if (newNum < 0)
                            {
                                newNum = 0;
                            }
                            AmountStrings[position] = newNum + "";
                            computAllShoppingCart();
                            mDataAdapter1.NotifyDataSetChanged();
                        }
                        if (button.Id == Resource.Id.mButton_add)
                        {
                            string num = "1";
                            AmountStrings.TryGetValue(position, out num);
                            int newNum = int.Parse(num) + 1;
                            AmountStrings[position] = newNum + "";
                            computAllShoppingCart();
                            mDataAdapter1.NotifyDataSetChanged();
                        }
                    }

                    if (v is LinearLayout) {
                        LinearLayout linearlayout = (LinearLayout)v;
                        int position = Convert.ToInt32(linearlayout.GetTag(linearlayout.Id));

                        if (linearlayout.Id == Resource.Id.mLinearlayout_sc)
                        {
                            ShoppingCartInfo m_Info1 = null;
                            m_Info1 = (ShoppingCartInfo)list[position];
                            // A return of 0 means the server deleted the row. Any other value
                            // shows the delete-failed toast and leaves everything in place.
                            int isdel = NetworkManager.DelShoppingCartInfo(m_Info1.ID);
                            if (isdel == 0)
                            {
                                 handler.SendEmptyMessage(1);
                                list.Clear();
                                // The list is emptied and refetched, and the dictionaries are
                                // shifted down one place from the deleted position to match.
                                // Example with 4 rows and position 1 removed: entries 2 and 3 move
                                // to 1 and 2, and key 3 is dropped.
                                int last = AmountStrings.Count - 1;
                                for (int i = position; i < last; i++)
                                {
                                    AmountStrings[i] = AmountStrings[i + 1];
                                    PriceStrings[i] = PriceStrings[i + 1];
                                    SelectStrings[i] = SelectStrings[i + 1];
                                }
                                AmountStrings.Remove(last);
                                PriceStrings.Remove(last);
                                SelectStrings.Remove(last);
                                mDataAdapter1.loadMoreData();
                                computAllShoppingCart();
                            }
                            else
                            {
                                handler.SendEmptyMessage(2);
                            }
                        }

                        if (linearlayout.Id == Resource.Id.mLinearlayout_jgz)
                        {
                            //检查是否已经在关注表里面
                            int isExist = 0;
                            ShoppingCartInfo m_Info = null;
                            m_Info = (ShoppingCartInfo)list[position];
                            // A CheckAttention result of -1 shows the already-followed toast and
                            // -2 the failure toast. Any other value goes on to AddAttention, where
                            // 0 shows success, -1 shows failure and other values show nothing.
                            isExist = NetworkManager.CheckAttention(1, NetworkManager.UserId, "0", m_Info.SPBID);

                            if (isExist == -1)
                            {
                                handler.SendEmptyMessage(4);
                            }
                            else if (isExist == -2)
                            {
                                handler.SendEmptyMessage(5);
                            }
                            else
                            {
                                isExist = NetworkManager.AddAttention(NetworkManager.UserId, "0", m_Info.SPBID, m_Info.JG, "0");
                                if (isExist == 0)
                                {
                                    handler.SendEmptyMessage(3);
                                }
                                else if (isExist == -1)
                                {
                                    handler.SendEmptyMessage(5);
                                }
                            }

                        }

                    }

                    if (v is CheckBox)
                    {
                        CheckBox checkBox = (CheckBox)v;
                        int position = Convert.ToInt32(checkBox.GetTag(checkBox.Id));

                        if (checkBox.Id == Resource.Id.mCbox_selected)
                        {
                            // The flag follows the box state after the tap, then the total is
                            // recomputed.
                            if (checkBox.Checked)
                            {
                                SelectStrings[position] = "1";
                            }
                            else
                            {
                                SelectStrings[position] = "0";
                            }

                            computAllShoppingCart();
                        }
                    }
                }
            }

            // 是否还有更多数据
            protected override bool hasMoreData()
            {
                return hasMore;
            }

            // 是否加载失败
            protected override bool isLoadFailed()
            {
                return loadFailed;
            }

            // 加载更多数据
            public override void loadMoreData()
            {
                // Ignored while a load is in progress. The query is built with
                // NetworkManager.UserId, and a result of 0 means the request succeeded.
                if (isLoading == false)
                {
                    isLoading = true;
                    int g = 0;
                    List<ShoppingCartInfo> m_ShoppingCartInfoList = new List<ShoppingCartInfo>();
                    g = NetworkManager.ShoppingCartListAsk("and a.SCBZ=0  and  isnull(orderid,'')='' and a.HYBID=" + NetworkManager.UserId, ref m_ShoppingCartInfoList);
                    if (g == 0)
                    {
                        isLoading = false;
                        // An empty page ends paging, and when nothing was loaded before, the load
                        // is also marked as failed. Code 6 then makes MyHandler redraw.
                        if (m_ShoppingCartInfoList.Count == 0)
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
                            handler.SendEmptyMessage(6);
                            return;
                        }

                        // A page shorter than Defines.Page_Count is treated as the last one; a
                        // full page leaves hasMore true.
                        if (m_ShoppingCartInfoList.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }

                        // Rows are appended, so callers that want a fresh list clear it first, as
                        // the delete branch does.
                        for (int i = 0; i < m_ShoppingCartInfoList.Count; i++)
                        {
                            list.Add(m_ShoppingCartInfoList[i]);
                        }

                        // Code 7 tells MyHandler to redraw with the new rows; it shows no toast.
                        handler.SendEmptyMessage(7);
                    }
                    else
                    {
                        // Any nonzero result marks a failed load and leaves hasMore as it was.
                        isLoading = false;
                        loadFailed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Extends Java.Lang.Object so it can be stored with SetTag on a view.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public CheckBox mCbox_selected;
            public ImageView mProduct_image;
            public TextView mProduct_name;
            public TextView mProduct_price_dj;
            public TextView mProduct_price_hj;
            public Button mButton_dec;
            public EditText mEdittext_sl;
            public Button mButton_add;
            public LinearLayout mLinearlayout_sc;
            public LinearLayout mLinearlayout_jgz;

            public Android.Graphics.Bitmap bmp;
            /// <summary>
            /// String form of the row's amount, as read from AmountStrings when the row was last
            /// drawn.
            /// </summary>
            public string amount;
        }
    }
}
