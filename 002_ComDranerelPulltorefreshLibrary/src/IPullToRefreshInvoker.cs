/*
 * Lets managed code drive a Java object that implements the pull-to-refresh interface by
 * forwarding each property and method of the C# interface over JNI. It also lets Java call managed
 * implementations back through static native callbacks. A wrapper is built from a JNI handle:
 * Validate checks the instance against the interface class found when the type initializes, then
 * the constructor pins the object's own runtime class as a global reference. Each outgoing call
 * looks up its Java method ID on that class the first time, caches it in an instance field and
 * then invokes it on Handle. Incoming calls go through a lazily built static delegate around an n_
 * method, which finds the managed object for the Java this and calls the matching member; Dispose
 * releases the pinned class reference before the base wrapper is torn down.
 */
using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library {
	/// <summary>
	/// Maps this type to the Java interface name. DoNotGenerateAcw tells the build not to emit a
	/// Java callable wrapper for it, so this class only wraps Java objects that already exist
	/// rather than being instantiated from Java.
	/// </summary>
	[Register ("com/dranerel/pulltorefresh/library/IPullToRefresh", DoNotGenerateAcw=true)]
	internal class IPullToRefreshInvoker : global::Java.Lang.Object, IPullToRefresh
	{

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, not the interface. It
		/// is the lookup class for every GetMethodID below and is reported as ThresholdClass. It is
		/// set once in the constructor and is IntPtr.Zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Resolves a raw handle to a managed IPullToRefresh. The transfer value says whether the
		/// caller's reference is consumed by the wrapper or left for the caller to release.
		/// </summary>
		public static IPullToRefresh GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPullToRefresh> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle whose object does not
		/// implement the Java interface is rejected before any wrapper state exists. The check uses
		/// java_class_ref, the interface class itself. For example, a handle to a java.lang.String
		/// fails here, and the message names the runtime class of that instance.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.dranerel.pulltorefresh.library.IPullToRefresh"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference this wrapper owns, then lets the base dispose the
		/// object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check together with the reset below makes a second Dispose harmless,
			// because after the first pass there is no reference left to delete twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first through the base call, so Handle is already set and checked when the
		/// body asks for its class.
		/// </summary>
		public IPullToRefreshInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields the concrete class of the object, so method IDs found later
			// resolve to that class's implementation of each interface method. The result is a
			// local reference, valid only in the current native frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoting to a global reference keeps the class usable across later calls and keeps
			// it loaded, which the cached method IDs rely on to stay valid.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is not needed once the global one exists. Deleting it keeps the
			// JNI local reference table from filling up when many wrappers are created in one
			// native frame.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached Java-to-managed callback for getCurrentMode. It is static and created once, then
		/// shared by every instance. The same trio of cb_ field, Get...Handler and n_ method
		/// repeats for each member below.
		/// </summary>
		static Delegate cb_getCurrentMode;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_GetCurrentMode with JNINativeWrapper.CreateDelegate on the first request and
		/// returns the same delegate afterwards. The static field keeps the delegate reachable for
		/// as long as native code may call it.
		/// </summary>
		static Delegate GetGetCurrentModeHandler ()
		{
			if (cb_getCurrentMode == null)
				cb_getCurrentMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentMode);
			return cb_getCurrentMode;
		}

		/// <summary>
		/// Entry point when Java calls getCurrentMode on a managed implementation. jnienv is the
		/// calling thread's JNI environment and native__this the Java object.
		/// </summary>
		static IntPtr n_GetCurrentMode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the caller's reference to native__this with Java. The lookup
			// returns the managed peer without taking ownership of that reference.
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands back a new local reference to the managed mode's Java object,
			// and the JVM takes it over once this method returns.
			return JNIEnv.ToLocalJniHandle (__this.CurrentMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of getCurrentMode on class_ref, where zero means not looked up yet. Each id_
		/// field below follows this rule and is per instance because class_ref is.
		/// </summary>
		IntPtr id_getCurrentMode;
		public unsafe global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode CurrentMode {
			get {
				// Only the first access pays for GetMethodID, and later accesses reuse the cached
				// ID. The signature string must match the Java method exactly: no arguments,
				// returning a PullToRefreshBase$Mode object.
				if (id_getCurrentMode == IntPtr.Zero)
					id_getCurrentMode = JNIEnv.GetMethodID (class_ref, "getCurrentMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
				// CallObjectMethod returns a local reference. TransferLocalRef hands it to
				// GetObject, which builds the managed wrapper and takes over that reference, so no
				// local reference is left behind per call.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (JNIEnv.CallObjectMethod (Handle, id_getCurrentMode), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback for Java's getFilterTouchEvents. The _Z callback below serves the setter, and
		/// its suffix matches the single boolean argument in the JNI signature.
		/// </summary>
		static Delegate cb_getFilterTouchEvents;
#pragma warning disable 0169
		static Delegate GetGetFilterTouchEventsHandler ()
		{
			if (cb_getFilterTouchEvents == null)
				cb_getFilterTouchEvents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetFilterTouchEvents);
			return cb_getFilterTouchEvents;
		}

		/// <summary>
		/// A JNI boolean maps directly to bool, so the property value is returned with no reference
		/// handling.
		/// </summary>
		static bool n_GetFilterTouchEvents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FilterTouchEvents;
		}
#pragma warning restore 0169

		static Delegate cb_setFilterTouchEvents_Z;
#pragma warning disable 0169
		static Delegate GetSetFilterTouchEvents_ZHandler ()
		{
			if (cb_setFilterTouchEvents_Z == null)
				cb_setFilterTouchEvents_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFilterTouchEvents_Z);
			return cb_setFilterTouchEvents_Z;
		}

		/// <summary>
		/// p0 is the boolean Java passed to setFilterTouchEvents, and it is assigned straight to
		/// the managed property.
		/// </summary>
		static void n_SetFilterTouchEvents_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FilterTouchEvents = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and the setter each cache their own ID, because getFilterTouchEvents ()Z and
		/// setFilterTouchEvents (Z)V are separate Java methods.
		/// </summary>
		IntPtr id_getFilterTouchEvents;
		IntPtr id_setFilterTouchEvents_Z;
		public unsafe bool FilterTouchEvents {
			get {
				if (id_getFilterTouchEvents == IntPtr.Zero)
					id_getFilterTouchEvents = JNIEnv.GetMethodID (class_ref, "getFilterTouchEvents", "()Z");
				// CallBooleanMethod returns the primitive directly, so unlike the object getters
				// there is no reference to release.
				return JNIEnv.CallBooleanMethod (Handle, id_getFilterTouchEvents);
			}
			set {
				if (id_setFilterTouchEvents_Z == IntPtr.Zero)
					id_setFilterTouchEvents_Z = JNIEnv.GetMethodID (class_ref, "setFilterTouchEvents", "(Z)V");
				// The argument goes in a one-slot JValue array on the stack. It lives only for
				// this call, which is as long as CallVoidMethod reads it.
				JValue* __args = stackalloc JValue [1];
				// JValue(bool) packs the value as a JNI boolean to match the Z in the setter
				// signature.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setFilterTouchEvents_Z, __args);
			}
		}

		/// <summary>
		/// Pull-to-refresh enabled is read-only here: only isPullToRefreshEnabled has a callback
		/// and a cached ID, with no setter pair.
		/// </summary>
		static Delegate cb_isPullToRefreshEnabled;
#pragma warning disable 0169
		static Delegate GetIsPullToRefreshEnabledHandler ()
		{
			if (cb_isPullToRefreshEnabled == null)
				cb_isPullToRefreshEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPullToRefreshEnabled);
			return cb_isPullToRefreshEnabled;
		}

		static bool n_IsPullToRefreshEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPullToRefreshEnabled;
		}
