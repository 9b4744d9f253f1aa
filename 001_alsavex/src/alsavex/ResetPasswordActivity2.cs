/*
 * Lets a user reset a password with a phone number, an SMS code and a new password typed twice on
 * in-app keyboards. OnCreate binds the views first, then setControl wires two handlers that read
 * those fields. One handler requests a verification code off the UI thread and runs a 60-second
 * countdown on the request button. The other validates the form and submits the change through
 * UserMgr while a loading dialog is shown. Success closes the activity; every other outcome only
 * shows a toast.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using alsavex.common;
using alsavex.bll;

using Newtonsoft.Json;


namespace alsavex
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "RegisterActivity", Theme = "@style/activity_base_style_no_title_black")]
    public class ResetPasswordActivity2 : BaseActivity
    {
        Button btn_ok;

        EditText et_mobile;
        EditText et_validcode;
        EditText et_password, et_password1;

        View layout_validcode;
        TextView tv_validcode;

        /// <summary>
        /// A new timer is created on each successful code request, and its finish action re-enables
        /// the request button.
        /// </summary>
        myCountDownTimer countTimer;

        /// <summary>
        /// The passwords are read from these keyboard helpers' Value, not from the EditText Text,
        /// so any validation has to go through them.
        /// </summary>
        KeyboardUtil kbPassword1, kbPassword2;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.AtyResetPassword2);
            setupBackView();

            // setupView must run first because the handlers attached in setControl read the fields
            // it assigns.
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.txt_title).Text = "重置密码";

            et_mobile = FindViewById<EditText>(Resource.Id.et_mobile);
            et_validcode = FindViewById<EditText>(Resource.Id.et_validcode);
            layout_validcode = FindViewById<View>(Resource.Id.layout_validcode);
            tv_validcode = FindViewById<TextView>(Resource.Id.tv_validcode);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);

            ScrollView sv = FindViewById<ScrollView>(Resource.Id.sv_register);
            et_password = FindViewById<EditText>(Resource.Id.et_password);
            et_password1 = FindViewById<EditText>(Resource.Id.et_password1);

            kbPassword1 = new KeyboardUtil(this, et_password, sv, Resource.Id.board_input_area);
            kbPassword2 = new KeyboardUtil(this, et_password1, sv, Resource.Id.board_input_area1);
        }

        private void setControl()
        {
            layout_validcode.Click += (param0, param1) =>
            {
                string mobile = et_mobile.Text;
                // This is filled by the out parameter on the worker thread. It is read only inside
                // the RunOnUiThread callback, which is queued after the assignment.
                string vcodevalue = "";
                if (!myRegex.IsMobilePhone(mobile))
                {
                    myToast.Show(this, "请输入正确的手机号码");
                    return;
                }

                UserMgr mgr = new bll.UserMgr();
                System.Threading.Tasks.Task.Run(() =>
                {
                    // Runs on a pool thread so the request does not block the UI. The result comes
                    // back through RunOnUiThread because the toast and the views must be touched
                    // on the UI thread.
                    int ercode = mgr.GetMobileVerifyCode(1, mobile, out vcodevalue);
                    RunOnUiThread(() =>
                    {
                        if (ercode == 0)
                        {
                            // When the call succeeds and returns a non-blank value, that value is
                            // shown as it is and the countdown is not started, so the button stays
                            // clickable.
                            if (!string.IsNullOrWhiteSpace(vcodevalue))
                            {
                                myToast.Show(this, vcodevalue);
                                return;
                            }
                            myToast.Show(this, "验证码已通过短信发送至您的手机");

                            // Disabling clicks and greying the label stop repeat requests until
                            // the timer's finish action restores both.
                            layout_validcode.Clickable = false;
                            tv_validcode.SetTextColor(Resources.GetColor(Resource.Color.text_secondary));
                            countTimer = new myCountDownTimer(60000, 1000);
                            countTimer.tickAction += (m) =>
                            {
                                // The tick passes the milliseconds left; dividing by 1000 shows
                                // whole seconds, so 59000 is shown as 59.
                                tv_validcode.Text = string.Format("重新获取({0})", m / 1000);
                            };
                            countTimer.finishAction += () =>
                            {
                                tv_validcode.Text = "获取验证码";
                                layout_validcode.Clickable = true;
                                tv_validcode.SetTextColor(this.Resources.GetColor(Resource.Color.text_primary));
                            };
                            countTimer.Start();
                        }
                        else
                        {
                            myToast.Show(this, myToast.GetNetError(ercode));
                        }
                    });
                });
            };

            btn_ok.Click += (param0, param1) =>
            {
                if (!myRegex.IsMobilePhone(et_mobile.Text))
                {
                    myToast.Show(this, "请输入正确的手机号码");
                    return;
                }
                if (string.IsNullOrWhiteSpace(et_validcode.Text))
                {
                    myToast.Show(this, "请输入手机验证码");
                    return;
                }
                // The checks run in order and stop at the first failure, so mismatched passwords
                // are reported before the length check runs.
                if (kbPassword1.Value != kbPassword2.Value)
                {
                    myToast.Show(this, "两次密码不一致!");
                    return;
                }
                // A password of exactly 6 characters passes; one of 5 characters is rejected.
                if (kbPassword1.Value.Length < 6)
                {
                    myToast.Show(this, "请输入6位以上密码");
                    return;
                }
                
                int ercode = 0;
                new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
                {
                    UserMgr mgr = new bll.UserMgr();
                    string msg = "";
                    ercode = mgr.ChangePasswordForVerifyCode(et_mobile.Text, et_validcode.Text, kbPassword1.Value, out msg);
                    if (ercode == 0)
                    {
                        // A zero code with a non-blank msg is shown as a message and the activity
                        // stays open; only a blank msg counts as success.
                        if (string.IsNullOrWhiteSpace(msg))
                        {
                            myToast.Show(this, "重置密码成功");
                            this.Finish();
                        }
                        else
                        {
                            myToast.Show(this, msg);
                        }
                    }
                    else
                    {
                        myToast.Show(this, myToast.GetNetError(ercode));
                    }
                });
            };
        }

    }
}
