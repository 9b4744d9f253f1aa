/*
 * Hosts the app's main screen as four tabs in a FragmentTabHost, each built from the same position
 * in three parallel arrays: fragment class, icon and string resource. initView inflates one
 * indicator view per tab and attaches badge views to the cart and personal tabs through the shared
 * TipNum holder. Because the activity is single-task, a later launch arrives through OnNewIntent,
 * which can switch tabs using a PAGE extra. A login trace is written in the background on
 * creation, and a logout trace on every pause.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using alsavex.LocalStorage;
using alsavex.model;

namespace alsavex
{
    /// <summary>
    /// 主界面
    /// </summary>
    [Activity(Label = "e批酒批发", LaunchMode = LaunchMode.SingleTask, WindowSoftInputMode = SoftInput.StateAlwaysHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainTabsActivity : BaseFragmentActivity
    {
        private FragmentTabHost mTabHost;
        private LayoutInflater layoutInflater;

        /// <summary>
        /// OnCreate
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.main_tabs);

            initView();

            //写登陆日志
            System.Threading.Tasks.Task.Run(() =>
            {
                bll.UserTrace.UserLogin();
            });
        }

        /// <summary>
        /// OnNewIntent
        /// </summary>
        /// <param name="intent"></param>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // PAGE carries a string resource ID, and the tab tags are the text of those resources,
            // so GetString(page) yields the tag; a missing extra or 0 keeps the current tab.
            int page = intent.GetIntExtra("PAGE", 0);
            if (page > 0)
            {
                mTabHost.SetCurrentTabByTag(GetString(page));
            }
        }

        private void initView()
        {
            layoutInflater = LayoutInflater.From(this);

            mTabHost = FindViewById<FragmentTabHost>(Android.Resource.Id.TabHost);
            // Setup must run before any AddTab; the tab fragments are placed in the realtabcontent
            // container.
            mTabHost.Setup(this, this.SupportFragmentManager, Resource.Id.realtabcontent);

            // The loop length comes from fragmentArray alone, so the icon and text arrays need at
            // least as many entries, in the same order.
            int count = fragmentArray.Length;

            for (int i = 0; i < count; i++)
            {
                View tabItemView = getTabItemView(i);
                // Index 2 is the cart tab and index 3 the personal tab in the arrays below;
                // reordering the arrays means changing these indexes so the badges stay on the
                // right tabs.
                if (i == 2)
                {
                    TipNum.bvShoppingCar = new BadgeView(this, tabItemView.FindViewById(Resource.Id.tipNum));
                    TipNum.bvShoppingCar.TextSize = 10;
                }
                if (i == 3)
                {
                    TipNum.bvUserMessage = new BadgeView(this, tabItemView.FindViewById(Resource.Id.tipNum2));
                    TipNum.bvUserMessage.TextSize = 10;
                }
                // Each tab's tag is its localized title, the value OnNewIntent looks up, and the
                // activity's launch extras are handed to every tab's fragment.
                var tabSpec = mTabHost.NewTabSpec(GetString(textViewArray[i])).SetIndicator(tabItemView);
                mTabHost.AddTab(tabSpec, fragmentArray[i], Intent.Extras);
            }
        }

        private View getTabItemView(int index)
        {
            View view = layoutInflater.Inflate(Resource.Layout.tabitem, null);

            ImageView imageView = view.FindViewById<ImageView>(Resource.Id.ItemImage);
            imageView.SetImageResource(imageViewArray[index]);

            TextView textView = view.FindViewById<TextView>(Resource.Id.ItemText);
            textView.Text = GetString(textViewArray[index]);

            return view;
        }

        /// <summary>
        /// OnDestroy
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


        /// <summary>
        /// OnPause
        /// </summary>
        protected override void OnPause()
        {
            //写登陆注销日志
            bll.UserTrace.UserLogout();

            // The logout trace is written before base.OnPause and on the UI thread, unlike the
            // login trace, which runs on a background task.
            base.OnPause();
        }

        /// <summary>
        /// 修改TabActivity的购物车个数
        /// </summary>
        /// <param name="num"></param>
        public static void SetShopingCarTipNum(int num)
        {
        }

        /// <summary>
        /// These are field initializers, so the Java classes are looked up by name when the
        /// activity object is created, and a name that does not resolve throws at that point.
        /// </summary>
        private Java.Lang.Class[] fragmentArray = {   
                   Java.Lang.Class.ForName("alsavex.HomeFragment")
                   , Java.Lang.Class.ForName("alsavex.FindProductFragment"),
                   Java.Lang.Class.ForName("alsavex.ShopingCarFragment"),
                   Java.Lang.Class.ForName("alsavex.PersonalFragment")
                 
            };

        private int[] imageViewArray = {
                                     Resource.Drawable.ic_home,
                                     Resource.Drawable.ic_find,
                                     Resource.Drawable.ic_cart,
                                     Resource.Drawable.ic_personal
                                  };

        /// <summary>
        /// Both the visible tab label and the tab tag come from these resources.
        /// </summary>
        private int[] textViewArray = {
                                   Resource.String.tab_home
                                   ,Resource.String.tab_find
                                   ,Resource.String.tab_cart
                                   ,Resource.String.tab_personal
                                };

    }
}
