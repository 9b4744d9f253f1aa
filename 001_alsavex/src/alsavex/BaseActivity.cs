/*
 * Base activity shared by the app's screens. OnCreate registers the activity in
 * ActivityStackManager, makes it the static mContext, creates a new static MyHandler and records
 * the screen width; OnDestroy unregisters it. Helper methods wire common chrome on demand: the
 * bottom menu, the search bar, the back area and an optional right button, and each setup method
 * must run before its matching set method. SlideShowInit builds a home-page image carousel from
 * NetworkManager.HomePageImageList, uses five dot views as a position indicator, and starts a
 * background loop that advances the carousel every 10 seconds. Most carousel state is static, so
 * it is shared by every instance and follows the last activity that called SlideShowInit.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Graphics;
using alsavex.bll;
using Android.Support.V4.View;
using Android.Views.Animations;
using Android.Support.V4.App;
using Android.Content.PM;
namespace alsavex
{
    [Activity(Label = "BaseActivity")]
    public class BaseActivity : Activity, Android.Support.V4.View.ViewPager.IOnPageChangeListener
    {
        #region 菜单栏按钮
        private ImageView mBack;
        private View layout_back;

        private Button mBtn_home;        //主页
        private Button mBtn_brand_zone;//品牌专区
        private Button mBtn_activity_area;         //活动专区
        private Button mBtn_personal_area;         //个人专区
        #endregion
        #region 搜索栏按钮
        private ImageView mMain_classify_btn;        //分类
       private EditText mMain_serch_editview;         //搜索
        private ImageView mMain_serch_btn;         //搜索

        #endregion
        /// <summary>
        /// Flag exposed through MIsclick; nothing in this class reads it.
        /// </summary>
        private bool mIsclick;

        /// <summary>
        /// Index of the selected carousel page, shared by OnPageSelected, OnPageSelected1 and
        /// Cur_Image_Handler; Cur_Image_Handler wraps it back to 0 once it reaches 5.
        /// </summary>
        private static int currIndex = 0;//当前页卡编号
        private static ViewPager mPager;//页卡内容
        private List<View> listViews; // Tab页面列表
        private static View v1, v2, v3, v4, v5; // 动画图片示点
        private static int offset = 0;//动画图片偏移量
        private static int bmpW;//动画图片宽度
        /// <summary>
        /// Created once when the class is first initialised rather than per activity. MyAsync sends
        /// its messages to this handler, which advances the carousel.
        /// </summary>
        private static Handler handler = new Cur_Image_Handler();

        /// <summary>
        /// The menu buttons compare this with full type names such as alsavex.MainActivity, so they
        /// do not reopen the screen that is already showing.
        /// </summary>
        protected static String ClassName;
        /// <summary>
        /// The most recently created BaseActivity, or whatever setContext was last given. The
        /// shared handlers and click lambdas use it for toasts and for starting activities.
        /// </summary>
        public static Activity mContext { get; private set; }
        private static ImageView mSlide_imageView1, mSlide_imageView2, mSlide_imageView3, mSlide_imageView4, mSlide_imageView5,cursor;
        /// <summary>
        /// Replaced with a new MyHandler by every OnCreate.
        /// </summary>
        public static BaseActivity.MyHandler myHandler;
        /// <summary>
        /// Needs a layout that contains the vp pager and the five dot views. It marks the first dot
        /// red, fills the pager, and then starts MyAsync on the thread-pool executor so the
        /// 10-second loop runs beside other AsyncTasks instead of queueing behind them.
        /// </summary>
        public void SlideShowInit()
        {
            InitTextView();
            InitViewPager();

            InitImageView();
            MyAsync myAsync = new MyAsync();
            myAsync.ExecuteOnExecutor(AsyncTask.ThreadPoolExecutor);
        }
        public bool MIsclick
        {
            get { return mIsclick; }
            set { this.mIsclick = value; }
        }
        /// <summary>
        /// Lets other code point the shared mContext at a specific activity, overriding the one set
        /// by OnCreate.
        /// </summary>
        public static void setContext(Activity aty)
        {
            mContext = aty;
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Paired with ActivityStackManager.remove at the end of OnDestroy.
            ActivityStackManager.add(this);
            BaseActivity.mContext = this;
            BaseActivity.myHandler = new BaseActivity.MyHandler();
            // Width of the default display in pixels, recorded again each time any derived
            // activity is created.
            Constants.SCREEN_WIDTH = this.WindowManager.DefaultDisplay.Width;
        }
        /// <summary>
        /// Hook for subclasses. OnDestroy calls it before the base cleanup and before the activity
        /// leaves the stack manager.
        /// </summary>
        public virtual void onDestory()
        {
        }
        protected override void OnDestroy()
        {
            onDestory();
            base.OnDestroy();
            ActivityStackManager.remove(this);
        }


        /// <summary>
        /// Every read of Resources builds a fresh Configuration, resets it with SetToDefaults, and
        /// applies it to the base resources. Fields such as the font scale therefore go back to
        /// their defaults each time resources are fetched.
        /// </summary>
        public override Android.Content.Res.Resources Resources
        {
            get
            {
                Android.Content.Res.Resources res = base.Resources;
                Android.Content.Res.Configuration config = new Android.Content.Res.Configuration();
                config.SetToDefaults();

                res.UpdateConfiguration(config, res.DisplayMetrics);
                return res;
            }


        }

        /// <summary>
        /// 主页菜单栏
        /// </summary>
        protected void setupMenuView()
        {
            mBtn_home = FindViewById<Button>(Resource.Id.btn_home);
            mBtn_brand_zone = FindViewById<Button>(Resource.Id.btn_brand_zone);
            mBtn_activity_area = FindViewById<Button>(Resource.Id.btn_activity_area);
            mBtn_personal_area = FindViewById<Button>(Resource.Id.btn_personal_area);
        }
        /// <summary>
        /// 主页搜索栏
        /// </summary>
        protected void setupSerchView() {
            mMain_classify_btn=FindViewById<ImageView>(Resource.Id.main_classify_btn);
            mMain_serch_editview = FindViewById<EditText>(Resource.Id.main_serch_editview);
            mMain_serch_btn = FindViewById<ImageView>(Resource.Id.main_serch_btn);
        }
        protected void setSerchView()
        {
            // The classify icon opens SeriesAreaActivity; the search icon only proceeds when the
            // trimmed text is not empty.
            mMain_classify_btn.Click += (param0, param1) => {  StartActivity(typeof(SeriesAreaActivity)); };
            mMain_serch_btn.Click += (param0, param1) =>
            {
                if (mMain_serch_editview.Text.Trim() == "") {
                    Toast.MakeText(mContext, "输入查询内容！", ToastLength.Long).Show();
                    return;
                    }

                // SerchProductActivity receives SPLBBID "0" and the trimmed text as NR; for
                // example, "  shoes " is sent as "shoes".
                Intent it = new Intent(mContext, typeof(SerchProductActivity));
                it.PutExtra("SPLBBID", "0");
                it.PutExtra("NR", mMain_serch_editview.Text.Trim());
                this.StartActivity(it); };
        }

        /// <summary>
        /// 菜单栏切换事件
        /// </summary>
        protected void setMenuControl()
        {
            // Each menu button starts its screen only when ClassName differs from that screen's
            // full type name, so tapping the tab for the current screen does nothing.
            mBtn_home.Click += (param0, param1) => {
                if (BaseActivity.ClassName !="alsavex.MainActivity")
                 StartActivity(typeof(MainActivity));
            };
            mBtn_brand_zone.Click += (param0, param1) => { if (BaseActivity.ClassName != "alsavex.BrandZoneActivity") StartActivity(typeof(BrandZoneActivity)); };
            mBtn_activity_area.Click += (param0, param1) => { if (BaseActivity.ClassName != "alsavex.ActivityAreaActivity") StartActivity(typeof(ActivityAreaActivity)); };
            mBtn_personal_area.Click += (param0, param1) =>
            {
                // A null NetworkManager.UserId is treated as logged out: LoginActivity opens with
                // logintype "1" instead of the personal center.
                if (NetworkManager.UserId == null)
                {
                    Intent it = new Intent(mContext, typeof(LoginActivity));
                    it.PutExtra("logintype", "1");
                    mContext.StartActivity(it);
                    return;
                }
                if (BaseActivity.ClassName != "alsavex.PersonalCenterActivity")
                StartActivity(typeof(PersonalCenterActivity)); 
            };
        }


        /// <summary>
        /// 返回按钮
        /// </summary>
        protected void setupBackView()
        {
            layout_back = FindViewById<View>(Resource.Id.layout_back);
            // The back area is made visible here, so screens that never call setupBackView keep
            // the layout's own visibility.
            layout_back.Visibility = ViewStates.Visible;
            layout_back.Click += (param0, param1) => { this.Finish(); };
        }
        /// <summary>
        /// The action runs before Finish, and any exception it throws is caught and dropped, so the
        /// back area still closes the screen.
        /// </summary>
        protected void setupBackView(Action action)
        {
            layout_back = FindViewById<View>(Resource.Id.layout_back);
            layout_back.Visibility = ViewStates.Visible;
            layout_back.Click += (param0, param1) => {
              
                try {
                    if (action != null) action();
                } 
                catch { 

                }

                this.Finish(); };
        }

        private ImageView iv_right_button;
        /// <summary>
        /// 右边按钮
        /// </summary>
        protected void setupRightButton(int resourceid, Action action)
        {
            // The icon is set from the given drawable id; a null action leaves the button visible
            // but without a click handler.
            iv_right_button = FindViewById<ImageView>(Resource.Id.iv_right_button);
            iv_right_button.Visibility = ViewStates.Visible;
            iv_right_button.SetImageResource(resourceid);
            if (action != null)
            {
                iv_right_button.Click += (param0, param1) => { action(); };
            }
        }
        /// <summary>
        /// Looks up the five indicator dots and marks the first one red; the layout must contain
        /// all five ids or the later calls on them fail.
        /// </summary>
        private void InitTextView()
        {
            v1 = FindViewById<View>(Resource.Id.vplan);
            v2 = FindViewById<View>(Resource.Id.v2);
            v3 = FindViewById<View>(Resource.Id.v3);
            v4 = FindViewById<View>(Resource.Id.v4);
            v5 = FindViewById<View>(Resource.Id.v5);

            v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
        }
        /// <summary>
        /// 初始化ViewPager
        /// </summary>
        private void InitViewPager()
        {
            mPager = FindViewById<ViewPager>(Resource.Id.vp);

            listViews = new List<View>();
            LayoutInflater inflater = LayoutInflater;
            // Builds one page per home-page image. Each image is decoded from the local file path
            // IMGPATH and tagged with the image ID under the layout resource id as the key.
            for (int i = 0; i < NetworkManager.HomePageImageList.Count; i++)
            {
                HomePageImageInfo info = NetworkManager.HomePageImageList[i];

                    View view = inflater.Inflate(Resource.Layout.HomePageImagesItem, null);

                    // The static field is overwritten on every pass, so after the loop it refers
                    // to the last page's image view.
                    mSlide_imageView1 = view.FindViewById<ImageView>(Resource.Id.slideshowcontent);

                   Bitmap bitmap = null;
                   bitmap = BitmapFactory.DecodeFile(info.IMGPATH);
                  
                   mSlide_imageView1.SetImageBitmap(bitmap);
                    mSlide_imageView1.SetTag(Resource.Layout.HomePageImagesItem,info.ID);
                    ImageView imgview1 = mSlide_imageView1;
                    // info is declared inside the loop, so each click lambda captures its own
                    // entry's ID and LJDZ and opens ActivityAreaItemActivity for that entry.
                    imgview1.Click += (param0, param1) =>
                       {
                           Intent it = new Intent(mContext, typeof(ActivityAreaItemActivity));
                           it.PutExtra("ID", info.ID);
                           it.PutExtra("MC", "");
                           it.PutExtra("HDMS", "");
                           it.PutExtra("HDTP", "");
                           it.PutExtra("FWURL", info.LJDZ);
                           mContext.StartActivity(it);                       
                       };

                   
                    listViews.Add(view);
            }

            // The adapter holds the same list that was just filled, and the listener is this
            // activity, so swipes reach OnPageSelected.
            mPager.Adapter = new mPagerAdapter(listViews);
            mPager.CurrentItem = 0;
            mPager.SetOnPageChangeListener(this);
        }

        private void InitImageView()
        {
        }

        private void InitImage(int position)
        {
        }

        /// <summary>
        /// Marks the dot for the given position red and the other four white. A position above 4
        /// still updates currIndex but leaves the dots unchanged, because the switch has no default
        /// branch.
        /// </summary>
        public void OnPageSelected(int position)
        {

            currIndex = position;
            switch (currIndex)
            {
                case 0:
                    v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                    v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    break;
                case 1:
                    v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                    v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    break;
                case 2:
                    v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                    v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    break;
                case 3:
                    v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                    v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    break;
                case 4:
                    v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                    v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                    break;
            }

        }

        public void OnPageScrolled(int position, float positionOffset,
                int positionOffsetPixels)
        {

        }

        public void OnPageScrollStateChanged(int state)
        {

        }

        /// <summary>
        /// Builds a horizontal TranslateAnimation for cursor from the old page to the new position,
        /// using a page step of offset*2+bmpW. For example, offset 10 and bmpW 40 give one=60,
        /// two=120 and three=240, so going from page 0 to page 2 slides from 10 to 120. currIndex
        /// is then updated, and the animation runs for 300 ms and holds its end position.
        /// </summary>
        public static void OnPageSelected1(int position)
        {
            int one = offset * 2 + bmpW;// 页卡1 -> 页卡2 偏移量
            int two = one * 2;// 页卡1 -> 页卡3 偏移量
            int three = two * 2;
            Animation animation = null;
            switch (position)
            {
                case 0:
                    if (currIndex == 1)
                    {
                        animation = new TranslateAnimation(one, 0, 0, 0);
                    }
                    else if (currIndex == 2)
                    {
                        animation = new TranslateAnimation(two, 0, 0, 0);
                    }
                    else if (currIndex == 3)
                    {
                        animation = new TranslateAnimation(three, 0, 0, 0);
                    }
                    break;
                case 1:
                    if (currIndex == 0)
                    {
                        animation = new TranslateAnimation(offset, one, 0, 0);
                    }
                    else if (currIndex == 2)
                    {
                        animation = new TranslateAnimation(two, one, 0, 0);
                    }
                    else if (currIndex == 3)
                    {
                        animation = new TranslateAnimation(two, three, 0, 0);
                    }
                    break;
                case 2:
                    if (currIndex == 0)
                    {
                        animation = new TranslateAnimation(offset, two, 0, 0);
                    }
                    else if (currIndex == 1)
                    {
                        animation = new TranslateAnimation(one, two, 0, 0);
                    }
                    else if (currIndex == 3)
                    {
                        animation = new TranslateAnimation(three, two, 0, 0);
                    }
                    break;
                case 3:
                    if (currIndex == 0)
                    {
                        animation = new TranslateAnimation(offset, three, 0, 0);
                    }
                    else if (currIndex == 1)
                    {
                        animation = new TranslateAnimation(one, two, 0, 0);
                    }
                    else if (currIndex == 2)
                    {
                        animation = new TranslateAnimation(one, three, 0, 0);
                    }
                    break;

            }
            currIndex = position;
            animation.FillAfter = true;// True:图片停在动画结束位置
            animation.Duration = 300;
            cursor.StartAnimation(animation);
        }

        /// <summary>
        /// Pager adapter over a fixed list of prebuilt views. InstantiateItem adds the view at the
        /// given position to the container and returns that same view as the page key, which is why
        /// IsViewFromObject can compare by reference. DestroyItem removes the view again. The
        /// parameterless constructor leaves mListViews null, so Count needs an adapter built with
        /// the list constructor.
        /// </summary>
        public class mPagerAdapter : PagerAdapter
        {

            public List<View> mListViews;

            public mPagerAdapter(List<View> mListViews)
            {
                this.mListViews = mListViews;
            }
            public mPagerAdapter()
                : base()
            {

            }
            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                container.AddView(mListViews[position]);

                return mListViews[position];
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {

                // Only detaches the view; the view stays in mListViews so InstantiateItem can add
                // it back later.
                container.RemoveView(mListViews[position]);
            }

            public override int Count
            {
                get { return mListViews.Count; }
            }



            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                return view == @object;
            }
            public override void FinishUpdate(View container)
            {
                base.FinishUpdate(container);
            }
            public override void RestoreState(Android.OS.IParcelable state, Java.Lang.ClassLoader loader)
            {

                base.RestoreState(state, loader);
            }
            public override void StartUpdate(View container)
            {
                base.StartUpdate(container);
            }
        }
        /// <summary>
        /// Message code 10001 shows a network-failure toast on mContext; other codes pass straight
        /// to the base handler.
        /// </summary>
        public class MyHandler : Handler
        {

            public MyHandler() { }


            public override void HandleMessage(Message msg)
            {
                int what = msg.What;
                switch (what)
                {
                    case 10001:
                        Toast.MakeText(mContext, "连接网络失败!", ToastLength.Long).Show();
                        break;
                    default:
                        break;
                }
                base.HandleMessage(msg);
            }
        }

        /// <summary>
        /// Each message advances currIndex by one, wrapping from 4 to 0, recolours the dots to
        /// match and scrolls the pager with animation. For example, when the current page is 4, the
        /// next message selects page 0.
        /// </summary>
        public class Cur_Image_Handler : Handler
        {
            public override void HandleMessage(Message msg)
            {
                base.HandleMessage(msg);
                currIndex++;
                if (currIndex >= 5)
                    currIndex = 0;
                switch (currIndex)
                {
                    case 0:
                        v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                        v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        break;
                    case 1:
                        v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                        v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        break;
                    case 2:
                        v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                        v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        break;
                    case 3:
                        v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                        v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        break;
                    case 4:
                        v1.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v2.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v3.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v4.SetBackgroundResource(Resource.Drawable.huodongplan_dot_white);
                        v5.SetBackgroundResource(Resource.Drawable.huodongplan_dot_red);
                        break;
                }
               // Changing the page also fires OnPageSelected through the listener, which sets the
               // same index and dot colours again.
               mPager.SetCurrentItem(currIndex, true);
            }
        }

        /// <summary>
        /// Background loop with no exit condition: every 10 seconds it sends an empty Message to
        /// the static handler, which moves the carousel forward one page.
        /// </summary>
        private class MyAsync : AsyncTask
        {
            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
            {

                while (true)
                {
                    try
                    {

                        Thread.Sleep(10000);
                        Message msg = new Message();
                        // SendMessage queues the message on the handler's looper, so HandleMessage
                        // runs on that looper's thread and not on this background thread.
                        handler.SendMessage(msg);
                    }
                    catch (Java.Lang.InterruptedException)
                    {
                    }
                }
            }
            protected override void OnProgressUpdate(params Java.Lang.Object[] values)
            {

            }
            protected override void OnPostExecute(Java.Lang.Object result)
            {
                
            }
        }
    }
}
