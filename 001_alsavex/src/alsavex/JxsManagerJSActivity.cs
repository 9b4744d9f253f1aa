/*
 * Settlement screen showing one paged list from JxsMgr.GetJSList in a pull-to-refresh scroll view,
 * with the name passed by the caller in the header. Pull-down calls the loader's Refresh and
 * pull-up calls Load, and setControl starts it once through SetRefresh. A result for
 * requestCode_JSMX that carries a nonblank "jsdid" is handed to the adapter's setJS; the list is
 * not fetched again here.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Com.Dranerel.Pulltorefresh.Library;
using ZZBaseDll.core;

using bll = alsavex.bll;
using model = alsavex.model;

namespace alsavex
{
    [Activity(Label = "JxsManagerJSActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class JxsManagerJSActivity : BaseActivity
    {
        private PullToRefreshScrollView scrollView;

        private myListView listView;

        /// <summary>
        /// Kept as a field because OnActivityResult needs the same adapter instance after
        /// setControl has run.
        /// </summary>
        private bll.Jxs_js_list_DataAdapter list_Adapter;

        /// <summary>
        /// Matched against incoming results in OnActivityResult.
        /// </summary>
        int requestCode_JSMX = 100;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.JxsManagerJS);
            setupBackView();
            setupView();
            setControl();
        }
        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.titletext).Text = "结算管理";
            FindViewById<TextView>(Resource.Id.tv_jxs_name).Text = this.Intent.GetStringExtra("jxs_name");

            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.sv_body);

            listView = FindViewById<myListView>(Resource.Id.lv_body1);
        }
        private void setControl()
        {
            var jxsMgr = new alsavex.bll.JxsMgr();

            list_Adapter = new bll.Jxs_js_list_DataAdapter(this);

            var list_Loading = new bll.myBaseLoading<model.jxs_js_list>(
                        this,
                        scrollView,
                        listView,
                        list_Adapter,
                        1);
            // Fetches the page at the loader's current PageIndex and stores it in Lists. The
            // JxsMgr code is returned for the loader to act on.
            list_Loading.GetDataFunc = () =>
            {
                List<model.jxs_js_list> list = new List<model.jxs_js_list>();
                int ret = jxsMgr.GetJSList(list_Loading.PageIndex, ref list);
                list_Loading.Lists = list;
                return ret;
            };
            // Method groups bind to this loader instance, so both gestures act on the same paging
            // state.
            scrollView.SetOnRefreshListener(new RefreshListener(list_Loading.Refresh, list_Loading.Load));

            list_Loading.SetRefresh();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == requestCode_JSMX && resultCode == Result.Ok)
            {
                if (data != null)
                {
                    string jsdid = data.GetStringExtra("jsdid");
                    // Blank or whitespace ids are ignored.
                    if (!string.IsNullOrWhiteSpace(jsdid))
                    {
                        list_Adapter.setJS(jsdid);
                    }
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

    }
}