#pragma warning restore 0169

		IntPtr id_isPullToRefreshEnabled;
		public unsafe bool IsPullToRefreshEnabled {
			get {
				if (id_isPullToRefreshEnabled == IntPtr.Zero)
					id_isPullToRefreshEnabled = JNIEnv.GetMethodID (class_ref, "isPullToRefreshEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isPullToRefreshEnabled);
			}
		}

		/// <summary>
		/// Callback for the no-argument getLoadingLayoutProxy. The two-boolean overload further
		/// down has its own _ZZ callback and ID, because Java tells the two apart only by
		/// signature.
		/// </summary>
		static Delegate cb_getLoadingLayoutProxy;
#pragma warning disable 0169
		static Delegate GetGetLoadingLayoutProxyHandler ()
		{
			if (cb_getLoadingLayoutProxy == null)
				cb_getLoadingLayoutProxy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLoadingLayoutProxy);
			return cb_getLoadingLayoutProxy;
		}

		static IntPtr n_GetLoadingLayoutProxy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The proxy goes back to Java as a fresh local reference made from the managed
			// wrapper's handle.
			return JNIEnv.ToLocalJniHandle (__this.LoadingLayoutProxy);
		}
#pragma warning restore 0169

		IntPtr id_getLoadingLayoutProxy;
		public unsafe global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout LoadingLayoutProxy {
			get {
				// Cached separately from id_getLoadingLayoutProxy_ZZ even though the Java name is
				// the same, because this ID is for the ()-signature variant.
				if (id_getLoadingLayoutProxy == IntPtr.Zero)
					id_getLoadingLayoutProxy = JNIEnv.GetMethodID (class_ref, "getLoadingLayoutProxy", "()Lcom/dranerel/pulltorefresh/library/ILoadingLayout;");
				// The ILoadingLayout wrapper takes over the local reference from Java through
				// TransferLocalRef, as in the other object getters.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (JNIEnv.CallObjectMethod (Handle, id_getLoadingLayoutProxy), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMode;
#pragma warning disable 0169
		static Delegate GetGetModeHandler ()
		{
			if (cb_getMode == null)
				cb_getMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMode);
			return cb_getMode;
		}

		static IntPtr n_GetMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Mode);
		}
