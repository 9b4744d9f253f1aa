/*
 * Adapts the pull-to-refresh library's two-direction listener to two delegates: pulling down runs
 * the first and pulling up runs the second, and either may be null to ignore that direction.
 */
using System; 
using Com.Dranerel.Pulltorefresh.Library;

namespace alsavex
{ 
    public class RefreshListener : Java.Lang.Object, PullToRefreshBase.IOnRefreshListener2
    {
        Action downRefresh,upRefresh;

        public RefreshListener(Action downRefresh_,Action upRefresh_)
        {
            downRefresh = downRefresh_;
            upRefresh = upRefresh_;
        }

        public void OnPullDownToRefresh(PullToRefreshBase p0)
        {
            if(downRefresh!=null)downRefresh();
        }

        public void OnPullUpToRefresh(PullToRefreshBase p0)
        {
            if (upRefresh != null) upRefresh();
        }
    }
}
