/*
 * Builds and drives the home screen: a pull-to-refresh scroll view that holds an auto-advancing
 * advert pager with dot indicators, four category buttons, up to three sale images, up to three
 * hot-product bars and a paged product grid. OnCreateView inflates the layout once. setupView then
 * looks up the controls, and setControl wires clicks, touch tracking and bindData, whose refresh
 * callback runs RefreshData to fetch home-page data through NetworkManager and the managers and
 * rebind every section. Scrolling and finger-up events feed setAlpha, which fades the search bar
 * in as the content moves up. The carousel state is static: the pager, dots, current index and
 * count are shared by the fragment, a background MyAsync loop that posts a message every five
 * seconds, and Cur_Image_Handler, which turns the page when that message arrives.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Collections.Generic;
using Java.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using alsavex.bll;
using alsavex.model;
using alsavex.common;
using Android.Net;
using Com.Dranerel.Pulltorefresh.Library;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Object = Java.Lang.Object;

namespace alsavex
{
    /// <summary>
    /// InitViewPager registers the fragment as its own pager's page-change listener, so swipes
    /// reach OnPageSelected below.
    /// </summary>
    public class HomeFragment : Android.Support.V4.App.Fragment, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Root view kept across OnCreateView calls, so the controls and their handlers are built
        /// only once per fragment instance.
        /// </summary>
        private Android.Views.View view;
        //圆点指示器index
        static int v_Count = 0;
        /// <summary>
        /// Index of the advert page on show. OnPageSelected writes it on swipes and
        /// Cur_Image_Handler writes it on each timer tick, so both paths continue from the same
        /// position.
        /// </summary>
        static int currIndex = 0;
        /// <summary>
        /// Created once, when the class is first used, and shared by every instance. MyAsync posts
        /// to it from its background loop, and its HandleMessage touches the static pager and dot
        /// fields, which is why those fields are static too.
        /// </summary>
        static HomeFragment.Cur_Image_Handler handler = new HomeFragment.Cur_Image_Handler();
        /// <summary>
        /// Set the first time RefreshData runs; the null check there starts NoticeService only once
        /// per fragment instance.
        /// </summary>
        private Intent noticeIntent;
        //滑动图片的ViewPager
        static ViewPager mPager;
        /// <summary>
        /// Pages for the advert pager, one per entry of NetworkManager.HomePageImageList, rebuilt
        /// on each InitViewPager call.
        /// </summary>
        List<View> listViews;
        /// <summary>
        /// Five dot indicators; both switches below handle only positions 0 to 4.
        /// </summary>
        static View v1;
        static View v2;
        static View v3;
        static View v4;
        static View v5;

        //滑动初始X轴位置
        static int bmpW;
        protected static String ClassName;
        /// <summary>
        /// Shows or hides the search bar while the scroll view is pulled from its start. During an
        /// overscroll nothing changes, on reset the bar comes back, and in every other pull state
        /// it is hidden. Pulls from the end are ignored.
        /// </summary>
        public class pullEventListener : Java.Lang.Object, PullToRefreshBase.IOnPullEventListener
        {
            private HomeFragment home;

            public pullEventListener(HomeFragment h)
            {
                home = h;
            }

            public void OnPullEvent(PullToRefreshBase p0, PullToRefreshBase.PullToRefreshState p1, PullToRefreshBase.PullToRefreshMode p2)
            {
                if (p2 == PullToRefreshBase.PullToRefreshMode.PullFromStart)
                {
                    if (p1 == PullToRefreshBase.PullToRefreshState.Overscrolling)
                    {
                        // Overscrolling leaves the bar as the previous state set it.
                        return;
                    }
                    else if (p1 == PullToRefreshBase.PullToRefreshState.Reset)
                    {
                        home.layout_search_bar.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        home.layout_search_bar.Visibility = ViewStates.Gone;
                    }
                }
            }
        }

        /// <summary>
        /// 广告图片
        /// </summary>
        static ImageView mSlide_imageView1;

        /// <summary>
        /// 滑动ScrollView
        /// </summary>
        public myPullToRefreshScrollView scrollView;
        /// <summary>
        /// 滑动图片适配器
        /// </summary>
        public class mPagerAdapter : PagerAdapter
        {
            /// <summary>
            /// The list passed in is used directly, not copied; Count and the add and remove calls
            /// below index into it by position.
            /// </summary>
            public List<View> mListViews;

            public mPagerAdapter(List<View> mListViews)
            {
                this.mListViews = mListViews;//构造方法，参数是我们的页卡，这样比较方便。
            }

            public mPagerAdapter()
            {

            }
            /// <summary>
            /// Adds the page view to the pager and returns that same view as the page key, which
            /// lets IsViewFromObject match by reference.
            /// </summary>
            public override Object InstantiateItem(ViewGroup container, int position)
            {
                container.AddView(mListViews[position]);
                return mListViews[position];
            }

            /// <summary>
            /// Only detaches the view from the pager; it stays in mListViews and is added again by
            /// InstantiateItem if its page comes back.
            /// </summary>
            public override void DestroyItem(ViewGroup container, int position, Object @object)
            {

                container.RemoveView(mListViews[position]);
            }
            /// <summary>
            /// x个页面
            /// </summary>
            /// <returns></returns>
            public override int Count
            {
                get
                {
                    return mListViews.Count;
                }
            }

            /// <summary>
            /// True only when the key returned by InstantiateItem is this exact view.
            /// </summary>
            public override bool IsViewFromObject(View view, Object @object)
            {
                return view == @object;
            }

            /// <summary>
            /// These three overrides only call the base class.
            /// </summary>
            public override void FinishUpdate(View container)
            {
                base.FinishUpdate(container);
            }

            public override void RestoreState(IParcelable state, Java.Lang.ClassLoader loader)
            {
                base.RestoreState(state, loader);
            }

            public override void StartUpdate(View container)
            {
                base.StartUpdate(container);
            }
        }

        /// <summary>
        /// 首页"商品分类"区域
        /// </summary>
        myGridView mGridView;
        /// <summary>
        /// "高盈利商品"按钮
        /// </summary>
        ImageView iv_but1;
        /// <summary>
        /// "高销量商品"按钮
        /// </summary>
        ImageView iv_but2;
        /// <summary>
        /// "特价商品"按钮
        /// </summary>
        ImageView iv_but3;
        /// <summary>
        /// "在线咨询"按钮
        /// </summary>
        ImageView iv_but4;
        /// <summary>
        /// "当前热销"图一
        /// </summary>
        ImageView main_sale_img1;
        /// <summary>
        /// "当前热销"图二
        /// </summary>
        ImageView main_sale_img2;
        /// <summary>
        /// "当前热销"图三
        /// </summary>
        ImageView main_sale_img3;
        /// <summary>
        /// "热门商品列表-1"图片
        /// </summary>
        ImageView main_product_bar1;
        /// <summary>
        /// "热门商品列表-2"图片
        /// </summary>
        ImageView main_product_bar2;
        /// <summary>
        /// "热门商品列表-3"图片
        /// </summary>
        ImageView main_product_bar3;
        /// <summary>
        /// 首页"消息中心"按钮
        /// </summary>
        View layout_message;
        View layout_content;
        View layout_search_bar;
        View layout_search;
        ImageView iv_search;
        ImageView iv_search_btn;

        //定义异步任务
        private MyAsync myAsync;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }


        /// <summary>
        /// 设置界面
        /// </summary>
        /// <param name="inflater"></param>
        /// <param name="container"></param>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflates and wires the layout only on the first call; later calls reuse the same
            // view tree with its handlers and data.
            if (view == null)
            {
                // Inflated without a parent; the fragment system attaches the returned view.
                view = inflater.Inflate(Resource.Layout.fragment1, null);
                //注册界面上的控件
                setupView();
                // setControl must follow setupView, because it attaches handlers to the fields
                // that setupView fills.
                setControl();
            }
            else
            {
                // On later calls the cached view may still be attached to the container of the
                // previous view hierarchy. Android refuses to add a view that already has a
                // parent, so it is removed first.
                ViewGroup parent = (ViewGroup)view.Parent;
                if (parent != null)
                {
                    parent.RemoveView(view);
                }
            }
            return view;
        }

        /// <summary>
        /// 注册界面上的控件
        /// </summary>
        private void setupView()
        {
            iv_but1 = view.FindViewById<ImageView>(Resource.Id.iv_but1);
            iv_but2 = view.FindViewById<ImageView>(Resource.Id.iv_but2);
            iv_but3 = view.FindViewById<ImageView>(Resource.Id.iv_but3);
            iv_but4 = view.FindViewById<ImageView>(Resource.Id.iv_but4);
            main_sale_img1 = view.FindViewById<ImageView>(Resource.Id.main_sale_img1);
            main_sale_img2 = view.FindViewById<ImageView>(Resource.Id.main_sale_img2);
            main_sale_img3 = view.FindViewById<ImageView>(Resource.Id.main_sale_img3);
            main_product_bar1 = view.FindViewById<ImageView>(Resource.Id.main_product_bar1);
            main_product_bar2 = view.FindViewById<ImageView>(Resource.Id.main_product_bar2);
            main_product_bar3 = view.FindViewById<ImageView>(Resource.Id.main_product_bar3);
            mGridView = (myGridView)view.FindViewById(Resource.Id.mGridView);
            scrollView = view.FindViewById<myPullToRefreshScrollView>(Resource.Id.scrollView);
            layout_message = view.FindViewById<View>(Resource.Id.layout_message);
            layout_content = view.FindViewById<View>(Resource.Id.layout_content);
            layout_search_bar = view.FindViewById<View>(Resource.Id.layout_search_bar);
            layout_search = view.FindViewById<View>(Resource.Id.layout_search);
            iv_search = view.FindViewById<ImageView>(Resource.Id.iv_search);
            iv_search_btn = view.FindViewById<ImageView>(Resource.Id.iv_search_btn);
        }


        /// <summary>
        /// 在"全部商品"区域中显示全部商品
        /// </summary>
        private void bindData()
        {
            // The loader is given the scroll view, grid and adapter together; the fetch it runs is
            // supplied through GetDataFanc below.
            ProductLists_Adapter adpater = new ProductLists_Adapter(Activity);
            ProductLists_Loading loading = new ProductLists_Loading(Activity, scrollView, mGridView, adpater);
            // No per-item customisation: the hook is set to a callback that does nothing.
            adpater.CustomViewFunc = (view, pi) =>
            {
            };

            loading.GetDataFanc = () =>
            {
                // Filter text sent with every page request. It goes to
                // NetworkManager.ProductListAsk together with the loader's current PageIndex, and
                // results come back into loading.listTmp by ref.
                const string swhere = "and b.scbz=0 ";
                return NetworkManager.ProductListAsk(loading.PageIndex, swhere, ref loading.listTmp);
            };
            // The first callback rebinds the header sections through RefreshData and then reloads
            // the grid with loading.Refresh. The second callback is the loader's own Load step.
            this.scrollView.SetOnRefreshListener(new RefreshListener(() =>
            {
                //刷新数据
                RefreshData();
                //刷新界面
                loading.Refresh();
            }, loading.Load));
            loading.SetRefresh();
        }

        private void RefreshData()
        {
            List<string> images = new List<string>();
            new ImagesMgr().GetImageButton(ref images);
            // Runs on each refresh; MessageHandler removes the message extra, so a notification
            // opens its target only once.
            MessageHandler();
            new clbMgr().GetList();
            // The bind calls below read NetworkManager.HomePageImageList and
            // HomePageSalesImageList, so they run after these requests.
            NetworkManager.HomePageImageListAsk();
            NetworkManager.HomePageSalesImageInfoAsk();
            bindImageButton();//绑定按钮
            bindProduct_Bar();//商品前3
            // Refreshes the shopping cart and unread message counters shown for the activity.
            TipNum.Update_ShopingCarCount(Activity);
            TipNum.Update_UserMessageCount(Activity);
            // Rebuilds the advert pages and restarts the five-second timer.
            SlideShowInit();//广告
            SetHomePageSalesImage();//特惠
            if (noticeIntent == null)
            {
                noticeIntent = new Intent(Activity, typeof(NoticeService));
                Activity.StartService(noticeIntent);
            }
        }
        private bool test(string s)
        {
            Log.Debug("Chat", "home:" + s);
            return true;
        }
        /// <summary>
        /// Opens the message detail screen when the activity was started with a non-blank notice
        /// extra, passing it on as tag. Unlike MessageHandler, it leaves the extra in place.
        /// </summary>
        private void showNotice()
        {
            string noticeid = "";
            if (Activity.Intent.Extras != null)
            {
                noticeid = Activity.Intent.Extras.GetString("notice");
                if (!string.IsNullOrWhiteSpace(noticeid))
                {
                    Intent intent = new Intent(Activity, typeof(MyMessageItemActivity));
                    intent.PutExtra("tag", noticeid);
                    StartActivity(intent);
                }
            }
        }


        /// <summary>
        /// 用户通过信鸽传来的消息，点击消息后跳到详情界面
        /// </summary>
        private void MessageHandler()
        {
            // Expects the extra as colon-separated fields type:tag:kfm, with an optional fourth
            // field jxsid. For example, 1:abc:svc:42 opens ChatActivity with kfzh abc, kfm svc and
            // jxsid 42, while 0:77:x opens MyMessageItemActivity with tag 77.
            if (Activity.Intent.Extras == null)
                return;
            string message = Activity.Intent.Extras.GetString("message");
            // Removed at once so the same message is not opened again on the next refresh, which
            // calls this method again.
            Activity.Intent.RemoveExtra("message");
            string type = "", tag = "", kfm = "", jxsid = "";
            if (!string.IsNullOrWhiteSpace(message))
            {
                // With fewer than three fields, type and tag stay blank, so the check below
                // returns without navigating.
                if (message.Split(':').Length >= 3)
                {
                    type = message.Split(':')[0];
                    tag = message.Split(':')[1];
                    kfm = message.Split(':')[2];
                    jxsid = message.Split(':').Length > 3 ? message.Split(':')[3] : "";
                }
            }
            if (string.IsNullOrWhiteSpace(type) || string.IsNullOrWhiteSpace(tag))
                return;

            Intent intent = null;
            // Type 0 is the only value that leads to message detail; any other non-blank type
            // opens chat.
            if (type == "0")
            {
                intent = new Intent(Activity, typeof(MyMessageItemActivity));
                intent.PutExtra("tag", tag);
            }
            else
            {
                intent = new Intent(Activity, typeof(ChatActivity));
                intent.PutExtra("kfzh", tag);
                intent.PutExtra("kfm", kfm);
                intent.PutExtra("jxsid", jxsid);
            }


            StartActivity(intent);
        }

        /// <summary>
        /// Shows one image per entry in NetworkManager.HomePageSalesImageList, up to three. Entries
        /// past the third are ignored and unused slots stay hidden. Each image keeps its
        /// HomePageSalesImageInfo in Tag for the click handler.
        /// </summary>
        private void SetHomePageSalesImage()
        {
            //隐藏所有
            this.main_sale_img1.Visibility = this.main_sale_img2.Visibility = this.main_sale_img3.Visibility = ViewStates.Gone;
            if (NetworkManager.HomePageSalesImageList.Count >= 1)
            {
                this.main_sale_img1.Visibility = ViewStates.Visible;
                HomePageSalesImageInfo hi = NetworkManager.HomePageSalesImageList[0];
                BmpCache.SetBmp(hi.IMGPATH, this.main_sale_img1, 1);
                this.main_sale_img1.Tag = hi;
                // Removing the handler before adding it keeps one subscription per image even
                // though this runs on every refresh. The product bars below use the same pattern.
                this.main_sale_img1.Click -= this.main_sale_img_Click;
                this.main_sale_img1.Click += this.main_sale_img_Click;
            }

            if (NetworkManager.HomePageSalesImageList.Count >= 2)
            {
                this.main_sale_img2.Visibility = ViewStates.Visible;
                HomePageSalesImageInfo hi = NetworkManager.HomePageSalesImageList[1];
                BmpCache.SetBmp(hi.IMGPATH, this.main_sale_img2, 1);
                this.main_sale_img2.Tag = hi;
                this.main_sale_img2.Click -= this.main_sale_img_Click;
                this.main_sale_img2.Click += this.main_sale_img_Click;
            }

            if (NetworkManager.HomePageSalesImageList.Count >= 3)
            {
                this.main_sale_img3.Visibility = ViewStates.Visible;
                HomePageSalesImageInfo hi = NetworkManager.HomePageSalesImageList[2];
                BmpCache.SetBmp(hi.IMGPATH, this.main_sale_img3, 1);
                this.main_sale_img3.Tag = hi;
                this.main_sale_img3.Click -= this.main_sale_img_Click;
                this.main_sale_img3.Click += this.main_sale_img_Click;
            }
        }
        private void main_sale_img_Click(object sender, EventArgs e)
        {
            // The info is read back from the Tag set in SetHomePageSalesImage; its ID and SPLBMC
            // go to the sale product list.
            HomePageSalesImageInfo hi = ((ImageView)sender).Tag as HomePageSalesImageInfo;
            //跳转
            Intent intent = new Intent(Activity, typeof(ProductListForSaleActivity));
            intent.PutExtra("CXSPLBBID", hi.ID);
            intent.PutExtra("SPLBMC", hi.SPLBMC);
            StartActivity(intent);
        }

        /// <summary>
        /// Clears the run flag so the MyAsync loop stops at its next check, at most one five-second
        /// sleep later.
        /// </summary>
        public override void OnDestroy()
        {
            if (myAsync != null)
            {
                myAsync.run = false;
            }
            base.OnDestroy();

        }
        private void mListView_Scroll(object sender, AbsListView.ScrollEventArgs e)
        {
        }

        private void setControl()
        {
            layout_search.Click += (sender, param) =>
            {
                StartActivity(new Intent(Activity, typeof(SearchActivity)));
            };

            // Buttons 1 to 3 open the same category list screen. FLAG tells them apart (category5
            // to category7) and LBMC gives the title.
            iv_but1.Click += (sender, param) =>
            {
                Intent intent = new Intent(Activity, typeof(ProductListForCategoryActivity));
                intent.PutExtra("FLAG", "category5");
                intent.PutExtra("LBMC", "高盈利");
                StartActivity(intent);
            };
            this.iv_but2.Click += (sender, param) =>
            {
                Intent intent = new Intent(Activity, typeof(ProductListForCategoryActivity));
                intent.PutExtra("FLAG", "category6");
                intent.PutExtra("LBMC", "高销量");
                StartActivity(intent);
            };
            this.iv_but3.Click += (sender, param) =>
            {
                Intent intent = new Intent(Activity, typeof(ProductListForCategoryActivity));
                intent.PutExtra("FLAG", "category7");
                intent.PutExtra("LBMC", "特价");
                StartActivity(intent);
            };
            this.iv_but4.Click += (sender, param) =>
            {
                StartActivity(new Intent(Activity, typeof(AskListActivity)));
            };
            this.layout_message.Click += (sender, param) =>
            {
                StartActivity(new Intent(Activity, typeof(MyMessageActivity)));
            };

            // setAlpha(0) gives the same alphas as content resting at the top: bar 0, search icon
            // 200, search button 100.
            setAlpha(0);
            ((BaseFragmentActivity)this.Activity).unRegisterTouch(this.onTouch);
            ((BaseFragmentActivity)this.Activity).registerTouch(this.onTouch);
            // Hides the search bar during pull-to-refresh; see pullEventListener.
            this.scrollView.SetOnPullEventListener(new pullEventListener(this));

            // Data is bound last, after every handler is attached.
            bindData();
        }
        /// <summary>
        /// Receives raw touch events passed on by the hosting BaseFragmentActivity. On each move it
        /// measures how far the top of layout_content sits from the top of the visible window frame
        /// and fades the search bar to match. On release it keeps re-measuring for a short while,
        /// because the content can still be scrolling after the finger lifts.
        /// </summary>
        public int onTouch(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Move)
            {
                int[] position = new int[2];
                this.layout_content.GetLocationInWindow(position);//get the position in current window
                Android.Graphics.Rect outRect = new Android.Graphics.Rect();
                this.layout_content.GetWindowVisibleDisplayFrame(outRect);
                // t is positive while the content sits below the frame top and negative once it
                // scrolls up past it; for example, a content top at 150 with a frame top at 250
                // gives t = -100.
                int t = position[1] - outRect.Top;
                setAlpha(t);
            }
            if (e.Action == MotionEventActions.Down)
            {
                Log.Debug("onTouchX", "Down:");
            }
            else if (e.Action == MotionEventActions.Up)
            {
                // Runs on a pool thread because touchUpSet sleeps between steps; the view work is
                // posted back to the UI thread.
                Task.Run(() =>
                    {
                        touchUpSet();
                    }
                );
            }
            return 0;
        }
        /// <summary>
        /// Re-measures nine times, 100 ms apart, about 0.9 s in all. The sleeps block only the
        /// calling thread, and each measurement runs through Activity.RunOnUiThread because views
        /// may be touched only on the UI thread.
        /// </summary>
        public void touchUpSet()
        {
            List<Func<int>> actions = new List<Func<int>>();
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            actions.Add(this.touchUpFunc);
            foreach (Func<int> item in actions)
            {
                Thread.Sleep(100);
                Activity.RunOnUiThread(() =>
                    {
                        item();
                    }
                );
            }
        }

        /// <summary>
        /// Same measurement as the Move branch of onTouch, run repeatedly from touchUpSet.
        /// </summary>
        private int touchUpFunc()
        {
            int[] position = new int[2];
            this.layout_content.GetLocationInWindow(position);//get the position in current window
            Android.Graphics.Rect outRect = new Android.Graphics.Rect();
            this.layout_content.GetWindowVisibleDisplayFrame(outRect);
            int t = position[1] - outRect.Top;
            setAlpha(t);
            return 0;
        }

        /// <summary>
        /// Maps the offset t to background alphas from 0 to 255. Above 0 the bar is clear. From 0
        /// down to -249 the bar alpha equals |t| and the icons rise slowly: t = -100 gives bar 100,
        /// search 202 and button 105, and t = -249 gives 249, 204 and 112. At -250 and below all
        /// three are fully opaque at 255.
        /// </summary>
        private void setAlpha(int t)
        {
            if (t > 0)
            {
                //透明
                this.layout_search_bar.Background.Mutate().SetAlpha(0);
                this.iv_search.Background.Mutate().SetAlpha(200);
                this.iv_search_btn.Background.Mutate().SetAlpha(100);
            }
            else if (t > -250)
            {
                //正在滑动过程中，逐渐不透明
                this.layout_search_bar.Background.Mutate().SetAlpha(Math.Abs(t));
                this.iv_search.Background.Mutate().SetAlpha(200 + (int)(Math.Abs(t) * 0.02));
                this.iv_search_btn.Background.Mutate().SetAlpha(100 + (int)(Math.Abs(t) * 0.05));
            }
            else
            {
                this.layout_search_bar.Background.Mutate().SetAlpha(255);
                this.iv_search.Background.Mutate().SetAlpha(255);
                this.iv_search_btn.Background.Mutate().SetAlpha(255);
            }
        }

        /// <summary>
        /// Loads up to four button images from ImagesMgr, one per button in order. On a non-zero
        /// result it shows the network error toast and returns without resizing.
        /// </summary>
        private void bindImageButton()
        {
            int result = 0;
            List<string> images = new List<string>();
            result = new ImagesMgr().GetImageButton(ref images);

            if (result != 0)
            {
                myToast.Show(Activity, myToast.GetNetError(result), ToastLength.Long);
                return;
            }

            if (images.Count >= 1)
            {
                BmpCache.SetBmp(images[0], this.iv_but1, 0);
            }
            if (images.Count >= 2)
            {
                BmpCache.SetBmp(images[1], this.iv_but2, 1);
            }
            if (images.Count >= 3)
            {
                BmpCache.SetBmp(images[2], this.iv_but3, 1);
            }
            if (images.Count >= 4)
            {
                BmpCache.SetBmp(images[3], this.iv_but4, 1);
            }

            //调整图片大小
            int width = Common.GetScreenWidth(Activity);

            // All four buttons get the same LayoutParams object, so a change to it applies to
            // each. The width is set to the full screen width, while the max width caps each image
            // at a quarter: 270 px on a 1080 px screen, with a max height of 2160.
            ViewGroup.LayoutParams lp = this.iv_but1.LayoutParameters;
            lp.Width = width;
            lp.Height = Android.Views.ViewGroup.LayoutParams.WrapContent;

            iv_but1.LayoutParameters = lp;
            iv_but1.SetMaxWidth(width / 4);
            iv_but1.SetMaxHeight(width * 2);
            iv_but2.LayoutParameters = lp;
            iv_but2.SetMaxWidth(width / 4);
            iv_but2.SetMaxHeight(width * 2);

            iv_but3.LayoutParameters = lp;
            iv_but3.SetMaxWidth(width / 4);
            iv_but3.SetMaxHeight(width * 2);

            iv_but4.LayoutParameters = lp;
            iv_but4.SetMaxWidth(width / 4);
            iv_but4.SetMaxHeight(width * 2);
        }

        /// <summary>
        /// 首页热销商品bar
        /// </summary>
        private void bindProduct_Bar()
        {
            // Hides all three bars, then shows one per entry returned by
            // ProductMgr.GetHome_Product_Bar, up to three; on a non-zero result all of them stay
            // hidden. Each bar keeps its product's SPID in Tag, and the image path is trimmed
            // before loading.
            List<ProductBar> data = new List<ProductBar>();
            int result = new ProductMgr().GetHome_Product_Bar(ref data);
            this.main_product_bar1.Visibility = this.main_product_bar2.Visibility = this.main_product_bar3.Visibility = ViewStates.Gone;
            if (result == 0)
            {
                if (data.Count >= 1)
                {
                    BmpCache.SetBmp(data[0].IMAGE.Trim(), this.main_product_bar1, 1);
                    this.main_product_bar1.Tag = data[0].SPID;
                    this.main_product_bar1.Click -= this.product_bar_Click;
                    this.main_product_bar1.Click += this.product_bar_Click;
                    this.main_product_bar1.Visibility = ViewStates.Visible;
                }
                if (data.Count >= 2)
                {
                    BmpCache.SetBmp(data[1].IMAGE.Trim(), this.main_product_bar2, 1);
                    this.main_product_bar2.Tag = data[1].SPID;
                    this.main_product_bar2.Click -= this.product_bar_Click;
                    this.main_product_bar2.Click += this.product_bar_Click;
                    this.main_product_bar2.Visibility = ViewStates.Visible;
                }
                if (data.Count >= 3)
                {
                    BmpCache.SetBmp(data[2].IMAGE.Trim(), this.main_product_bar3, 1);
                    this.main_product_bar3.Tag = data[2].SPID;
                    this.main_product_bar3.Click -= this.product_bar_Click;
                    this.main_product_bar3.Click += this.product_bar_Click;
                    this.main_product_bar3.Visibility = ViewStates.Visible;
                }
            }
        }
        private void product_bar_Click(object sender, EventArgs e)
        {
            // Tag holds the SPID set in bindProduct_Bar; its string form is the product id passed
            // to Common.ShowProductDetail.
            string id = ((ImageView)sender).Tag.ToString();
            Common.ShowProductDetail(Activity, id.ToString());
        }
        /// <summary>
        /// Fetches the full product record by id and opens ProductDetailsActivity with each field
        /// as its own extra, named after the field. If GetProductModel returns non-zero, nothing
        /// opens.
        /// </summary>
        private void ShowProductDetail__(string id)
        {
            ProductInfo productInfo = new ProductInfo();
            if (new ProductMgr().GetProductModel(id, ref productInfo) != 0)
                return;
            Intent intent = new Intent(Activity, typeof(ProductDetailsActivity));
            intent.PutExtra("ID", productInfo.ID);
            intent.PutExtra("SPBH", productInfo.SPBH);
            intent.PutExtra("SPMC", productInfo.SPMC);
            intent.PutExtra("MCJX", productInfo.MCJX);
            intent.PutExtra("SCJ", productInfo.SCJ);
            intent.PutExtra("CXJ", productInfo.CXJ);
            intent.PutExtra("PRICE", productInfo.PRICE);
            intent.PutExtra("PRICE1", productInfo.PRICE1);
            intent.PutExtra("PRICE2", productInfo.PRICE2);
            intent.PutExtra("PRICE3", productInfo.PRICE3);
            intent.PutExtra("PRICE4", productInfo.PRICE4);
            intent.PutExtra("JZL", productInfo.JZL);
            intent.PutExtra("CD", productInfo.CD);
            intent.PutExtra("JC", productInfo.JC);
            intent.PutExtra("SL", productInfo.SL);
            intent.PutExtra("JXRY", productInfo.JXRY);
            intent.PutExtra("JJD", productInfo.JJD);
            intent.PutExtra("LZGY", productInfo.LZGY);
            intent.PutExtra("CCTJ", productInfo.CCTJ);
            intent.PutExtra("YL", productInfo.YL);
            intent.PutExtra("XX", productInfo.XX);
            intent.PutExtra("GG", productInfo.GG);
            intent.PutExtra("RL", productInfo.RL);
            intent.PutExtra("CXSPLBBID", productInfo.CXSPLBBID);
            intent.PutExtra("CPSM", productInfo.CPSM);
            intent.PutExtra("SPLBBID", productInfo.SPLBBID);
            intent.PutExtra("DW", productInfo.DW);
            intent.PutExtra("LPBID", productInfo.LPBID);
            intent.PutExtra("JF", productInfo.JF);
            intent.PutExtra("JFSM", productInfo.JFSM);
            intent.PutExtra("URL", productInfo.URL);
            intent.PutExtra("YWSTD", productInfo.YWSTD);
            intent.PutExtra("YWWH", productInfo.YWWH);
            Activity.StartActivity(intent);
        }

        /// <summary>
        /// 滑动ViewPager初始化
        /// </summary>
        public void SlideShowInit()
        {
            // Order matters here. InitTextView sets v_Count and the dots that Cur_Image_Handler
            // and OnPageSelected update, InitViewPager rebuilds the pages, and only then does a
            // new timer start.
            InitTextView();
            InitViewPager();
            // Stops the timer from the previous refresh so that only one loop keeps posting page
            // changes; the old loop exits after its current sleep.
            if (myAsync != null)
            {
                myAsync.run = false;
            }
            myAsync = new HomeFragment.MyAsync();
            // Runs on the thread pool executor, because DoInBackground loops and sleeps for as
            // long as run stays true.
            myAsync.ExecuteOnExecutor(AsyncTask.ThreadPoolExecutor);
        }

        /// <summary>
        /// 设置小点为灰色
        /// </summary>
        private void InitTextView()
        {
            // 初始化页面标签
            v_Count = NetworkManager.HomePageImageList.Count;
            v1 = view.FindViewById<View>(Resource.Id.v1);
            v2 = view.FindViewById<View>(Resource.Id.v2);
            v3 = view.FindViewById<View>(Resource.Id.v3);
            v4 = view.FindViewById<View>(Resource.Id.v4);
            v5 = view.FindViewById<View>(Resource.Id.v5);
            // The first dot starts highlighted to match page 0.
            v1.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
            v1.Visibility = v2.Visibility = v3.Visibility = v4.Visibility = v5.Visibility = ViewStates.Gone;
            // Dots are shown for the first adverts only, up to five, one per advert.
            if (v_Count >= 1)
            {
                v1.Visibility = ViewStates.Visible;
            }
            if (v_Count >= 2)
            {
                v2.Visibility = ViewStates.Visible;
            }
            if (v_Count >= 3)
            {
                v3.Visibility = ViewStates.Visible;
            }
            if (v_Count >= 4)
            {
                v4.Visibility = ViewStates.Visible;
            }
            if (v_Count >= 5)
            {
                v5.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// 初始化ViewPager
        /// </summary>
        private void InitViewPager()
        {
            // 获取广告图片的ViewPager
            mPager = view.FindViewById<ViewPager>(Resource.Id.vp);

            // 包含所有广告的页面的List
            listViews = new List<View>();
            // 获取AcyivtyGroup的LayoutInflate

            LayoutInflater mInflater = Activity.LayoutInflater;


            //你需要向ViewPager里面填的内容见这个方法，里面演示了ImageView的addview过程。
            for (int x = 0; x < NetworkManager.HomePageImageList.Count; x++)
            {
                // Each advert gets its own inflated page. The image holds its HomePageImageInfo as
                // a keyed tag under a layout resource id, since keyed tags on Android need an
                // application resource id as key.
                HomePageImageInfo im = NetworkManager.HomePageImageList[x];
                View itemView = (View)mInflater.Inflate(Resource.Layout.product_adapter_view, null);
                mSlide_imageView1 = itemView.FindViewById<ImageView>(Resource.Id.mAdvertisingAd_imageView1);
                BmpCache.SetBmp(im.TPLJ, mSlide_imageView1, 1);
                mSlide_imageView1.SetTag(Resource.Layout.product_adapter_view, im);
                // On click, the info is read back from the clicked view. A link LJDZ that parses
                // as an integer is treated as a product id, so 1024 opens product 1024, and any
                // exception while opening it is swallowed. Any other value, blank included, opens
                // the activity area page with TPSM.
                mSlide_imageView1.Click += (sender, e) =>
                {
                    HomePageImageInfo info = ((ImageView)sender).GetTag(Resource.Layout.product_adapter_view) as HomePageImageInfo;
                    ((View)mSlide_imageView1).GetTag(Resource.Layout.product_adapter_view).ToString();
                    int textid;
                    if (Int32.TryParse(info.LJDZ, out textid))
                    {
                        try
                        {
                            Common.ShowProductDetail(Activity, textid.ToString());
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        info = ((ImageView)sender).GetTag(Resource.Layout.product_adapter_view) as HomePageImageInfo;
                        Intent intent = new Intent(Activity, typeof(ActivityAreaItemActivity));
                        intent.PutExtra("TPSM", info.TPSM);
                        StartActivity(intent);
                    }
                };
                listViews.Add(itemView);
            }

            // The adapter reads listViews directly. Starting at page 0 and registering this
            // fragment as listener keeps the dots in step with swipes.
            mPager.Adapter = new mPagerAdapter(listViews);
            mPager.CurrentItem = 0;
            mPager.SetOnPageChangeListener(this);
        }


        /// <summary>
        /// 页面切换时更新圆点指示器
        /// </summary>
        /// <param name="position"></param>
        public void OnPageSelected(int position)
        {
            // Swipes set the shared index too, so the next timer tick continues from the page the
            // user chose. Positions above 4 match no case and leave the dots unchanged.
            currIndex = position;
            switch (currIndex)
            {
                case 0:
                    v1.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                    v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    break;
                case 1:
                    v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v2.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                    v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    break;
                case 2:
                    v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v3.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                    v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    break;
                case 3:
                    v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v4.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                    v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    break;
                case 4:
                    v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                    v5.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                    break;
            }
        }

        /// <summary>
        /// 页面滑动时调用
        /// </summary>
        /// <param name="position"></param>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }


        /// <summary>
        /// 状态有三个0空闲，1是增在过程，2滑动后
        /// </summary>
        /// <param name="state"></param>
        public void OnPageScrollStateChanged(int state) { }

        /// <summary>
        /// 文件广告图片异步更新
        /// </summary>
        private class MyAsync : AsyncTask
        {
            /// <summary>
            /// Checked once per pass of the loop; SlideShowInit and OnDestroy clear it to end the
            /// loop.
            /// </summary>
            public bool run = true;
            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
            {
                // 使用Boolean类型标记来决定是否继续执行

                while (run)
                {
                    try
                    {
                        // Every five seconds an empty message goes to the static handler, which
                        // turns the page; this background thread touches no views itself.
                        Java.Lang.Thread.Sleep(5000);
                        Message message = new Message();
                        handler.SendMessage(message);
                    }
                    catch (Java.Lang.InterruptedException)
                    {
                    }
                }
                return null;
            }

            protected override void OnProgressUpdate(params Java.Lang.Object[] values)
            {

            }

            protected override void OnPostExecute(Java.Lang.Object result)
            {

            }
        }

        public class Cur_Image_Handler : Handler
        {
            /// <summary>
            /// Advances the shared index by one and wraps to 0 at v_Count, so with 3 adverts it
            /// goes 0, 1, 2, 0; with no adverts it stays 0. It then updates the dots and moves the
            /// pager with a smooth scroll.
            /// </summary>
            public override void HandleMessage(Message msg)
            {
                base.HandleMessage(msg);
                currIndex++;
                if (currIndex >= v_Count)
                {
                    currIndex = 0;
                }

                switch (currIndex)
                {
                    case 0:
                        v1.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                        v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        break;
                    case 1:
                        v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v2.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                        v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        break;
                    case 2:
                        v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v3.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                        v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        break;
                    case 3:
                        v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v4.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                        v5.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        break;
                    case 4:
                        v1.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v2.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v3.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v4.SetBackgroundResource(Resource.Drawable.fg_product_radio);
                        v5.SetBackgroundResource(Resource.Drawable.fg_product_radio_press);
                        break;
                }
                // Changing the page also makes the pager call OnPageSelected, which sets the same
                // index and dots again.
                mPager.SetCurrentItem(currIndex, true);
            }
        }

    }
}
