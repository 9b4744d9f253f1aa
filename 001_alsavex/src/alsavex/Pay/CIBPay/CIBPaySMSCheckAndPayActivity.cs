/*
 * Last step of the CIB card payment chain. It shows the amount, order number and merchant name
 * from the extras and reads a six-character SMS code. It then calls PayCheckSmsAndPay with the
 * trace number, code, order number, amount and card number. On status "0" it sets Result.Ok and
 * finishes, and the earlier screens pass that result back up the chain.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using alsavex.Pay.CIBPay.pay;
using alsavex.model;

namespace alsavex.Pay.CIBPay
{
    [Activity(Label = "CIBPaySMSCheckAndPay", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class CIBPaySMSCheckAndPayActivity : BaseActivity
    {
        string compayname;
        string money;
        string orderno;
        string traceno;
        string cardno;
        string smscode;
        Button btn_ok;
        EditText et_smscode;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Create your application here
            SetContentView(Resource.Layout.Payment_SCJControl_SMSCheckAndPay);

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
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_caption).Text = "支付";
            FindViewById<TextView>(Resource.Id.et_money).Text = Utilitys.FormatMoney(money) + "元";
            FindViewById<TextView>(Resource.Id.et_orderno).Text = orderno;
            FindViewById<TextView>(Resource.Id.et_companyname).Text = compayname;
            et_smscode = FindViewById<EditText>(Resource.Id.et_smscode);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
        }

        private void setControl()
        {
            btn_ok.Click += (param0, param1) =>
            {
                smscode = et_smscode.Text;
                // Only presence and length are checked. For example, "12345" is rejected, while
                // any six characters, including letters, are accepted.
                if (string.IsNullOrWhiteSpace(smscode) || smscode.Length != 6)
                {
                    myToast.Show(this, "验证码输入不正确，请重新输入!", ToastLength.Long);
                    et_smscode.RequestFocus();
                }
                else
                {
                    new LoadingDialogRun(this).Show("提示", "支付中，请稍后...").Run(Pay);
                }
            };
        }

        /// <summary>
        /// Runs on the LoadingDialogRun background thread. A success closes the screen with
        /// Result.Ok. On a status other than "0", or on a network failure, the screen stays open so
        /// the user can try again.
        /// </summary>
        private void Pay()
        {
            PayCheckSmsAndPay mPayCheckSmsAndPay = new PayCheckSmsAndPay();
            if (mPayCheckSmsAndPay.Exec(traceno, smscode, orderno, money, "title", "desc", cardno))
            {
                if (mPayCheckSmsAndPay.out_status == "0")
                {                    
                    myToast.Show(this, "支付成功!", ToastLength.Long);
                    SetResult(Result.Ok);
                    Finish();
                }
                else
                {
                    myToast.Show(this, mPayCheckSmsAndPay.out_errcode + ":" + mPayCheckSmsAndPay.out_errmsg, ToastLength.Long);
                }
            }
            else
            {
                myToast.Show(this, "访问网络失败!", ToastLength.Long);
            }
        }


    }
}
