/*
 * Member-management screen with three paged lists inside one pull-to-refresh scroll view. Each
 * list pairs a data adapter with a myBaseLoading. Its GetDataFunc fetches the page at PageIndex
 * from JxsMgr into a new list, assigns it to Lists and returns the JxsMgr result code. Pulling
 * down refreshes all three loaders, and no load-more action is given. The count in the header
 * comes from the caller's "hy_count" extra, not from these lists.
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


namespace alsavex
{
    [Activity(Label = "JxsManagerHYActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class JxsManagerHYActivity : BaseActivity
    {
        private PullToRefreshScrollView scrollView;

        private myListView listView1, listView2, listView3;

        private TextView tv_hycount, tv_alllist;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.JxsManagerHY);
            setupBackView();
            setupView();
            setControl();
        }
        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.titletext).Text = "会员管理";

            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.sv_body);
            listView1 = FindViewById<myListView>(Resource.Id.lv_body1);
            listView2 = FindViewById<myListView>(Resource.Id.lv_body2);
            listView3 = FindViewById<myListView>(Resource.Id.lv_body3);

            tv_hycount = FindViewById<TextView>(Resource.Id.tv_hycount);
            tv_alllist = FindViewById<TextView>(Resource.Id.tv_alllist);
        }
        private void setControl()
        {
            // Shows the value passed by the dashboard; GetStringExtra yields null when the extra
            // is absent.
            tv_hycount.Text = Intent.GetStringExtra("hy_count");
            // One JxsMgr instance is shared by all three fetch functions.
            var jxsMgr = new alsavex.bll.JxsMgr();
            var list_Adapter = new alsavex.bll.Jxs_hy_list_DataAdapter(this);
            var list_Loading = new alsavex.bll.myBaseLoading<model.jxs_hy_list>(this, scrollView, listView1, list_Adapter, 1);
            // The lambda captures the loader itself, so it reads PageIndex at call time. It must
            // be assigned before the loader first fetches.
            list_Loading.GetDataFunc = () =>
            {
                List<model.jxs_hy_list> list = new List<model.jxs_hy_list>();
                int ret = jxsMgr.GetHYList(list_Loading.PageIndex, ref list);
                list_Loading.Lists = list;
                return ret;
            };

            var active_Adapter = new alsavex.bll.Jxs_hy_active_DataAdapter(this);
            var active_Loading = new alsavex.bll.myBaseLoading<model.jxs_hy_active>(this, scrollView, listView2, active_Adapter, 1);
            active_Loading.GetDataFunc = () =>
            {
                // A fresh list per call, so each page's result replaces the loader's Lists instead
                // of adding to the previous one.
                List<model.jxs_hy_active> list = new List<model.jxs_hy_active>();
                int ret = jxsMgr.GetHYActive(active_Loading.PageIndex, ref list);
                active_Loading.Lists = list;
                return ret;
            };

            var consume_Adapter = new alsavex.bll.Jxs_hy_consume_DataAdapter(this);
            var consume_Loading = new alsavex.bll.myBaseLoading<model.jxs_hy_consume>(this, scrollView, listView3, consume_Adapter, 1);
            consume_Loading.GetDataFunc = () =>
            {
                List<model.jxs_hy_consume> list = new List<model.jxs_hy_consume>();
                int ret = jxsMgr.GetHYConsume(consume_Loading.PageIndex, ref list);
                consume_Loading.Lists = list;
                return ret;
            };

            // One pull-down refreshes all three loaders in the order list, consume, active. The
            // null second argument leaves pull-up without an action.
            scrollView.SetOnRefreshListener(new RefreshListener(() =>
            {
                list_Loading.Refresh();
                consume_Loading.Refresh();
                active_Loading.Refresh();
            }, null));
            consume_Loading.SetRefresh();

            tv_alllist.Click += (param0, param1) =>
            {
                // Opens the full member list as a separate screen.
                StartActivity(typeof(JxsManagerHYListActivity));
            };
        }
    }
}
