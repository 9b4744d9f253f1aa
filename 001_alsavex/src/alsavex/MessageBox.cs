/*
 * Collects several Android UI helpers: dialog builders tied to one Context, a LinearLayout that
 * creates every adapter row at once, a ScrollView that lets a caller veto interception of move
 * events, a slide-show activity that advances itself, and a lookup of the app's version code. Each
 * MessageBox call builds, fills and shows a new AlertDialog, and the shorter overloads supply
 * default titles and button texts. In the slide show, a background task posts a message every ten
 * seconds, and a static Handler advances the shared static page index, updates four indicator
 * views and moves the pager.
 */
using Android.Content;
using Android.Widget;
using Android.App;
using Android.Views;
using Android.Util;
using System;
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.OS;
using Java.Lang;
using Android.Content.PM;
namespace alsavex
{
    public class MessageBox
    {

        private Context _ContextInstance;
        public Context ContextInstance
        {
            get { return _ContextInstance; }
            private set { _ContextInstance = value; }
        }

        /// <summary>
        /// Every dialog this object shows is built from this context.
        /// </summary>
        public MessageBox(Context m_Context)
        {
            ContextInstance = m_Context;
        }
        /// <summary>
        /// Uses a fixed default title and a button that only dismisses the dialog.
        /// </summary>
        public void ShowInfoDialog(string m_Message)
        {
            ShowInfoDialog("信息", m_Message);
        }

        public void ShowInfoDialog(string m_Message,Action m_PositiveAction)
        {
              // Forwards to the three-argument overload with the default title, so the action runs
              // and then the dialog closes.
              ShowInfoDialog("信息", m_Message,m_PositiveAction);
        }
        public void ShowInfoDialog(string m_Title, string m_Message)
        {
            AlertDialog alertDialog = new AlertDialog.Builder(ContextInstance).Create();
            
             alertDialog.SetTitle(m_Title);
             alertDialog.SetMessage(m_Message);
             // SetButton here sets the positive button, and its handler only dismisses the dialog.
             alertDialog.SetButton("确认", (sender, e) =>
             {
                 alertDialog.Dismiss(); 
             });
             alertDialog.Show();
        }
        public void ShowInfoDialog(string m_Title, string m_Message,string m_Button,Action m_PositiveAction)
        {
            AlertDialog alertDialog = new AlertDialog.Builder(ContextInstance).Create();

            alertDialog.SetTitle(m_Title);
            alertDialog.SetMessage(m_Message);
            // The caller chooses the button text; a null action is skipped and the dialog still
            // closes.
            alertDialog.SetButton(m_Button, (sender, e) =>
            {
                 if(m_PositiveAction!=null){
                        m_PositiveAction();
                 }
                alertDialog.Dismiss();
            });
            alertDialog.Show();
        }

        /// <summary>
        /// Behaves like the overload that takes button text, but uses a fixed confirm text.
        /// </summary>
        public void ShowInfoDialog(string m_Title, string m_Message, Action m_PositiveAction)
        {
            AlertDialog alertDialog = new AlertDialog.Builder(ContextInstance).Create();

            alertDialog.SetTitle(m_Title);
            alertDialog.SetMessage(m_Message);
            alertDialog.SetButton("确认", (sender, e) =>
            {
                if (m_PositiveAction != null)
                {
                    m_PositiveAction();
                }
                alertDialog.Dismiss();
            });
            alertDialog.Show();
        }


        public void ShowYesOrNoDialog(string m_Message, Action yesAction)
        {
            // Fixed title and YES/NO texts; no negative action is passed, so NO only dismisses the
            // dialog.
            ShowTwoChoiceDialog("询问", m_Message, "YES", "NO", yesAction);
        }
        
        public void ShowTwoChoiceDialog(string m_Title, string m_Message, string m_PositiveText, string m_NegativeText, Action m_PositiveAction)
        {
            // Passes a null negative action, so the second button only dismisses the dialog.
            ShowTwoChoiceDialog(m_Title, m_Message, m_PositiveText, m_NegativeText, m_PositiveAction, null);
        }

        public void ShowTwoChoiceDialog(string m_Title, string m_Message, string m_PositiveText, string m_NegativeText, Action m_PositiveAction, Action m_NegativeAction)
        {

            AlertDialog AlartDialogInstance = new AlertDialog.Builder(ContextInstance).Create();
            
             AlartDialogInstance.SetTitle(m_Title);
             AlartDialogInstance.SetMessage(m_Message);

            AlartDialogInstance.SetButton(m_PositiveText, (sender, e) =>
            {
                // The positive action is invoked without a null check, so callers must supply one.
                m_PositiveAction();
            });

      
            // SetButton2 sets the negative button. With no action it dismisses the dialog;
            // otherwise it only calls the action.
            AlartDialogInstance.SetButton2(m_NegativeText, (sender, e) =>
            {
                if (m_NegativeAction == null)
                {
                    AlartDialogInstance.Dismiss();
                }
                else
                {
                    m_NegativeAction();
                }
            });

            AlartDialogInstance.Show();

        }

    }




