/*
 * Splash screen that logs in a fixed system account in the background, updates local data, tries a
 * stored auto-login, then routes to the main tabs or the login screen while animating five dots.
 * OnCreate must call setupView before starting LoadDataAsync or AnimTimer, because both post to
 * the static handler that setupView creates. The background task writes autoLoginOk and then posts
 * message 0. The handler reads that flag to choose the next screen and cancels the timer. Message
 * 1 reports a failed system login, and message 2, sent by each timer tick, advances the
 * highlighted dot.
 */
using System;
using System.Security.Cryptography;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using alsavex.bll;

namespace alsavex
{
    [Activity(Label = "酒交中心", ScreenOrientation = ScreenOrientation.Portrait, MainLauncher = false, Theme = "@style/Theme.AppStartLoad", WindowSoftInputMode = SoftInput.AdjustPan)]
    public class FlashActivity : BaseActivity
    {

        /// <summary>
        /// Pairs the StartActivityForResult call in the handler with the check in OnActivityResult;
        /// both must use this value.
        /// </summary>
        private int loginRequestCode = 100;

        /// <summary>
        /// Starts at 10 so the first tick goes to 11, which exceeds 5 and wraps to 0, highlighting
        /// the first dot. Being static, it keeps its position across instances.
        /// </summary>
        private static int currIndex = 10;
        private static View mV_dot1, mV_dot2, mV_dot3, mV_dot4, mV_dot5;

        private FlashActivity mContext;

        /// <summary>
        /// Public and static so the nested background task and timer can post to it; it is
        /// reassigned to a new handler each time setupView runs.
        /// </summary>
        public static FlashActivity.MyHandler handler;


        private AnimTimer animTimer;
        /// <summary>
        /// Time in milliseconds of the last Back press that showed the exit hint; 0 means none yet.
        /// </summary>
        private long exitTime = 0;
        /// <summary>
        /// Written on the background thread by LoadDataAsync and read on the UI thread when message
        /// 0 arrives; the write happens before that message is sent.
        /// </summary>
        private volatile bool autoLoginOk = false;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            NoticeNetwork.EndRece();
            mContext = this;
            SetContentView(Resource.Layout.flash);
            setupView();
            setControl();
            // Runs on the thread-pool executor, so the login and data update don't block the UI
            // thread that drives the dot animation.
            LoadDataAsync lda = new LoadDataAsync(this);
            lda.ExecuteOnExecutor(AsyncTask.ThreadPoolExecutor);

            animTimer = new AnimTimer(this);
            animTimer.Start();

        }

        private class LoadDataAsync : AsyncTask
        {
            private FlashActivity activity;

