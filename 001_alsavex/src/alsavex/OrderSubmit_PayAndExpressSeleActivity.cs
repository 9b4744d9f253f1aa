/*
 * Lets the user pick a payment method, a delivery mode, a store and a date and time, then returns
 * them to the calling activity as string extras. OnCreate creates the message handler before
 * getData, which may post to it. setControl attaches its listeners before getData restores the
 * incoming choices, so restoring self-pickup can open the pickup picker at once. Express delivery
 * and self-pickup each keep their own store, date and time, filled by separate picker activities
 * through OnActivityResult, and btn_ok_Click reads only the set for the checked mode. GetShopList
 * loads stores through LoadingDialogRun and may make the first store the express default.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
namespace alsavex
{
    /// <summary>
    /// 支付及配送方式选择
    /// </summary>
    [Activity(Label = "PayAndExpressSeleActivity",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black")]
    public class OrderSubmit_PayAndExpressSeleActivity : Activity
    {
        private static Activity mContext;

        private RadioGroup rg_pay_type;//支付类型
        private RadioGroup rg_express_type;//配送类型
        private RadioButton rb_pay_online, rb_pay_receed;//在线支付，货到付款

        private RadioButton rb_express_express, rb_express_self;//配送方式快递，自提
        private TextView tv_express_date, tv_send_date;//发送快递时间，自提时间

        private View layout_express_express, layout_express_self;
        private TextView  tv_express_shop, tv_self_shop;//门店名称
        private Button btn_ok;


        private AddressInfo addressInfo;//地址信息
        /// <summary>
        /// Passed as strings to the self-pickup picker and to the store lookup in GetShopList.
        /// </summary>
        private double jd = 0, wd = 0;
        private string express_shopid, self_shopid;//门店id
        /// <summary>
        /// Express and self-pickup picks are held separately, so switching modes keeps both;
        /// btn_ok_Click takes one set according to the checked mode.
        /// </summary>
        private string express_date, express_time, self_date, self_time;//门店自提被选中的情况getData

        List<Shop> shopList = new List<Shop>();

        /// <summary>
        /// Request codes that let OnActivityResult tell a result from the express time picker (100)
        /// apart from one from the self-pickup picker (101).
        /// </summary>
        private int express_requestCode = 100, self_requestCode = 101;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.order_submit_pay_and_express);

            // Must exist before getData runs, because getData posts Get_Data_Failed to it when the
            // network call fails.
            handler = new MyHandler(this);

            mContext = this;
            setupView();
            setControl();
            // getData comes after setControl, so the Checked assignments it makes fire the
            // delivery-mode listener.
            getData();
            GetShopList();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.title_name).Text = "支付及配送方式";
            rg_pay_type = FindViewById<RadioGroup>(Resource.Id.rg_order_submit_pay_type);
            rb_pay_online = FindViewById<RadioButton>(Resource.Id.rb_order_submit_pay_online);
            rb_pay_receed = FindViewById<RadioButton>(Resource.Id.rb_order_submit_pay_receed);

            rg_express_type = FindViewById<RadioGroup>(Resource.Id.rg_express_send_type);
            rb_express_express = FindViewById<RadioButton>(Resource.Id.rb_order_express_express);
            rb_express_self = FindViewById<RadioButton>(Resource.Id.rb_order_express_self);

            layout_express_express = FindViewById<View>(Resource.Id.layout_order_express_express);
            layout_express_self = FindViewById<View>(Resource.Id.layout_order_self);
            tv_express_date = FindViewById<TextView>(Resource.Id.tv_order_express_date);//快递发送时间
            tv_send_date = FindViewById<TextView>(Resource.Id.tv_order_self_date);//自提时间
            tv_express_shop = FindViewById<TextView>(Resource.Id.tv_order_express_shopname);
            tv_self_shop = FindViewById<TextView>(Resource.Id.tv_order_self_shopname);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
        }

        private void setControl()
        {
            rg_pay_type.CheckedChange += (sender, e) =>
            {

            };
            #region 配送方式
            // Each mode shows its own detail row and hides the other.
            rg_express_type.CheckedChange += (sender, e) =>
            {

                if (e.CheckedId == Resource.Id.rb_order_express_express) {
                    layout_express_express.Visibility = ViewStates.Visible;
                    layout_express_self.Visibility = ViewStates.Gone;
                } else if (e.CheckedId == Resource.Id.rb_order_express_self) {
                     layout_express_self.Visibility = ViewStates.Visible;
                    layout_express_express.Visibility = ViewStates.Gone;
                    // If self-pickup is chosen while the store, date or time is missing,
                    // PerformClick runs the row's Click handler and opens the pickup picker at
                    // once; this also happens when getData restores self-pickup with an incomplete
                    // selection.
                    if (string.IsNullOrEmpty(tv_self_shop.Text) || string.IsNullOrEmpty(self_date) || string.IsNullOrEmpty(self_time)) {
                     
                        layout_express_self.PerformClick();
                    }
                   
                }
            };

            layout_express_express.Click += delegate
            {
                Intent intent = new Intent(this, typeof(OrderSubmit_PayAndExpress_Express_SendDataSeleActivity));
                intent.PutExtra("DATE", express_date);
                intent.PutExtra("TIME", express_time);
                // Sends the current express date and time to the picker; its answer comes back to
                // OnActivityResult under express_requestCode.
                this.StartActivityForResult(intent, express_requestCode);
            };
            layout_express_self.Click += delegate
            {
                // The picker gets the current store, coordinates, date and time, and its answer
                // returns under self_requestCode.
                Intent intent = new Intent(this, typeof(OrderSubmit_PayAndExpress_SelfActivity));
                intent.PutExtra("ID", self_shopid);
                intent.PutExtra("JD", jd.ToString());
                intent.PutExtra("WD", wd.ToString());
                intent.PutExtra("SHOP", tv_self_shop.Text);
                intent.PutExtra("DATE", self_date);
                intent.PutExtra("TIME", self_time);
                this.StartActivityForResult(intent, self_requestCode);
            };
            #endregion
            btn_ok.Click += btn_ok_Click;//给支付方式和配送方式选择后传递到订单提交页面
        }
        /// <summary>
        /// 确定选择的方式
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            // pay_type is 0 for online payment and 1 otherwise, including when nothing is checked;
            // express_type is likewise 0 only for express delivery.
            int pay_type = rg_pay_type.CheckedRadioButtonId == Resource.Id.rb_order_submit_pay_online ? 0 : 1;//支付方式
            int express_type = rg_express_type.CheckedRadioButtonId == Resource.Id.rb_order_express_express ? 0 : 1;//配送方式
            string express_select_date = express_type == 0 ? express_date : self_date;//发送时间
            string express_select_time = express_type == 0 ? express_time : self_time;//时间
            // With self-pickup checked, for example, self_shopid and tv_self_shop.Text are used
            // even if GetShopList filled in an express default.
            string shopid = rg_express_type.CheckedRadioButtonId==Resource.Id.rb_order_express_express?express_shopid:self_shopid;//得到店铺id
            string shopname = express_type == 0 ? this.tv_express_shop.Text : this.tv_self_shop.Text;//得到店铺名字

            // A store id and name are both required; date and time are not, and a null value goes
            // out as "".
            if (string.IsNullOrEmpty(shopid) || string.IsNullOrEmpty(shopname))
            {
                Toast.MakeText(this, "未选择店铺", ToastLength.Long).Show();
                return;
            }
            // SetResult hands this intent back to the activity that started this one for a result;
            // the component class named here is not launched.
            Intent intent = new Intent(this, typeof(OrderSubmitAcitvity));
            // Every value is sent as a string, with the pay and express types as "0" or "1".
            intent.PutExtra("PAY_TYPE", pay_type.ToString());
            intent.PutExtra("EXPRESS_TYPE", express_type.ToString());
            intent.PutExtra("EXPRESS_DATE", express_select_date == null ? "" : express_select_date);
            intent.PutExtra("EXPRESS_TIME", express_select_time == null ?"":express_select_time);
            intent.PutExtra("SHOP_ID", shopid == null ? "" : shopid);
            intent.PutExtra("SHOP_NAME", shopname == null ? "" : shopname);
            SetResult(Result.Ok, intent);
            this.Finish();
        }

        //获取支付及配送方式
        private void getData()
        {
            addressInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<AddressInfo>(Intent.GetStringExtra("ADDRESS"));
            // Only the string "1" selects cash on delivery or self-pickup below; null or any other
            // value selects online payment and express delivery.
            string pay_type = Intent.GetStringExtra("PAY_TYPE");//支付方式
            string express_type = Intent.GetStringExtra("EXPRESS_TYPE");//配送方式
            string express_select_date = Intent.GetStringExtra("EXPRESS_DATE");
            string express_select_time = Intent.GetStringExtra("EXPRESS_TIME");
            string express_shopid = Intent.GetStringExtra("SHOP_ID");
            string express_shopname = Intent.GetStringExtra("SHOP_NAME");
            if (pay_type == "1")
            {
                rb_pay_receed.Checked = true;
            }
            else
            {
                rb_pay_online.Checked = true;
            }

            //根据配送方式进行选择
            if (express_type == "1")
            {//当配送方式为自提的时候
                // The name and the date and time are applied only when present, and they need a
                // non-empty date; the store id is copied either way, so it can be null.
                if (!string.IsNullOrEmpty(express_shopname))
                {
                    tv_self_shop.Text = express_shopname;
                }
                if (!string.IsNullOrEmpty(express_select_date)&&!string.IsNullOrEmpty(express_select_date))
                {
                    self_date = express_select_date;
                    self_time = express_select_time;
                    tv_send_date.Text = self_date + " " + self_time;
                }
                self_shopid = express_shopid;
                rb_express_self.Checked = true;
            }
            else {
                if (!string.IsNullOrEmpty(express_shopname))
                {
                    tv_express_shop.Text = express_shopname;
                }
                if (!string.IsNullOrEmpty(express_select_date) && !string.IsNullOrEmpty(express_select_date))
                {
                    express_date = express_select_date;
                    express_time = express_select_time;
                    tv_express_date.Text = express_date + " " + express_time;
                }
                // this. is needed because the local variable of the same name hides the field
                // inside this method.
                this.express_shopid = express_shopid;
                rb_express_express.Checked = true;
            }
            // Builds a filter clause from the address's three DLQY ids, each paired with hdfk=1,
            // and passes it to NetworkManager.GetDlqyb; the call runs on the thread that calls
            // getData, the UI thread here in OnCreate.
            string sql = string.Format("and ((id={0} and hdfk=1) or (id={1} and hdfk=1) or (id={2} and hdfk=1) )", addressInfo.DLQY1, addressInfo.DLQY2, addressInfo.DLQY3);
            List<Dlqyb> list = new List<Dlqyb>();
            int ercode = NetworkManager.GetDlqyb(sql, ref list);
            // A nonzero code posts a failure toast through the handler, then carries on with
            // whatever the list holds.
            if (ercode != 0)
            {//连接网络失败
                handler.SendEmptyMessage((int)MsgDef.Get_Data_Failed);
            }
            // When no row matches, the cash-on-delivery button stays visible. When any row
            // matches, the button is hidden and online payment is checked, replacing a restored
            // cash-on-delivery choice.
            rb_pay_receed.Visibility = list.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
            if (list.Count == 0)
            {
                rb_pay_receed.Visibility = ViewStates.Visible;
                return;
            }
            rb_pay_receed.Visibility = ViewStates.Gone;
            rb_pay_online.Checked = true;
        }

        /// <summary>
        /// 得到店铺列表
        /// </summary>
        private void GetShopList()
        {
            // Emptied before reloading, because GetShops fills this same list by ref.
            shopList.Clear();
            new LoadingDialogRun(this)
                .Show("提示", "请稍后...")
                .Run(new Action(() =>
                {
                    // The lookup runs inside LoadingDialogRun.Run, and the results touch views
                    // only inside RunOnUiThread.
                    int ercode = NetworkManager.GetShops(jd.ToString(), wd.ToString(), ref shopList);
                    RunOnUiThread(new Action(() =>
                    {
                        if (ercode == 0)
                        {
                            if (shopList.Count > 0)
                            {
                                // The first store becomes the express default only when no express
                                // store id came with the Intent; the self-pickup store is never
                                // given a default. Shop.ToString supplies the name shown.
                                if (string.IsNullOrEmpty(express_shopid))
                                {
                                    express_shopid = shopList[0].SHOPID;
                                    tv_express_shop.Text = shopList[0].ToString();
                                }
                            }
                        }
                        else
                        {
                            Toast.MakeText(this, "连接网络失败!", ToastLength.Long).Show();
                        }
                    }));
                }));
        }


        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            //快递时间
            if (requestCode == express_requestCode && (int)resultCode == -1)
            {
                // A result without data clears the express date and time instead of keeping the
                // previous ones.
                if (data == null)
                {
                    express_date = "";
                    express_time = "";
                    tv_express_date.Text = "";
                }
                else
                {
                    express_date = data.GetStringExtra("DATE");
                    express_time = data.GetStringExtra("TIME");
                    // A TIME of "AM" shows the morning label and anything else, null included, the
                    // afternoon label; btn_ok_Click returns the raw TIME value, not the label.
                    tv_express_date.Text = express_date + " " + (express_time == "AM" ? "上午" : "下午");
                }
            }
            else if (requestCode == self_requestCode && (int)resultCode == -1 && data != null)
            {
                self_shopid = data.GetStringExtra("ID");
                tv_self_shop.Text = data.GetStringExtra("SHOP");
                self_date = data.GetStringExtra("DATE");
                self_time = data.GetStringExtra("TIME");
                tv_send_date.Text = self_date + " " + self_time;
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        #region handler
        private MyHandler handler;
        /// <summary>
        /// 信息
        /// </summary> 
        private enum MsgDef
        {
            /// <summary>
            /// Get_JDWD_Failed follows this member and so takes the value 2.
            /// </summary>
            Get_Data_Failed = 1,//取数据失败
            Get_JDWD_Failed//取地理位置失败
        }
        /// <summary>
        /// Created in OnCreate with no Looper argument, so it binds to the UI thread's looper and
        /// its toasts run there.
        /// </summary>
        public class MyHandler : Handler
        {
            Activity cxt;
            public MyHandler(Activity c)
            {
                cxt = c;
            }
            /// <summary>
            /// Message codes that match no MsgDef case are ignored.
            /// </summary>
            public override void HandleMessage(Message msg)
            {
                switch ((MsgDef)msg.What)
                {
                    case MsgDef.Get_Data_Failed:
                        Toast.MakeText(cxt, "读取数据失败！", ToastLength.Long).Show();
                        break;
                    case MsgDef.Get_JDWD_Failed:
                        Toast.MakeText(cxt, "获取地理位置失败！", ToastLength.Long).Show();
                        break;
                }
            }
        }
        #endregion
    }
}