#pragma warning restore 0169

		/// <summary>
		/// The setter callback's name carries the mangled parameter type PullToRefreshBase$Mode,
		/// which keeps it distinct from the plain getMode callback above.
		/// </summary>
		static Delegate cb_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
#pragma warning disable 0169
		static Delegate GetSetMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
		{
			if (cb_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
				cb_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
			return cb_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		}

		static void n_SetMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming mode is a borrowed reference owned by the Java caller, so it is wrapped
			// with DoNotTransfer and not released here.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Mode = p0;
		}
#pragma warning restore 0169

		IntPtr id_getMode;
		IntPtr id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		/// <summary>
		/// Reads and writes the Java object's mode. Both directions use the same
		/// PullToRefreshBase$Mode type in their JNI signatures.
		/// </summary>
		public unsafe global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode Mode {
			get {
				if (id_getMode == IntPtr.Zero)
					id_getMode = JNIEnv.GetMethodID (class_ref, "getMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (JNIEnv.CallObjectMethod (Handle, id_getMode), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
					id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "setMode", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V");
				JValue* __args = stackalloc JValue [1];
				// A JValue built from a Java object wrapper carries that object's JNI handle, so
				// Java receives the same mode instance the caller passed.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, __args);
			}
		}

		/// <summary>
		/// Java names this getter isPullToRefreshOverScrollEnabled while the managed property has
		/// no Is prefix. The lookup below still uses the Java name.
		/// </summary>
		static Delegate cb_isPullToRefreshOverScrollEnabled;
#pragma warning disable 0169
		static Delegate GetIsPullToRefreshOverScrollEnabledHandler ()
		{
			if (cb_isPullToRefreshOverScrollEnabled == null)
				cb_isPullToRefreshOverScrollEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPullToRefreshOverScrollEnabled);
			return cb_isPullToRefreshOverScrollEnabled;
		}

		static bool n_IsPullToRefreshOverScrollEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PullToRefreshOverScrollEnabled;
		}
#pragma warning restore 0169

		static Delegate cb_setPullToRefreshOverScrollEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetPullToRefreshOverScrollEnabled_ZHandler ()
		{
			if (cb_setPullToRefreshOverScrollEnabled_Z == null)
				cb_setPullToRefreshOverScrollEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPullToRefreshOverScrollEnabled_Z);
			return cb_setPullToRefreshOverScrollEnabled_Z;
		}

		static void n_SetPullToRefreshOverScrollEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PullToRefreshOverScrollEnabled = p0;
		}
