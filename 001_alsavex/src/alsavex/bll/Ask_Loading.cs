/*
 * Pages question items from AskMgr into a pull-to-refresh list through Ask_Adapter. Refresh
 * restarts at page 1 and replaces the list, while Load appends the page in PageIndex and advances
 * it. Each fetch runs on a background task, a state of 0 means success, and results are applied on
 * the UI thread by UpdateUI.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using alsavex.widget;
using alsavex.bll;
using Android.App;
using Android.Widget;
using Com.Dranerel.Pulltorefresh.Library;

namespace alsavex.bll
{
    public class Ask_Loading
    {
        private Activity activity;
        private PullToRefreshBase pullRefresh;
        private AbsListView listView;
        private Ask_Adapter adapter;
        public bool IsLoadComplete { get; private set; }

        private AskMgr askMgr = new AskMgr();
        public int PageIndex = 1;

        public Ask_Loading(Activity aty, PullToRefreshBase ptr, AbsListView lv, Ask_Adapter apt)
        {
            activity = aty; pullRefresh = ptr; listView = lv; adapter = apt;
            listView.Adapter = adapter;
        }

        public async void SetRefresh()
        {
            // Polls on a background thread every 10 ms until the control reports it can
            // auto-refresh, then starts the refresh animation.
            await Task.Run(() => { while (!pullRefresh.CanAutoFresh()) System.Threading.Thread.Sleep(10); });
            pullRefresh.SetRefreshing();
        }

        public async void Refresh() 
        {
            IsLoadComplete = false;

            PageIndex = 1;
            int state = 0;

            var list_ = new List<alsavex.model.Ask>();

            state = await Task.Run(() =>
            {
                return askMgr.GetAskList(PageIndex, ref list_);
            });

            if (state == 0)
            {
                // A short page means no more data; with a page size of 10, a 7-item result sets
                // this to true.
                IsLoadComplete = list_.Count < Defines.Page_Count;
                // Page 1 is now shown, so the next Load requests page 2.
                PageIndex = 2;
                // The old items are cleared only after a successful fetch, so a failed refresh
                // leaves them on screen.
                adapter.Clear();
                UpdateUI(list_);
            }
            else
            {
                pullRefresh.OnRefreshComplete();
                // On failure the spinner is stopped and a long toast shows the returned state
                // code.
                myToast.Show(activity, "数据加载失败 " + state, ToastLength.Long);
            }
        }

        public async void Load()
        {
            IsLoadComplete = false;

            int state = 0;
            var list_ = new List<alsavex.model.Ask>();

            state = await Task.Run(() =>
            {
                return askMgr.GetAskList(PageIndex, ref list_);
            });

            if (state == 0)
            {
                IsLoadComplete = list_.Count < Defines.Page_Count;
                PageIndex++;
                UpdateUI(list_);
            }
            else
            {
                pullRefresh.OnRefreshComplete();
                myToast.Show(activity, "数据加载失败 " + state, ToastLength.Long);
            }
        }

        private void UpdateUI(List<model.Ask> list)
        {
            activity.RunOnUiThread(() =>
            {
                adapter.lists.AddRange(list);
                adapter.NotifyDataSetChanged();
                pullRefresh.OnRefreshComplete();
                utilitys.SetListViewHeightBasedOnChildren(listView, 1);

                // Once loading is complete, only pull-from-start stays enabled, which turns off
                // pulling from the end to load more.
                if (IsLoadComplete)
                    pullRefresh.Mode = PullToRefreshBase.PullToRefreshMode.PullFromStart;
                else
                    pullRefresh.Mode = PullToRefreshBase.PullToRefreshMode.Both;
            });
        }
    }
}
