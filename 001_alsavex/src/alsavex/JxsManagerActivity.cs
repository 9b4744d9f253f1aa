/*
 * Dashboard that loads the user's summary off the UI thread and opens four sub-screens from four
 * tappable areas. RefreshData runs ki on a worker task. ki calls JxsMgr.GetInfo with
 * NetworkManager.UserId and, on success with a nonzero JXS_ID, posts the name, waiting count and
 * hy_count back to the UI thread. The HY screen receives hy_count, the JY and JS screens receive
 * the displayed name, and the orders screen is started for a result. When that result returns
 * "orderCntChange" as true, the summary is loaded again.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using ZZBaseDll.core;

namespace alsavex
{
    [Activity(Label = "JxsManagerActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class JxsManagerActivity : BaseActivity
    {
        private TextView tv_jxs_name;
        private TextView tv_jxs_waitsend_count;

        private View layout_jxs_hy;
        private View layout_jxs_jy;
        private View layout_jxs_js;
        private View layout_jxs_dfh;

        /// <summary>
        /// Starts as "0" and is sent as is if the HY area is tapped before the load finishes. It is
        /// written only inside the UI-thread callback posted by ki.
        /// </summary>
        private string hy_count = "0";
        /// <summary>
        /// Identifies the orders screen's result in OnActivityResult.
        /// </summary>
        int requestCode_orders = 104;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.JxsManager);
            setupBackView();
            setupView();
            setControl();
        }
        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.titletext).Text = "我的e批";

            tv_jxs_name = FindViewById<TextView>(Resource.Id.tv_jxs_name);
            tv_jxs_waitsend_count = FindViewById<TextView>(Resource.Id.tv_jxs_waitsend_count);

            layout_jxs_hy = FindViewById(Resource.Id.layout_jxs_hy);
            layout_jxs_jy = FindViewById(Resource.Id.layout_jxs_jy);
            layout_jxs_js = FindViewById(Resource.Id.layout_jxs_js);
            layout_jxs_dfh = FindViewById(Resource.Id.layout_jxs_dfh);
        }
        private void setControl()
        {
            layout_jxs_hy.Click += (param0, param1) =>
            {
                var intentJxsHY = new Intent(this, typeof(JxsManagerHYActivity));
                intentJxsHY.PutExtra("hy_count", hy_count);
                StartActivity(intentJxsHY);
            };

            layout_jxs_jy.Click += (param0, param1) =>
            {
                var intentJxsJY = new Intent(this, typeof(JxsManagerJYActivity));
                // Sends the name text as it stands at tap time. Before the load completes, that is
                // whatever the view already held.
                intentJxsJY.PutExtra("jxs_name", tv_jxs_name.Text);
                StartActivity(intentJxsJY);
            };

            layout_jxs_js.Click += (param0, param1) =>
            {
                var intentJxsJS = new Intent(this, typeof(JxsManagerJSActivity));
                intentJxsJS.PutExtra("jxs_name", tv_jxs_name.Text);
                StartActivity(intentJxsJS);
            };

            layout_jxs_dfh.Click += (param0, param1) =>
            {
                var intentOrder = new Intent(this, typeof(JxsManagerOrdersActivity));
                StartActivityForResult(intentOrder, requestCode_orders);
            };

            RefreshData();
        }

        private void RefreshData()
        {
            // The network call runs on a pool thread and nothing waits for it, so a second refresh
            // can overlap the first.
            System.Threading.Tasks.Task.Run(new Action(ki));
        }

        private void ki()
        {
            int ret = 0;
            ret = 0;
            alsavex.model.jxs_info jxsinfo = null;
            System.Action runFunc = null;
            // A return of 0 means success; any other code is turned into a message by GetNetError.
            ret = new bll.JxsMgr().GetInfo(NetworkManager.UserId, ref jxsinfo);
            if (ret == 0)
            {
                if (jxsinfo != null && !string.IsNullOrWhiteSpace(jxsinfo.JXS_ID))
                {
                    // A JXS_ID of 0 leaves the views untouched. A non-numeric JXS_ID makes
                    // int.Parse throw inside the task, and nothing is shown.
                    if (int.Parse(jxsinfo.JXS_ID) == 0)
                    {

                    }
                    else
                    {
                        if (runFunc == null)
                        {
                            runFunc = () => {

                                tv_jxs_name.Text = jxsinfo.JXS_NAME;
                                tv_jxs_waitsend_count.Text = jxsinfo.WAITSEND_COUNT;
                                hy_count = jxsinfo.HY_COUNT;


                            };
                        }
                        // The view updates, and the hy_count write that click handlers read, must
                        // run on the UI thread.
                        RunOnUiThread(runFunc);
                    }

                }
            }
            else
            {
                myToast.Show(this, myToast.GetNetError(ret), ToastLength.Long);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == requestCode_orders && resultCode == Result.Ok)
            {
                if (data != null)
                {
                    // A missing extra counts as false, and no reload happens.
                    var b = data.GetBooleanExtra("orderCntChange", false);
                    if (b)
                        RefreshData();
                }
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
