/*
 * Shows the login form, checks the phone-number user name and the password length, and runs the
 * login request through LoadingDialogRun. The outcome is posted to MyHandler, which updates the
 * views and decides how the activity closes. The nested handler has no reference to an activity
 * instance, so the activity, the layout, the login type and the failure text are kept in static
 * fields that OnCreate and setupView fill before any message arrives. A successful login with no
 * AreaID goes through ActivateActivity first. An Ok result from that activity or from
 * RegisterActivity clicks the login button again. On destruction, a logged-in user with a typed
 * password is passed to UserMgr.SetAutoLogin, and setupControl prefills the user name from the
 * Auto_Login key.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text;
using ZZDLL;
using CFDL;
using alsavex.bll;
using alsavex.model;
using alsavex.LocalStorage;
using alsavex.common;
using Android.Content.PM;
namespace alsavex
{
    [Activity(Label = "登录", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity : BaseActivity, View.IOnFocusChangeListener
    {
        /// <summary>
        /// Request codes tell the two child activities apart in OnActivityResult.
        /// </summary>
        int requestCode_Reg = 1;
        int requestCode_Activate = 2;
        /// <summary>
        /// Message codes sent from the login lambda to MyHandler; they must stay distinct because
        /// HandleMessage switches on them.
        /// </summary>
        const int LOGIN_SUCCESS = 0;
        const int LOGIN_FAILED = 1;
        const int BEGIN_ACTIVATE = 2;
        /// <summary>
        /// Created as a field initializer, so the handler is bound to the looper of the thread that
        /// constructs the activity. Login results are applied to views through it rather than
        /// inside the LoadingDialogRun lambda.
        /// </summary>
        LoginActivity.MyHandler handler = new MyHandler();

        public class MyHandler : Handler
        {
            /// <summary>
            /// Success and failure both show the hidden login layout again. On success, mLoginType
            /// chooses the exit: 0 just finishes, 1 finishes and opens PersonalCenterActivity, and
            /// 2 or 3 return Result.Ok to the caller. Any other type leaves the activity open after
            /// the toast.
            /// </summary>
            public override void HandleMessage(Message msg)
            {
                switch (msg.What)
                {
                    case LOGIN_SUCCESS:
                        Toast.MakeText(mContext, "登录成功", ToastLength.Long).Show();
                        mLoginLayout.Visibility = ViewStates.Visible;
                        if (mLoginType == 0)
                        {
                            mContext.Finish();
                        }
                        else if (mLoginType == 1)
                        {
                            mContext.Finish();
                            mContext.StartActivity(typeof(PersonalCenterActivity));
                        }
                        else if (mLoginType == 2)
                        {
                            mContext.SetResult(Android.App.Result.Ok);
                            mContext.Finish();
                        }
                        else if (mLoginType == 3)
                        {
                            mContext.SetResult(Android.App.Result.Ok);
                            mContext.Finish();
                        }
                        break;
                    case LOGIN_FAILED:
                        mLoginLayout.Visibility = ViewStates.Visible;
                        Toast.MakeText(mContext, "登录失败:" + failedCause, ToastLength.Long).Show();
                        break;
                    // Reached when login succeeded but AreaID is blank; an Ok result from
                    // ActivateActivity makes OnActivityResult click login again.
                    case BEGIN_ACTIVATE:
                        Intent intent = new Intent(mContext, typeof(ActivateActivity));
                        mContext.StartActivityForResult(intent, mContext.requestCode_Activate);
                        break;
                }
            }
        }

        /// <summary>
        /// Written by the login lambda before LOGIN_FAILED is sent, so HandleMessage can show the
        /// text UserLogin returned.
        /// </summary>
        static string failedCause = "";
        private static LinearLayout mLoginLayout;
        private EditText mLoginUsername;
        private EditText mLoginPassword;
        private ImageView iv_login;
        private Button mBtn_register;
        private Button mBtn_resetpassword;


        private static LoginActivity mContext;
        /// <summary>
        /// Parsed from the logintype extra in setupView; selects the exit path after a successful
        /// login.
        /// </summary>
        static int mLoginType;

        /// <summary>
        /// Holds the password entered through the custom keyboard; its Value, not the EditText
        /// text, is what gets encrypted and sent.
        /// </summary>
        KeyboardUtil kbPassword;

        #region 重写基类
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Set before setupView because the static handler and the listeners use mContext.
            mContext = this;
            SetContentView(Resource.Layout.login);
            setupView();
            setupControl();
        }



        void setupView()
        {

            TextView topTitle = FindViewById<TextView>(Resource.Id.top_text);
            topTitle.SetText(Resource.String.denglu);
            mLoginUsername = FindViewById<EditText>(Resource.Id.edit_username);
            mLoginUsername.OnFocusChangeListener = this;
            mLoginPassword = FindViewById<EditText>(Resource.Id.edit_password);
            mLoginPassword.OnFocusChangeListener = this;
            mLoginLayout = FindViewById<LinearLayout>(Resource.Id.login_layout);
            iv_login = FindViewById<ImageView>(Resource.Id.command_add);
            mBtn_register = FindViewById<Button>(Resource.Id.btn_register);
            mBtn_resetpassword = FindViewById<Button>(Resource.Id.btn_resetpassword);

            //获取用户名
            ISharedPreferences sp = this.GetPreferences(Android.Content.FileCreationMode.Private);
            // Prefilled from the activity's private preferences; setupControl then replaces it
            // with the name stored under Auto_Login.
            var username = sp.GetString("userinfo", "");
            mLoginUsername.Text = username;

            Intent intent = this.Intent;
            // The caller must pass logintype as a numeric string; a missing extra makes
            // Int32.Parse throw.
            mLoginType = Int32.Parse(intent.GetStringExtra("logintype"));

            ScrollView scrollViewLogin = FindViewById<ScrollView>(Resource.Id.scrollViewLogin);

            kbPassword = new KeyboardUtil(this, mLoginPassword, scrollViewLogin, Resource.Id.keyboardView);

            mBtn_register.Text = Html.FromHtml("<u>手机快速注册</u>").ToString();
        }
        void setupControl()
        {
            // The stored value is read as user:password and only the part before the first colon
            // is kept, e.g. "user01:abc" gives "user01". The default ":" yields an empty name. A
            // stored value without a colon makes IndexOf return -1 and Substring throw.
            string user_pwd = alsavex.LocalStorage.KeyValues.GetValue("Auto_Login", ":");
            string user = user_pwd.Substring(0, user_pwd.IndexOf(':'));
            mLoginUsername.Text = user;

            iv_login.Click += delegate
            {
                // The phone check runs before the layout is hidden, so a rejected number leaves
                // the form visible.
                if (!myRegex.IsMobilePhone(mLoginUsername.Text))
                {
                    myToast.Show(this, "请正确输入手机号码", ToastLength.Long);
                    return;
                }
                mLoginLayout.Visibility = ViewStates.Gone;


                // Only the minimum of 6 characters is checked here; on failure the layout hidden
                // above is shown again.
                if (mLoginUsername.Text != null && mLoginUsername.Text.Length >= 6 &&
                        mLoginPassword.Text != null && mLoginPassword.Text.Length >= 6)
                {
                    new LoadingDialogRun(this).Show("提示", "登陆中,请稍后...").Run(() =>
                    {
                        string pwd2 = "";
                        CommonFun.mEncrypt(kbPassword.Value, ref pwd2);
                        // UserLogin returns an empty string on success and an error text
                        // otherwise. The value neterror triggers a disconnect, a system login and
                        // one retry with the same encrypted password.
                        string msg = NetworkManager.UserLogin(mLoginUsername.Text, pwd2);
                        if (msg.Equals("neterror"))
                        {
                            NetworkManager.DisConnect();
                            NetworkManager.Login_Sys("admin", "<system-password>", "", false);
                            msg = NetworkManager.UserLogin(mLoginUsername.Text, pwd2);
                        }
                        if (msg.Equals(""))
                        {
                            // A successful login without an AreaID goes to activation instead of
                            // finishing.
                            if (string.IsNullOrWhiteSpace(NetworkManager.AreaID))
                            {
                                var msgb = new Message();
                                msgb.What = BEGIN_ACTIVATE;
                                handler.SendMessage(msgb);
                            }
                            else
                            {
                                var msgb = new Message();
                                msgb.What = LOGIN_SUCCESS;
                                handler.SendMessage(msgb);
                            }
                        }
                        else
                        {
                            failedCause = msg;
                            var msgb = new Message();
                            msgb.What = LOGIN_FAILED;
                            handler.SendMessage(msgb);
                            failedCause = msg;
                            Console.WriteLine("失败" + msg);
                        }
                    });
                }
                else
                {
                    mLoginLayout.Visibility = ViewStates.Visible;
                    Toast.MakeText(mContext, "账户和密码长度应该是6~16个字符", ToastLength.Long).Show();
                }

            };


            mBtn_register.Click += delegate
            {
                Intent intent = new Intent(mContext, typeof(RegisterActivity));
                mContext.StartActivityForResult(intent, requestCode_Reg);
            };
            mBtn_resetpassword.Click += delegate
            {
                Intent intent = new Intent(mContext, typeof(ResetPasswordActivity2));
                mContext.StartActivity(intent);
            };
        }

        #endregion



        /// <summary>
        /// Both child results end in a simulated click on the login button, so the normal
        /// validation and request path is reused. After registration, the returned user and pwd
        /// extras fill the form first. Results other than Ok change nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            if (requestCode == requestCode_Reg)//注册返回
            {
                if (resultCode == Android.App.Result.Ok)
                {
                    mLoginUsername.Text = data.GetStringExtra("user");
                    kbPassword.SetValue(data.GetStringExtra("pwd"));
                    iv_login.PerformClick();
                }
            }
            else if (requestCode == requestCode_Activate)
            {
                if (resultCode == Android.App.Result.Ok)
                {
                    iv_login.PerformClick();
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// The user name and the encrypted password are passed to SetAutoLogin only when a login
        /// produced an AreaID and a password was entered.
        /// </summary>
        public override void onDestory()
        {
            if (!string.IsNullOrWhiteSpace(NetworkManager.AreaID))
            {
                if (!string.IsNullOrEmpty(kbPassword.Value))
                {
                    string Uname = mLoginUsername.Text;
                    string Apwd = "";
                    CommonFun.mEncrypt(kbPassword.Value, ref Apwd);
                    UserMgr mUserMgr = new UserMgr();
                    mUserMgr.SetAutoLogin(Uname, Apwd);
                }
            }

            base.onDestory();

        }

        /// <summary>
        /// Leaving either field with fewer than 6 characters clears it and shows the length
        /// message; gaining focus does nothing.
        /// </summary>
        public void OnFocusChange(View v, bool hasFocus)
        {
            var id = v.Id;
            switch (id)
            {
                case Resource.Id.edit_username:
                    if (!hasFocus)
                    {//失去焦点
                        if (mLoginUsername.Text == null || mLoginUsername.Text.Length < 6)
                        {
                            mLoginUsername.Text = "";
                            Toast.MakeText(mContext, "账户长度应该是6~16个字符", ToastLength.Long).Show();
                        }

                    }
                    break;
                case Resource.Id.edit_password:
                    if (!hasFocus)
                    {
                        if (mLoginPassword.Text == null || mLoginPassword.Text.Length < 6)
                        {
                            mLoginPassword.Text = "";
                            Toast.MakeText(mContext, "密码长度应该是6~16个字符", ToastLength.Long).Show();
                        }
                    }
                    break;
            }
        }
    }


}