#pragma warning restore 0169

		IntPtr id_isPullToRefreshOverScrollEnabled;
		IntPtr id_setPullToRefreshOverScrollEnabled_Z;
		/// <summary>
		/// Maps isPullToRefreshOverScrollEnabled ()Z and setPullToRefreshOverScrollEnabled (Z)V
		/// onto one bool property, each with its own cached ID.
		/// </summary>
		public unsafe bool PullToRefreshOverScrollEnabled {
			get {
				if (id_isPullToRefreshOverScrollEnabled == IntPtr.Zero)
					id_isPullToRefreshOverScrollEnabled = JNIEnv.GetMethodID (class_ref, "isPullToRefreshOverScrollEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isPullToRefreshOverScrollEnabled);
			}
			set {
				if (id_setPullToRefreshOverScrollEnabled_Z == IntPtr.Zero)
					id_setPullToRefreshOverScrollEnabled_Z = JNIEnv.GetMethodID (class_ref, "setPullToRefreshOverScrollEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setPullToRefreshOverScrollEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback for getRefreshableView. The managed value is returned to Java as a new local
		/// reference.
		/// </summary>
		static Delegate cb_getRefreshableView;
#pragma warning disable 0169
		static Delegate GetGetRefreshableViewHandler ()
		{
			if (cb_getRefreshableView == null)
				cb_getRefreshableView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRefreshableView);
			return cb_getRefreshableView;
		}

		static IntPtr n_GetRefreshableView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RefreshableView);
		}
#pragma warning restore 0169

		IntPtr id_getRefreshableView;
		/// <summary>
		/// Typed as Java.Lang.Object although the Java signature below returns android.view.View,
		/// so callers that need a View have to convert the result themselves.
		/// </summary>
		public unsafe global::Java.Lang.Object RefreshableView {
			get {
				if (id_getRefreshableView == IntPtr.Zero)
					id_getRefreshableView = JNIEnv.GetMethodID (class_ref, "getRefreshableView", "()Landroid/view/View;");
				// GetObject with Java.Lang.Object builds a wrapper of the base type, and the local
				// reference is taken over as in the other object getters.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getRefreshableView), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Refreshing setter callback is setRefreshing with one boolean (_Z). The no-argument
		/// setRefreshing has its own callback further down.
		/// </summary>
		static Delegate cb_isRefreshing;
#pragma warning disable 0169
		static Delegate GetIsRefreshingHandler ()
		{
			if (cb_isRefreshing == null)
				cb_isRefreshing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRefreshing);
			return cb_isRefreshing;
		}

		static bool n_IsRefreshing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Refreshing;
		}
#pragma warning restore 0169

		static Delegate cb_setRefreshing_Z;
#pragma warning disable 0169
		static Delegate GetSetRefreshing_ZHandler ()
		{
			if (cb_setRefreshing_Z == null)
				cb_setRefreshing_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRefreshing_Z);
			return cb_setRefreshing_Z;
		}

		static void n_SetRefreshing_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Refreshing = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Two IDs are needed, because isRefreshing ()Z and setRefreshing (Z)V are distinct
		/// methods. Both are kept apart from id_setRefreshing, which belongs to the ()V overload.
		/// </summary>
		IntPtr id_isRefreshing;
		IntPtr id_setRefreshing_Z;
		public unsafe bool Refreshing {
			get {
				if (id_isRefreshing == IntPtr.Zero)
					id_isRefreshing = JNIEnv.GetMethodID (class_ref, "isRefreshing", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isRefreshing);
			}
			set {
				if (id_setRefreshing_Z == IntPtr.Zero)
					id_setRefreshing_Z = JNIEnv.GetMethodID (class_ref, "setRefreshing", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Setting Refreshing = true puts true in the single JValue slot and calls
				// setRefreshing(Z). Setting false goes through the same path with false.
				JNIEnv.CallVoidMethod (Handle, id_setRefreshing_Z, __args);
			}
		}

		/// <summary>
		/// Callback for isScrollingWhileRefreshingEnabled. It is paired with the _Z setter callback
		/// that follows.
		/// </summary>
		static Delegate cb_isScrollingWhileRefreshingEnabled;
#pragma warning disable 0169
		static Delegate GetIsScrollingWhileRefreshingEnabledHandler ()
		{
			if (cb_isScrollingWhileRefreshingEnabled == null)
				cb_isScrollingWhileRefreshingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScrollingWhileRefreshingEnabled);
			return cb_isScrollingWhileRefreshingEnabled;
		}

		static bool n_IsScrollingWhileRefreshingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ScrollingWhileRefreshingEnabled;
		}
#pragma warning restore 0169

		static Delegate cb_setScrollingWhileRefreshingEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetScrollingWhileRefreshingEnabled_ZHandler ()
		{
			if (cb_setScrollingWhileRefreshingEnabled_Z == null)
				cb_setScrollingWhileRefreshingEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetScrollingWhileRefreshingEnabled_Z);
			return cb_setScrollingWhileRefreshingEnabled_Z;
		}

		static void n_SetScrollingWhileRefreshingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ScrollingWhileRefreshingEnabled = p0;
		}
