/*
 * Subclasses the library's PullToRefreshScrollView and only passes its three constructors through,
 * adding no behaviour. The IAttributeSet constructor lets layout XML inflate it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Com.Dranerel.Pulltorefresh.Library;

namespace alsavex
{
    public class myPullToRefreshScrollView : PullToRefreshScrollView
    {
        public myPullToRefreshScrollView(Context context):base(context)
        {
        }
        public myPullToRefreshScrollView(Context context, IAttributeSet attrs):base(context, attrs)
        {
        }
        public myPullToRefreshScrollView(Context context, PullToRefreshBase.PullToRefreshMode mode):base(context, mode)
        {
        }
    }
}
