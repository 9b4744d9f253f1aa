/*
 * Barcode scanner screen built on ZXing's scanner fragment. OnResume adds the fragment when needed
 * and starts scanning; OnPause clears replaceFragment and stops scanning, so each return to the
 * screen puts in a new fragment. A scan that is not blank stops scanning and is routed by its
 * content. Text starting with http opens a web page, unless it also contains weixin.qq.com, in
 * which case it is shown as plain text. Other codes are looked up with ScanMgr.GetInfo and open
 * the price list when a product name comes back, or the plain text screen otherwise.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZXing.Mobile;

using Com.Nostra13.Universalimageloader.Core;
using alsavex.bll;
using System.Globalization;

namespace alsavex
{
    [Activity(Label = "zzScan", MainLauncher = false, LaunchMode = Android.Content.PM.LaunchMode.SingleTask, Theme = "@style/Theme.AppStartLoad")]
    public class zzScanActivity : Android.Support.V4.App.FragmentActivity
    {
        ScanMgr scanMgr = new ScanMgr();
        private ZXingScannerFragment scanFrament;
        /// <summary>
        /// Guard so setupView adds the fragment once per resume; OnCreate and the first OnResume
        /// both call setupView, but only the first call adds it.
        /// </summary>
        private bool replaceFragment;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            this.SetContentView(Resource.Layout.zzScanTest);

            setupView();

            FindViewById<TextView>(Resource.Id.id_topview_title).Text = "扫描";

            setBack();

            Button btn_闪光灯 = FindViewById<Button>(Resource.Id.btn_闪光灯);
            btn_闪光灯.Click += delegate { scanFrament.ToggleTorch(); };
        }

        private void setupView()
        {
            if (!replaceFragment)
            {
                replaceFragment = true;
                scanFrament = new ZXingScannerFragment();
                // CommitAllowingStateLoss lets the replace go through even after the activity
                // state has been saved.
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, scanFrament).CommitAllowingStateLoss();

                scanFrament.TopText = "扫条码 查酒价 看行情";
                scanFrament.BottomText = "TEL:000-00000000";
            }
             
        }

        protected override void OnResume()
        {
            // setupView must run before scan, because scan uses the fragment it creates.
            setupView();
            base.OnResume();
            scan();
        }

        protected override void OnPause()
        {
            replaceFragment = false;
            scanFrament.StopScanning();
            base.OnPause();
        }

        private void setBack()
        {
            View btn = FindViewById<View>(Resource.Id.layout_scan_back);
            btn.Visibility = ViewStates.Visible;

            btn.Click += (s, e) =>
            {
               this.Finish();
            };

        }


        void scan()
        {
            // hand receives each decoded result from the fragment.
            scanFrament.StartScanning(hand, null);
        }
        void hand(ZXing.Result result)
        {
            var text = result.Text.Trim();

            // Blank results are ignored and scanning goes on.
            if (string.IsNullOrWhiteSpace(text))
                return;

            // Scanning stops before any screen opens, so one code leads to one screen; OnResume
            // starts it again on return.
            scanFrament.StopScanning();

            Android.Util.Log.Debug("scan", text);

            CompareInfo myComp = CultureInfo.InvariantCulture.CompareInfo;
            if (myComp.IndexOf(text, "http", CompareOptions.IgnoreCase) == 0)
            {
                showWebView(text);
                return;
            }

            string spmc="";
            string tplj="";
            string spds="";
            string spgg="";
            string cj = "";

            int err = 0;

            // GetInfo fills the five product fields by ref; a nonzero result is shown as a network
            // error below.
            err = scanMgr.GetInfo(text,ref spmc,ref tplj,ref spds,ref spgg,ref cj);
            if (err == 0)
            {
                // An empty product name counts as no match, so the raw code text is shown instead.
                if (string.IsNullOrEmpty(spmc))
                {
                    showScanContent(text);
                }
                else
                {
                    showPriceList(text, spmc, tplj, spds, spgg, cj);
                }
            }
            else
            {
                myToast.Show(this, myToast.GetNetError(err), Android.Widget.ToastLength.Long);
                // After the error toast the raw text still opens.
                showScanContent(text);
            }
        }

        private void showWebView(string url)
        {
            CompareInfo myComp = CultureInfo.InvariantCulture.CompareInfo;
            if (myComp.IndexOf(url, "weixin.qq.com", CompareOptions.IgnoreCase) > 0)
            {
                showScanContent(url);
            }
            else
            {
                Intent intent = new Intent(this, typeof(WebViewActivity));
                intent.PutExtra("title", url);
                intent.PutExtra("url", url);

                this.StartActivity(intent);
            }
        }

        private void showScanContent(string text)
        {
            Intent intent = new Intent(this, typeof(zzScanContentActivity));
            intent.PutExtra("text", text);

            this.StartActivity(intent);
        }

        private void showPriceList(string code, string spmc, string tplj, string spds, string spgg, string cj)
        {
            Intent intent = new Intent(this, typeof(zzScanPriceListActivity));
            intent.PutExtra("code", code);
            intent.PutExtra("spmc", spmc);
            intent.PutExtra("tplj", tplj);
            intent.PutExtra("spds", spds);
            intent.PutExtra("spgg", spgg);
            intent.PutExtra("cj", cj);

            this.StartActivity(intent);
        } 
    }
}
