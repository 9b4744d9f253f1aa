/*
 * Keeps a TabHost's tabs and a ViewPager's pages in step. After inflation it finds the child pager
 * and horizontal scroll view and registers itself as both the host's tab listener and the pager's
 * page listener. SetPagerAdapter adds one titled tab per page, each with an empty content view,
 * because the pages themselves live in the pager. Tapping a tab moves the pager and scrolls the
 * tab strip to center that tab; swiping the pager selects the matching tab while focus inside the
 * tab widget is briefly blocked. A listener passed to SetOnTabChangedListener is stored and told
 * about each change after this class has handled it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.Lang.Reflect;
using alsavex.common;

namespace alsavex
{
    class TabViewPager : TabHost, TabHost.IOnTabChangeListener, ViewPager.IOnPageChangeListener
    {
        // 定义tabContent切换对象  
        private Context mContext;
        private ViewPager mViewPager;
        private PagerAdapter mAdapter;
        private TabHost.IOnTabChangeListener mOnTabChangeListener;
        private HorizontalScrollView mTabHorizontalscrollview;

        #region ==== 构造器 ====  
        public TabViewPager(Context context)
            : base(context, null)
        {
            mContext = context;
        }
        public TabViewPager(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            mContext = context;
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            // Setup must run before any tab is added. The host's own listener is registered
            // through base because the override below only stores the caller's listener.
            base.Setup();
            //根据父容器加载视图组件  
            mViewPager = this.FindViewById<ViewPager>(Resource.Id.viewpager);
            mTabHorizontalscrollview = this.FindViewById<HorizontalScrollView>(Resource.Id.tabHorizontalscrollview);
            //设置tab切换事件对象  
            base.SetOnTabChangedListener(this);
            //设置Pager切换事件对象  
            mViewPager.SetOnPageChangeListener(this);
        }
        #endregion
        #region ==== Tab监听事件重写 ====  
        /// <summary>
        /// Stores the caller's listener instead of replacing the host's, so this class stays the
        /// real tab listener and OnTabChanged forwards to the stored one.
        /// </summary>
        public override void SetOnTabChangedListener(TabHost.IOnTabChangeListener l)
        {
            mOnTabChangeListener = l;
        }
        #endregion

        #region ==== PagerAdaptager重写 ====  
        /// <summary>
        /// Only the first adapter is used, and later calls return at once. Tabs get the tags tag0,
        /// tag1 and so on, titled with the adapter's page titles. With zero pages, no tab is added
        /// and mAdapter stays null, so another adapter can still be set later.
        /// </summary>
        public void SetPagerAdapter(PagerAdapter adapter)
        {
            //如果viewPager已经有了，退出  
            if (mAdapter != null)
            {
                return;
            }
            //设置pagerAdapter的数量，即tab的数量  
            int count = adapter.Count;
            //循环,把tab加进来  
            for (int i = 0; i < count; i++)
            {
                //每个tab的名字给一个标识  
                string tag = "tag" + i;
                //创建tab的头标内容  
                TabSpec tabSpec = NewTabSpec(tag);
                //给每个tab加上内容，内容为空视图  
                AddTab(tabSpec.SetIndicator(CreateTabView(adapter.GetPageTitle(i))).
            SetContent(new DummyTabFactory((Activity)mContext)));
                mAdapter = adapter;
                mViewPager.Adapter = (adapter);
            }
        }
        public void setPosition(int position)
        {
            // Changing CurrentTab raises OnTabChanged, which also moves the pager; the explicit
            // SetCurrentItem covers the case where that tab is already current and no change event
            // fires.
            this.CurrentTab = position;
            mViewPager.SetCurrentItem(position, true);
        }
        #endregion

        #region ==== 自定义UI ====  
        private View CreateTabView(string title)
        {
            //创建自定义UI，简单起见我只放了个textView  
            View indicater = ((Activity)mContext).LayoutInflater.Inflate(Resource.Layout.main_tab_item, null, false);
            TextView tv = indicater.FindViewById<TextView>(Resource.Id.content_txt);
            //初始化UI  
            tv.Text = (title);
            return indicater;
        }
        #endregion

        #region ==== ViewPager监听事件重写 ====  
        /// <summary>
        /// Callback method to be invoked when the scroll state changes.
        /// </summary>
        /// <param name="state"></param>
        public void OnPageScrollStateChanged(int state)
        {
        }

        /// <summary>
        /// This method will be invoked when the current page is scrolled, either as part of a programmatically initiated smooth scroll or a user initiated touch scroll.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="positionOffset"></param>
        /// <param name="positionOffsetPixels"></param>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        /// <summary>
        /// This method will be invoked when a new page becomes selected.
        /// </summary>
        /// <param name="position"></param>
        public void OnPageSelected(int position)
        {
            //获得选项组对象  
            TabWidget widget = this.TabWidget; ;
            //获得焦点对象  
            DescendantFocusability focsability = widget.DescendantFocusability;
            //设置焦点之后就不可用了  
            widget.DescendantFocusability = DescendantFocusability.BlockDescendants;
            //设置当前选项的position  
            setPosition(position);
            //设置焦点  
            widget.DescendantFocusability = (focsability);
        }
        #endregion
        #region ==== TAB监听事件重写 ====  
        /// <summary>
        /// 选项状态改变事件回调
        /// </summary>
        /// <param name="tabID"></param>
        public void OnTabChanged(string tabID)
        {
            //获得当前position  
            int position = CurrentTab;
            //跳转到点击的pager  
            mViewPager.SetCurrentItem(position, true);
            //获得tab组件对象      
            TabWidget widget = this.TabWidget;
            //获得屏幕宽度  
            Display display = ((Activity)mContext).WindowManager.DefaultDisplay;
            int displayWidth = display.Width;
            //获得当前选项的偏移  
            int currentTabLeft = widget.GetChildAt(position).Left;
            // Centers the current tab on screen: the offset is the tab's left edge plus half its
            // width minus half the display width. On a 720-pixel display, a 120-pixel tab at left
            // 600 gives 600 + 60 - 360 = 300.
            int scrollPos = 0;
            //设置最大偏移右滑  
            scrollPos = currentTabLeft + widget.GetChildAt(position).Width / 2 - displayWidth / 2;
            //左滑偏移设为0  
            if (scrollPos < 0)
            {
                // A tab near the start gives a negative offset, for example left 100 gives -200,
                // so the offset is clamped to 0; HorizontalScrollView itself limits offsets past
                // the right end.
                scrollPos = 0;
            }
            //tablayout滚动设置  
            mTabHorizontalscrollview.ScrollTo(scrollPos, 0);
            //设置tab项的监听  
            if (mOnTabChangeListener != null)
            {
                // The caller's listener is told of the change only after the pager and the tab
                // strip have moved.
                mOnTabChangeListener.OnTabChanged(tabID);
            }
        }
        #endregion
        #region ==== 内部类 ====  
        /// <summary>
        /// TAB项的工厂类，使用空的内容作为TAB项  
        /// </summary>
        class DummyTabFactory : Java.Lang.Object, TabHost.ITabContentFactory
        {
            #region 属性和构造器  
            private Activity context1;
            public DummyTabFactory(Activity context)
            {
                this.context1 = context;
            }
            #endregion
            /// <summary>
            /// Returns an empty zero-size view, because each tab's visible content is the matching
            /// pager page.
            /// </summary>
            public View CreateTabContent(string tag)
            {
                View v = new View(context1);
                v.SetMinimumWidth(0);
                v.SetMinimumHeight(0);
                return v;
            }
        }
        #endregion
    }
}
