/*
 * Shows a paged, pull-to-refresh list of jxs_hy_list rows. OnCreate sets the layout and then runs
 * three steps in order. setupView looks up the scroll view and the list view. setControl wraps
 * them in a myBaseLoading whose GetDataFunc asks JxsMgr.GetHYList for the page at
 * list_Loading.PageIndex.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Com.Dranerel.Pulltorefresh.Library;
using alsavex.bll;
using alsavex.model;

namespace alsavex
{
    [Activity(Label = "JxsManagerHYListActivity", Theme = "@style/activity_base_style_no_title_black",
ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class JxsManagerHYListActivity : BaseActivity
    {
        PullToRefreshScrollView scrollView;   
        myListView listView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_jxsmanager_hylist);
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_title).Text = "会员列表";
            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.scrollView);
            listView = FindViewById<myListView>(Resource.Id.listView);
        }

        /// <summary>
        /// Must run after setupView, because scrollView and listView are passed in here. The
        /// callback hands the fetched rows over through Lists and returns GetHYList's result code.
        /// SetRefresh comes last, once both the data callback and the refresh listener are in
        /// place.
        /// </summary>
        private void setControl()
        {
            var bll = new bll.JxsMgr();
            var list_Adapter = new Jxs_hy_list_DataAdapter(this);
            var list_Loading = new myBaseLoading<jxs_hy_list>(this, scrollView, listView, list_Adapter, 1);
            list_Loading.GetDataFunc = () =>
            {
                var results = new System.Collections.Generic.List<model.jxs_hy_list>();
                var result = bll.GetHYList(list_Loading.PageIndex, ref results);
                list_Loading.Lists = results;
                return result;
            };
            scrollView.SetOnRefreshListener(new RefreshListener(list_Loading.Refresh, list_Loading.Load));
            list_Loading.SetRefresh();
        }

    }
}
