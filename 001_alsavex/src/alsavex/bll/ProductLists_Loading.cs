/*
 * Loads products page by page into a pull-to-refresh grid. Refresh resets the state and fetches
 * page one, and Load fetches the next page. Both run GetDataFanc on a worker thread through
 * GetData. When that returns 0, UpdateUI appends listTmp to the adapter on the UI thread and sets
 * which pull directions stay enabled. PageIndex, OrderTypeIndex and listTmp are public, so the
 * callback can share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Android.App;
using Android.Widget;
using alsavex.model;
using alsavex.widget;

namespace alsavex.bll
{
    public class ProductLists_Loading
    {
        private Activity activity = null;
        Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase pullRefresh = null;
        AbsListView gridView= null;
        ProductLists_Adapter adapter = null;
        /// <summary>
        /// Becomes true when a successful fetch leaves fewer than Defines.Page_Count items in
        /// listTmp.
        /// </summary>
        public bool IsLoadComplete { get; private set; }
        /// <summary>
        /// Fetch callback returning 0 on success; any other value is shown in the failure toast,
        /// and a null callback makes GetData return -1.
        /// </summary>
        public Func<int> GetDataFanc;
        public List<ProductInfo> listTmp = new List<ProductInfo>();
        /// <summary>
        /// Next page to request: reset to 1 before a refresh, set to 2 after a successful one,
        /// incremented after each successful Load.
        /// </summary>
        public int PageIndex = 1;
        public int OrderTypeIndex = 1;

        public ProductLists_Loading(Activity aty, Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase ptr, AbsListView gv, ProductLists_Adapter apt)
        {
            activity = aty;
            pullRefresh = ptr;
            gridView = gv;
            adapter = apt;
            gridView.Adapter = adapter;
        }
        public async void SetRefresh()
        {
            // Polls every 10 ms on a worker thread until the control reports it can auto-refresh,
            // then calls SetRefreshing after the await.
            await Task.Run(() => { while (!pullRefresh.CanAutoFresh()) { Thread.Sleep(10); } });
            pullRefresh.SetRefreshing();
        }

        public async void Refresh()
        {
            IsLoadComplete = false;
            // Empties the visible rows before fetching, so stale items don't show while page one
            // reloads.
            adapter.Clear();
            adapter.NotifyDataSetChanged();
            listTmp.Clear();
            this.PageIndex = 1;
            int val = 0;
            val = await Task.Run<int>(() => { return GetData(); });
            if (val == 0)
            {
                // Cleared again right before UpdateUI appends, so after a refresh the adapter
                // holds only this refresh's listTmp.
                adapter.Clear();
                // For example, with Page_Count 10 and 7 items returned, loading is complete and
                // pulling from the end is turned off.
                IsLoadComplete = listTmp.Count < Defines.Page_Count;
                this.PageIndex = 2;
                UpdateUI(listTmp);
            }
            else
            {
                // UpdateUI normally ends the refresh animation, so the failure path has to end it
                // here.
                pullRefresh.OnRefreshComplete();
                myToast.Show(activity, "数据加载失败 " + val, ToastLength.Long);
            }
        }
        public async void Load()
        {
            IsLoadComplete = false;
            int val = 0;
            val = await Task.Run<int>(() => { return GetData(); });
            if (val == 0)
            {
                IsLoadComplete = listTmp.Count < Defines.Page_Count;
                // Advances only on success, so a failed page is requested again on the next pull.
                this.PageIndex++;
                UpdateUI(listTmp);
            }
            else
            {
                pullRefresh.OnRefreshComplete();
                myToast.Show(activity, "数据加载失败 " + val, ToastLength.Long);
            }
        }

        void UpdateUI(List<ProductInfo> list)
        {
            activity.RunOnUiThread(() =>
            {
                // Appends rather than replaces, so pages from earlier Load calls stay in the list.
                adapter.lists.AddRange(list);
                adapter.NotifyDataSetChanged();
                pullRefresh.OnRefreshComplete();
                // Recomputes the grid's height after rows are added.
                utilitys.SetListViewHeightBasedOnChildren(gridView, 2);
                // With everything loaded only pull-to-refresh stays; otherwise pulling from the
                // end also loads more.
                if (IsLoadComplete)
                    pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.PullFromStart;
                else
                    pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.Both;
            });
        }

        public int GetData()
        {
            if (GetDataFanc != null)
                return GetDataFanc();
            return -1;
        }
    }
}
