/*
 * Shows the brand-zone screen: three menu tabs, each listing one series of product
 * classifications, with top-level entries as orange headings and their children as gray links that
 * open a product search. OnCreate runs the setup helpers in order. setupView looks up the tab
 * views and requests the classification list from NetworkManager, and it fills the first series
 * only when that call returns 0. Tapping a tab moves the visible marker image, clears the list
 * container and rebuilds it from NetworkManager.ProductClassifyList, with tabs one to three
 * matching LB values 0 to 2.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.Util;
using Android.OS;
using text = Android.Text;
using Android.Text.Style;
using Android.Text.Method;
using Android.Widget;

namespace alsavex
{
    /// <summary>
    /// 品牌专区
    /// </summary>
    [Activity(Theme = "@style/activity_base_style_no_title_black", Label = "品牌专区", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class BrandZoneActivity : BaseActivity
    {
        private LinearLayout mMenu_item1;
        private LinearLayout mMenu_item2;
        private LinearLayout mMenu_item3;
        private ImageView mSerch_btn1;
        private ImageView mSerch_btn2;
        private ImageView mSerch_btn3;

        private TextView mTextView_wlymjxl;
        private TextView mTextView_wlyjpxl;
        private TextView mTextView_qtxl;
        private LinearLayout mLinearLayout_Viewlist;

        /// <summary>
        /// Kept so the click lambdas can build their Intent from this activity.
        /// </summary>
        private Activity mContext;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_brandzone);

            mContext = this;

            // 设置控件
            setupBackView();
            setupSerchView();
            setSerchView();
            setupMenuView();
            setMenuControl();
            // setupView must run before setControl, because setControl attaches handlers to the
            // menu views that setupView looks up.
            setupView();
            setControl();
            ClassName = "alsavex.BrandZoneActivity";
        }

        /// <summary>
        /// 设置控件
        /// </summary>
        private void setupView()
        {
            TextView tv = FindViewById<TextView>(Resource.Id.textView_title);
            tv.SetText(Resource.String.BrandZone);

            mMenu_item1 = FindViewById<LinearLayout>(Resource.Id.layout_menu_item1);
            mMenu_item2 = FindViewById<LinearLayout>(Resource.Id.layout_menu_item2);
            mMenu_item3 = FindViewById<LinearLayout>(Resource.Id.layout_menu_item3);
            mSerch_btn1 = FindViewById<ImageView>(Resource.Id.imageView_search_1);
            mSerch_btn2 = FindViewById<ImageView>(Resource.Id.imageView_search_2);
            mSerch_btn3 = FindViewById<ImageView>(Resource.Id.imageView_search_3);

            // The first tab starts out marked, to match the initial fill with series 0 below.
            mSerch_btn1.Visibility = ViewStates.Visible;
            mSerch_btn2.Visibility = ViewStates.Gone;
            mSerch_btn3.Visibility = ViewStates.Gone;

            mTextView_wlymjxl = FindViewById<TextView>(Resource.Id.textView_wlymjxl);
            mTextView_wlyjpxl = FindViewById<TextView>(Resource.Id.textView_wlyjpxl);
            mTextView_qtxl = FindViewById<TextView>(Resource.Id.textView_qtxl);

            mLinearLayout_Viewlist = FindViewById<LinearLayout>(Resource.Id.layout_viewlist);

            // The third argument is passed as an ordering clause. addTextViewToView emits rows in
            // list order, so this ordering decides both heading order and link order.
            int ret = NetworkManager.ProductClassifyListAsk(1, " ", "order by LB,SJID,PLSX");
            // The list is read straight after the call, and only when the call returned 0. Any
            // other value leaves the container empty.
            if (ret == 0)
            {
                addTextViewToView(0);
            }
        }

        /// <summary>
        /// Adds rows for one series (LB equal to mType): top-level rows (SJID "0") become orange
        /// headings, and their child rows become gray links listed under each heading.
        /// </summary>
        private void addTextViewToView(int mType)
        {
            for (int i = 0; i < NetworkManager.ProductClassifyList.Count; i++)
            {
                // LB is compared as text with mType.ToString(); for example, tab two passes 1 and
                // matches LB "1".
                if (NetworkManager.ProductClassifyList[i].LB == mType.ToString())
                {
                    if (NetworkManager.ProductClassifyList[i].SJID == "0")
                    {
                        TextView tv = new TextView(this);
                        tv.SetText(NetworkManager.ProductClassifyList[i].SPLBMC, TextView.BufferType.Normal);
                        tv.SetTextSize(ComplexUnitType.Sp, 18);
                        tv.SetTextColor(Resources.GetColor(Resource.Color.txt_orange));
                        tv.SetPadding(20, 0, 0, 0);
                        mLinearLayout_Viewlist.AddView(tv);
                        // For each heading, the whole list is rescanned to find rows in the same
                        // series whose SJID equals the heading's ID.
                        for (int j = 0; j < NetworkManager.ProductClassifyList.Count; j++)
                        {
                            if (NetworkManager.ProductClassifyList[j].LB == mType.ToString()
                                && NetworkManager.ProductClassifyList[j].SJID == NetworkManager.ProductClassifyList[i].ID)
                            {
                                TextView tv1 = new TextView(this);
                                tv1.SetText(NetworkManager.ProductClassifyList[j].SPLBMC, TextView.BufferType.Normal);
                                tv1.SetTextSize(ComplexUnitType.Sp, 16);
                                tv1.SetTextColor(Resources.GetColor(Resource.Color.txt_gray_2));
                                tv1.SetPadding(20, 0, 0, 0);
                                // The child's ID is kept as the view Id so the click handler can
                                // read it back. int.Parse throws if that ID is not an integer.
                                tv1.Id = int.Parse(NetworkManager.ProductClassifyList[j].ID);
                                // tv1 is declared inside the loop, so each lambda captures its own
                                // view. Each link therefore sends its own ID as SPLBBID, with an
                                // empty NR, to SerchProductActivity.
                                tv1.Click += (sender, e) =>
                                {
                                    Intent mIntent = new Intent(mContext, typeof(SerchProductActivity));
                                    mIntent.PutExtra("SPLBBID", tv1.Id.ToString());
                                    mIntent.PutExtra("NR", "");
                                    StartActivity(mIntent);
                                };
                                mLinearLayout_Viewlist.AddView(tv1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each tab shows only its own marker and rebuilds from the list already loaded, without a
        /// new request. Tabs one, two and three map to LB 0, 1 and 2.
        /// </summary>
        private void setControl()
        {
            mMenu_item1.Click += delegate
            {
                mSerch_btn1.Visibility = ViewStates.Visible;
                mSerch_btn2.Visibility = ViewStates.Gone;
                mSerch_btn3.Visibility = ViewStates.Gone;

                // Without clearing first, rows from the previously shown series would remain above
                // the new ones.
                mLinearLayout_Viewlist.RemoveAllViews();
                addTextViewToView(0);
            };
            mMenu_item2.Click += delegate
            {
                mSerch_btn1.Visibility = ViewStates.Gone;
                mSerch_btn2.Visibility = ViewStates.Visible;
                mSerch_btn3.Visibility = ViewStates.Gone;

                mLinearLayout_Viewlist.RemoveAllViews();
                addTextViewToView(1);
            };
            mMenu_item3.Click += delegate
            {
                mSerch_btn1.Visibility = ViewStates.Gone;
                mSerch_btn2.Visibility = ViewStates.Gone;
                mSerch_btn3.Visibility = ViewStates.Visible;

                mLinearLayout_Viewlist.RemoveAllViews();
                addTextViewToView(2);
            };
        }
    }
}
