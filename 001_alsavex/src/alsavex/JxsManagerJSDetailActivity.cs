/*
 * Shows one dealer settlement. The header amounts come from the launching Intent's extras, and the
 * line items are paged in from JxsMgr.GetJSDetail through myBaseLoading with pull-to-refresh.
 * OnCreate must run setupView before setControl, because setControl fills the views that setupView
 * looks up. When the "zt" extra is "1", a button settles via JxsMgr.JS, then returns the id and
 * closes.
 */
using alsavex.bll;
using alsavex.model;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using System.Collections.Generic;
using Com.Dranerel.Pulltorefresh.Library;

namespace alsavex
{
    /// <summary>
    /// 经销商结算详情页面
	/// </summary>
    [Activity(Label = "JxsManagerJSDetailActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class JxsManagerJSDetailActivity : BaseActivity
    {
        PullToRefreshScrollView scrollView;
        myListView listView;

        /// <summary>
        /// Filled once in setControl; the fee and freight fields hold negated text so tv_jshj can
        /// be summed from them.
        /// </summary>
        TextView tv_dh, tv_xshj,tv_zfbsxf,tv_wxsxf,tv_ylsxf,tv_yfyj,tv_jshj;
        Button btn_ok;
        /// <summary>
        /// Read from the "jsdid" extra; both the detail query and the settlement call use it.
        /// </summary>
        string jsdid;
        bool isJS = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.JxsManagerJSDetail);

            setupBackView();
            setupView();
            setControl();
        }

        void setupView()
        {
            FindViewById<TextView>(Resource.Id.title_text).Text = "结算详情";

            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.JSDetail_PullToRefreshScrollView);
            listView = FindViewById<myListView>(Resource.Id.JSDetail_listview);

            tv_dh = FindViewById<TextView>(Resource.Id.JSDetail_TextView_js_dh);
            tv_xshj = FindViewById<TextView>(Resource.Id.JSDetail_TextView_xshj);
            tv_zfbsxf = FindViewById<TextView>(Resource.Id.JSDetail_TextView_zfbsxf);
            tv_wxsxf = FindViewById<TextView>(Resource.Id.JSDetail_TextView_wxsxf);
            tv_ylsxf = FindViewById<TextView>(Resource.Id.JSDetail_TextView_ylsxf);
            tv_jshj = FindViewById<TextView>(Resource.Id.JSDetail_TextView_jshj);
            tv_yfyj = FindViewById<TextView>(Resource.Id.JSDetail_TextView_yfyj);

            btn_ok = FindViewById<Button>(Resource.Id.JSDetail_Button_ok);
        }

        void setControl()
        {
            tv_dh.Text = Intent.GetStringExtra("dh");
            tv_xshj.Text = Utilitys.FormatMoney(Intent.GetStringExtra("bqddje"));
            // The leading minus makes each deduction parse back as a negative number for the total
            // below.
            tv_zfbsxf.Text = "-" + Utilitys.FormatMoney(Intent.GetStringExtra("zfbsxf"));
            tv_wxsxf.Text = "-" + Utilitys.FormatMoney(Intent.GetStringExtra("wxsxf"));
            tv_ylsxf.Text = "-" + Utilitys.FormatMoney(Intent.GetStringExtra("ylsxf"));
            tv_yfyj.Text = "-" + Utilitys.FormatMoney(Intent.GetStringExtra("bqyf"));
            // Net is sales plus the negated deductions, parsed from the shown text; e.g. bqddje
            // 100, zfbsxf 0.6, wxsxf 0.4, ylsxf 0, bqyf 10 gives 100 - 0.6 - 0.4 - 0 - 10 = 89.
            // decimal.Parse throws if any text is not a plain number.
            tv_jshj.Text = Utilitys.FormatMoney(decimal.Parse(tv_xshj.Text) + decimal.Parse(tv_yfyj.Text) + decimal.Parse(tv_zfbsxf.Text) + decimal.Parse(tv_wxsxf.Text) + decimal.Parse(tv_ylsxf.Text));

            string zt = Intent.GetStringExtra("zt");
            // Any value other than "1", including a missing extra, hides the button.
            btn_ok.Visibility = zt == "1" ? ViewStates.Visible : ViewStates.Gone;

            jsdid = Intent.GetStringExtra("jsdid");
            // A blank id skips wiring the button and the list loader, so only header amounts
            // appear.
            if (string.IsNullOrWhiteSpace(jsdid)) return;

            btn_ok.Click += (sender, e) =>
            {
                new MessageBox(this).ShowYesOrNoDialog("确定结算?", () =>
                    {
                        // Non-empty at start, so success needs JS to return 0 and also clear this
                        // text.
                        var jsStr = "error";
                        new LoadingDialogRun(this)
                            .Show("提示", "请稍后...")
                                .Run(() =>
                                {
                                    var result = new JxsMgr().JS(jsdid, ref jsStr);
                                    // A non-zero code becomes a message via GetNetError; zero with
                                    // text left in jsStr shows that text.
                                    if (result == 0)
                                    {
                                        if (string.IsNullOrWhiteSpace(jsStr))
                                        {
                                            isJS = true;
                                            myToast.Show(this, "结算成功", ToastLength.Long);
                                            var intent = new Intent();
                                            intent.PutExtra("jsdid", jsdid);
                                            // Hands the id back so the caller knows which
                                            // settlement was done.
                                            SetResult(Result.Ok, intent);
                                            Finish();
                                        }
                                        else
                                            myToast.Show(this, jsStr, ToastLength.Long);
                                    }
                                    else
                                        myToast.Show(this, myToast.GetNetError(result), ToastLength.Long);
                                });
                    });
            };

            var jxsMGR = new JxsMgr();
            var adapter = new Jxs_js_detail_DataAdapter(this);
            myBaseLoading<jxs_js_detail> list_Loading = new myBaseLoading<jxs_js_detail>(this, scrollView, listView, adapter, 1);
            // Called on each refresh or load; reads the current PageIndex, puts that page's rows
            // in Lists and returns GetJSDetail's status.
            list_Loading.GetDataFunc = () =>
            {

                List<jxs_js_detail> result = new List<jxs_js_detail>();
                var gdResult = jxsMGR.GetJSDetail(jsdid, list_Loading.PageIndex, ref result);
                list_Loading.Lists = result;
                return gdResult;
            };
            //set up the listener for pull-to-refresh
            scrollView.SetOnRefreshListener(new RefreshListener(() => list_Loading.Refresh(), () => list_Loading.Load()));

            // Called last, after the data function and listener are attached.
            list_Loading.SetRefresh();
        }
    }
}
