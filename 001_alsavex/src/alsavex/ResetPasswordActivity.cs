/*
 * Password reset page: checks the phone number with myRegex.IsMobilePhone, then calls
 * NetworkManager.ResetPassword_SendEmail behind a wait dialog and shows its answer in a MessageBox
 * on the UI thread.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using alsavex.common;

namespace alsavex
{
    /// <summary>
    /// 找回密码页
    /// </summary>
    [Activity(Label = "找回密码", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ResetPasswordActivity : BaseActivity
    {
        private EditText et_phone;
        private Button btn_ok;

        private static Activity mContext;

        /// <summary>
        /// 创建activity
        /// </summary>
        /// <param name="bundle"></param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this;

            // User Interface
            SetContentView(Resource.Layout.page_user_resetpwd);

            setupBackView();

            setupView();

            setupControl();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void setupView()
        {
            TextView txtView = FindViewById<TextView>(Resource.Id.headtitle);
            txtView.Text = "找回密码";

            et_phone = FindViewById<EditText>(Resource.Id.et_phone);

            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
        }

        private void setupControl()
        {
            btn_ok.Click += (sender, e) =>
            {
                // An invalid number stops here with a toast and focus on the field; no request is
                // sent.
                if (!myRegex.IsMobilePhone(et_phone.Text))
                {
                    Toast.MakeText(mContext, "请正确输入手机号码", ToastLength.Short).Show();
                    et_phone.RequestFocus();
                    return;
                }

                new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
                {
                    string err = NetworkManager.ResetPassword_SendEmail(et_phone.Text);
                    // The dialog is shown through RunOnUiThread because the request runs in the
                    // LoadingDialogRun callback.
                    this.RunOnUiThread(() =>
                    {
                        // An empty err shows the success text and passes close as the dialog
                        // callback, so the page finishes; any other text is shown as the message
                        // and the page stays open.
                        new MessageBox(this).ShowInfoDialog(err == "" ? "新密码已发送至您的手机." : err, err == "" ? close : (System.Action)null);
                    });

                });
            };
        }

        private void close()
        {
            Finish();
        }



    }
}
