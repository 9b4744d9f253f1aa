/*
 * Shows one order's details, taken from the launching Intent's extras, and on the OK button calls
 * NetworkManager.ConfirmReceiptAndComments with the order id, the current user id and an empty
 * string. The network call runs on a background task. Its outcome goes to a Handler built on the
 * UI thread, which shows a success or failure toast. On success the activity also finishes itself
 * through RunOnUiThread.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Java.IO;
using alsavex.model;
using alsavex.business;
using alsavex.bll;


namespace alsavex
{
    [Activity(Label = "AfterReceivingOrdersDetailsActivity", WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AfterReceivingOrdersDetailsActivity : BaseActivity
    {
        /// <summary>
        /// Static, so it holds the most recently created instance of this screen. The click task
        /// and the handler use it to reach the UI thread and to finish the screen.
        /// </summary>
        private static Activity mContext;

        private EditText mEtext_ddbh;
        private EditText mEtext_ddzj;
        private EditText mEtext_fhfs;
        private EditText mEtext_zffs;
        private EditText mEtext_shrxm;
        private EditText mEtext_shrdz;
        private EditText mEtext_sfsyjq;
        private EditText mEtext_shryb;
        private EditText mEtext_ddzt;
        private Button mBtn_ok;

        /// <summary>
        /// Created in setupView, which runs on the UI thread, so its messages are handled there
        /// even when the background task sends them.
        /// </summary>
        private MyHandler handler;

        /// <summary>
        /// Read from the "id" extra. It is null if the extra is absent and is passed to the network
        /// call unchanged.
        /// </summary>
        private string ID;
   
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mContext = this;
            SetContentView(Resource.Layout.afterreceivingorder_details);
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            TextView tv_top_title = FindViewById<TextView>(Resource.Id.top_title);
            tv_top_title.SetText(Resource.String.AfterReceivingOrdersDetailsActivity_activity_name);

            mEtext_ddbh = FindViewById<EditText>(Resource.Id.ddbh);
            mEtext_ddzj = FindViewById<EditText>(Resource.Id.ddzj);
            mEtext_fhfs = FindViewById<EditText>(Resource.Id.fhfs);
            mEtext_zffs = FindViewById<EditText>(Resource.Id.zffs);
            mEtext_shrxm = FindViewById<EditText>(Resource.Id.shrxm);
            mEtext_shrdz = FindViewById<EditText>(Resource.Id.shrdz);
            mEtext_sfsyjq = FindViewById<EditText>(Resource.Id.sfsyjq);
            mEtext_shryb = FindViewById<EditText>(Resource.Id.shryb);
            mEtext_ddzt = FindViewById<EditText>(Resource.Id.ddzt);
            mBtn_ok = FindViewById<Button>(Resource.Id.btn_ok);
            // The parameterless Handler base binds to the current thread's Looper, so this must
            // stay on the UI thread inside OnCreate.
            handler = new MyHandler(mContext);

            

            Intent intent = this.Intent;
            // Every field is filled straight from a string extra. A missing extra leaves that
            // field empty rather than failing.
            ID = intent.GetStringExtra("id");
            mEtext_ddbh.SetText(intent.GetStringExtra("ddbh"), TextView.BufferType.Normal);
            mEtext_ddzj.SetText(intent.GetStringExtra("ddzj"), TextView.BufferType.Normal);
            mEtext_fhfs.SetText(intent.GetStringExtra("fhfs"), TextView.BufferType.Normal);
            mEtext_zffs.SetText(intent.GetStringExtra("zffs"), TextView.BufferType.Normal);
            mEtext_shrxm.SetText(intent.GetStringExtra("shrxm"), TextView.BufferType.Normal);
            mEtext_shrdz.SetText(intent.GetStringExtra("shrdz"), TextView.BufferType.Normal);
            mEtext_sfsyjq.SetText(intent.GetStringExtra("sfsyjq"), TextView.BufferType.Normal);
            mEtext_shryb.SetText(intent.GetStringExtra("shryb"), TextView.BufferType.Normal);
            mEtext_ddzt.SetText(intent.GetStringExtra("ddzt"), TextView.BufferType.Normal);
        }

        private void setControl()
        {
            this.mBtn_ok.Click += (sender, param) =>
            {
              // The network call runs off the UI thread. The toast and Finish are routed back
              // through the handler and RunOnUiThread, because widgets may only be touched from
              // the UI thread.
              System.Threading.Tasks.Task.Run(() =>
              {
                int result = 0;
                result = NetworkManager.ConfirmReceiptAndComments(ID, NetworkManager.UserId,"");
                // Only 0 counts as success. Any other return value sends message 4 and leaves the
                // screen open, so the user can press OK again.
                if (result == 0)
                {

                    // Queued before Finish, so the toast still appears after the activity closes,
                    // since it uses the activity as its context.
                    handler.SendEmptyMessage(3);
                    mContext.RunOnUiThread(() => mContext.Finish());//确认发货的操作之后，待收货订单页面被销毁掉。
                }
                else
                {
                    handler.SendEmptyMessage(4);
                }
              });

            };
        }


        public class MyHandler : Handler
        {
            private Activity cxt;
            public MyHandler(Activity c)
            {
                cxt = c;
            }

            /// <summary>
            /// Codes 3 and 4 match what the click task sends; any other What value is ignored.
            /// </summary>
            public override void HandleMessage(Message msg)
            {
                if (msg.What == 3)
                {
                    Toast.MakeText(cxt, "发货成功成功！", ToastLength.Long).Show();
                }
                else if (msg.What == 4)
                {
                    Toast.MakeText(cxt, "发货失败，请检查网络！", ToastLength.Long).Show();
                }
            }
        }
    }
}
