/*
 * Drives a phone-number registration screen: it finds the form views, attaches two KeyboardUtil
 * helpers to the password fields, and wires click handlers that request an SMS code, submit the
 * registration and open the agreement text. Network calls run inside LoadingDialogRun and then
 * return to the UI thread with RunOnUiThread. The register result goes to a nested Handler as a
 * message code, and on failure the reason is first stored in a static field. A successful
 * registration opens ActivateActivity for a result; when that returns Ok, this screen hands the
 * username and password back to its caller and closes. Static fields let the nested handler reach
 * the current activity and layout.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Uri = Android.Net.Uri;



using Android.Text;
using Android.Text.Style;
using alsavex.common;

namespace alsavex
{
    /// <summary>
    /// Portrait-only activity that also serves as the focus listener for the username and both
    /// password fields.
    /// </summary>
    [Activity(Label = "RegisterActivity", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class RegisterActivity : BaseActivity, View.IOnFocusChangeListener
    {
        /// <summary>
        /// Static so the nested MyHandler can reach it; it is made visible whenever validation or
        /// registration fails.
        /// </summary>
        private static LinearLayout mLoginLayout;
        /// <summary>
        /// Message codes for MyHandler.HandleMessage; the register click sends LOGIN_SUCCESS and
        /// LOGIN_FAILED, and ACTIVATE_SUCC is handled there as well.
        /// </summary>
        private const int LOGIN_SUCCESS = 0;
        private const int LOGIN_FAILED = 1;
        private const int ACTIVATE_SUCC = 2;

        private EditText mLoginUsername;
        private EditText mLoginPassword;
        private EditText mLoginPassword1;
        private EditText mEmail;
        private EditText mPhone;

        private CheckBox mCbox_ok;
        private TextView mTextview_agreement;
        private Button mBtn_register;
        /// <summary>
        /// MyHandler uses this to start activities, set results and show toasts, so it must point
        /// at the live instance.
        /// </summary>
        private static RegisterActivity mContext;

        private View layout_validcode;
        private TextView tv_validcode;
        private EditText et_validcode;
        /// <summary>
        /// Drives the 60-second lockout before another code can be requested.
        /// </summary>
        private myCountDownTimer countTimer;

        /// <summary>
        /// Password text is read from these helpers' Value, not from the EditText, both for
        /// comparison and for submission.
        /// </summary>
        private KeyboardUtil kbPassword1;
        private KeyboardUtil kbPassword2;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this; // 一定要放在其他的之前
            SetContentView(Resource.Layout.xregister);
            setupBackView();
            // setupView must run first because the handlers wired in setupControl dereference the
            // fields it assigns.
            setupView();
            setupControl();
        }

        private void setupView()
        {
            // 标题
            TextView mTitle = FindViewById<TextView>(Resource.Id.toolbar_title);
            mTitle.SetText(Resource.String.register);

            mLoginUsername = FindViewById<EditText>(Resource.Id.login_username);
            // Losing focus on the username or first password triggers validation in OnFocusChange;
            // the confirm field also gets this listener but has no branch there.
            mLoginUsername.OnFocusChangeListener = this;
            mLoginPassword = FindViewById<EditText>(Resource.Id.login_password);
            mLoginPassword.OnFocusChangeListener = this;
            mLoginPassword1 = FindViewById<EditText>(Resource.Id.login_password1);
            mLoginPassword1.OnFocusChangeListener = this;


            mPhone = FindViewById<EditText>(Resource.Id.et_phone);
            mEmail = FindViewById<EditText>(Resource.Id.et_email);

            mCbox_ok = FindViewById<CheckBox>(Resource.Id.cbox_ok);
            mTextview_agreement = FindViewById<TextView>(Resource.Id.textview_agreement);

            mLoginLayout = FindViewById<LinearLayout>(Resource.Id.login_layout);


            mBtn_register = FindViewById<Button>(Resource.Id.btn_register);

            layout_validcode = FindViewById<View>(Resource.Id.layout_validcode);
            et_validcode = FindViewById<EditText>(Resource.Id.et_validcode);

            tv_validcode = FindViewById<TextView>(Resource.Id.tv_validcode);
            ScrollView scrollView = FindViewById<ScrollView>(Resource.Id.scrollView);
            // Each helper gets one password field, the shared scroll view and its own keyboard
            // view id.
            kbPassword1 = new KeyboardUtil(this, mLoginPassword, scrollView, Resource.Id.keyboardview);
            kbPassword2 = new KeyboardUtil(this, mLoginPassword1, scrollView, Resource.Id.keyboardview1);
        }

        private void setupControl()
        {
            // Requests an SMS verification code for the number typed into the username field.
            layout_validcode.Click += (sender, e) =>
             {

                 string strTel = mLoginUsername.Text;
                 string errmsg = "";
                 // Rejects the tap before any network call if myRegex does not accept the text as
                 // a mobile number.
                 if (!myRegex.IsMobilePhone(strTel))
                 {
                     myToast.Show(this, "请输入正确的手机号码", ToastLength.Long);
                     return;
                 }
                 new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
                 {
                 // Runs off the UI thread under the loading dialog; a 0 return is success, but a
                 // non-empty errmsg is still shown and stops the timer from starting.
                 var ret = new alsavex.bll.UserMgr().GetMobileVerifyCode(0, strTel, out errmsg);
                 RunOnUiThread(() =>
                 {
                 if (ret == 0)
                 {
                     if (!string.IsNullOrWhiteSpace(errmsg))
                     {
                         myToast.Show(this, errmsg, ToastLength.Long);
                         return;
                     }

                     myToast.Show(this, "验证码已通过短信发送至您的手机", ToastLength.Long);
                     // Makes the button unclickable and greys the label until the timer finishes.
                     layout_validcode.Clickable = false;
                     tv_validcode.SetTextColor(base.Resources.GetColor(Resource.Color.grey_cccccc));
                     // 60000 ms in total with a tick every 1000 ms; m is the milliseconds left, so
                     // m / 1000 gives the seconds shown, e.g. 45000 displays 45.
                     countTimer = new myCountDownTimer(60 * 1000, 1000);
                     countTimer.tickAction += (m) =>
                     {
                         tv_validcode.Text = string.Format("重新获取({0})", m / 1000);
                     };
                     countTimer.finishAction += () =>
                     {
                         tv_validcode.Text = "获取验证码";
                         // Restores clickability and the red label so a new code can be requested.
                         layout_validcode.Clickable = true;
                         tv_validcode.SetTextColor(base.Resources.GetColor(Resource.Color.red_f3515d));
                     };
                     countTimer.Start();
                     return;
                 }
                 else
                 {
                     // Any non-zero code is turned into a message by myToast.GetNetError.
                     myToast.Show(this, myToast.GetNetError(ret), ToastLength.Long);
                 }
                 });
                 });
             };

            // Checks run in a fixed order and stop at the first failure, which shows the login
            // layout and a toast: phone format, non-empty code, agreement ticked, matching
            // passwords, non-empty username, then minimum lengths.
            mBtn_register.Click += (sender, e) =>
                 {

                     if (!myRegex.IsMobilePhone(mLoginUsername.Text))
                     {
                         mLoginLayout.Visibility = (ViewStates.Visible);
                         myToast.Show(this, "请输入正确的手机号码", ToastLength.Long);
                         return;
                     }

                     if (string.IsNullOrWhiteSpace(et_validcode.Text))
                     {
                         mLoginLayout.Visibility = (ViewStates.Visible);
                         myToast.Show(this, "请输入手机验证码", ToastLength.Long);
                         return;
                     }
                     if (mCbox_ok.Checked == false)
                     {
                         mLoginLayout.Visibility = (ViewStates.Visible);
                         Toast.MakeText(mContext, "同意协议“按钮”没有勾上！", ToastLength.Long).Show();
                         return;
                     }
                     // Compares the KeyboardUtil values, so two null values pass here; the null
                     // check in the length test below catches that case.
                     if (kbPassword1.Value != kbPassword2.Value)
                     {
                         mLoginLayout.Visibility = (ViewStates.Visible);
                         Toast.MakeText(mContext, "两次密码不一致！", ToastLength.Long).Show();
                         return;
                     }
                     if (string.IsNullOrWhiteSpace(mLoginUsername.Text))
                     {
                         mLoginLayout.Visibility = (ViewStates.Visible);
                         Toast.MakeText(mContext, "用户名不能为空！", ToastLength.Long).Show();
                         return;
                     }

                     // Only a 6-character minimum is enforced here; an 11-digit phone passes,
                     // while a 5-character password falls through to the length toast at the end.
                     if ((mLoginUsername.Text != null && mLoginUsername.Text.Length >= 6) &&
                         (kbPassword1.Value != null && kbPassword1.Value.Length >= 6))
                     {
                         new LoadingDialogRun(this).Show("提示", "注册中,请稍后...")
                             .Run(() =>
                                 {
                                     // UserReg returns an empty string on success; any other
                                     // string is taken as the failure reason.
                                     string recode = NetworkManager.UserReg(mLoginUsername.Text, et_validcode.Text, kbPassword1.Value, mEmail.Text, mPhone.Text);

                                     RunOnUiThread(new Action(() =>
                                         {
                                             // Both outcomes go through the handler instead of
                                             // acting directly on the activity here.
                                             if (recode == "")
                                             {
                                                 Message msg = new Message();
                                                 msg.What = LOGIN_SUCCESS;
                                                 handler.SendMessage(msg);
                                                 return;
                                             }
                                             //失败
                                             failedCause = recode;
                                             
                                             // failedCause is already set when this message is
                                             // sent, so HandleMessage can include it in the toast.
                                             Message msg2 = new Message();
                                             msg2.What = LOGIN_FAILED;
                                             handler.SendMessage(msg2);
                                             return;
                                         }));
                                 });
                         return;
                     }

                     mLoginLayout.Visibility = (ViewStates.Visible);
                     Toast.MakeText(mContext, "账户和密码长度应该是6~16个字符", ToastLength.Long).Show();
                 };
            // Fetches the registration agreement text and opens it in HtmlViewActivity; if GetText
            // does not return 0, nothing is shown.
            mTextview_agreement.Click += delegate
            {
                new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
                    {
                        string text = "";
                        if (new alsavex.bll.TextNoteMgr().GetText(alsavex.bll.TextNoteMgr.Register, ref text) == 0)
                        {
                            RunOnUiThread(() =>
                                {
                                    Intent intent = new Intent(this, typeof(HtmlViewActivity));
                                    intent.PutExtra("title", "用户注册协议");
                                    intent.PutExtra("html", text);
                                    this.StartActivity(intent);
                                });
                        }
                    });
            };
        }

        /// <summary>
        /// Created while the activity is constructed on the main thread, so its messages are
        /// handled on that thread.
        /// </summary>
        MyHandler handler = new MyHandler();
        /// <summary>
        /// Identifies results that come back from ActivateActivity.
        /// </summary>
        private int requestCode_Activate = 100;
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Any result for this request code closes this screen; only Ok also returns the
            // credentials.
            if (requestCode == requestCode_Activate)
            {
                if (resultCode == Result.Ok)
                {
                    // 账号注册成功后自动登录
                    string user = mLoginUsername.Text;
                    string pwd = kbPassword1.Value;
                    Intent myIntent = new Intent();
                    // The caller receives the username and the KeyboardUtil password so it can
                    // sign in automatically.
                    myIntent.PutExtra("user", user);
                    myIntent.PutExtra("pwd", pwd);
                    SetResult(Result.Ok, myIntent);
                }
                Finish();
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Static so the nested handler can read it; it is written just before LOGIN_FAILED is
        /// sent.
        /// </summary>
        private static string failedCause = "";
        public class MyHandler : Handler
        {
            /// <summary>
            /// Dispatches on msg.What: 0 (the value of LOGIN_SUCCESS) starts activation,
            /// ACTIVATE_SUCC sets an Ok result and closes, LOGIN_FAILED shows the stored reason;
            /// other values are ignored.
            /// </summary>
            public override void HandleMessage(Message msg)
            {
                switch (msg.What)
                {
                    case 0:
                        //加载注册成功页面（激活）
                        Intent intent = new Intent(mContext, typeof(ActivateActivity));
                        // Started for a result so that OnActivityResult can pass back the
                        // credentials and close this screen.
                        mContext.StartActivityForResult(intent,mContext.requestCode_Activate);
                        break;
                    case ACTIVATE_SUCC:
                        mLoginLayout.Visibility = (ViewStates.Visible);
                        mContext.SetResult(Result.Ok);
                        mContext.Finish();
                        break;

                    case LOGIN_FAILED:
                        mLoginLayout.Visibility = (ViewStates.Visible);
                        Toast.MakeText(mContext, "注册失败:" + failedCause, ToastLength.Long).Show();
                        break;
                }
            }
        }

        /// <summary>
        /// Validation happens only when a field loses focus, never while typing.
        /// </summary>
        void View.IOnFocusChangeListener.OnFocusChange(View v, bool hasFocus)
        {
            int id = v.Id;
            if (!hasFocus)
            {
                if (id == Resource.Id.login_username)
                {
                    // Accepts exactly 11 characters whose first character is 1; anything else is
                    // cleared with a toast. The length test runs first, so Substring never sees an
                    // empty string.
                    if (mLoginUsername.Text.Length != 11 || mLoginUsername.Text.Substring(0, 1) != "1")
                    {
                        mLoginUsername.Text = "";
                        mLoginLayout.Visibility = (ViewStates.Visible);
                        Toast.MakeText(mContext, "请输入正确的手机号码", ToastLength.Long).Show();
                    }
                }
                else if (id == Resource.Id.login_password)
                {
                    // Reads the password from the KeyboardUtil helper and clears it through the
                    // helper when it is missing or shorter than 6.
                    if (kbPassword1.Value == null || kbPassword1.Value.Length < 6)
                    {
                        mLoginLayout.Visibility = (ViewStates.Visible);
                        kbPassword1.Clear();
                        Toast.MakeText(mContext, "密码长度应该是6~16个字符", ToastLength.Long).Show();
                    }
                }
            }
        }
    }
}