        /// <summary>
        /// Shows every row of an adapter as direct children. Nothing observes the adapter, so
        /// bindLinearLayout must be called after SetAdapter and again whenever the data changes.
        /// </summary>
        [Activity(Label = "LinearLayoutForListView")]
        public class LinearLayoutForListView : LinearLayout
        {
            private Android.Content.Context mContext;
            private BaseAdapter adapter;
            public LinearLayoutForListView(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
            {
                this.mContext = context;
            }
            /// <summary>
            /// 绑定布局
            /// </summary>
            public  void bindLinearLayout()
            {
                // Requires an adapter set beforehand. Existing children are removed first, so
                // binding again does not duplicate rows.
                int count = this.adapter.Count;
                View view = null;
                this.RemoveAllViews();
                for (int i = 0; i < count; i++)
                {
                    // No convert view is passed, so the adapter creates a fresh view for each
                    // position and nothing is recycled; n rows produce n views.
                    view = this.adapter.GetView(i, null, null);

                    this.AddView(view, i);

                }
            }
            /// <summary>
            /// 设置适配器
            /// </summary>
            /// <param name="adapter"></param>
            public  void SetAdapter(BaseAdapter mAdapter)
            {
                // Only stores the adapter; nothing appears until bindLinearLayout runs.
                this.adapter = mAdapter;
            }
        }
        /// <summary>
        /// Records whether the current drag moves upward and, on move events, lets InterceptFunc
        /// decide whether the scroll view may take the gesture from its children.
        /// </summary>
        public class MyScrollView : ScrollView
        {
            /// <summary>
            /// Consulted on each move event: true hands the decision to ScrollView's own logic,
            /// false leaves the event with the child, and null keeps the default behavior.
            /// </summary>
            public Func<bool> InterceptFunc;

            private VelocityTracker mVt = null;
            private int mMoveCount = 0;
            // x,y轴方向移动的速度  
            private float mVx, mVy;

            //是否向上  
            public bool IsScrollUp = false;

            public MyScrollView(Context context) : base(context)
            {
                // Only this constructor sets FillViewport, which stretches shorter content to fill
                // the viewport; the layout-inflation constructors leave it as the attributes give
                // it.
                this.FillViewport = true;
            }
            public MyScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
            {

            }
            public MyScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
            {

            }

            private float downY;

            public override bool OnInterceptTouchEvent(MotionEvent ev)
            {
                Android.Util.Log.Debug("--->", ev.Action.ToString() + "  " + ev.GetY());
                if (ev.Action == MotionEventActions.Down)
                {
                    // The down position is the reference point for every later move in the same
                    // gesture.
                    downY = ev.GetY();
                }
                else if (ev.Action == MotionEventActions.Move)
                {
                    // Screen Y grows downward, so a smaller current Y means the finger moved up:
                    // downY 300 and current Y 250 give true.
                    IsScrollUp = downY > ev.GetY();
                }
                Android.Util.Log.Debug("--->", "IsScrollUp  " + IsScrollUp);

                if (ev.Action == MotionEventActions.Down)
                {
                    return base.OnInterceptTouchEvent(ev);
                }
                else if (ev.Action == MotionEventActions.Move)
                {
                    var value = false;
                    // Without InterceptFunc, move events fall through to the base behavior at the
                    // end.
                    if (null != InterceptFunc)
                    {
                        value = InterceptFunc();
                        // When the func returns false this returns false, so the scroll view does
                        // not intercept and the child keeps receiving the moves.
                        if (value)
                        {
                            return base.OnInterceptTouchEvent(ev);
                        }
                        else
                            return value;
                    }
                }
                return base.OnInterceptTouchEvent(ev);
            }



