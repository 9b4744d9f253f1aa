/*
 * Lets the user ship one order, whose id arrives in the "ID" extra. The screen loads the order
 * code and receiver details in the background through OrderMgr.GetInfo. The send-type radio group
 * shows or hides the express panel, and the confirm button calls JxsMgr.Send. A successful send
 * returns Ok with the same id under "orderid", the shape JxsManagerOrdersActivity.OnActivityResult
 * looks for.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using alsavex.bll;
using alsavex.model;

namespace alsavex
{
    [Activity(Label = "JxsManagerSendActivity", Theme = "@style/activity_base_style_no_title_black",
ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class JxsManagerOrdersSendActivity : BaseActivity
    {
        View layout_express;
        TextView tv_ordercode;
        TextView tv_rece_address;
        TextView tv_rece_name;
        TextView tv_rece_phone;

        RadioGroup rg_sendtype;
        string orderid;

        EditText et_express_name;
        EditText et_express_code;

        Button btn_ok;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_jxsmanager_sendorder);
            // Read before setupView and setControl, since setOrderInfo and the confirm handler
            // both use it.
            orderid = Intent.GetStringExtra("ID");
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_title).Text = "发货";
            tv_ordercode = FindViewById<TextView>(Resource.Id.tv_ordercode);
            tv_rece_address = FindViewById<TextView>(Resource.Id.tv_rece_address);
            tv_rece_name = FindViewById<TextView>(Resource.Id.tv_rece_name);
            tv_rece_phone = FindViewById<TextView>(Resource.Id.tv_rece_phone);

            rg_sendtype = FindViewById<RadioGroup>(Resource.Id.rg_sendtype);

            et_express_name = FindViewById<EditText>(Resource.Id.et_express_name);
            et_express_code = FindViewById<EditText>(Resource.Id.et_express_code);
            layout_express = FindViewById<View>(Resource.Id.layout_express);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
        }

        private void setControl()
        {
            setOrderInfo();
            rg_sendtype.CheckedChange += rg_sendtype_CheckedChange;
            // When neither radio button is checked, the click does nothing. Both branches build
            // the same result intent and finish only on a 0 return. On failure the message Send
            // wrote into msg is shown, and the screen stays open for another try.
            btn_ok.Click+=(sender,e)=>
            {
                 var intent = new Intent();
                 intent.PutExtra("orderid", orderid);

                if (rg_sendtype.CheckedRadioButtonId == Resource.Id.rb_send_express)
                {
                    // Only the express code is required; the name field may be blank and is passed
                    // as typed.
                    if (string.IsNullOrWhiteSpace(et_express_code.Text))
                    {
                        myToast.Show(this, "请输入物流单号!", ToastLength.Long);
                        et_express_code.RequestFocus();
                        return;
                    }
                    var msg = "";
                    var result = new bll.JxsMgr().Send(orderid, et_express_code.Text, et_express_name.Text, ref msg);
                    if (result == 0)
                    {
                        myToast.Show(this, "发货成功", ToastLength.Long);
                        SetResult(Result.Ok, intent);
                        Finish();
                    }
                    else
                    {
                        myToast.Show(this, msg, ToastLength.Long);
                    }
                }
                else if (rg_sendtype.CheckedRadioButtonId == Resource.Id.rb_send_byself)
                {
                    var msg = "";
                    // The rb_send_byself branch sends a fixed code "0" and a fixed name in place
                    // of the two text fields.
                    var result = new bll.JxsMgr().Send(orderid, "0", "商家配送", ref msg);
                    if (result == 0)
                    {
                        myToast.Show(this, "发货成功", ToastLength.Long);
                        SetResult(Result.Ok, intent);
                        Finish();
                    }
                    else
                    {
                        myToast.Show(this, msg, ToastLength.Long);
                    }
                }
            };        
        }

        /// <summary>
        /// Shows the express panel only for rb_send_express; any other id leaves its visibility as
        /// it was.
        /// </summary>
        void rg_sendtype_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            if (e.CheckedId == Resource.Id.rb_send_express)
            {
                layout_express.Visibility = ViewStates.Visible;
            }
            else if (e.CheckedId == Resource.Id.rb_send_byself)
            {
                layout_express.Visibility = ViewStates.Gone;
            }
        }

        private void setOrderInfo()
        {
            // The lookup runs off the UI thread, so the view updates are posted back with
            // RunOnUiThread, because Android views may only be changed on the UI thread.
            Task.Run(() =>
            {
                OrderInfo orderinfo = null;

                var nret = new OrderMgr().GetInfo(orderid, ref orderinfo);
                // orderinfo is read only when GetInfo returns 0; otherwise the error code is
                // turned into a message by myToast.GetNetError.
                if (nret == 0)
                {
                    RunOnUiThread(() =>
                    {
                        tv_ordercode.Text = orderinfo.ORDERCODE;
                        tv_rece_address.Text = orderinfo.RECEIVE_ADDRESS;
                        tv_rece_name.Text = orderinfo.RECEIVE_NAME;
                        tv_rece_phone.Text = orderinfo.RECEIVE_PHONE;
                    });
                }
                else
                {
                   myToast.Show(this, myToast.GetNetError(nret));
                }
            });
        }
    }
}
