/*
 * First screen of the CIB card payment chain. When it opens, a loading-dialog background run calls
 * PayRequest to obtain a trace number and the merchant name. After the user enters a card number,
 * PayInputCardNo looks up the card's details. Those details, together with the trace number and
 * order data, go to CIBPayUserAuthActivity, which is started for a result. Whatever result comes
 * back from that chain is passed on through SetResult and the screen then finishes.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using alsavex.Pay.CIBPay.pay;

namespace alsavex.Pay.CIBPay
{
    [Activity(Label = "CibpayInputCardNoActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class CIBPayInputCardNoActivity : BaseActivity
    {
        EditText et_cardno;
        TextView tv_company;
        Button btn_ok;

        /// <summary>
        /// compayname and traceno are filled by PayRequest, and cardno is filled by the confirm
        /// button.
        /// </summary>
        string compayname;
        string money;
        string orderid;
        string orderno;
        string traceno;
        string cardno;
        ImageView iv_help;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Create your application here
            SetContentView(Resource.Layout.Payment_SCJControl_InputCardNo);

            setupBackView();
            getData();
            setupView();
            setControl();

        }

        private void getData()
        {
            money = Intent.GetStringExtra("money");
            orderid = Intent.GetStringExtra("orderid");
            orderno = Intent.GetStringExtra("orderno");
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_caption).Text = "支付";
            FindViewById<TextView>(Resource.Id.et_money).Text = Utilitys.FormatMoney(money) + "元";
            FindViewById<TextView>(Resource.Id.et_orderno).Text = orderno;
            et_cardno = FindViewById<EditText>(Resource.Id.et_cardno);
            tv_company = FindViewById<TextView>(Resource.Id.et_companyname);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
            iv_help = FindViewById<ImageView>(Resource.Id.iv_help);
        }


        /// <summary>
        /// Runs on the LoadingDialogRun background thread. Both values are cleared first, so any
        /// failure leaves traceno empty and the next confirm asks for a new trace number. A network
        /// failure closes the screen, while a status other than "0" only shows errcode:errmsg.
        /// </summary>
        private void PayRequest()
        {
            compayname = traceno = "";
            PayRequest mPayRequest = new PayRequest();
            if (mPayRequest.Exec())
            {
                if (mPayRequest.out_status == "0")
                {
                    traceno = mPayRequest.out_trace_no;
                    compayname = mPayRequest.out_merch_name;
                    RunOnUiThread(() =>
                    {
                        tv_company.Text = mPayRequest.out_merch_name;
                    });                    
                }
                else
                {
                    myToast.Show(this, mPayRequest.out_errcode + ":" + mPayRequest.out_errmsg, ToastLength.Long);
                }
            }
            else
            {
                myToast.Show(this, "访问网络失败!", ToastLength.Long);
                Finish();
            }
        }

        /// <summary>
        /// Needs the traceno from a successful PayRequest and the cardno read by the confirm
        /// button. On status "0", the card lookup results are passed on as extras.
        /// </summary>
        private void PayInputCardNo()
        {
            PayInputCardNo mPayInputCardNo = new PayInputCardNo();
            if (mPayInputCardNo.Exec(traceno, cardno, orderid))
            {
                if (mPayInputCardNo.out_status == "0")
                {
                    RunOnUiThread(() =>
                    {
                        Intent intent = new Intent(this, typeof(CIBPayUserAuthActivity));
                        intent.PutExtra("traceno", traceno);
                        intent.PutExtra("money", money);
                        intent.PutExtra("orderno", orderno);
                        intent.PutExtra("compayname", compayname);
                        intent.PutExtra("bankname", mPayInputCardNo.out_bank_name);
                        intent.PutExtra("bankno", mPayInputCardNo.out_bank_no);
                        intent.PutExtra("cardno", cardno);
                        intent.PutExtra("cardtype", mPayInputCardNo.out_card_type);
                        intent.PutExtra("username", mPayInputCardNo.out_user_name);
                        intent.PutExtra("certno", mPayInputCardNo.out_cert_no);
                        intent.PutExtra("cardphone", mPayInputCardNo.out_card_phone);
                        intent.PutExtra("authstatus", mPayInputCardNo.out_auth_status);
                        StartActivityForResult(intent, SelectPayPopupWindow.Clipay_ResultCode);
                        // Clearing the trace number after handing it over means a later confirm on
                        // this screen requests a new one instead of reusing it.
                        traceno = "";
                    });
                }
                else
                {
                    myToast.Show(this, mPayInputCardNo.out_errcode + ":" + mPayInputCardNo.out_errmsg, ToastLength.Long);
                }
            }
            else
            {
                myToast.Show(this, "访问网络失败!", ToastLength.Long);
                Finish();
            }
        }

        private void setControl()
        {
            new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
            {
                PayRequest();
            });

            btn_ok.Click += (param0, param1) =>
            {
                cardno = et_cardno.Text.Trim();
                // Only the trimmed length is checked and it must be 16 to 19 characters. For
                // example, a 15-character entry is rejected, and the characters themselves are not
                // checked.
                if (cardno.Length < 16 || cardno.Length > 19)
                {
                    myToast.Show(this,"银行卡输入有误!",ToastLength.Long);
                    return;
                }
                new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
                {
                    // Retries PayRequest when the first one failed or a previous hand-off cleared
                    // traceno, so PayInputCardNo always gets a fresh trace number.
                    if (string.IsNullOrEmpty(traceno))
                    {
                        PayRequest();
                    }
                    PayInputCardNo();
                });
            };

            iv_help.Click += (param0, param1) =>
            {
                StartActivity(typeof(CIBPaySupportBankActivity));
            };
        }

        /// <summary>
        /// Takes the child screen's result code as its own and closes. This lets a success at the
        /// SMS step unwind back to whoever opened this screen.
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