            // 判断滑动方向  
            //返回0不滑动，1向右，2向左，3向上，4向下  
            private int judgeDir(float vx, float vy)
            {
                // √3/3 is tan 30°, so each branch accepts a velocity within 30° of an axis. vx 10
                // and vy 3 give |0.3| ≤ 0.577, so the result is 1. With vx 0 and vy 5 the first
                // ratio is infinite and the third branch returns 3. With both zero the ratios are
                // NaN, every test fails and the result is 0.
                if (vx >= 0.0 && System.Math.Abs(vy / vx) <= System.Math.Sqrt(3) / 3)
                {
                    return 1;
                }
                else if (vx < 0.0 && System.Math.Abs(vy / vx) <= System.Math.Sqrt(3) / 3)
                {
                    return 2;
                }
                else if (vy > 0.0 && System.Math.Abs(vx / vy) <= System.Math.Sqrt(3) / 3)
                {
                    return 3;
                }
                else if (vy < 0.0 && System.Math.Abs(vx / vy) <= System.Math.Sqrt(3) / 3)
                {
                    return 4;
                }
                return 0;
            }
        }

        /// <summary>
        /// Full-screen slide show: a background task ticks every ten seconds and the static handler
        /// advances the pager, while OnPageSelected keeps the shared index in line with manual
        /// swipes.
        /// </summary>
        [Activity(Label = "SildeShowView")]
        public class SildeShowView : Activity, ViewPager.IOnPageChangeListener
        {
            /// <summary>
            /// Static so the nested static handler can reach the pager and the dot views; every
            /// instance of the activity shares them.
            /// </summary>
            private static ViewPager mPager;
            private List<View> listViews;
            private ImageView cursor;// 动画图片  
            private static View v1, v2, v3, v4;
            private int bmpW;// 动画图片宽度  

            /// <summary>
            /// OnPageSelected and the handler both use this index, so automatic advancing continues
            /// from whichever page the user last swiped to.
            /// </summary>
            private static int currIndex = 0;// 当前页卡编号  
            protected override void OnCreate(Bundle bundle)
            {
                base.OnCreate(bundle);
                SetContentView(Resource.Layout.silde_fullscreen);

                InitImageView();
                InitTextView();
                InitViewPager();

                // Runs on the thread-pool executor so it does not queue behind other AsyncTasks on
                // the default serial executor.
                _async = new MyAsync();
                _async.ExecuteOnExecutor(AsyncTask.ThreadPoolExecutor);
            }

            private MyAsync _async;

            protected override void OnDestroy()
            {
                if (_async != null)
                {
                    // Cancelling with interruption wakes the task from its sleep, so it stops
                    // without waiting out the ten seconds.
                    _async.Cancel(true);
                    _async = null;
                }
                base.OnDestroy();
            }


            private void InitTextView()
            {
                v1 = this.FindViewById<View>(Resource.Id.v1);
                v2 = this.FindViewById<View>(Resource.Id.v2);
                v3 = this.FindViewById<View>(Resource.Id.v3);
                v4 = this.FindViewById<View>(Resource.Id.v4);

                // The first dot starts highlighted to match page 0.
                v1.SetBackgroundResource(Resource.Drawable.v3_set_point);
            }

            private void InitViewPager()
            {

            }

