/*
 * Home screen with four tiles and a product list. The second tile tries a saved auto-login off the
 * UI thread. On success it asks the server whether the user's photo data is complete and then
 * opens MainTabsActivity. Otherwise it opens LoginActivity or UploadPhotoActivity for a result,
 * and OnActivityResult re-enters the same OpenMain path when either returns Ok. When started with
 * a "message" extra the screen clicks the second tile itself; without one it runs the upgrade
 * check. A second Back press within 2 s finishes the screen, starts a logout task and ends the
 * process.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget; 

using alsavex.bll;
using alsavex.LocalStorage;
using Android.Support.V4.View;


namespace alsavex
{
    [Activity(Label = "zzActivityMain", MainLauncher = false, Theme = "@style/Theme.AppStartLoad")]
    public class zzActivityMain : BaseActivity, ViewPager.IOnPageChangeListener
    {        
        ListView listView;
        View layout_but1;
        View layout_but2;
        View layout_but3;
        View layout_but4;

        View layout_scroll;
        View layout_scroll1;
        View layout_scroll2;
        View layout_scroll3;
        View layout_scroll4;

        /// <summary>
        /// Request codes that OnActivityResult uses to tell the login and photo-upload results
        /// apart.
        /// </summary>
        const int loginRequestCode = 100;
        const int uploadPhotoRequestCode = 101;
        /// <summary>
        /// Time in ms of the last Back press; starting at 0 means the first press always shows the
        /// hint.
        /// </summary>
        long exitTime = 0;

        private static Action aam;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.zzActivityMain);

            setupView();
            setControl();

            // Must come after setControl, because it may call PerformClick on a tile whose Click
            // handler is attached there.
            messagehandler();
        }


        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        void messagehandler()
        {
            string msg = Intent.GetStringExtra("message");
            if (string.IsNullOrWhiteSpace(msg))
            {
                // No notice message, so the upgrade check runs instead of opening the main screen.
                new Upgrade().start(this);
            }
            else
            {
                // Takes the same path as a user tap; the extra is then removed from this Intent.
                layout_but2.PerformClick();
                Intent.RemoveExtra("message");
            }
        }

        private void setupView()
        {        
            layout_but1 = FindViewById<View>(Resource.Id.id_1_1);
            layout_but2 = FindViewById<View>(Resource.Id.id_1_2);
            layout_but3 = FindViewById<View>(Resource.Id.id_1_3);
            layout_but4 = FindViewById<View>(Resource.Id.id_1_4);

            layout_scroll = FindViewById<View>(Resource.Id.id_layout_scroll);
            layout_scroll1 = FindViewById<View>(Resource.Id.id_layout_scroll1);
            layout_scroll2 = FindViewById<View>(Resource.Id.id_layout_scroll2);
            layout_scroll3 = FindViewById<View>(Resource.Id.id_layout_scroll3);
            layout_scroll4 = FindViewById<View>(Resource.Id.id_layout_scroll4);

            listView = FindViewById<ListView>(Resource.Id.listview);
        }
        private void setControl()
        {
            layout_but1.Click += delegate
            {
                StartActivity(typeof(zzAboutActivity));
            };

            layout_but2.Click += delegate
            {
                // The extras are taken now: messagehandler removes the notice's message right
                // after this click, before the login below ends.
                Bundle extras = Intent.Extras;
                // AutoLogin makes a network call, so it runs on a pool thread and its result is
                // applied on the UI thread.
                Task.Run(() =>
                {
                    bool loggedIn = AutoLogin();
                    RunOnUiThread(() =>
                    {
                        if (loggedIn)
                        {
                            OpenMain(extras);
                        }
                        else
                        {
                            Intent intent = new Intent(this, typeof(LoginActivity));
                            intent.PutExtra("logintype", "2");
                            this.StartActivityForResult(intent, loginRequestCode);
                        }
                    });
                });
            };

            layout_but3.Click += delegate
            {
                StartActivity(typeof(zzScanActivity));
            };

            layout_but4.Click += delegate
            {
                StartActivity(typeof(zzHYZXListActiviycs));
            };


            var adapter = new zzMainProductAdapter(this);
            listView.Adapter = adapter;
            adapter.RefreshData();
        }


        private bool AutoLogin()
        {
            // The stored value has the form userid:password; the default ":" yields two empty
            // parts, which fail the check below.
            string um = KeyValues.GetValue("Auto_Login", ":");
            // The split is on the first colon only, e.g. "ab:c:d" gives userid "ab" and pwd "c:d".
            string userid = um.Substring(0, um.IndexOf(':'));
            string pwd = um.Substring(um.IndexOf(':') + 1);

            if (!string.IsNullOrWhiteSpace(userid) && !string.IsNullOrWhiteSpace(pwd))
            {
                string err = NetworkManager.UserLogin(userid, pwd);
                // Login counts only when UserLogin returns no error text and NetworkManager.AreaID
                // holds a value afterwards.
                return string.IsNullOrEmpty(err) && !string.IsNullOrWhiteSpace(NetworkManager.AreaID);
            }

            return false;
        }

        void OpenMain()
        {
            // Used after a login or upload result and takes the extras of the current Intent at
            // that moment.
            OpenMain(Intent.Extras);
        }

        /// <summary>
        /// The photo check asks the server, so it runs off the UI thread; the screen then opens on
        /// the UI thread with the given extras.
        /// </summary>
        void OpenMain(Bundle extras)
        {
            Task.Run(() =>
            {
                bool photoValid;
                int err = new UserMgr().PhotoValid(out photoValid);
                RunOnUiThread(() => OpenMain(extras, err, photoValid));
            });
        }

        void OpenMain(Bundle extras, int err, bool photoValid)
        {
            // A nonzero err from PhotoValid is turned into a network error toast and nothing
            // opens.
            if (err == 0)
            {
                //如果服务器上面的信息不完整，显示完善信息
                if (!photoValid)
                {
                    // The upload screen opens only when the dialog's action runs; its Ok result
                    // comes back through OnActivityResult to OpenMain.
                    new MessageBox(this).ShowInfoDialog("提示", "请先上传您的资料信息", new Action(() =>
                    {
                        this.StartActivityForResult(typeof(UploadPhotoActivity), uploadPhotoRequestCode);
                    }));
                    return;
                }

                Intent intent = new Intent(this, typeof(MainTabsActivity));

                // Extras, such as a notice message, are forwarded to the tabs screen.
                if (extras != null)
                    intent.PutExtras(extras);

                this.StartActivity(intent);
            }
            else
            {
                myToast.Show(this, myToast.GetNetError(err), Android.Widget.ToastLength.Long);
            }
        }

         
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Both results call OpenMain again only on Ok; a cancelled login or upload leaves the
            // user on this screen.
            if (requestCode == loginRequestCode)
            {
                if (resultCode == Result.Ok)
                {
                    OpenMain();
                }
            }
            else if (requestCode == uploadPhotoRequestCode)
            {
                if (resultCode == Result.Ok)
                {
                    OpenMain();
                }
            }
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            //对返回键的处理
            if (keyCode == Keycode.Back && e.Action == KeyEventActions.Down)
            {
                long newExitTime = Java.Lang.JavaSystem.CurrentTimeMillis();
                // Example: presses at 10000 and 11500 ms differ by 1500, so the second one exits;
                // at 10000 and 12500 the gap exceeds 2000 and the hint shows again.
                if ((newExitTime - exitTime) > 2000)
                {
                    Toast.MakeText(this, "再按一次退出程序！", ToastLength.Short).Show();
                    exitTime = Java.Lang.JavaSystem.CurrentTimeMillis();
                }
                else
                {
                    // Exit(0) after Finish ends the whole process, not only this Activity.
                    Finish();
                    Task.Run(delegate
                    {
                        alsavex.bll.UserTrace.UserLogout();
                    });
                    Java.Lang.JavaSystem.Exit(0);
                }
                // Back is consumed in both cases so the base handler does not also act on it.
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
    }
}
