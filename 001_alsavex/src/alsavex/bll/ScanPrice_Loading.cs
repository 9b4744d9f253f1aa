/*
 * Pages through the price list for one barcode. Refresh clears the adapter and starts again at
 * page 1. Each Load fetches the current page on a pool thread, appends it on the UI thread and
 * advances PageIndex. A short page switches pull-to-refresh to pull-down only; a full page keeps
 * pull-up loading enabled.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Widget;
using alsavex.model;
using alsavex.widget;
using Com.Dranerel.Pulltorefresh.Library;

namespace alsavex.bll
{
    /// <summary>
    /// 扫码查价：按条码分页加载各渠道价格，下拉刷新、上拉加载更多
    /// </summary>
    public class ScanPrice_Loading
    {
        private Activity activity;
        private string code;
        private PullToRefreshBase pullRefresh;
        private AbsListView listView;
        private ScanPrice_DataAdapter adapter;
        private ScanMgr scanMgr = new ScanMgr();

        public bool IsLoadComplete { get; private set; }
        public int PageIndex = 1;

        public ScanPrice_Loading(Activity aty, string barcode, PullToRefreshBase ptr, AbsListView lv, ScanPrice_DataAdapter apt)
        {
            activity = aty;
            code = barcode;
            pullRefresh = ptr;
            listView = lv;
            adapter = apt;
            listView.Adapter = adapter;
        }

        public async void SetRefresh()
        {
            // Polls every 10 ms on a pool thread until the control can start refreshing, then
            // triggers the refresh.
            await Task.Run(() => { while (!pullRefresh.CanAutoFresh()) Thread.Sleep(10); });
            pullRefresh.SetRefreshing();
        }

        public void Refresh()
        {
            adapter.Clear();
            adapter.NotifyDataSetChanged();
            PageIndex = 1;
            Load();
        }

        public async void Load()
        {
            IsLoadComplete = false;
            List<Scan_Price> list_ = new List<Scan_Price>();
            int rest = await Task.Run(() => scanMgr.GetPriceList(code, PageIndex, ref list_));
            if (rest != 0)
            {
                myToast.Show(activity, "数据加载失败 " + rest, ToastLength.Long);
                activity.RunOnUiThread(() => pullRefresh.OnRefreshComplete());
                return;
            }
            // With Page_Count 10, a page of 7 rows ends paging and a page of 10 keeps pull-up
            // enabled; a following empty page then ends it.
            IsLoadComplete = list_.Count < Defines.Page_Count;
            // PageIndex moves forward only after a successful fetch, so a failed page is requested
            // again on the next load.
            PageIndex++;
            activity.RunOnUiThread(() =>
            {
                adapter.lists.AddRange(list_);
                adapter.NotifyDataSetChanged();
                pullRefresh.OnRefreshComplete();
                utilitys.SetListViewHeightBasedOnChildren(listView, 1);
                pullRefresh.Mode = IsLoadComplete ? PullToRefreshBase.PullToRefreshMode.PullFromStart : PullToRefreshBase.PullToRefreshMode.Both;
            });
        }
    }
}
