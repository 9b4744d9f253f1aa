/*
 * Pages a seller list into a pull-to-refresh list. Refresh clears the adapter and fetches page 1,
 * and Load appends the page in PageIndex. Both run the fetch on a pool thread, then UpdateUI adds
 * the rows on the UI thread. PageIndex and IsLoadComplete are shared by both, and UpdateUI uses
 * IsLoadComplete to turn pull-up loading on or off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using alsavex.model;

namespace alsavex.bll
{
    public class MySupport_Loading
    {
        private Android.App.Activity activity;
        private Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase pullRefresh;
        private Android.Widget.AbsListView listView;
        private MySupport_Adapter adapter;
        private MySupportMgr supportbll;
        public bool IsLoadComplete { get; private set; }

        /// <summary>
        /// Next page to fetch. Refresh sets it to 2 after page 1, and Load advances it only on
        /// success, so a failed page is requested again.
        /// </summary>
        public int PageIndex = 1;

        public MySupport_Loading(Android.App.Activity aty, Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase ptr, Android.Widget.AbsListView lv, MySupport_Adapter apt)
        {
            activity = aty;
            pullRefresh = ptr;
            listView = lv;
            adapter = apt;
            ((Android.Widget.AdapterView<Android.Widget.IListAdapter>)listView).Adapter = adapter;
            supportbll = new MySupportMgr();

        }

        public async void SetRefresh()
        {
            // Polls CanAutoFresh every 10 ms on a pool thread so the caller is not blocked; if it
            // never becomes true the wait never ends.
            Action action = () =>
            {
                while (!pullRefresh.CanAutoFresh())
                {
                    System.Threading.Thread.Sleep(10);
                }
            };
            await System.Threading.Tasks.Task.Run(action);
            pullRefresh.SetRefreshing();
        }

        public async void Refresh() 
        {
            IsLoadComplete = false;
            adapter.Clear();
            adapter.NotifyDataSetChanged();
            PageIndex = 1;

            int r = 0;
            List<MySupport_Sell> list_ = new List<MySupport_Sell>();
            Func<System.Threading.Tasks.Task<int>> tb = delegate()
            {
                // The lambda captures list_, so GetSellList's ref write replaces the list read
                // after the await; a return of 0 means success.
                return System.Threading.Tasks.Task.Run(() => supportbll.GetSellList(PageIndex, ref list_));
            };
            r = await tb();
            if (r == 0)
            {
                // A short page marks the end: with Page_Count 10 and 7 rows returned,
                // IsLoadComplete becomes true.
                IsLoadComplete = (list_.Count < Defines.Page_Count);
                PageIndex = 2;
                UpdateUI(list_);
            }
            else
            {
                // On a non-zero code the spinner is stopped and the code shown in a toast; here
                // PageIndex stays 1 and the list stays empty.
                activity.RunOnUiThread(() => pullRefresh.OnRefreshComplete());
                myToast.Show(activity, "数据加载失败 " + r, Android.Widget.ToastLength.Long);
            }
        }

        public async void Load()
        {
            IsLoadComplete = false;
            int r = 0;
            List<MySupport_Sell> list_ = new List<MySupport_Sell>();
            Func<System.Threading.Tasks.Task<int>> tb = delegate()
            {
                return System.Threading.Tasks.Task.Run(() => supportbll.GetSellList(PageIndex, ref list_));
            };
            r = await tb();
            if (r == 0)
            {
                IsLoadComplete = (list_.Count < Defines.Page_Count);
                PageIndex++;
                UpdateUI(list_);
            }
            else
            {
                activity.RunOnUiThread(() => pullRefresh.OnRefreshComplete());
                myToast.Show(activity, "数据加载失败 " + r, Android.Widget.ToastLength.Long);
            }        
        }

        private void UpdateUI(List<MySupport_Sell> list)
        {
            activity.RunOnUiThread(() =>
            {
                // Rows are appended, so Refresh's earlier Clear is what keeps page 1 from stacking
                // on old rows.
                adapter.lists.AddRange(list);
                adapter.NotifyDataSetChanged();

                pullRefresh.OnRefreshComplete();

                alsavex.widget.utilitys.SetListViewHeightBasedOnChildren(listView,1);

                if ( IsLoadComplete)
                {
                    // Once complete, only pull-down refresh stays enabled, so pulling up asks for
                    // no further pages.
                    pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.PullFromStart;
                }
                else {
                    pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.Both;
                }
            
            });

        }



    }
}
