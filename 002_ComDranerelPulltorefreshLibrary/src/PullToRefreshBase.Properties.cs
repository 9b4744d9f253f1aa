using System;

using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Java.Interop;
using Java.Lang;

namespace Com.Dranerel.Pulltorefresh.Library
{
	public abstract partial class PullToRefreshBase : global::Android.Widget.LinearLayout, global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh
	{
		static Delegate GetIsReadyForPullStartHandler ()
		{
			// The delegate is created once and kept in a static field. Java holds a native entry
			// point to it, so it must stay reachable; if it were collected, a later callback from
			// Java would call into freed code. The string naming this method in the Register
			// attribute is how the runtime finds it, so renaming it breaks the callback.
			if (cb_isReadyForPullStart == null)
				cb_isReadyForPullStart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsReadyForPullStart);
			return cb_isReadyForPullStart;
		}

		/// <summary>
		/// Java calls this when its code asks whether a pull may start. The native handle belongs
		/// to the Java caller's frame, so DoNotTransfer leaves releasing it to Java. The managed
		/// wrapper found for it is the subclass instance that implements the abstract property.
		/// </summary>
		static bool n_IsReadyForPullStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReadyForPullStart;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='isReadyForPullStart' and count(parameter)=0]"
#if DUPLICATE_MEMBER // left out of the build: PullToRefreshBase.cs declares this member too (the form the invoker overrides)
		protected abstract bool IsReadyForPullStart {
			// The handler name here must match the static method that builds the callback
			// delegate. Subclasses must implement this getter, since Java invokes it through that
			// handler.
			[Register ("isReadyForPullStart", "()Z", "GetIsReadyForPullStartHandler")]
			get;
		}
