/*
 * Identity check step of the CIB card payment chain. It pre-fills the name, certificate number and
 * phone from the card lookup, and shows the expiry and CVN fields unless the card type is "0". On
 * confirm it validates the input. For card type "1" with authstatus "1" it pays directly through
 * PayCreditPay; otherwise it calls PayUserAuth and moves on to the SMS screen. Some error codes
 * cancel the card's authorisation through PayAuthCancel before the screen closes, and most
 * failures end the screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using alsavex.Pay.CIBPay.pay;

namespace alsavex.Pay.CIBPay
{
    [Activity(Label = "CIBPayUserAuth", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class CIBPayUserAuthActivity : BaseActivity
    {
        Button btn_ok;
        TextView tv_bankinfo;
        EditText et_username;
        EditText et_certno;
        EditText et_expiredate;
        EditText et_cvn;
        EditText et_cardphone;
        View layout_creditinfo;

        string compayname;
        string money;
        string orderno;
        string traceno;
        string cardno;
        /// <summary>
        /// cardtype and authstatus come from PayInputCardNo. Type "0" hides the credit fields, and
        /// type "1" requires expiry and CVN. Type "1" together with authstatus "1" skips
        /// authorisation and pays at once.
        /// </summary>
        string cardtype;
        string username;
        string certno;
        string cardphone;
        string bankname;
        string bankno;
        string expiredate;
        string cvn;
        string authstatus;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Create your application here
            SetContentView(Resource.Layout.Payment_SCJControl_UserAuth);
            setupBackView();
            getData();
            setupView();
            setControl();
        }

        private void getData()
        {
            compayname = Intent.GetStringExtra("compayname");
            money = Intent.GetStringExtra("money");
            orderno = Intent.GetStringExtra("orderno");
            traceno = Intent.GetStringExtra("traceno");
            cardno = Intent.GetStringExtra("cardno");
            cardtype = Intent.GetStringExtra("cardtype");
            username = Intent.GetStringExtra("username");
            certno = Intent.GetStringExtra("certno");
            cardphone = Intent.GetStringExtra("cardphone");
            bankname = Intent.GetStringExtra("bankname");
            bankno = Intent.GetStringExtra("bankno");
            authstatus = Intent.GetStringExtra("authstatus");
    }             

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_caption).Text = "身份认证";
            FindViewById<TextView>(Resource.Id.et_money).Text = Utilitys.FormatMoney(money) + "元";
            FindViewById<TextView>(Resource.Id.et_orderno).Text = orderno;
            FindViewById<TextView>(Resource.Id.et_companyname).Text = compayname;

            tv_bankinfo = FindViewById<TextView>(Resource.Id.tv_bankinfo);
            et_username = FindViewById<EditText>(Resource.Id.et_username);
            et_certno = FindViewById<EditText>(Resource.Id.et_certno);
            et_expiredate = FindViewById<EditText>(Resource.Id.et_expiredate);
            et_cvn = FindViewById<EditText>(Resource.Id.et_cvn);
            et_cardphone = FindViewById<EditText>(Resource.Id.et_cardphone);
            layout_creditinfo = FindViewById<View>(Resource.Id.layout_creditinfo);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
        }


        private void setControl()
        {
            tv_bankinfo.Text = bankname + " " + Utilitys.FormatMask(cardno, 4, 4, 4);
            et_username.Text = username;
            et_certno.Text = certno;
            et_cardphone.Text = cardphone;

            // Only "0" hides the credit fields, so any other value, including a missing extra,
            // leaves them visible.
            if (cardtype == "0")
            {
                layout_creditinfo.Visibility = ViewStates.Gone;
            }

            if (cardtype == "1" && authstatus == "1")
            {
                btn_ok.Text = "确认支付";
            }

            btn_ok.Click += (param0, param1) =>
            {
                username = et_username.Text;
                certno = et_certno.Text;
                cardphone = et_cardphone.Text;
                expiredate = et_expiredate.Text;
                cvn = et_cvn.Text;
                // The first failing check sets the message and moves focus to its field. The
                // certificate number must be 15 or 18 characters and the phone 11; for example, a
                // 17-character certificate number is rejected. Expiry and CVN are checked only for
                // card type "1" and only after the earlier checks pass, and only for being empty.
                string errorMsg = "";
                if (string.IsNullOrEmpty(username))
                {
                    errorMsg = "请输入姓名";
                    et_username.RequestFocus();
                }
                else if (string.IsNullOrEmpty(certno))
                {
                    errorMsg = "请输入证件号";
                    et_certno.RequestFocus();
                }
                else if (certno.Length != 15 && certno.Length != 18)
                {
                    errorMsg = "证件号不正确";
                    et_certno.RequestFocus();
                }
                else if (string.IsNullOrEmpty(cardphone))
                {
                    errorMsg = "请输入手机号";
                    et_cardphone.RequestFocus();
                }
                else if (cardphone.Length != 11)
                {
                    errorMsg = "手机号不正确";
                    et_cardphone.RequestFocus();
                }
                if (cardtype == "1" && string.IsNullOrEmpty(errorMsg))
                {
                    if (string.IsNullOrEmpty(expiredate))
                    {
                        errorMsg = "请输入有效期";
                        et_expiredate.RequestFocus();
                    }
                    else if (string.IsNullOrEmpty(cvn))
                    {
                        errorMsg = "请输入cvn";
                        et_cvn.RequestFocus();
                    }
                }
                if (!string.IsNullOrEmpty(errorMsg))
                {                    
                    myToast.Show(this, errorMsg, ToastLength.Long);
                    return;
                }
                
                // Same condition that relabelled the button, so the label always matches the
                // action taken.
                if (cardtype == "1" && authstatus == "1")
                {
                    new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
                    {
                        creditPay();
                    });
                }
                else
                {
                    new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
                    {
                        userAuth();
                    });
                }
            };
        }

        /// <summary>
        /// Runs on the LoadingDialogRun background thread. On status "0" it opens the SMS screen
        /// for a result and clears traceno. On any other status, a type "1" card whose errcode
        /// contains "20416" has its authorisation cancelled and the user is asked to pay again;
        /// other errors show errcode:errmsg. In every failure case the screen finishes.
        /// </summary>
        private void userAuth()
        {
            PayUserAuth mPayUserAuth = new PayUserAuth();
            if (mPayUserAuth.Exec(traceno, username, certno, cardphone,
                expiredate, cvn, bankno, cardno, cardtype, "0"))
            {
                if (mPayUserAuth.out_status == "0")
                {
                    RunOnUiThread(() =>
                    {
                        Intent intent = new Intent(this, typeof(CIBPaySMSCheckAndPayActivity));
                        intent.PutExtra("traceno", traceno);
                        intent.PutExtra("money", money);
                        intent.PutExtra("orderno", orderno);
                        intent.PutExtra("compayname", compayname);
                        intent.PutExtra("cardno", cardno);
                        StartActivityForResult(intent, SelectPayPopupWindow.Clipay_ResultCode);
                        traceno = "";
                    });
                }
                else
                {
                    if (cardtype == "1" && mPayUserAuth.out_errcode.IndexOf("20416") >= 0)
                    {
                        myToast.Show(this, "请重新支付!", ToastLength.Long);
                        PayAuthCancel mPayAuthCancel = new PayAuthCancel();
                        mPayAuthCancel.Exec(cardno);
                    }
                    else
                    {
                        myToast.Show(this, mPayUserAuth.out_errcode + ":" + mPayUserAuth.out_errmsg, ToastLength.Long);
                    }
                    Finish();
                }
            }
            else
            {
                myToast.Show(this, "访问网络失败!", ToastLength.Long);
                Finish();
            }
        }

        /// <summary>
        /// Direct credit-card payment with expiry and CVN. Success returns Result.Ok. An errcode
        /// containing "20412" cancels the card's authorisation, and the outcome of that cancel is
        /// not checked. Every failure closes the screen.
        /// </summary>
        private void creditPay()
        {
            PayCreditPay mPayCreditPay = new PayCreditPay();
            if (mPayCreditPay.Exec(traceno, orderno, money, "title", "desc", cardno, expiredate, cvn))
            {
                if (mPayCreditPay.out_status == "0")
                {
                    myToast.Show(this, "支付成功!", ToastLength.Long);
                    SetResult(Result.Ok);
                    Finish();
                }
                else
                {
                    if (mPayCreditPay.out_errcode.IndexOf("20412") >= 0)
                    {
                        myToast.Show(this, "请重新支付!", ToastLength.Long);
                        PayAuthCancel mPayAuthCancel = new PayAuthCancel();
                        mPayAuthCancel.Exec(cardno);
                    }
                    else
                    {
                        myToast.Show(this, mPayCreditPay.out_errcode + ":" + mPayCreditPay.out_errmsg, ToastLength.Long);
                    }
                    Finish();
                }
            }
            else
            {
                myToast.Show(this, "访问网络失败!", ToastLength.Long);
                Finish();
            }
        }

        /// <summary>
        /// Passes the SMS screen's result code up the chain and closes.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            if (requestCode == SelectPayPopupWindow.Clipay_ResultCode)
            {
                SetResult(resultCode);
                Finish();
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }
   }
}