#pragma warning restore 0169

		IntPtr id_isScrollingWhileRefreshingEnabled;
		IntPtr id_setScrollingWhileRefreshingEnabled_Z;
		/// <summary>
		/// Maps isScrollingWhileRefreshingEnabled and setScrollingWhileRefreshingEnabled onto one
		/// property, with the same lazy ID lookup as the other boolean pairs.
		/// </summary>
		public unsafe bool ScrollingWhileRefreshingEnabled {
			get {
				if (id_isScrollingWhileRefreshingEnabled == IntPtr.Zero)
					id_isScrollingWhileRefreshingEnabled = JNIEnv.GetMethodID (class_ref, "isScrollingWhileRefreshingEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isScrollingWhileRefreshingEnabled);
			}
			set {
				if (id_setScrollingWhileRefreshingEnabled_Z == IntPtr.Zero)
					id_setScrollingWhileRefreshingEnabled_Z = JNIEnv.GetMethodID (class_ref, "setScrollingWhileRefreshingEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setScrollingWhileRefreshingEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Unlike the is... pairs, this Java getter is named getShowViewWhileRefreshing, and both
		/// the callback and the lookup string follow that name.
		/// </summary>
		static Delegate cb_getShowViewWhileRefreshing;
#pragma warning disable 0169
		static Delegate GetGetShowViewWhileRefreshingHandler ()
		{
			if (cb_getShowViewWhileRefreshing == null)
				cb_getShowViewWhileRefreshing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetShowViewWhileRefreshing);
			return cb_getShowViewWhileRefreshing;
		}

		static bool n_GetShowViewWhileRefreshing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShowViewWhileRefreshing;
		}
#pragma warning restore 0169

		static Delegate cb_setShowViewWhileRefreshing_Z;
#pragma warning disable 0169
		static Delegate GetSetShowViewWhileRefreshing_ZHandler ()
		{
			if (cb_setShowViewWhileRefreshing_Z == null)
				cb_setShowViewWhileRefreshing_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetShowViewWhileRefreshing_Z);
			return cb_setShowViewWhileRefreshing_Z;
		}

		static void n_SetShowViewWhileRefreshing_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowViewWhileRefreshing = p0;
		}
#pragma warning restore 0169

		IntPtr id_getShowViewWhileRefreshing;
		IntPtr id_setShowViewWhileRefreshing_Z;
		/// <summary>
		/// Reads getShowViewWhileRefreshing ()Z and writes setShowViewWhileRefreshing (Z)V on the
		/// wrapped object.
		/// </summary>
		public unsafe bool ShowViewWhileRefreshing {
			get {
				if (id_getShowViewWhileRefreshing == IntPtr.Zero)
					id_getShowViewWhileRefreshing = JNIEnv.GetMethodID (class_ref, "getShowViewWhileRefreshing", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_getShowViewWhileRefreshing);
			}
			set {
				if (id_setShowViewWhileRefreshing_Z == IntPtr.Zero)
					id_setShowViewWhileRefreshing_Z = JNIEnv.GetMethodID (class_ref, "setShowViewWhileRefreshing", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setShowViewWhileRefreshing_Z, __args);
			}
		}

		/// <summary>
		/// State is read-only: only getState has a callback and a cached ID.
		/// </summary>
		static Delegate cb_getState;
#pragma warning disable 0169
		static Delegate GetGetStateHandler ()
		{
			if (cb_getState == null)
				cb_getState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetState);
			return cb_getState;
		}

		static IntPtr n_GetState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.State);
		}