            private void InitImageView()
            {

            }
            public void OnPageSelected(int position)
            {
                // Only positions 0 to 3 have a dot; any other position updates the index but
                // leaves the dots as they were.
                currIndex = position;
                switch (currIndex)
                {
                    case 0:
                        v1.SetBackgroundResource(Resource.Drawable.v3_set_point);
                        v2.SetBackgroundResource(Resource.Drawable.test2);
                        v3.SetBackgroundResource(Resource.Drawable.test2);
                        v4.SetBackgroundResource(Resource.Drawable.test2);
                        break;
                    case 1:
                        v1.SetBackgroundResource(Resource.Drawable.test2);
                        v2.SetBackgroundResource(Resource.Drawable.v3_set_point);
                        v3.SetBackgroundResource(Resource.Drawable.test2);
                        v4.SetBackgroundResource(Resource.Drawable.test2);
                        break;
                    case 2:
                        v1.SetBackgroundResource(Resource.Drawable.test2);
                        v2.SetBackgroundResource(Resource.Drawable.test2);
                        v3.SetBackgroundResource(Resource.Drawable.v3_set_point);
                        v4.SetBackgroundResource(Resource.Drawable.test2);
                        break;
                    case 3:
                        v1.SetBackgroundResource(Resource.Drawable.test2);
                        v2.SetBackgroundResource(Resource.Drawable.test2);
                        v3.SetBackgroundResource(Resource.Drawable.test2);
                        v4.SetBackgroundResource(Resource.Drawable.v3_set_point);
                        break;
                    default:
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

            private static Cur_Image_Handler handler = new Cur_Image_Handler();
            public class Cur_Image_Handler : Handler
            {
                public override void HandleMessage(Message msg)
                {
                    base.HandleMessage(msg);
                    // Each message advances one page and wraps: with four pages, index 3 becomes
                    // 4, which is not less than Count, so it resets to 0. This reads
                    // mPager.Adapter.Count, so mPager must hold a pager with an adapter by the
                    // first tick.
                    currIndex++;
                    if (currIndex >= mPager.Adapter.Count)
                    {
                        currIndex = 0; 
                    }

                    switch (currIndex)
                    {
                        case 0:
                            v1.SetBackgroundResource(Resource.Drawable.v3_set_point);
                            v2.SetBackgroundResource(Resource.Drawable.test2);
                            v3.SetBackgroundResource(Resource.Drawable.test2);
                            v4.SetBackgroundResource(Resource.Drawable.test2);
                            break;
                        case 1:
                            v1.SetBackgroundResource(Resource.Drawable.test2);
                            v2.SetBackgroundResource(Resource.Drawable.v3_set_point);
                            v3.SetBackgroundResource(Resource.Drawable.test2);
                            v4.SetBackgroundResource(Resource.Drawable.test2);
                            break;
                        case 2:
                            v1.SetBackgroundResource(Resource.Drawable.test2);
                            v2.SetBackgroundResource(Resource.Drawable.test2);
                            v3.SetBackgroundResource(Resource.Drawable.v3_set_point);
                            v4.SetBackgroundResource(Resource.Drawable.test2);
                            break;
                        case 3:
                            v1.SetBackgroundResource(Resource.Drawable.test2);
                            v2.SetBackgroundResource(Resource.Drawable.test2);
                            v3.SetBackgroundResource(Resource.Drawable.test2);
                            v4.SetBackgroundResource(Resource.Drawable.v3_set_point);
                            break;
                        default:
                            break;
                    }
                    // The true argument makes the pager scroll smoothly to the page.
                    mPager.SetCurrentItem(currIndex,true);
                }
            }

            private class MyAsync : AsyncTask
            {
                private Activity _Activity;
                private bool isUpdate = true;
                protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
                {
                    // The loop runs until the task is cancelled; an interrupt only restarts the wait
                    // unless the task was cancelled.
                    while (!IsCancelled)
                    {
                        try
                        {
                            // To change the speed of the slide show, change this value  
                            Java.Lang.Thread.Sleep(10000);
                            // Go to next item in view pager  
                            Message msg = new Message();
                            // The message carries no data; only its arrival matters. HandleMessage
                            // runs on the handler's own looper thread, not on this background
                            // thread.
                            handler.SendMessage(msg);
                        }
                        catch (InterruptedException)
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

            /// <summary>
            /// Serves pages from a list of existing views. The parameterless constructor leaves the
            /// list null, so Count and the item methods need an instance built with the list.
            /// </summary>
            public class mPagerAdapter : PagerAdapter
            {
                public List<Android.Views.View> mListViews;


                public mPagerAdapter(List<Android.Views.View> mListViews)
                {
                    this.mListViews = mListViews;//构造方法，参数是我们的页卡，这样比较方便。  
                }
                public mPagerAdapter()
                {
                }

                public override Java.Lang.Object InstantiateItem(ViewGroup container,
                        int position)
                {
                    // The page view itself is returned as its key, which is why IsViewFromObject
                    // compares view and key by identity and DestroyItem removes the same list
                    // entry.
                    container.AddView(mListViews[position]);//添加页卡  

                    return mListViews[position];
                }

                public override void DestroyItem(ViewGroup container, int position,
                        Java.Lang.Object @object)
                {
                    container.RemoveView(mListViews[position]);//删除页卡  
                }




                public override int Count
                {
                    get
                    {
                        return mListViews.Count;//返回页卡的数量  
                    }
                }


                public override bool IsViewFromObject(View view, Java.Lang.Object @object)
                {
                    return (view == @object);//官方提示这样写  
                }

                public override void FinishUpdate(View container)
                {
                    base.FinishUpdate(container);
                }


                public override void RestoreState(IParcelable state, ClassLoader loader)
                {
                    base.RestoreState(state, loader);
                }


                public override void StartUpdate(View container)
                {
                    base.StartUpdate(container);
                }
            }
        }
        public class SystemInfo
        {
            //获取本地的版本号
            public static int GetLoaclVersionCode(Context m_Contenx)
            {
                // Returns Constants.INVALID_FLAG (-101) when there is no context; otherwise it
                // returns the version code the package manager reports for this app's own package,
                // looked up with no flags.
                if (m_Contenx == null) { return Constants.INVALID_FLAG; }
                string pkName = m_Contenx.PackageName;
                PackageInfo info = m_Contenx.PackageManager.GetPackageInfo(pkName, 0);
                int code = info.VersionCode;

                return code;
            }
        }
}
