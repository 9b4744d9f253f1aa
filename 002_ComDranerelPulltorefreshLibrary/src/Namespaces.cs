// Namespaces that using directives name but whose types nobody uses: declared so that those directives resolve.
// PullToRefreshBase.ScrollingAndMode.cs names Extras; the app (AskActivity, AskListActivity, AskViewActivity, ActivityOrderInfo) names Demo and
// PullToRefresh, which need a type to be seen from another assembly: an internal marker, nothing more.
namespace Com.Dranerel.Pulltorefresh.Library.Extras { }
namespace Com.Dranerel.Pulltorefresh.Library.Demo { internal static class NamespaceMarker { } }
namespace PullToRefresh { internal static class NamespaceMarker { } }
