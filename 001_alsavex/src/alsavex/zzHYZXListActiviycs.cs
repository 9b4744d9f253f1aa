/*
 * Pull-to-refresh list screen for industry marketing items. HYZX_Loading ties the scroll view, the
 * list and HYZX_Adapter together. Its Refresh and Load methods are handed to the pull listener as
 * the pull-down and load-more callbacks, and SetRefresh is called once at the end of setup.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Com.Dranerel.Pulltorefresh.Library;
using alsavex;
using alsavex.bll;


namespace alsavex
{
    [Activity(Label = "zzHYZXListActiviycs", Theme = "@style/activity_base_style_no_title_black")]
    public class zzHYZXListActiviycs : BaseActivity
    {
        private PullToRefreshScrollView scrollView;
        private myListView listView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Uses the zzTuiHuoList layout, which supplies the pullToRefresh and listview ids
            // looked up in setupView.
            SetContentView(Resource.Layout.zzTuiHuoList);

            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.id_topview_title).Text = "行业营销";

            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.pullToRefresh);
            listView = FindViewById<myListView>(Resource.Id.listview);
        }

        private void setControl()
        {
            var adapter =new HYZX_Adapter(this);
            var load = new HYZX_Loading(this, scrollView, listView, adapter);
            scrollView.SetOnRefreshListener(new RefreshListener(load.Refresh, load.Load));

            load.SetRefresh();
        }

    }
}