#pragma warning restore 0169

		IntPtr id_getState;
		public unsafe global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState State {
			get {
				if (id_getState == IntPtr.Zero)
					id_getState = JNIEnv.GetMethodID (class_ref, "getState", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
				// Returns the PullToRefreshBase$State wrapper for the state object Java hands
				// back, taking over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (JNIEnv.CallObjectMethod (Handle, id_getState), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_demo;
#pragma warning disable 0169
		static Delegate GetDemoHandler ()
		{
			if (cb_demo == null)
				cb_demo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Demo);
			return cb_demo;
		}

		/// <summary>
		/// Forwards Java's demo call to the managed Demo method and returns its boolean unchanged.
		/// </summary>
		static bool n_Demo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Demo ();
		}
#pragma warning restore 0169

		IntPtr id_demo;
		public unsafe bool Demo ()
		{
			if (id_demo == IntPtr.Zero)
				id_demo = JNIEnv.GetMethodID (class_ref, "demo", "()Z");
			// Calls the Java demo method with signature ()Z and returns its boolean result
			// directly.
			return JNIEnv.CallBooleanMethod (Handle, id_demo);
		}

		static Delegate cb_getLoadingLayoutProxy_ZZ;
#pragma warning disable 0169
		static Delegate GetGetLoadingLayoutProxy_ZZHandler ()
		{
			if (cb_getLoadingLayoutProxy_ZZ == null)
				cb_getLoadingLayoutProxy_ZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool, IntPtr>) n_GetLoadingLayoutProxy_ZZ);
			return cb_getLoadingLayoutProxy_ZZ;
		}

		/// <summary>
		/// p0 and p1 arrive in Java's argument order and are passed to the managed overload in that
		/// same order.
		/// </summary>
		static IntPtr n_GetLoadingLayoutProxy_ZZ (IntPtr jnienv, IntPtr native__this, bool p0, bool p1)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetLoadingLayoutProxy (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_getLoadingLayoutProxy_ZZ;
		public unsafe global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout GetLoadingLayoutProxy (bool p0, bool p1)
		{
			if (id_getLoadingLayoutProxy_ZZ == IntPtr.Zero)
				id_getLoadingLayoutProxy_ZZ = JNIEnv.GetMethodID (class_ref, "getLoadingLayoutProxy", "(ZZ)Lcom/dranerel/pulltorefresh/library/ILoadingLayout;");
			// Two JValue slots are needed, one for each Z in the (ZZ) signature. For example,
			// GetLoadingLayoutProxy(true, false) stores true in slot 0 and false in slot 1, and
			// Java receives them as its first and second arguments.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (JNIEnv.CallObjectMethod (Handle, id_getLoadingLayoutProxy_ZZ, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// onRefreshComplete takes no arguments and returns nothing, so the callback is an Action
		/// over just jnienv and native__this.
		/// </summary>
		static Delegate cb_onRefreshComplete;
#pragma warning disable 0169
		static Delegate GetOnRefreshCompleteHandler ()
		{
			if (cb_onRefreshComplete == null)
				cb_onRefreshComplete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRefreshComplete);
			return cb_onRefreshComplete;
		}

		static void n_OnRefreshComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRefreshComplete ();
		}
#pragma warning restore 0169

		IntPtr id_onRefreshComplete;
		public unsafe void OnRefreshComplete ()
		{
			if (id_onRefreshComplete == IntPtr.Zero)
				id_onRefreshComplete = JNIEnv.GetMethodID (class_ref, "onRefreshComplete", "()V");
			// CallVoidMethod without an argument array fits the ()V signature.
			JNIEnv.CallVoidMethod (Handle, id_onRefreshComplete);
		}

		static Delegate cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_;
#pragma warning disable 0169
		static Delegate GetSetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_Handler ()
		{
			if (cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ == null)
				cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_);
			return cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_;
		}

		static void n_SetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener arrives as a borrowed reference and is wrapped as IOnPullEventListener
			// without taking ownership.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnPullEventListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_;
		public unsafe void SetOnPullEventListener (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener p0)
		{
			if (id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ == IntPtr.Zero)
				id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ = JNIEnv.GetMethodID (class_ref, "setOnPullEventListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener;)V");
			JValue* __args = stackalloc JValue [1];
			// Java receives the listener's handle, while the managed listener object itself stays
			// with the caller.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_, __args);
		}

		/// <summary>
		/// Java exposes two setOnRefreshListener overloads, one taking OnRefreshListener2 and one
		/// taking OnRefreshListener. Each has its own callback, handler and cached ID, keyed by the
		/// mangled parameter type in the name.
		/// </summary>
		static Delegate cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_;
