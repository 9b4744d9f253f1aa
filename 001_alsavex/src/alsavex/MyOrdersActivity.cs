/*
 * Lists the user's orders in a list filtered by a status tab, keeps two radio groups of status
 * buttons in step, and shows per-status counts on the first group's buttons. OnCreate looks up the
 * views, then setControl reads the "flag" extra to pick the starting tab index (0 to 4), builds
 * the shared adapter and attaches it to the list. refresh reloads counts and data for the tab
 * checked in rg_ordertype and mirrors that choice into rg_ordertype_. It runs on a tab change, on
 * a new intent, after a "success" payment result, and from MyHandler when a What 10 message
 * carries status "9000".
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using System.Threading.Tasks;
using alsavex.bll;

namespace alsavex
{
    [Activity(Label = "myOrders", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden, LaunchMode = LaunchMode.SingleTask,
        Theme = "@style/activity_base_style_no_title_black")]
    public class MyOrdersActivity : BaseActivity
    {
        /// <summary>
        /// Static reference set in OnCreate and handed to the adapter as its context.
        /// </summary>
        private static Activity mContext;
        private MyHandler hander;
        /// <summary>
        /// Static adapter used by setOrderCount, refresh and OnActivityResult; it is created in
        /// setControl, so none of those may run before setControl.
        /// </summary>
        private static OrderQueryAdapter mDataAdapter1;

        ListView listview;
        RadioGroup rg_ordertype;
        /// <summary>
        /// Second status group that only mirrors the first; filtering always reads rg_ordertype.
        /// </summary>
        RadioGroup rg_ordertype_;

        RadioButton rb_all;
        RadioButton rb_waitpay;
        RadioButton rb_waitsend;
        RadioButton rb_waitrece;
        RadioButton rb_waitself;
        RadioButton rb_all_;
        RadioButton rb_waitpay_;
        RadioButton rb_waitsend_;
        RadioButton rb_waitrece_;
        RadioButton rb_waitself_;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this;
            // The handler is passed to the adapter, so messages the adapter posts are turned into
            // toasts or a refresh on this activity.
            hander = new MyHandler(this);
            SetContentView(Resource.Layout.MyOrders);

            this.setupBackView();
            // setupView must come first because setControl uses the buttons and list it looks up.
            this.setupView();
            this.setControl();
        }

        /// <summary>
        /// With LaunchMode SingleTask, starting this activity again while it exists arrives here
        /// instead of OnCreate; only the data is reloaded and the new intent's "flag" is not read.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            refresh();
        }

        public void setupView()
        {
            FindViewById<TextView>(Resource.Id.title).Text = "我的订单";

            rg_ordertype = FindViewById<RadioGroup>(Resource.Id.rg_ordertype);
            rg_ordertype_ = FindViewById<RadioGroup>(Resource.Id.rg_ordertype2);

            rb_all = FindViewById<RadioButton>(Resource.Id.rb_all);
            rb_waitpay = FindViewById<RadioButton>(Resource.Id.rb_waitpay);
            rb_waitsend = FindViewById<RadioButton>(Resource.Id.rb_waitsend);
            rb_waitrece = FindViewById<RadioButton>(Resource.Id.rb_waitrece);
            rb_waitself = FindViewById<RadioButton>(Resource.Id.rb_waitself);
            rb_all_ = FindViewById<RadioButton>(Resource.Id.rb_all_);
            rb_waitpay_ = FindViewById<RadioButton>(Resource.Id.rb_waitpay_);
            rb_waitsend_ = FindViewById<RadioButton>(Resource.Id.rb_waitsend_);
            rb_waitrece_ = FindViewById<RadioButton>(Resource.Id.rb_waitrece_);
            rb_waitself_ = FindViewById<RadioButton>(Resource.Id.rb_waitself_);

            listview = (ListView)FindViewById(Resource.Id.feedback_history);
        }

        public void setControl()
        {
            // Example: "send" checks both wait-send buttons and gives index 2; a null or unknown
            // flag keeps index 0 and this code checks no button.
            string flag = this.Intent.GetStringExtra("flag");
            int index = 0;
            switch (flag)
            {
                case "pay":
                    rb_waitpay.Checked = true; rb_waitpay_.Checked = true; index = 1;
                    break;
                case "send":
                    rb_waitsend.Checked = true; rb_waitsend_.Checked = true; index = 2;
                    break;
                case "rece":
                    rb_waitrece.Checked = true; rb_waitrece_.Checked = true; index = 3;
                    break;
                case "comment":
                    rb_waitself.Checked = true; rb_waitself_.Checked = true; index = 4;
                    break;
            }

            // The callback lets the adapter ask for the tab counts to be reloaded.
            mDataAdapter1 = new OrderQueryAdapter(mContext, hander, listview, () => { this.setOrderCount(); });
            mDataAdapter1.refreshData(index, "", "");

            listview.Adapter = mDataAdapter1;
            this.setOrderCount();

            // The listener is attached after the buttons were checked above, so that initial
            // selection does not trigger a second load on top of refreshData.
            rg_ordertype.CheckedChange += (object sender, RadioGroup.CheckedChangeEventArgs e) =>
            {
                this.refresh();
            };
        }

        public void setOrderCount()
        {
            // readOrderCount runs on a worker thread, and the labels are set through RunOnUiThread
            // because views may only be changed on the UI thread.
            Task.Run(() =>
            {
                mDataAdapter1.readOrderCount();
                this.RunOnUiThread(() =>
                {
                    rb_waitpay.Text = string.Format("待付款({0})", mDataAdapter1.count_WaitPay);
                    rb_waitsend.Text = string.Format("待发货({0})", mDataAdapter1.count_WaitSend);
                    rb_waitrece.Text = string.Format("待收货({0})", mDataAdapter1.count_WaitRece);
                    rb_waitself.Text = string.Format("待评价({0})", mDataAdapter1.count_WaitSelf);
                });
            });
        }

        public void refresh()
        {
            this.setOrderCount();
            // Button ids map to the same indexes as in setControl, rb_all 0 through rb_waitself 4.
            // If no button is checked, no data is reloaded but the list is still notified.
            switch (rg_ordertype.CheckedRadioButtonId)
            {
                case Resource.Id.rb_all:
                    rg_ordertype_.Check(Resource.Id.rb_all_); mDataAdapter1.refreshData(0, "", ""); break;
                case Resource.Id.rb_waitpay:
                    rg_ordertype_.Check(Resource.Id.rb_waitpay_); mDataAdapter1.refreshData(1, "", ""); break;
                case Resource.Id.rb_waitsend:
                    rg_ordertype_.Check(Resource.Id.rb_waitsend_); mDataAdapter1.refreshData(2, "", ""); break;
                case Resource.Id.rb_waitrece:
                    rg_ordertype_.Check(Resource.Id.rb_waitrece_); mDataAdapter1.refreshData(3, "", ""); break;
                case Resource.Id.rb_waitself:
                    rg_ordertype_.Check(Resource.Id.rb_waitself_); mDataAdapter1.refreshData(4, "", ""); break;
            }
            mDataAdapter1.NotifyDataSetChanged();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // The payment result extra is checked for any request code; only "success" reloads the
            // list.
            if (data != null)
            {
                string result = data.GetStringExtra("pay_result");
                if (result == "success")
                {
                    myToast.Show(this, "支付成功", ToastLength.Long);
                    this.refresh();
                }
                else if (result == "fail")
                {
                    myToast.Show(this, "支付失败！", ToastLength.Long);
                }
                else if (result == "cancel")
                {
                    myToast.Show(this, "用户取消了支付", ToastLength.Long);
                }
            }
            // A finished comment updates that single order by id rather than reloading, then
            // recounts the tabs.
            if (requestCode == OrderQueryAdapter.RequestCode_Comment && resultCode == Result.Ok)
            {
                string id = data.GetStringExtra("OrderID");
                if (!string.IsNullOrWhiteSpace(id))
                {
                    mDataAdapter1.UpdateCommentStatus(id);
                    setOrderCount();
                }
            }
            else if (requestCode == OrderQueryAdapter.RequestCode_Transfer && resultCode == Result.Ok)
            {
                // The other successful results reload through the parameterless refreshData
                // overload.
                mDataAdapter1.refreshData();
            }
            else if (requestCode == SelectPayPopupWindow.Transfer_ResultCode && resultCode == Result.Ok)
            {
                mDataAdapter1.refreshData();
            }
            else if (requestCode == SelectPayPopupWindow.Clipay_ResultCode && resultCode == Result.Ok)
            {
                mDataAdapter1.refreshData();
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public override void onDestory()
        {
            base.onDestory();

            // When the activity ends, the personal page's order info is asked to refresh so its
            // counts follow changes made here.
            PersonalFragment.ShowOrderInfo.Refresh();
        }

        /// <summary>
        /// Dispatches on msg.What. 1 shows a fixed error toast. 2 shows the bundle's "MSG" text
        /// when it is not blank. 10 treats msg.Obj as a payment result string.
        /// </summary>
        public class MyHandler : Android.OS.Handler
        {
            private Activity cxt;

            public MyHandler(Activity c)
            {
                cxt = c;
            }
            public override void HandleMessage(Android.OS.Message msg)
            {
                if (msg.What == 1)
                {
                    Toast.MakeText(cxt, "读取数据失败！", ToastLength.Long).Show();
                }
                else if (msg.What == 2)
                {
                    string Message = msg.Data.GetString("MSG");
                    if (!string.IsNullOrWhiteSpace(Message))
                    {
                        Toast.MakeText(cxt, Message, ToastLength.Long).Show();
                    }
                }
                else if (msg.What == 10)
                {
                    Alipay.PayResult payResult = new Alipay.PayResult((string)msg.Obj);
                    bool success = false;
                    // Only "9000" sets success; every other value, listed or not, leaves it false,
                    // so the result's Memo is shown instead.
                    switch (payResult.ResultStatus)
                    {
                        case "9000": success = true; break;
                        case "8000": break;
                        case "4000": break;
                        case "6001": break;
                        case "6002": break;
                    }
                    if (success)
                    {
                        ((MyOrdersActivity)cxt).refresh();
                    }
                    else { Toast.MakeText(cxt, payResult.Memo, ToastLength.Short).Show(); }
                }
            }
        }
    }
}
