/*
 * Lists the products of one category, named by the FLAG and LBMC intent extras, in a
 * pull-to-refresh grid with price and sales-count sort toggles and a search box. Paging is run by
 * ProductLists_Loading, which calls the GetDataFanc delegate set in bindData. That delegate reads
 * page index, category, sort field and direction at call time, so a sort tap only has to change
 * fields and call load.Refresh. A search replaces the delegate with a condition query that no
 * longer uses the category. setupView must run before the loader is built, and bindData runs last
 * from setControl.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Dranerel.Pulltorefresh.Library;
using alsavex.bll;
using alsavex.common;

namespace alsavex
{
    [Activity(Label = "产品列表", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class ProductListForCategoryActivity : BaseActivity
    {
        /// <summary>
        /// Sort field sent with every request; empty until a sort header is tapped.
        /// </summary>
        private string orderbyFlag = "";

        private Activity mContext;
        private ImageView mBack;
        // 返回
        private ImageView iv_back;
        // 确认
        private ImageView iv_ok;
        // 搜索框
        private EditText et_txt;

        private PullToRefreshScrollView scrollview1;
        private myGridView gridview1;

        /// <summary>
        /// Per instance, so each list page keeps its own category; the loader lambda reads it at
        /// request time, not at creation.
        /// </summary>
        private string mCategoryFlag;
        private string mCategoryName;
        private ProductLists_Loading load;
        private ProductLists_Adapter adapter;

        private View layout_sort_1;
        private View layout_sort_2;
        private ImageView iv_sort_up_1;
        private ImageView iv_sort_down_1;
        private ImageView iv_sort_up_2;
        private ImageView iv_sort_down_2;

        /// <summary>
        /// Sort direction, 0 or 1 as set by Sort_Show; starts at 0.
        /// </summary>
        private int orderby;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this;

            // User Interface
            SetContentView(Resource.Layout.page_productlist_no_category);

            setupBackView();

            setupView();

            adapter = new ProductLists_Adapter(this);
            // Built after setupView because it needs the scroll view and grid found there.
            load = new ProductLists_Loading(this, scrollview1, gridview1, adapter);

            setControl();
        }

        private void setupView()
        {
            TextView TV_Title = FindViewById<TextView>(Resource.Id.headtitle);

            // 返回按钮
            mBack = FindViewById<ImageView>(Resource.Id.goBack);
            mBack.Visibility = ViewStates.Visible;

            // 栏目名称
            Intent intent = Intent;
            mCategoryFlag = intent.GetStringExtra("FLAG");
            mCategoryName = intent.GetStringExtra("LBMC");

            TV_Title.Text = mCategoryName;

            // 返回
            iv_back = FindViewById<ImageView>(Resource.Id.head_back_iv);
            // 确认
            iv_ok = FindViewById<ImageView>(Resource.Id.iv_ok);
            // 搜索框
            et_txt = FindViewById<EditText>(Resource.Id.et_txt);

            scrollview1 = FindViewById<PullToRefreshScrollView>(Resource.Id.scrollview1);
            gridview1 = FindViewById<myGridView>(Resource.Id.gridview1);

            layout_sort_1 = FindViewById<View>(Resource.Id.layout_sort_1);
            // Each sort header keeps its toggle state in Tag as "down" or "up"; both start at
            // "down".
            layout_sort_1.Tag = "down";
            layout_sort_2 = FindViewById<View>(Resource.Id.layout_sort_2);
            layout_sort_2.Tag = "down";
            iv_sort_up_1 = FindViewById<ImageView>(Resource.Id.iv_sort_up_1);
            iv_sort_down_1 = FindViewById<ImageView>(Resource.Id.iv_sort_down_1);
            iv_sort_up_2 = FindViewById<ImageView>(Resource.Id.iv_sort_up_2);
            iv_sort_down_2 = FindViewById<ImageView>(Resource.Id.iv_sort_down_2);
        }

        private void bindData()
        {
            load.GetDataFanc = () =>
            {
                // The page index comes from the loader, so the same delegate serves both refresh
                // and load-more.
                var res = NetworkManager.ProductListForCategoryAsk(load.PageIndex, mCategoryFlag, orderbyFlag, orderby);

                // The loader takes the fetched page from listTmp; res is returned as the
                // delegate's result.
                load.listTmp = NetworkManager.ProductListForCategory;

                return res;
            };

            // The listener is given load.Refresh and load.Load; SetRefresh is called only once the
            // delegate and listener are in place.
            scrollview1.SetOnRefreshListener(new RefreshListener(load.Refresh, load.Load));
            load.SetRefresh();

            adapter.CustomViewFunc = (view, pi) =>
            {
                // Each grid cell gets a bordered background and a margin of 1 on every side, its
                // layout params first copied into LinearLayout.LayoutParams.
                view.product_info.SetBackgroundResource(Resource.Drawable.dl_market_goods_border_line);
                LinearLayout.LayoutParams llp = new LinearLayout.LayoutParams(view.product_info.LayoutParameters);
                llp.SetMargins(1, 1, 1, 1);
                view.product_info.LayoutParameters = llp;
            };
        }

        private void setControl()
        {
            // 返回
            iv_back.Click += (sender, e) =>
                {
                    this.Finish();
                };
            // 确认
            iv_ok.Click += (sender, e) =>
                {
                    Search();
                };
            layout_sort_1.Click += (sender, e) =>
            {
                // The other header's arrows are greyed but its Tag is kept, so returning to it
                // continues its own toggle.
                Sort_Clear(2);
                Sort_Show(1);

                load.Refresh();
            };
            layout_sort_2.Click += (sender, e) =>
            {
                Sort_Clear(1);
                Sort_Show(2);

                load.Refresh();
            };
            et_txt.SetOnEditorActionListener(new EditListener(this));

            bindData();
        }

        /// <summary>
        /// Flips the tapped header's Tag and sets orderby from the old state: "down" becomes "up"
        /// with orderby 0, "up" becomes "down" with orderby 1. Example: price, then sales, then
        /// price again gives price with 0, sales with 0, then price with 1, because the price Tag
        /// stayed "up" while sales was chosen.
        /// </summary>
        private void Sort_Show(int flag)
        {
            if (flag == 1)
            {
                orderbyFlag = "price";  // 按价格排序

                if (layout_sort_1.Tag.ToString() == "down")
                {
                    layout_sort_1.Tag = "up";
                    iv_sort_up_1.SetImageResource(Resource.Drawable.dl_market_up);
                    iv_sort_down_1.SetImageResource(Resource.Drawable.dl_market_gray_down);

                    orderby = 0; // 降序
                }
                else if (layout_sort_1.Tag.ToString() == "up")
                {
                    layout_sort_1.Tag = "down";
                    iv_sort_up_1.SetImageResource(Resource.Drawable.dl_market_gray_up);
                    iv_sort_down_1.SetImageResource(Resource.Drawable.dl_market_down);

                    orderby = 1; // 升序
                }
            }
            else if (flag == 2)
            {
                orderbyFlag = "sellcount";  // 按销量排序

                if (layout_sort_2.Tag.ToString() == "down")
                {
                    layout_sort_2.Tag = "up";
                    iv_sort_up_2.SetImageResource(Resource.Drawable.dl_market_up);
                    iv_sort_down_2.SetImageResource(Resource.Drawable.dl_market_gray_down);

                    orderby = 0; // 降序
                }
                else if (layout_sort_2.Tag.ToString() == "up")
                {
                    layout_sort_2.Tag = "down";
                    iv_sort_up_2.SetImageResource(Resource.Drawable.dl_market_gray_up);
                    iv_sort_down_2.SetImageResource(Resource.Drawable.dl_market_down);

                    orderby = 1; // 升序
                }
            }
        }

        /// <summary>
        /// Only changes the arrow images of header 1 or 2; orderbyFlag, orderby and the Tag are
        /// left alone.
        /// </summary>
        private void Sort_Clear(int flag)
        {
            if (flag == 1)
            {
                iv_sort_up_1.SetImageResource(Resource.Drawable.dl_market_gray_up);
                iv_sort_down_1.SetImageResource(Resource.Drawable.dl_market_gray_down);
            }
            else if (flag == 2)
            {
                iv_sort_up_2.SetImageResource(Resource.Drawable.dl_market_gray_up);
                iv_sort_down_2.SetImageResource(Resource.Drawable.dl_market_gray_down);
            }
        }

        /// <summary>
        /// 搜索产品
        /// </summary>
        public void Search()
        {
            string mSearchStr = et_txt.Text;

            // Blank or whitespace-only text does nothing, and the current delegate stays.
            if (!string.IsNullOrWhiteSpace(mSearchStr))
            {
                // Example: the text tea becomes search=tea,;.
                string serchStr = "search=" + mSearchStr + ",;";

                load.GetDataFanc = () =>
                {
                    // The adapter is cleared each time this delegate runs, before the query.
                    adapter.Clear();
                    // listTmp is passed by ref so the query fills the page the loader reads; sort
                    // headers tapped afterwards refresh this search, not the category list.
                    return NetworkManager.FindProductForConditionAsk(load.PageIndex, serchStr, orderbyFlag, orderby, ref load.listTmp);
                };

                scrollview1.SetOnRefreshListener(new RefreshListener(load.Refresh, load.Load));
                load.SetRefresh();
            }
        }


        private class EditListener : Java.Lang.Object, TextView.IOnEditorActionListener
        {
            private ProductListForCategoryActivity activity;

            public EditListener(ProductListForCategoryActivity aty)
            {
                activity = aty;
            }

            public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
            {
                // e is null for IME actions, so it is checked before its key code is read;
                // returning true consumes the event.
                if (actionId == ImeAction.Search || (e != null && e.KeyCode == Keycode.Enter))
                {
                    activity.Search();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Holds one product cell's child views and bitmap; as a Java.Lang.Object it can be stored
        /// as a view tag.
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