#pragma warning disable 0169
		static Delegate GetSetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_Handler ()
		{
			if (cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_ == null)
				cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_);
			return cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_;
		}

		static void n_SetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2 p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnRefreshListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_;
		/// <summary>
		/// C# overload resolution picks this method for an IOnRefreshListener2 argument, and the
		/// signature string selects the matching Java overload.
		/// </summary>
		public unsafe void SetOnRefreshListener (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2 p0)
		{
			if (id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_ == IntPtr.Zero)
				id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_ = JNIEnv.GetMethodID (class_ref, "setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_, __args);
		}

		static Delegate cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_;
#pragma warning disable 0169
		static Delegate GetSetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_Handler ()
		{
			if (cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_ == null)
				cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_);
			return cb_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_;
		}

		static void n_SetOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnRefreshListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_;
		/// <summary>
		/// Chosen for an IOnRefreshListener argument. Its signature names
		/// PullToRefreshBase$OnRefreshListener, so it binds to the other Java overload than the
		/// method above.
		/// </summary>
		public unsafe void SetOnRefreshListener (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener p0)
		{
			if (id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_ == IntPtr.Zero)
				id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_ = JNIEnv.GetMethodID (class_ref, "setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_, __args);
		}

		/// <summary>
		/// Callback for the no-argument setRefreshing, which is separate from the boolean
		/// Refreshing setter above.
		/// </summary>
		static Delegate cb_setRefreshing;
#pragma warning disable 0169
		static Delegate GetSetRefreshingHandler ()
		{
			if (cb_setRefreshing == null)
				cb_setRefreshing = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetRefreshing);
			return cb_setRefreshing;
		}

		static void n_SetRefreshing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRefreshing ();
		}
#pragma warning restore 0169

		IntPtr id_setRefreshing;
		/// <summary>
		/// Invokes setRefreshing()V. The cached ID here is kept apart from id_setRefreshing_Z even
		/// though the Java method name is the same.
		/// </summary>
		public unsafe void SetRefreshing ()
		{
			if (id_setRefreshing == IntPtr.Zero)
				id_setRefreshing = JNIEnv.GetMethodID (class_ref, "setRefreshing", "()V");
			JNIEnv.CallVoidMethod (Handle, id_setRefreshing);
		}

		static Delegate cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_;
#pragma warning disable 0169
		static Delegate GetSetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_Handler ()
		{
			if (cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ == null)
				cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_);
			return cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_;
		}

		static void n_SetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The interpolator argument is an Android framework interface, wrapped as
			// IInterpolator with DoNotTransfer like the other borrowed arguments.
			global::Android.Views.Animations.IInterpolator p0 = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetScrollAnimationInterpolator (p0);
		}
#pragma warning restore 0169

		IntPtr id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_;
		public unsafe void SetScrollAnimationInterpolator (global::Android.Views.Animations.IInterpolator p0)
		{
			// The signature names the framework type android/view/animation/Interpolator rather
			// than a type from this library.
			if (id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ == IntPtr.Zero)
				id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "setScrollAnimationInterpolator", "(Landroid/view/animation/Interpolator;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_, __args);
		}

		/// <summary>
		/// Callback for stopRefreshing, with the same no-argument, no-result shape as
		/// onRefreshComplete.
		/// </summary>
		static Delegate cb_stopRefreshing;
#pragma warning disable 0169
		static Delegate GetStopRefreshingHandler ()
		{
			if (cb_stopRefreshing == null)
				cb_stopRefreshing = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopRefreshing);
			return cb_stopRefreshing;
		}

		static void n_StopRefreshing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopRefreshing ();
		}
#pragma warning restore 0169

		IntPtr id_stopRefreshing;
		public unsafe void StopRefreshing ()
		{
			if (id_stopRefreshing == IntPtr.Zero)
				id_stopRefreshing = JNIEnv.GetMethodID (class_ref, "stopRefreshing", "()V");
			// Calls stopRefreshing()V on the wrapped object with no argument array.
			JNIEnv.CallVoidMethod (Handle, id_stopRefreshing);
		}

/// <summary>
/// Interface class looked up once when the type initializes, and used by Validate for the instance
/// check. Unlike class_ref it is the interface rather than the object's concrete class, and nothing
/// in this class deletes it.
/// </summary>
static IntPtr java_class_ref = JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/IPullToRefresh");

		/// <summary>
		/// Reports class_ref to the Java.Lang.Object base as this wrapper's threshold class, which
		/// after Dispose is IntPtr.Zero.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The threshold type is the invoker itself, paired with the class reference reported
		/// above.
		/// </summary>
		protected override System.Type ThresholdType {
			get { return typeof (IPullToRefreshInvoker); }
		}
	}
}
