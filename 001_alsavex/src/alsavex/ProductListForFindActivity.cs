/*
 * Shows a searchable, sortable grid of products for a query string that arrives in the intent
 * extra "wherestr" and is kept in a static field. OnCreate builds the views and wires the back,
 * search and two sort controls. It then calls binddata, which creates a ProductLists_Adapter and a
 * ProductLists_Loading whose fetch callback calls NetworkManager.FindProductForConditionAsk with
 * the loader's page, the query, the sort field and the direction. Sort taps and searches change
 * that state and then refresh or rebuild the loader, so each fetch reads the values current at
 * that moment. A nested lazy-loading adapter and row holder page through the same query on their
 * own, unsorted, and append each page to a private list.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Dranerel.Pulltorefresh.Library;
using alsavex.bll;
using alsavex.common;
namespace alsavex
{
    /// <summary>
    /// Portrait-only activity; AdjustPan makes the window pan to keep the focused search field
    /// visible when the soft keyboard opens, instead of resizing the layout.
    /// </summary>
    [Activity(Label = "产品列表", Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProductListForFindActivity : BaseActivity
    {
        Activity mContext;
        /// <summary>
        /// Static, so the query outlives this instance and is shared by every instance and by the
        /// nested DataAdapter1. setupView overwrites it from the intent on each create, and Search
        /// replaces it with a search clause.
        /// </summary>
        private static string wherestr = "";

        /// <summary>
        /// Sort field passed to the fetch: empty until a sort control is tapped, then "price" or
        /// "sellcount" as set by Sort_Show.
        /// </summary>
        private string orderbyFlag="";

        private ImageView mBack;
        private PullToRefreshScrollView scrollView;
        private myGridView gridView;
        private DataAdapter1 mDataAdapter1;
        private ImageView iv_back, iv_ok;
        private EditText et_txt;
        MyHandler handler;




        /// <summary>
        /// Loader created in binddata. The sort handlers read this field when tapped, so after
        /// Search rebuilds it they act on the new loader.
        /// </summary>
        ProductLists_Loading load;





        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            mContext = this;

            // The layout must be set before setupView, because every FindViewById there searches
            // this content.
            SetContentView(Resource.Layout.product_listview_);

            setupBackView();
            // setupView must run before setControl: the handlers attached there use the views it
            // looks up, and setControl ends by calling binddata, which needs scrollView and
            // gridView.
            setupView();
            setControl();
        }
        View layout_sort_1, layout_sort_2;
        ImageView iv_sort_up_1, iv_sort_down_1, iv_sort_up_2, iv_sort_down_2;

        /// <summary>
        /// Sort direction passed with orderbyFlag: 0 after a tap that marks the up arrow red, 1
        /// after a tap that marks the down arrow red.
        /// </summary>
        int orderby=0;
        // 定义UI组件
        private void setupView()
        {
            TextView tv_title = FindViewById<TextView>(Resource.Id.tv_base_title);

            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.scrollView_product_list);
            gridView = FindViewById<myGridView>(Resource.Id.gridview_product_list);


            // 顶部返回按钮
            mBack = FindViewById<ImageView>(Resource.Id.iv_base_back);
            mBack.Visibility = ViewStates.Visible;

            Intent intent = this.Intent;
            // GetStringExtra returns null when the extra is absent, so wherestr can be null and is
            // then passed on as null to the fetch.
            wherestr = intent.GetStringExtra("wherestr");

            iv_back = FindViewById<ImageView>(Resource.Id.iv_back);
            iv_ok = FindViewById<ImageView>(Resource.Id.iv_ok);
              et_txt =FindViewById<EditText>(Resource.Id.et_txt);
              layout_sort_1 = FindViewById<View>(Resource.Id.layout_sort_1);
              // Each sort control's Tag holds its toggle state as "down" or "up". Starting at
              // "down" makes the first tap choose direction 0 with the red up arrow.
              layout_sort_1.Tag = "down";
              layout_sort_2 = FindViewById<View>(Resource.Id.layout_sort_2);
            layout_sort_2.Tag = "down";
            iv_sort_up_1 = FindViewById<ImageView>(Resource.Id.iv_sort_up_1);
            iv_sort_down_1 = FindViewById<ImageView>(Resource.Id.iv_sort_down_1);
            iv_sort_up_2 = FindViewById<ImageView>(Resource.Id.iv_sort_up_2);
            iv_sort_down_2 = FindViewById<ImageView>(Resource.Id.iv_sort_down_2);
        }


        // 初始化控件事件
        private void setControl()
        {
            iv_back.Click += (s, o) =>
            {
                this.Finish();
            };
            iv_ok.Click += (s, o) =>
            {
                Search();
            };


            // Only the other control's arrows are reset; its Tag is left alone, so returning to it
            // later continues its own toggle from where it stopped. The refresh then reloads with
            // the orderbyFlag and orderby just set.
            layout_sort_1.Click += (s, o) =>
            {
                Sort_Clear(2);
                Sort_Show(1);
                load.Refresh();
            };

            layout_sort_2.Click += (s, o) =>
            {
                Sort_Clear(1);
                Sort_Show(2);
                load.Refresh();
            };


            // Lets the keyboard's search action or Enter key run the same Search as the OK icon.
            et_txt.SetOnEditorActionListener(new EditListener(this));

            // Called last, after all handlers are attached. load stays null until binddata runs,
            // so the sort handlers depend on it having run before any tap.
            binddata();
        }

        /// <summary>
        /// Sets orderbyFlag for the chosen control and flips its Tag, choosing the arrow icons and
        /// orderby from the state before the flip. Example: control 1 with Tag "down" becomes "up",
        /// shows the red up arrow and sets orderby to 0; the next tap turns it back to "down" with
        /// the red down arrow and orderby 1. A flag other than 1 or 2 changes nothing.
        /// </summary>
        void Sort_Show(int flag)
        {
            if (flag == 1)
            {
                orderbyFlag = "price";
                if (layout_sort_1.Tag.ToString() == "down")
                {
                    layout_sort_1.Tag = "up";

                    iv_sort_up_1.SetImageResource(Resource.Drawable.sort_up_red);
                    iv_sort_down_1.SetImageResource(Resource.Drawable.sort_down);
                    orderby = 0;
                }else if (layout_sort_1.Tag.ToString() == "up")
                {
                    layout_sort_1.Tag = "down";

                    iv_sort_up_1.SetImageResource(Resource.Drawable.sort_up);
                    iv_sort_down_1.SetImageResource(Resource.Drawable.sort_down_red);
                    orderby = 1;
                }
                return;
            }
            else if (flag == 2)
            {
                orderbyFlag = "sellcount";
                if (layout_sort_2.Tag.ToString() == "down")
                {
                    layout_sort_2.Tag = "up";

                    iv_sort_up_2.SetImageResource(Resource.Drawable.sort_up_red);
                    iv_sort_down_2.SetImageResource(Resource.Drawable.sort_down);
                    orderby = 0;
                }
                else if (layout_sort_2.Tag.ToString() == "up")
                {
                    layout_sort_2.Tag = "down";

                    iv_sort_up_2.SetImageResource(Resource.Drawable.sort_up);
                    iv_sort_down_2.SetImageResource(Resource.Drawable.sort_down_red);
                    orderby = 1;
                }
            }
        }

        /// <summary>
        /// Resets both arrows of the given control to their plain icons without touching its Tag or
        /// the sort fields. A flag other than 1 or 2 does nothing.
        /// </summary>
        void Sort_Clear(int flag)
        {
            if (flag == 1)
            {
                iv_sort_up_1.SetImageResource(Resource.Drawable.sort_up);
                iv_sort_down_1.SetImageResource(Resource.Drawable.sort_down);
                
                return;
            }
            else if (flag == 2)
            {
                iv_sort_up_2.SetImageResource(Resource.Drawable.sort_up);
                iv_sort_down_2.SetImageResource(Resource.Drawable.sort_down);
            }
        }
        /// <summary>
        /// Builds a fresh adapter and loader on every call, so calling it again, as Search does,
        /// discards the previous loader and its paging state.
        /// </summary>
        private void binddata()
        {

            ProductLists_Adapter adapter = new ProductLists_Adapter(this);
            load = new ProductLists_Loading(this, scrollView, gridView, adapter);
            // The callback empties listTmp before each fetch, so the network call fills it with
            // one page only. wherestr, orderbyFlag and orderby are read at call time, so a later
            // sort or search changes what the next refresh asks for. The callback returns the code
            // that FindProductForConditionAsk returns.
            load.GetDataFanc = () =>
            {
                load.listTmp.Clear();
                return NetworkManager.FindProductForConditionAsk(load.PageIndex, wherestr, orderbyFlag, orderby, ref load.listTmp);
            };
            ((PullToRefreshBase)scrollView).SetOnRefreshListener(new RefreshListener(load.Refresh, load.Load));

            load.SetRefresh();

            
            // Per-row styling hook: each product cell gets the dark framed background and a
            // 1-pixel margin on every side. The new params copy the existing ones, so the cell
            // keeps its width and height.
            adapter.CustomViewFunc = (ProductLists_Adapter.ViewHolder view, ProductInfo pi) =>
            {
                view.product_info.SetBackgroundResource(Resource.Drawable.dialog_full_holo_dark);

                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(view.product_info.LayoutParameters);
                layoutParams.SetMargins(1, 1, 1, 1);
                view.product_info.LayoutParameters = layoutParams;

            };
        }

        /// <summary>
        /// Ignores empty or whitespace input. Otherwise it rewrites the static query and rebuilds
        /// the loader; for example, the text "tea" gives "search=tea,;". The current sort field and
        /// direction are kept.
        /// </summary>
        public void Search()
        {
            if (!string.IsNullOrWhiteSpace(et_txt.Text))
            {
                wherestr = "search=" + et_txt.Text + ",;";
                binddata();
            }
        }


        /// <summary>
        /// Passes the keyboard action of et_txt to Search and holds the activity to call back into.
        /// </summary>
        class EditListener : Java.Lang.Object, TextView.IOnEditorActionListener 
        {
            ProductListForFindActivity activity;
              public EditListener(ProductListForFindActivity aty){

                  activity = aty;
              }
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            // Handles the IME search action and also a hardware Enter key. e is null for plain IME
            // actions, hence the null check. Returning true consumes the event, while false lets
            // default handling proceed.
            if (actionId == Android.Views.InputMethods.ImeAction.Search
               || (e != null && e.KeyCode == Keycode.Enter))
            {
                activity.Search();
                return true;
            }
            return false;
        }
        }


        /// <summary>
        /// Lazy-loading adapter that fetches pages of the static query itself, unsorted (empty
        /// field, direction 0), and keeps the results in its own list. Tapping a row opens the
        /// product details.
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {

            private Activity cxt;
            private List<ProductInfo> list = new List<ProductInfo>();
            private bool isLoading;
            /// <summary>
            /// Next page number to request. It starts at 1 and advances only after a full page
            /// arrives.
            /// </summary>
            private int startIndex = 1;
            private int curCount;
            /// <summary>
            /// Set only when a successful request returns no rows while the list is still empty.
            /// </summary>
            private bool loadFailed;
            /// <summary>
            /// Stays true until an empty or short page is returned; the base class reads it through
            /// hasMoreData.
            /// </summary>
            private bool hasMore = true;

            private string bmpfilenametmp_ = "";
            private Android.Graphics.BitmapFactory.Options options = new Android.Graphics.BitmapFactory.Options();

            ListView mListView;
            public DataAdapter1(Activity context, ListView lv)
                : base(context)
            {
                cxt = context;
                mListView = lv;
                // Decode options asking BitmapFactory for half the width and half the height, a
                // quarter of the pixels.
                options.InSampleSize = 2;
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
                {
                    return 0;
                }
                return list.Count;
            }

            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder holder = null;
                if (convertView == null)
                {

                    // Inflated without a parent; the list attaches the row itself.
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.product_club_listitem, null, false);
                    holder = new ViewHolder();

                    holder.mProduct_info = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_product_info);
                    holder.mLinearlayout_ljgm = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_ljgm);
                    holder.mLinearlayout_jrgwc = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_jrgwc);

                    holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.iv_product_image);
                    holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.tv_product_name);
                    holder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.tv_product_price);
                    holder.mProduct_price_cx = convertView.FindViewById<TextView>(Resource.Id.tv_product_price_cx);
                    // mProduct_price shows SCJ struck through, while mProduct_price_cx shows CXJ
                    // in plain text.
                    holder.mProduct_price.Paint.StrikeThruText = true;
                    // The holder is stored under the layout's resource id as key, and recycled
                    // rows read it back with the same key.
                    convertView.SetTag(Resource.Layout.product_club_listitem, holder);
                }
                else
                {
                    holder = (ViewHolder)convertView.GetTag(Resource.Layout.product_club_listitem);
                }
                // A position past the end of the list leaves the row unchanged.
                if (holder != null && list.Count > position)
                {
                    ProductInfo _pi = null;

                    _pi = list[position];
                    // Clearing first stops a recycled row from showing the previous product's
                    // picture. The URL tag records which image this view now wants before
                    // BmpCache.SetBmp is called with the list view.
                    holder.mProduct_image.SetImageBitmap(null);
                    holder.mProduct_image.Tag = _pi.URL;
                    BmpCache.SetBmp(_pi.URL, mListView);

                    holder.mProduct_name.Text = _pi.SPMC;
                    holder.mProduct_price_cx.Text = "￥" + _pi.CXJ;
                    holder.mProduct_price.Text = "￥" + _pi.SCJ;
                    holder.mProduct_info.SetOnClickListener(this);
                    // Each clickable area stores its row position under a key equal to its own
                    // view id, which OnClick reads back with GetTag(ll.Id).
                    holder.mProduct_info.SetTag(Resource.Id.linearlayout_product_info, position);
                    holder.mLinearlayout_ljgm.SetOnClickListener(this);
                    holder.mLinearlayout_ljgm.SetTag(Resource.Id.linearlayout_ljgm, position);
                    holder.mLinearlayout_jrgwc.SetOnClickListener(this);
                    holder.mLinearlayout_jrgwc.SetTag(Resource.Id.linearlayout_jrgwc, position);
                }
                return convertView;
            }

            /// <summary>
            /// Recovers the row position from the tag keyed by the clicked view's id. The
            /// product-info area and the ljgm area both open ProductDetailsActivity, with the
            /// product's fields passed as extras under their property names.
            /// </summary>
            public void OnClick(View v)
            {
                LinearLayout ll = v as LinearLayout;
                if (ll != null)
                {
                    // Convert.ToInt32 unwraps the position stored by SetTag; that position must
                    // still be a valid index into list when the tap happens.
                    int id = Convert.ToInt32(ll.GetTag(ll.Id));

                    if (ll.Id == Resource.Id.linearlayout_product_info || ll.Id == Resource.Id.linearlayout_ljgm)
                    {
                        ProductInfo pi = null;

                        pi = list[id];
                        Intent detailIntent = new Intent(cxt, typeof(ProductDetailsActivity));
                        detailIntent.PutExtra("ID", pi.ID);
                        detailIntent.PutExtra("SPBH", pi.SPBH);
                        detailIntent.PutExtra("SPMC", pi.SPMC);
                        detailIntent.PutExtra("MCJX", pi.MCJX);
                        detailIntent.PutExtra("SCJ", pi.SCJ);
                        detailIntent.PutExtra("CXJ", pi.CXJ);
                        detailIntent.PutExtra("JZL", pi.JZL);
                        detailIntent.PutExtra("CD", pi.CD);
                        detailIntent.PutExtra("JC", pi.JC);
                        detailIntent.PutExtra("SL", pi.SL);
                        detailIntent.PutExtra("JXRY", pi.JXRY);
                        detailIntent.PutExtra("JJD", pi.JJD);
                        detailIntent.PutExtra("LZGY", pi.LZGY);
                        detailIntent.PutExtra("CCTJ", pi.CCTJ);
                        detailIntent.PutExtra("YL", pi.YL);
                        detailIntent.PutExtra("XX", pi.XX);
                        detailIntent.PutExtra("GG", pi.GG);
                        detailIntent.PutExtra("RL", pi.RL);
                        detailIntent.PutExtra("CXSPLBBID", pi.CXSPLBBID);
                        detailIntent.PutExtra("CPSM", pi.CPSM);
                        detailIntent.PutExtra("SPLBBID", pi.SPLBBID);
                        detailIntent.PutExtra("DW", pi.DW);
                        detailIntent.PutExtra("LPBID", pi.LPBID);
                        detailIntent.PutExtra("JF", pi.JF);
                        detailIntent.PutExtra("JFSM", pi.JFSM);
                        detailIntent.PutExtra("URL", pi.URL);
                        detailIntent.PutExtra("YWSTD", pi.YWSTD);
                        detailIntent.PutExtra("YWWH", pi.YWWH);
                        cxt.StartActivity(detailIntent);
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
            /// Does nothing while a load is running. The flag is set inside the action run under
            /// the LoadingDialogRun dialog and is cleared once loadDataing returns.
            /// </summary>
            public override void loadMoreData()
            {
                if (!isLoading)
                {

                    new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(new Action(() =>
                    {
                        isLoading = true;
                        loadDataing();
                        isLoading = false;

                    }));
                }
            }
            /// <summary>
            /// Fetches page startIndex and updates the paging state. Code 0 with no rows sets
            /// hasMore to false, and also sets loadFailed if nothing was ever loaded; nothing is
            /// appended. A short page (fewer than Defines.Page_Count rows) is appended and ends
            /// paging. A full page is appended, keeps hasMore and moves on to the next page.
            /// Example, if Page_Count were 10: pages of 10, 10 and then 4 rows move startIndex from
            /// 1 to 2 to 3, leave 24 rows and set hasMore to false. A nonzero code changes nothing,
            /// so the same page is requested next time.
            /// </summary>
            public void loadDataing()
            {
                List<ProductInfo> list_ = new List<ProductInfo>();

                int _code = NetworkManager.FindProductForConditionAsk(startIndex, wherestr,"",0, ref list_);

                if (_code == 0)
                {//成功返回数据

                  
                        if (list_.Count == 0)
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
                            return;
                        }
                        else if (list_.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }

                        // The list is extended and the change announced together on the UI thread,
                        // so the data the adapter reads changes only there.
                        RunOnUI(new Action(() =>{
                            list.AddRange(list_);
                            NotifyDataSetChanged();
                        }));
                        
                }
            }
        }

        /// <summary>
        /// Cache of one row's views, attached to the row through SetTag; deriving from
        /// Java.Lang.Object is what lets it be stored as a tag.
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