            public LoadDataAsync(FlashActivity aty)
            {
                this.activity = aty;
            }
            /// <summary>
            /// Order matters: the data update and auto-login run only after the system login
            /// returns 0. The auto-login result is stored before message 0 is sent, so the handler
            /// sees the final value.
            /// </summary>
            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
            {
                int loginRet = NetworkManager.Login_Sys("admin", "<SYSTEM_LOGIN_PASSWORD>", "", false);
                if (loginRet == 0)
                {
                    
                    activity.DBUpdate();
                    activity.autoLoginOk = activity.AutoLogin();

                    FlashActivity.handler.SendEmptyMessage(0);
                }
                else
                {
                    FlashActivity.handler.SendEmptyMessage(1);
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
        /// The stored value has the form "user:password" and is split at the first colon, so
        /// "u1:p:q" gives user "u1" and password "p:q". The default ":" gives two empty parts and
        /// returns false without a network call. Success needs an empty return from UserLogin and a
        /// non-blank AreaID.
        /// </summary>
        private bool AutoLogin()
        {
            var val = LocalStorage.KeyValues.GetValue("Auto_Login", ":");
            var user = val.Substring(0, val.IndexOf(':'));
            var pass = val.Substring(val.IndexOf(':') + 1);

            if(!string.IsNullOrWhiteSpace(user) && !string.IsNullOrWhiteSpace(pass))
            {

                string ret = NetworkManager.UserLogin(user, pass);
                if(string.IsNullOrEmpty(ret) && !string.IsNullOrWhiteSpace(NetworkManager.AreaID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the two table updates one after the other. Each progress callback opens the
        /// horizontal progress dialog the first time it is needed, and progress is reset to 0
        /// before each update so the second starts from an empty bar. The dialog is cancelled once
        /// both updates return.
        /// </summary>
        private void DBUpdate()
        {
            loadingDialog.Progress = 0;

            clbMgr cmgr = new clbMgr();
            cmgr.Update((int p) => {
                if (!loadingDialog.IsShowing)
                {
                    loadingDialog.Show(this, "数据升级", "正在升级数据", false, ProgressDialogStyle.Horizontal);
                }
                loadingDialog.Progress = p;
            });

            loadingDialog.Progress = 0;
            dlqybMgr dmgr = new dlqybMgr();
            dmgr.Update((int p) => {
                if (!loadingDialog.IsShowing)
                {
                    loadingDialog.Show(this, "数据升级", "正在升级数据", false, ProgressDialogStyle.Horizontal);
                }
                loadingDialog.Progress = p;
            });

            loadingDialog.Cancel();
        }

        private class animAsync : AsyncTask
        {
            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
            {
                while (true)
                {
                    try
                    {

                        Java.Lang.Thread.Sleep(1000);
                        FlashActivity.handler.SendEmptyMessage(2);
                    }
                    catch (Java.Lang.InterruptedException) { }

                }
            }
            protected override void OnPreExecute()
            {
            }
            protected override void OnProgressUpdate(params Java.Lang.Object[] values)
            {

            }

            protected override void OnPostExecute(Java.Lang.Object result)
            {
            }
        }

        /// <summary>
        /// With a 1,000,000 ms total and a 500 ms interval it ticks twice a second for about 16.7
        /// minutes, unless message 0 cancels it first.
        /// </summary>
        private class AnimTimer : CountDownTimer
        {
            private FlashActivity activity;

            public AnimTimer(FlashActivity aty) : base(1000000, 500)
            {
                this.activity = aty;
            }
            public override void OnFinish()
            {

            }

            public override void OnTick(long millisUntilFinished)
            {
                Log.Debug("Timer:", millisUntilFinished.ToString());
                FlashActivity.handler.SendEmptyMessage(2);
            }
        }

        /// <summary>
        /// A successful login opens the main tabs. Any other result finishes this screen and exits
        /// the process.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == loginRequestCode)
            {
                if (resultCode == Result.Ok)
                {
                    Intent it = new Intent(this, typeof(MainTabsActivity));
                    this.StartActivity(it);
                    this.Finish();
                }
                else
                {
                    this.Finish();
                    Java.Lang.JavaSystem.Exit(0);
                }

            }
        }
        private void setupView()
        {
            handler = new MyHandler(mContext);
            mV_dot1 = FindViewById<View>(Resource.Id.v_dot1);
            mV_dot2 = FindViewById<View>(Resource.Id.v_dot2);
            mV_dot3 = FindViewById<View>(Resource.Id.v_dot3);
            mV_dot4 = FindViewById<View>(Resource.Id.v_dot4);
            mV_dot5 = FindViewById<View>(Resource.Id.v_dot5);
        }

        private void setControl()
        {

        }

        public class MyHandler : Handler
        {
            private FlashActivity cxt;

            public MyHandler(FlashActivity c)
            {
                cxt = c;
            }

            public override void HandleMessage(Message msg)
            {
                if (msg.What == 0)
                {
                    if (cxt.autoLoginOk)
                    {
                        Intent it = new Intent(cxt, typeof(MainTabsActivity));
                        // Forwards whatever extras launched the splash screen on to the main tabs.
                        if (cxt.Intent.Extras != null)
                            it.PutExtras(cxt.Intent.Extras);
                        cxt.StartActivity(it);
                        cxt.Finish();
                    }
                    else
                    {

                        Intent it = new Intent(cxt, typeof(LoginActivity));
                        it.PutExtra("logintype", "2");
                        cxt.StartActivityForResult(it, cxt.loginRequestCode);
                        
                    }
                    // Cancelled on both branches, so the dots stop once the splash screen has
                    // routed onward.
                    cxt.animTimer.Cancel();
                }
                else if (msg.What == 1)
                {
                    Toast.MakeText(cxt, "登陆失败", ToastLength.Long).Show();
                }
                else if (msg.What == 2)
                {
                    // Cycles 0,1,2,3,4,5,0. Index 5 matches no case, so one tick leaves the dots
                    // unchanged as a pause. At 500 ms per tick a full cycle takes 3 seconds.
                    currIndex = currIndex + 1;
                    if (currIndex > 5)
                        currIndex = 0;

                    switch(currIndex)
                    {
                        case 0:
                            // Each case enlarges the current dot to 1.3 and gives it the GuideDot2
                            // background. The other four dots are reset to GuideDot1 and scale 1.
                            mV_dot1.ScaleX = mV_dot1.ScaleY = 1.3F;
                            mV_dot1.SetBackgroundResource(Resource.Drawable.GuideDot2);
                            mV_dot2.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot3.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot4.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot5.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot2.ScaleX = mV_dot2.ScaleY =  mV_dot3.ScaleX = mV_dot3.ScaleY =  mV_dot4.ScaleX = mV_dot4.ScaleY =  mV_dot5.ScaleX = mV_dot5.ScaleY = 1F;
                            break;
                        case 1:
                            mV_dot2.ScaleX = mV_dot2.ScaleY = 1.3F;
                            mV_dot1.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot2.SetBackgroundResource(Resource.Drawable.GuideDot2);
                            mV_dot3.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot4.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot5.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot1.ScaleX = mV_dot1.ScaleY = mV_dot3.ScaleX = mV_dot3.ScaleY = mV_dot4.ScaleX = mV_dot4.ScaleY = mV_dot5.ScaleX = mV_dot5.ScaleY = 1F;
                            break;
                        case 2:
                            mV_dot3.ScaleX = mV_dot3.ScaleY = 1.3F;
                            mV_dot1.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot2.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot3.SetBackgroundResource(Resource.Drawable.GuideDot2);
                            mV_dot4.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot5.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot1.ScaleX = mV_dot1.ScaleY = mV_dot2.ScaleX = mV_dot2.ScaleY = mV_dot4.ScaleX = mV_dot4.ScaleY = mV_dot5.ScaleX = mV_dot5.ScaleY = 1F;
                            break;
                        case 3:
                            mV_dot4.ScaleX = mV_dot4.ScaleY = 1.3F;
                            mV_dot1.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot2.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot3.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot4.SetBackgroundResource(Resource.Drawable.GuideDot2);
                            mV_dot5.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot1.ScaleX = mV_dot1.ScaleY =  mV_dot2.ScaleX = mV_dot2.ScaleY =  mV_dot3.ScaleX = mV_dot3.ScaleY =  mV_dot5.ScaleX = mV_dot5.ScaleY = 1F;
                            break;
                        case 4:
                            mV_dot5.ScaleX = mV_dot5.ScaleY = 1.3F;
                            mV_dot1.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot2.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot3.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot4.SetBackgroundResource(Resource.Drawable.GuideDot1);
                            mV_dot5.SetBackgroundResource(Resource.Drawable.GuideDot2);
                            mV_dot1.ScaleX = mV_dot1.ScaleY  =  mV_dot2.ScaleX = mV_dot2.ScaleY  =  mV_dot3.ScaleX = mV_dot3.ScaleY =  mV_dot4.ScaleX = mV_dot4.ScaleY = 1F;
                            break;
                    }
                    
                }
            }
        }

        /// <summary>
        /// A Back press more than 2000 ms after the last hint only shows the hint again. A second
        /// press within 2000 ms finishes and exits the process. Every key returns true, so none
        /// reaches the base handler.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && e.Action == KeyEventActions.Down)
            {
                if (Java.Lang.JavaSystem.CurrentTimeMillis() - exitTime > 2000)
                {
                    Toast.MakeText(mContext, "再按一次退出程序！", ToastLength.Short).Show();
                    exitTime = Java.Lang.JavaSystem.CurrentTimeMillis();
                }
                else
                {
                    Finish();
                    Java.Lang.JavaSystem.Exit(0);
                }
            }

            return true;
        }
    }
}
