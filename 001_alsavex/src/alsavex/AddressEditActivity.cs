/*
 * Shows a form for a delivery address, either blank or pre-filled from Intent extras, and submits
 * it through NetworkManager as an add or an edit. OnCreate reads the extras into an AddressInfo
 * before the layout is inflated, so the edit-mode prefill in setupView can rely on them. The
 * region is picked in a SelectAddressWindow, whose callback seleComplete writes the three region
 * ids and the combined region name back into that shared AddressInfo. The OK handler refuses to
 * submit until all three ids are set. It runs the request behind a LoadingDialogRun, then returns
 * to the UI thread to finish with Result.Ok on code 0 or show the mapped error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using alsavex.bll;

namespace alsavex
{
    [Activity(Label = "AddressEditActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.AdjustPan)]
    public class AddressEditActivity : BaseActivity
    {
        /// <summary>
        /// Filled from the "EDIT_MODEL" extra. Only "ADD" and "EDIT" lead to a network call in the
        /// OK handler, and only "EDIT" pre-fills the form.
        /// </summary>
        private string edit_model = "";

        /// <summary>
        /// Static and overwritten by every OnCreate, so it points at the most recently created
        /// instance of this screen; SetResult and Finish go through it.
        /// </summary>
        private static Activity mContext;
        private EditText mEtext_name;
        private TextView tv_address;
        private EditText mEtext_address;
        private EditText mEtext_phone;
        private EditText mEtext_zipcode;
        private Button mBtn_ok, mBtn_close;

        private MyHandler handler;

        /// <summary>
        /// Carries the extras and the chosen region. At submit time the region ids and SHRDQ are
        /// read from here, while name, address, phone and zip code are read from the text boxes.
        /// </summary>
        private AddressInfo info;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this;
            GetIntentValue();
            SetContentView(Resource.Layout.address_add);
            setupBackView();
            setupView();
        }

        /// <summary>
        /// GetStringExtra yields null for an absent extra, so in add mode most fields start null;
        /// the region check in the OK handler treats null as not chosen.
        /// </summary>
        private void GetIntentValue()
        {
            edit_model = this.Intent.GetStringExtra("EDIT_MODEL");
            info = new AddressInfo();

            info.ID = this.Intent.GetStringExtra("ID");
            info.HYID = this.Intent.GetStringExtra("HYID");
            info.SHRDH = this.Intent.GetStringExtra("SHRDH");
            info.SHRDH2 = this.Intent.GetStringExtra("SHRDH2");
            info.SHRDQ = this.Intent.GetStringExtra("SHRDQ");
            info.SHRDZ = this.Intent.GetStringExtra("SHRDZ");
            info.SHRMC = this.Intent.GetStringExtra("SHRMC");
            info.SHRYB = this.Intent.GetStringExtra("SHRYB");
            info.SHRYX = this.Intent.GetStringExtra("SHRYX");
            info.DLQY1 = this.Intent.GetStringExtra("DLQY1");
            info.DLQY2 = this.Intent.GetStringExtra("DLQY2");
            info.DLQY3 = this.Intent.GetStringExtra("DLQY3");
        }
        private void setupView()
        {
            TextView tv_ok = FindViewById<TextView>(Resource.Id.tv_title);
            tv_ok.Text = "添加地址";

            mEtext_name = FindViewById<EditText>(Resource.Id.takeawayEname);
            tv_address = FindViewById<TextView>(Resource.Id.takeawayEcity);
            mEtext_address = FindViewById<EditText>(Resource.Id.takeawayEAddress);
            mEtext_phone = FindViewById<EditText>(Resource.Id.takeawayEPhone);
            mEtext_zipcode = FindViewById<EditText>(Resource.Id.takeawayEzipcode);
            mBtn_ok = FindViewById<Button>(Resource.Id.btnOk);
            mBtn_close = FindViewById<Button>(Resource.Id.cancle_button);
            handler = new MyHandler(mContext);

            // In edit mode the region label shows SHRDQ, the concatenated region name, rather than
            // the ids.
            if (edit_model == "EDIT")
            {
                tv_address.Text = info.SHRDQ;
                mEtext_name.Text = info.SHRMC;
                mEtext_address.Text = info.SHRDZ;
                mEtext_phone.Text = info.SHRDH;
                mEtext_zipcode.Text = info.SHRYB;


                tv_ok.Text = "修改地址";

            }
            setControl();
        }

        private void setControl()
        {
            mBtn_ok.Click += (object param0, EventArgs param1) =>
            {
                int recode = 0;

                // All three region ids must be non-blank; they come either from the edit-mode
                // extras or from seleComplete.
                if (string.IsNullOrWhiteSpace(info.DLQY1) || string.IsNullOrWhiteSpace(info.DLQY2) || string.IsNullOrWhiteSpace(info.DLQY3))
                {
                    myToast.Show(this, "请选择区域", ToastLength.Long);
                    return;
                }

                LoadingDialogRun ldr = new LoadingDialogRun(this);

                ldr.Show("提示", "正在提交数据，请稍后...").Run(() =>
                {
                    if (edit_model == "ADD")
                    {
                        // Add sends an empty ID. Edit sends info.ID plus SHRDH2 and SHRYX from the
                        // extras, which the form never shows, so they go back unchanged.
                        recode = NetworkManager.AddUserAddressInfo("", NetworkManager.UserId, mEtext_phone.Text, "", mEtext_address.Text, mEtext_name.Text, mEtext_zipcode.Text, info.SHRDQ, "", info.DLQY1, info.DLQY2, info.DLQY3);
                    }
                    else if (edit_model == "EDIT")
                    {
                        recode = NetworkManager.ModifyUserAddressInfo(info.ID, NetworkManager.UserId, mEtext_phone.Text, info.SHRDH2, mEtext_address.Text, mEtext_name.Text, mEtext_zipcode.Text, info.SHRDQ, info.SHRYX, info.DLQY1, info.DLQY2, info.DLQY3);
                    }

                    // The toast, SetResult and Finish touch the UI, so the outcome is posted back
                    // with RunOnUiThread.
                    RunOnUiThread(() =>
                    {
                        // 0 means success; any other code is turned into a message by
                        // myToast.GetNetError.
                        if (recode == 0)
                        {
                            myToast.Show(this, "数据保存成功", ToastLength.Long);
                            mContext.SetResult(Result.Ok);
                            mContext.Finish();
                        }
                        else
                        {
                            myToast.Show(this, myToast.GetNetError(recode), ToastLength.Long);
                        }
                    });
                });
            };
            mBtn_close.Click += (object param0, EventArgs param1) =>
            {
                mContext.Finish();
            };

            tv_address.Click += tv_address_Click;

            Task.Run(() =>
            {
                List<Dlqyb> lstSfb = new List<Dlqyb>();
                dlqybMgr mgr = new dlqybMgr();
                mgr.GetList(ref lstSfb, 0);
            });

        }

        /// <summary>
        /// Unsubscribes itself after opening the window, and seleComplete subscribes it again, so
        /// extra taps cannot open a second window while one is pending.
        /// </summary>
        private void tv_address_Click(object sender, EventArgs e)
        {
            new SelectAddressWindow(this, seleComplete).Show(mBtn_ok);
            tv_address.Click -= tv_address_Click;
        }

        /// <summary>
        /// Changes the selection only when all three ids are non-blank; otherwise the previous
        /// region stays. Example: names "A", "B", "C" give SHRDQ "ABC". It always returns "".
        /// </summary>
        private string seleComplete(string area1_, string area2_, string area3_, string areaid1_, string areaid2_, string areaid3_)
        {
            if (!string.IsNullOrWhiteSpace(areaid1_) && !string.IsNullOrWhiteSpace(areaid2_) && !string.IsNullOrWhiteSpace(areaid3_))
            {
                info.DLQY1 = areaid1_;
                info.DLQY2 = areaid2_;
                info.DLQY3 = areaid3_;
                info.SHRDQ = area1_ + area2_ + area3_;
                tv_address.Text = info.SHRDQ;
            }
            tv_address.Click += tv_address_Click;
            return "";
        }

        public class MyHandler : Handler
        {
            private Activity cxt;

            public MyHandler(Activity c)
            {
                cxt = c;
            }

            public override void HandleMessage(Message msg)
            {
                if (msg.What == 1)
                {
                    Toast.MakeText(cxt, "保存数据成功！", ToastLength.Long).Show();
                }
                else if (msg.What == 2)
                {
                    Toast.MakeText(cxt, "保存失败，请检查网络！", ToastLength.Long).Show();
                }
                else if (msg.What == 3)
                {
                    Toast.MakeText(cxt, "读取地区信息失败！", ToastLength.Long).Show();
                }
                else if (msg.What == 10)
                {
                    Toast.MakeText(cxt, "请选择省份", ToastLength.Long).Show();
                }
                else if (msg.What == 11)
                {
                    Toast.MakeText(cxt, "请选择城市", ToastLength.Long).Show();
                }
                else if (msg.What == 12)
                {
                    Toast.MakeText(cxt, "请选择区县", ToastLength.Long).Show();
                }
            }
        }
    }
}
