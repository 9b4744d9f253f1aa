/*
 * Declares the C# side of a Java pull-to-refresh interface so that Java objects implementing it
 * can be driven from managed code. Each member carries a Register attribute that gives the Java
 * method name, its JNI type signature, and a connector string. The connector names a handler on
 * IPullToRefreshInvoker in the PullToRefresh assembly, and the Android runtime bridge uses it to
 * route calls across the boundary. Settable properties register a getter and a setter separately,
 * while read-only ones register only a getter.
 */
using System;
using Android.Runtime;
using Android.Views.Animations;
using Java.Interop;
using Java.Lang;

namespace Com.Dranerel.Pulltorefresh.Library
{
    /// <summary>
    /// The third argument names the invoker type used when a Java object implementing this
    /// interface reaches managed code without a managed class of its own.
    /// </summary>
    [Register("com/dranerel/pulltorefresh/library/IPullToRefresh", "", "Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker")]
    public interface IPullToRefresh : IJavaObject, IDisposable
    {
        /// <summary>
        /// CurrentMode and Mode return the same enum type but map to different Java getters
        /// (getCurrentMode and getMode). Only Mode registers a setter, so CurrentMode cannot be
        /// assigned from C#.
        /// </summary>
        PullToRefreshBase.PullToRefreshMode CurrentMode
        {
            // In the JNI signature, the `$` marks a nested Java type: Mode nested in
            // PullToRefreshBase, surfaced in C# as PullToRefreshBase.PullToRefreshMode.
            [Register("getCurrentMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;", "GetGetCurrentModeHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;
        }

        bool FilterTouchEvents
        {
            [Register("getFilterTouchEvents", "()Z", "GetGetFilterTouchEventsHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;

            // The signature "(Z)V" means the method takes one Java boolean and returns void, while
            // "()Z" means it takes nothing and returns a boolean.
            [Register("setFilterTouchEvents", "(Z)V", "GetSetFilterTouchEvents_ZHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            set;
        }

        /// <summary>
        /// Only an isPullToRefreshEnabled getter is registered, so this flag cannot be changed
        /// through this interface.
        /// </summary>
        bool IsPullToRefreshEnabled
        {
            [Register("isPullToRefreshEnabled", "()Z", "GetIsPullToRefreshEnabledHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;
        }

        /// <summary>
        /// This getter and GetLoadingLayoutProxy(bool, bool) both map to the Java method
        /// getLoadingLayoutProxy. Their JNI signatures differ ("()" versus "(ZZ)"), which is why
        /// each needs its own handler name.
        /// </summary>
        ILoadingLayout LoadingLayoutProxy
        {
            [Register("getLoadingLayoutProxy", "()Lcom/dranerel/pulltorefresh/library/ILoadingLayout;", "GetGetLoadingLayoutProxyHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;
        }

        PullToRefreshBase.PullToRefreshMode Mode
        {
            [Register("getMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;", "GetGetModeHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;

            [Register("setMode", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "GetSetMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            set;
        }

        bool PullToRefreshOverScrollEnabled
        {
            [Register("isPullToRefreshOverScrollEnabled", "()Z", "GetIsPullToRefreshOverScrollEnabledHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;

            [Register("setPullToRefreshOverScrollEnabled", "(Z)V", "GetSetPullToRefreshOverScrollEnabled_ZHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            set;
        }

        /// <summary>
        /// The Java getter returns android.view.View, but the property is typed Java.Lang.Object.
        /// Callers must convert it, for example with JavaCast&lt;View&gt;(), before using view
        /// members.
        /// </summary>
        Java.Lang.Object RefreshableView
        {
            [Register("getRefreshableView", "()Landroid/view/View;", "GetGetRefreshableViewHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;
        }

        bool Refreshing
        {
            [Register("isRefreshing", "()Z", "GetIsRefreshingHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;

            // This setter maps to setRefreshing(Z). The parameterless SetRefreshing() below maps
            // to a different Java overload with the same name, setRefreshing()V.
            [Register("setRefreshing", "(Z)V", "GetSetRefreshing_ZHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            set;
        }

        bool ScrollingWhileRefreshingEnabled
        {
            [Register("isScrollingWhileRefreshingEnabled", "()Z", "GetIsScrollingWhileRefreshingEnabledHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;

            [Register("setScrollingWhileRefreshingEnabled", "(Z)V", "GetSetScrollingWhileRefreshingEnabled_ZHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            set;
        }

        bool ShowViewWhileRefreshing
        {
            [Register("getShowViewWhileRefreshing", "()Z", "GetGetShowViewWhileRefreshingHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;

            [Register("setShowViewWhileRefreshing", "(Z)V", "GetSetShowViewWhileRefreshing_ZHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            set;
        }

        /// <summary>
        /// Read-only. The state is exposed only through getState, with no setter.
        /// </summary>
        PullToRefreshBase.PullToRefreshState State
        {
            [Register("getState", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;", "GetGetStateHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
            get;
        }

        [Register("demo", "()Z", "GetDemoHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        bool Demo();

        [Register("getLoadingLayoutProxy", "(ZZ)Lcom/dranerel/pulltorefresh/library/ILoadingLayout;", "GetGetLoadingLayoutProxy_ZZHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        ILoadingLayout GetLoadingLayoutProxy(bool p0, bool p1);

        [Register("onRefreshComplete", "()V", "GetOnRefreshCompleteHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        void OnRefreshComplete();

        [Register("setOnPullEventListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener;)V", "GetSetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_Handler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        void SetOnPullEventListener(PullToRefreshBase.IOnPullEventListener p0);

        /// <summary>
        /// The two SetOnRefreshListener overloads are told apart by listener type
        /// (OnRefreshListener2 versus OnRefreshListener), and each routes to its own handler. An
        /// argument whose type implements both interfaces makes the call ambiguous in C# unless it
        /// is cast to one of them.
        /// </summary>
        [Register("setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2;)V", "GetSetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_Handler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        void SetOnRefreshListener(PullToRefreshBase.IOnRefreshListener2 p0);

        [Register("setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener;)V", "GetSetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_Handler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        void SetOnRefreshListener(PullToRefreshBase.IOnRefreshListener p0);

        [Register("setRefreshing", "()V", "GetSetRefreshingHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        void SetRefreshing();

        /// <summary>
        /// IInterpolator is the C# binding of android.view.animation.Interpolator, so any Android
        /// interpolator instance can be passed here.
        /// </summary>
        [Register("setScrollAnimationInterpolator", "(Landroid/view/animation/Interpolator;)V", "GetSetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_Handler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        void SetScrollAnimationInterpolator(IInterpolator p0);

        /// <summary>
        /// StopRefreshing and OnRefreshComplete are registered to separate Java methods, so any
        /// difference between them lies in the Java implementation.
        /// </summary>
        [Register("stopRefreshing", "()V", "GetStopRefreshingHandler:Com.Dranerel.Pulltorefresh.Library.IPullToRefreshInvoker, PullToRefresh")]
        void StopRefreshing();
    }
}
