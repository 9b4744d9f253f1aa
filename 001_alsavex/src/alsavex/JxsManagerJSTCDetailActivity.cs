/*
 * Shows the commission lines of one settlement. The order number and commission amount come from
 * the launching Intent's extras, and the rows are paged in from JxsMgr.GetJSTCDetail through
 * myBaseLoading with pull-to-refresh. OnCreate runs setupView before setControl so the views exist
 * before they are filled.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Dranerel.Pulltorefresh.Library;
using alsavex.bll;
using alsavex.model;

namespace alsavex
{
    [Activity(Label = "JxsManagerJSDetailActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class JxsManagerJSTCDetailActivity : BaseActivity
    {
        PullToRefreshScrollView scrollView;
        myListView listView;

        TextView tv_dh, tv_tcje;
        /// <summary>
        /// Key for the commission query, read from the "jsdid" extra.
        /// </summary>
        string jsdid;
        bool isJS = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.JxsManagerJSTCDetail);

            setupBackView();
            setupView();
            setControl();
        }

        void setupView()
        {
            FindViewById<TextView>(Resource.Id.title_text).Text = "提成明细";

            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.JSDetail_PullToRefreshScrollView);
            listView = FindViewById<myListView>(Resource.Id.JSDetail_listview);

            tv_dh = FindViewById<TextView>(Resource.Id.JSDetail_TextView_js_dh);
            tv_tcje = FindViewById<TextView>(Resource.Id.JSDetail_TextView_tcje);
        }

        void setControl()
        {
            tv_dh.Text = Intent.GetStringExtra("dh");
            tv_tcje.Text = Utilitys.FormatMoney(Intent.GetStringExtra("bqtcje"));

            jsdid = Intent.GetStringExtra("jsdid");
            // A blank id leaves the list loader unset, so only the header values appear.
            if (string.IsNullOrWhiteSpace(jsdid)) return;

            var jxsMGR = new JxsMgr();
            var adapter = new Jxs_js_tc_detail_DataAdapter(this);
            myBaseLoading<jxs_js_tc_detail> list_Loading = new myBaseLoading<jxs_js_tc_detail>(this, scrollView, listView, adapter, 1);
            // Each refresh or load-more calls this with the current PageIndex; the page's rows go
            // to Lists and GetJSTCDetail's status code is returned.
            list_Loading.GetDataFunc = () =>
            {

                List<jxs_js_tc_detail> result = new List<jxs_js_tc_detail>();
                var gdResult = jxsMGR.GetJSTCDetail(jsdid, list_Loading.PageIndex, ref result);
                list_Loading.Lists = result;
                return gdResult;
            };
            //set up the listener for pull-to-refresh
            scrollView.SetOnRefreshListener(new RefreshListener(() => list_Loading.Refresh(), () => list_Loading.Load()));

            // Runs after the data function and listener are wired, so any load it starts uses
            // them.
            list_Loading.SetRefresh();
        }
    }
}