#endif
	
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getLoadingLayoutProxy' and count(parameter)=0]"
		public global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout LoadingLayoutProxy {
			[Register ("getLoadingLayoutProxy", "()Lcom/dranerel/pulltorefresh/library/ILoadingLayout;", "GetGetLoadingLayoutProxyHandler")]
			get {
				// The JNI method ID is looked up once and cached. IntPtr.Zero marks "not yet
				// resolved", so the first call pays for the lookup and later calls reuse it.
				if (id_getLoadingLayoutProxy == IntPtr.Zero)
					id_getLoadingLayoutProxy = JNIEnv.GetMethodID (class_ref, "getLoadingLayoutProxy", "()Lcom/dranerel/pulltorefresh/library/ILoadingLayout;");
				// TransferLocalRef hands the local reference returned by the call to the wrapper,
				// which releases it. Using DoNotTransfer here would leak one local reference per
				// read.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getLoadingLayoutProxy), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getMode' and count(parameter)=0]"
		public global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode Mode {
			[Register ("getMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;", "GetGetModeHandler")]
			get {
				if (id_getMode == IntPtr.Zero)
					id_getMode = JNIEnv.GetMethodID (class_ref, "getMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
				// The enum comes back as a Java object, and TransferLocalRef gives the wrapper
				// ownership of that local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getMode), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMode", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "GetSetMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler")]
			set {
				if (id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
					id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "setMode", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V");
				// The argument array length and order must match the "(L...Mode;)V" signature
				// exactly. JNI does not check it, and a mismatch passes garbage to Java.
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle,
						id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='isPullToRefreshOverScrollEnabled' and count(parameter)=0]"
		public bool PullToRefreshOverScrollEnabled {
			[Register ("isPullToRefreshOverScrollEnabled", "()Z", "GetIsPullToRefreshOverScrollEnabledHandler")]
			get {
				if (id_isPullToRefreshOverScrollEnabled == IntPtr.Zero)
					id_isPullToRefreshOverScrollEnabled = JNIEnv.GetMethodID (class_ref, "isPullToRefreshOverScrollEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isPullToRefreshOverScrollEnabled);
			}
			[Register ("setPullToRefreshOverScrollEnabled", "(Z)V", "GetSetPullToRefreshOverScrollEnabled_ZHandler")]
			set {
				if (id_setPullToRefreshOverScrollEnabled_Z == IntPtr.Zero)
					id_setPullToRefreshOverScrollEnabled_Z = JNIEnv.GetMethodID (class_ref, "setPullToRefreshOverScrollEnabled", "(Z)V");
				// One argument, matching the "(Z)V" signature; the bool is passed as a JNI
				// boolean.
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle,
						id_setPullToRefreshOverScrollEnabled_Z, __args);
			}
		}

		static Delegate GetGetPullToRefreshScrollDirectionHandler ()
		{
			// Cached for the same reason as the other callback delegates: Java keeps a pointer to
			// it.
			if (cb_getPullToRefreshScrollDirection == null)
				cb_getPullToRefreshScrollDirection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPullToRefreshScrollDirection);
			return cb_getPullToRefreshScrollDirection;
		}

		static IntPtr n_GetPullToRefreshScrollDirection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned object gets a new local reference for the Java caller. Java then owns
			// that reference and frees it when the native frame returns; the managed wrapper keeps
			// its own.
			return JNIEnv.ToLocalJniHandle (__this.PullToRefreshScrollDirection);
		}

		/// <summary>
		/// This is abstract, so every concrete subclass must supply the scroll orientation that
		/// Java reads through the callback above.
		/// </summary>
#if DUPLICATE_MEMBER // left out of the build: PullToRefreshBase.cs declares this member too (the form the invoker overrides)
		protected abstract global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation PullToRefreshScrollDirection {
			[Register ("getPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;", "GetGetPullToRefreshScrollDirectionHandler")]
			get;
		}
#endif

		static Delegate GetGetPullToRefreshScrollDurationHandler ()
		{
			// Delegate kept alive in a static field so the native pointer Java holds stays valid.
			if (cb_getPullToRefreshScrollDuration == null)
				cb_getPullToRefreshScrollDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPullToRefreshScrollDuration);
			return cb_getPullToRefreshScrollDuration;
		}

		static int n_GetPullToRefreshScrollDuration (IntPtr jnienv, IntPtr native__this)
		{
			// Java asks the managed instance for the scroll duration. A managed override answers
			// here; otherwise the getter below forwards to the Java default.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PullToRefreshScrollDuration;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getPullToRefreshScrollDuration' and count(parameter)=0]"
		protected virtual int PullToRefreshScrollDuration {
			[Register ("getPullToRefreshScrollDuration", "()I", "GetGetPullToRefreshScrollDurationHandler")]
			get {
				if (id_getPullToRefreshScrollDuration == IntPtr.Zero)
					id_getPullToRefreshScrollDuration = JNIEnv.GetMethodID (class_ref, "getPullToRefreshScrollDuration", "()I");
				// When the runtime type is exactly the bound Java class, a normal virtual call is
				// enough. A managed subclass that overrides this property reaches here through
				// base, so the call must be nonvirtual on ThresholdClass. A virtual call would
				// dispatch back into the override and recurse without end.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getPullToRefreshScrollDuration);
				else
					return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPullToRefreshScrollDuration", "()I"));
			}
		}

		static Delegate GetGetPullToRefreshScrollDurationLongerHandler ()
		{
			// Same static caching as the other callbacks.
			if (cb_getPullToRefreshScrollDurationLonger == null)
				cb_getPullToRefreshScrollDurationLonger = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPullToRefreshScrollDurationLonger);
			return cb_getPullToRefreshScrollDurationLonger;
		}

		static int n_GetPullToRefreshScrollDurationLonger (IntPtr jnienv, IntPtr native__this)
		{
			// Same callback pattern as the shorter duration, for the longer scroll time.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PullToRefreshScrollDurationLonger;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getPullToRefreshScrollDurationLonger' and count(parameter)=0]"
		protected virtual int PullToRefreshScrollDurationLonger {
			[Register ("getPullToRefreshScrollDurationLonger", "()I", "GetGetPullToRefreshScrollDurationLongerHandler")]
			get {
				if (id_getPullToRefreshScrollDurationLonger == IntPtr.Zero)
					id_getPullToRefreshScrollDurationLonger = JNIEnv.GetMethodID (class_ref, "getPullToRefreshScrollDurationLonger", "()I");
				// Same split as PullToRefreshScrollDuration: nonvirtual for managed subclasses so
				// base calls from an override terminate in Java.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getPullToRefreshScrollDurationLonger);
				else
					return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPullToRefreshScrollDurationLonger", "()I"));
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getRefreshableView' and count(parameter)=0]"
		public global::Java.Lang.Object RefreshableView {
			[Register ("getRefreshableView", "()Landroid/view/View;", "GetGetRefreshableViewHandler")]
			get {
				if (id_getRefreshableView == IntPtr.Zero)
					id_getRefreshableView = JNIEnv.GetMethodID (class_ref, "getRefreshableView", "()Landroid/view/View;");
				// The Java getter returns a View, but this wrapper is typed as Java.Lang.Object,
				// so callers must cast to the concrete view type themselves.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getRefreshableView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetRefreshableViewWrapperHandler ()
		{
			// Same static caching as the other callbacks.
			if (cb_getRefreshableViewWrapper == null)
				cb_getRefreshableViewWrapper = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRefreshableViewWrapper);
			return cb_getRefreshableViewWrapper;
		}

		static IntPtr n_GetRefreshableViewWrapper (IntPtr jnienv, IntPtr native__this)
		{
			// Lets Java obtain the wrapper frame from a managed override. The result is converted
			// to a fresh local reference for the caller.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RefreshableViewWrapper);
		}

		protected virtual global::Android.Widget.FrameLayout RefreshableViewWrapper {
			[Register ("getRefreshableViewWrapper", "()Landroid/widget/FrameLayout;", "GetGetRefreshableViewWrapperHandler")]
			get {
				if (id_getRefreshableViewWrapper == IntPtr.Zero)
					id_getRefreshableViewWrapper = JNIEnv.GetMethodID (class_ref, "getRefreshableViewWrapper", "()Landroid/widget/FrameLayout;");
				// The exact type is dispatched virtually. Any managed subclass goes through
				// CallNonvirtualObjectMethod against ThresholdClass, so
				// base.RefreshableViewWrapper from an override reaches the Java getter.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getRefreshableViewWrapper), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRefreshableViewWrapper", "()Landroid/widget/FrameLayout;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='isRefreshing' and count(parameter)=0]"
		public bool Refreshing {
			[Register ("isRefreshing", "()Z", "GetIsRefreshingHandler")]
			get {
				if (id_isRefreshing == IntPtr.Zero)
					id_isRefreshing = JNIEnv.GetMethodID (class_ref, "isRefreshing", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isRefreshing);
			}
			[Register ("setRefreshing", "(Z)V", "GetSetRefreshing_ZHandler")]
			set {
				if (id_setRefreshing_Z == IntPtr.Zero)
					id_setRefreshing_Z = JNIEnv.GetMethodID (class_ref, "setRefreshing", "(Z)V");
				// Calls the Java setter with one boolean, matching "(Z)V"; whatever refresh work
				// follows is done on the Java side.
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle,
						id_setRefreshing_Z, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='isScrollingWhileRefreshingEnabled' and count(parameter)=0]"
		public bool ScrollingWhileRefreshingEnabled {
			[Register ("isScrollingWhileRefreshingEnabled", "()Z", "GetIsScrollingWhileRefreshingEnabledHandler")]
			get {
				if (id_isScrollingWhileRefreshingEnabled == IntPtr.Zero)
					id_isScrollingWhileRefreshingEnabled = JNIEnv.GetMethodID (class_ref, "isScrollingWhileRefreshingEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isScrollingWhileRefreshingEnabled);
			}
			[Register ("setScrollingWhileRefreshingEnabled", "(Z)V", "GetSetScrollingWhileRefreshingEnabled_ZHandler")]
			set {
				if (id_setScrollingWhileRefreshingEnabled_Z == IntPtr.Zero)
					id_setScrollingWhileRefreshingEnabled_Z = JNIEnv.GetMethodID (class_ref, "setScrollingWhileRefreshingEnabled", "(Z)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle,
						id_setScrollingWhileRefreshingEnabled_Z, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getShowViewWhileRefreshing' and count(parameter)=0]"
		public bool ShowViewWhileRefreshing {
			[Register ("getShowViewWhileRefreshing", "()Z", "GetGetShowViewWhileRefreshingHandler")]
			get {
				if (id_getShowViewWhileRefreshing == IntPtr.Zero)
					id_getShowViewWhileRefreshing = JNIEnv.GetMethodID (class_ref, "getShowViewWhileRefreshing", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_getShowViewWhileRefreshing);
			}
			[Register ("setShowViewWhileRefreshing", "(Z)V", "GetSetShowViewWhileRefreshing_ZHandler")]
			set {
				if (id_setShowViewWhileRefreshing_Z == IntPtr.Zero)
					id_setShowViewWhileRefreshing_Z = JNIEnv.GetMethodID (class_ref, "setShowViewWhileRefreshing", "(Z)V");
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle,
						id_setShowViewWhileRefreshing_Z, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getState' and count(parameter)=0]"
		public global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState State {
			[Register ("getState", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;", "GetGetStateHandler")]
			get {
				if (id_getState == IntPtr.Zero)
					id_getState = JNIEnv.GetMethodID (class_ref, "getState", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
				// The state value is a Java enum instance wrapped in managed form; the returned
				// local reference is released by the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getState), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='addViewInternal' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='android.view.ViewGroup.LayoutParams']]"
		[Register ("addViewInternal", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V", "")]
		protected void AddViewInternal (global::Android.Views.View p0, global::Android.Views.ViewGroup.LayoutParams p1)
		{
			if (id_addViewInternal_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == IntPtr.Zero)
				id_addViewInternal_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "addViewInternal", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V");
			// Two arguments in signature order: the view, then its layout params.
			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle,
					id_addViewInternal_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='addViewInternal' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='android.view.ViewGroup.LayoutParams']]"
		[Register ("addViewInternal", "(Landroid/view/View;ILandroid/view/ViewGroup$LayoutParams;)V", "")]
		protected void AddViewInternal (global::Android.Views.View p0, int p1, global::Android.Views.ViewGroup.LayoutParams p2)
		{
			if (id_addViewInternal_Landroid_view_View_ILandroid_view_ViewGroup_LayoutParams_ == IntPtr.Zero)
				id_addViewInternal_Landroid_view_View_ILandroid_view_ViewGroup_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "addViewInternal", "(Landroid/view/View;ILandroid/view/ViewGroup$LayoutParams;)V");
			// Three arguments in signature order: view, child index, layout params. The int is
			// passed as a JNI int.
			JValue[] __args = new JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle,
					id_addViewInternal_Landroid_view_View_ILandroid_view_ViewGroup_LayoutParams_, __args);
		}

		/// <summary>
		/// Same static caching as the other callbacks.
		/// </summary>
		static Delegate GetCanAutoFreshHandler ()
		{
			if (cb_canAutoFresh == null)
				cb_canAutoFresh = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CanAutoFresh);
			return cb_canAutoFresh;
		}

		static bool n_CanAutoFresh (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java asks managed code whether an automatic refresh may start; an override of
			// CanAutoFresh decides, otherwise the base call reaches Java.
			return __this.CanAutoFresh ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='canAutoFresh' and count(parameter)=0]"
		[Register ("canAutoFresh", "()Z", "GetCanAutoFreshHandler")]
		public virtual bool CanAutoFresh ()
		{
			if (id_canAutoFresh == IntPtr.Zero)
				id_canAutoFresh = JNIEnv.GetMethodID (class_ref, "canAutoFresh", "()Z");
			// Same dispatch split as the other virtual members. A managed override calling base
			// must reach the Java implementation nonvirtually, or the Java side would route the
			// call back to the override.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_canAutoFresh);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canAutoFresh", "()Z"));
		}

		static Delegate GetCreateLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_Handler ()
		{
			// The delegate type lists the JNI env, the instance and three object handles, then the
			// returned handle. It must match the parameter list of the static callback.
			if (cb_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ == null)
				cb_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_);
			return cb_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_;
		}

		static IntPtr n_CreateLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// All four incoming handles belong to the Java caller, so none is taken over here. The
			// result is converted to a new local reference that Java owns.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.TypedArray p2 = global::Java.Lang.Object.GetObject<global::Android.Content.Res.TypedArray> (native_p2, JniHandleOwnership.DoNotTransfer);
			// A managed override of CreateLoadingLayout runs here. A null result becomes a null
			// handle for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateLoadingLayout (p0, p1, p2));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='createLoadingLayout' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode'] and parameter[3][@type='android.content.res.TypedArray']]"
		[Register ("createLoadingLayout", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Landroid/content/res/TypedArray;)Lcom/dranerel/pulltorefresh/library/internal/LoadingLayout;", "GetCreateLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_Handler")]
		protected virtual global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout CreateLoadingLayout (global::Android.Content.Context p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1, global::Android.Content.Res.TypedArray p2)
		{
			if (id_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ == IntPtr.Zero)
				id_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ = JNIEnv.GetMethodID (class_ref, "createLoadingLayout", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Landroid/content/res/TypedArray;)Lcom/dranerel/pulltorefresh/library/internal/LoadingLayout;");
			JValue[] __args = new JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __rm;
			// The exact-type case can use the cached method ID. Subclasses resolve the ID against
			// ThresholdClass on every call and invoke it nonvirtually, so base calls from an
			// override end at the Java implementation and do not loop.
			if (GetType () == ThresholdType)
				__rm = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__rm = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createLoadingLayout", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Landroid/content/res/TypedArray;)Lcom/dranerel/pulltorefresh/library/internal/LoadingLayout;"), __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate GetCreateLoadingLayoutProxy_ZZHandler ()
		{
			// Two JNI booleans map directly to C# bool in this delegate's signature.
			if (cb_createLoadingLayoutProxy_ZZ == null)
				cb_createLoadingLayoutProxy_ZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool, IntPtr>) n_CreateLoadingLayoutProxy_ZZ);
			return cb_createLoadingLayoutProxy_ZZ;
		}

		static IntPtr n_CreateLoadingLayoutProxy_ZZ (IntPtr jnienv, IntPtr native__this, bool p0, bool p1)
		{
			// The two flags are forwarded unchanged in their original order to the managed
			// CreateLoadingLayoutProxy.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateLoadingLayoutProxy (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='createLoadingLayoutProxy' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
		[Register ("createLoadingLayoutProxy", "(ZZ)Lcom/dranerel/pulltorefresh/library/LoadingLayoutProxy;", "GetCreateLoadingLayoutProxy_ZZHandler")]
		protected virtual global::Com.Dranerel.Pulltorefresh.Library.LoadingLayoutProxy CreateLoadingLayoutProxy (bool p0, bool p1)
		{
			if (id_createLoadingLayoutProxy_ZZ == IntPtr.Zero)
				id_createLoadingLayoutProxy_ZZ = JNIEnv.GetMethodID (class_ref, "createLoadingLayoutProxy", "(ZZ)Lcom/dranerel/pulltorefresh/library/LoadingLayoutProxy;");
			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Virtual call only for the exact bound type. Derived managed types take the
			// nonvirtual path so an override that calls base does not re-enter itself.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.LoadingLayoutProxy> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_createLoadingLayoutProxy_ZZ, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.LoadingLayoutProxy> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createLoadingLayoutProxy", "(ZZ)Lcom/dranerel/pulltorefresh/library/LoadingLayoutProxy;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Same static caching as the other callbacks.
		/// </summary>
		static Delegate GetCreateRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_Handler ()
		{
			if (cb_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_ == null)
				cb_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_);
			return cb_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_;
		}

		static IntPtr n_CreateRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Java calls this while building the widget to get the scrollable child from the
			// subclass. The context and attribute handles are borrowed, not owned.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Util.IAttributeSet p1 = global::Java.Lang.Object.GetObject<global::Android.Util.IAttributeSet> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The new view is handed back to Java as a local reference; Java is then responsible
			// for it.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateRefreshableView (p0, p1));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='createRefreshableView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
#if DUPLICATE_MEMBER // left out of the build: PullToRefreshBase.cs declares this member too (the form the invoker overrides)
		[Register ("createRefreshableView", "(Landroid/content/Context;Landroid/util/AttributeSet;)Landroid/view/View;", "GetCreateRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_Handler")]
		protected abstract global::Android.Views.View CreateRefreshableView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1);
#endif

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='demo' and count(parameter)=0]"
		[Register ("demo", "()Z", "")]
		public bool Demo ()
		{
			if (id_demo == IntPtr.Zero)
				id_demo = JNIEnv.GetMethodID (class_ref, "demo", "()Z");
			// Non-virtual binding: the empty handler name in Register means Java never calls back
			// into managed code for this method.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_demo);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='disableLoadingLayoutVisibilityChanges' and count(parameter)=0]"
		[Register ("disableLoadingLayoutVisibilityChanges", "()V", "")]
		protected void DisableLoadingLayoutVisibilityChanges ()
		{
			if (id_disableLoadingLayoutVisibilityChanges == IntPtr.Zero)
				id_disableLoadingLayoutVisibilityChanges = JNIEnv.GetMethodID (class_ref, "disableLoadingLayoutVisibilityChanges", "()V");
			// This is a plain instance call; an empty handler name in Register means managed code
			// cannot override it.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_disableLoadingLayoutVisibilityChanges);
		}
	}
}
