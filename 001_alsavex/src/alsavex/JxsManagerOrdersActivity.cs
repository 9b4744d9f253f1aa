/*
 * Lists orders from JxsMgr.GetOrders in a paged, pull-to-refresh list and tracks whether any were
 * sent while the screen was open. When a returning activity reports an orderid, that order is
 * marked in the adapter and orderCntChange is set. myFinish is handed to setupBackView as the back
 * action; it passes that flag to the caller as an Ok result.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Dranerel.Pulltorefresh.Library;
using alsavex.bll;
using alsavex.model;

//待发货订单
namespace alsavex
{
    [Activity(Label = "JxsManagerOrdersActivity", Theme = "@style/activity_base_style_no_title_black",
ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class JxsManagerOrdersActivity : BaseActivity
    {
        PullToRefreshScrollView scrollView;
        myListView listView;

        Jxs_js_orders_DataAdapter list_Adapter;

        /// <summary>
        /// Stays false until OnActivityResult sees a nonblank orderid, and never goes back to
        /// false.
        /// </summary>
        bool orderCntChange = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_jxsmanager_orders);
            setupBackView(myFinish);
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_title).Text = "待发货订单";
            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.scrollView);
            listView = FindViewById<myListView>(Resource.Id.listView);
        }

        private void setControl()
        {
            var bll = new bll.JxsMgr();
            // Kept in a field so that OnActivityResult can mark sent orders in it.
            list_Adapter = new Jxs_js_orders_DataAdapter(this, listView);
            var list_Loading = new myBaseLoading<OrderReport>(this, scrollView, listView, list_Adapter, 1);
            list_Loading.GetDataFunc = () =>
            {
                var results = new System.Collections.Generic.List<OrderReport>();
                var result = bll.GetOrders(list_Loading.PageIndex, ref results);
                list_Loading.Lists = results;
                return result;
            };
            scrollView.SetOnRefreshListener(new RefreshListener(list_Loading.Refresh, list_Loading.Load));
            list_Loading.SetRefresh();
        }

        private void myFinish()
        {
            if (orderCntChange)
            {
                var intent = new Intent();
                intent.PutExtra("orderCntChange", orderCntChange);
                SetResult(Result.Ok, intent);
            }
            Finish();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // requestCode is not checked. Any Ok result carrying a nonblank orderid counts, such
            // as the one JxsManagerOrdersSendActivity returns after a successful send.
            if (resultCode == Result.Ok && data != null)
            {
                var orderid = data.GetStringExtra("orderid");
                if (!string.IsNullOrWhiteSpace(orderid))
                {
                    orderCntChange = true;
                    list_Adapter.setSend(orderid);
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
