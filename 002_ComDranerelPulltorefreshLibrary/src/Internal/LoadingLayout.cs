/*
 * Lets managed code drive and subclass a Java FrameLayout that implements ILoadingLayout, by
 * forwarding each call over JNI to the Java object referenced by Handle. Managed-to-Java members
 * look up a method or field ID against class_ref once, keep it in a static field, then invoke it
 * on Handle. Java-to-managed calls arrive through static handler delegates named in Register
 * attributes, which find the managed wrapper and call its override. All these caches are static
 * and shared by every instance. A constructor must set Handle before any other member runs, since
 * each member passes it to JNI.
 */
using System;
using System.Text;
using Java.Interop;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']"
	[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/internal/LoadingLayout", DoNotGenerateAcw=true)]
	public abstract class LoadingLayout : global::Android.Widget.FrameLayout, global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout {
		/// <summary>
		/// Peer for the Java class com/dranerel/pulltorefresh/library/internal/LoadingLayout.
		/// DoNotGenerateAcw means no Java wrapper type is produced for this abstract class itself;
		/// managed subclasses get their own. This handle stays zero until class_ref first resolves
		/// it, and every method and field ID below is looked up against it. The class name in
		/// FindClass must therefore match the names in the Register attributes.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class through JNIEnv.FindClass, which receives java_class_handle by
		/// reference. While that field is zero the class is looked up and stored there, and every
		/// later read returns the stored handle, so all method and field ID lookups below share one
		/// class reference.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/internal/LoadingLayout", ref java_class_handle);
			}
		}

		/// <summary>
		/// The virtual wrappers pass this class to the nonvirtual JNI calls, so the Java method
		/// body declared for this class runs instead of a subclass override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each virtual wrapper to choose between virtual and nonvirtual
		/// JNI dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (LoadingLayout); }
		}

		/// <summary>
		/// Binds a managed wrapper to a Java object that already exists, such as one Java created
		/// and passed in. The transfer argument says whether the wrapper takes over the given
		/// reference or leaves it with the caller. No Java constructor runs.
		/// </summary>
		protected LoadingLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI ID of the five-argument Java constructor, filled only by the exact-type path
		/// below. The protected constructor after it chains to base(IntPtr.Zero, DoNotTransfer),
		/// which leaves Handle zero so that its body decides how the Java object gets made.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/constructor[@name='LoadingLayout' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode'] and parameter[3][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Orientation'] and parameter[4][@type='android.content.res.TypedArray'] and parameter[5][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;I)V", "")]
		protected unsafe LoadingLayout (global::Android.Content.Context p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation p2, global::Android.Content.Res.TypedArray p3, int p4) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero when the Java side created the object first and the
			// runtime is now building its managed wrapper. Creating a second Java instance here
			// would leave the wrapper bound to an object Java never sees, so construction stops.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object must belong to that subclass's own Java
			// class, or Java calls to overridden members would not reach the managed overrides.
			// StartCreateInstance finds that class from GetType() and the JNI signature, and
			// SetHandle with TransferLocalRef makes the wrapper own the returned local reference.
			if (GetType () != typeof (LoadingLayout)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;I)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4)),
						JniHandleOwnership.TransferLocalRef);
				// Completes the instance begun above with the same signature and arguments.
				// SetHandle runs between the two calls, so Handle is already set when
				// FinishCreateInstance starts. The signature string must match the Register
				// attribute, or the Java constructor lookup fails.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;I)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
				// Stops here so that the exact-type path below, which builds an instance of this
				// class rather than of the subclass, does not also run.
				return;
			}

			// Looks up <init> on class_ref once; later constructions reuse the stored ID.
			if (id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;I)V");
			// Same creation sequence as the subclass path, but driven by the class handle and
			// method ID instead of the managed type.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_I, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4)), 
					JniHandleOwnership.TransferLocalRef);
			// A change to the constructor's parameters must be made in the signature string, the
			// ID lookup and every JValue list together, across both paths.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_I, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		/// <summary>
		/// Cached ID of the four-argument constructor, which differs from the five-argument one
		/// only by leaving out the trailing int. The public constructor after it follows the same
		/// three paths: handle already bound, managed subclass, exact type.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/constructor[@name='LoadingLayout' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode'] and parameter[3][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Orientation'] and parameter[4][@type='android.content.res.TypedArray']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;)V", "")]
		public unsafe LoadingLayout (global::Android.Content.Context p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation p2, global::Android.Content.Res.TypedArray p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns when the runtime is binding this wrapper to a Java object that already
			// exists.
			if (Handle != IntPtr.Zero)
				return;

			// Subclass path: the object is created as an instance of the subclass's Java class, so
			// Java-side calls can dispatch to managed overrides.
			if (GetType () != typeof (LoadingLayout)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3)),
						JniHandleOwnership.TransferLocalRef);
				// Uses the same four-argument signature and values as StartCreateInstance above;
				// the two calls must stay in step.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
				// Prevents the exact-type path from also running.
				return;
			}

			// Exact-type path. This constructor ID is cached in its own field, separate from the
			// five-argument one, because the two signatures name different Java constructors.
			if (id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;Landroid/content/res/TypedArray;)V");
			// The returned local reference becomes the wrapper's Handle through TransferLocalRef.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3)), 
					JniHandleOwnership.TransferLocalRef);
			// Runs the four-argument Java constructor on the new instance.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Orientation_Landroid_content_res_TypedArray_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}

		/// <summary>
		/// ID of getContentSize, zero until the property is first read.
		/// </summary>
		static IntPtr id_getContentSize;
		/// <summary>
		/// Reads the value from Java on every access, with no managed cache. CallIntMethod
		/// dispatches virtually, so a Java override of getContentSize in the object's class decides
		/// the result; managed code cannot override it, because the property is not virtual.
		/// </summary>
		public unsafe int ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()I", "GetGetContentSizeHandler")]
			get {
				// Lazy lookup: the first read on any instance resolves the ID, and every later
				// read reuses it.
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()I");
				// Handle must already be set. The Java int maps directly onto the managed int.
				return JNIEnv.CallIntMethod (Handle, id_getContentSize);
			}
		}

		/// <summary>
		/// Delegate cached for Java calls to getDefaultDrawableResId, created once and shared by
		/// every managed subclass.
		/// </summary>
		static Delegate cb_getDefaultDrawableResId;
#pragma warning disable 0169
		/// <summary>
		/// Named as the handler in the Register attribute on DefaultDrawableResId; the runtime asks
		/// it for a delegate when binding a managed subclass's Java native method. Warning 0169 is
		/// switched off around these members because managed code never references them directly.
		/// </summary>
		static Delegate GetGetDefaultDrawableResIdHandler ()
		{
			// The Func shape mirrors the native call: JNI environment pointer, reference to the
			// Java object, and a jint result.
			if (cb_getDefaultDrawableResId == null)
				cb_getDefaultDrawableResId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDefaultDrawableResId);
			return cb_getDefaultDrawableResId;
		}

		/// <summary>
		/// Runs when Java code calls getDefaultDrawableResId on an object created for a managed
		/// subclass.
		/// </summary>
		static int n_GetDefaultDrawableResId (IntPtr jnienv, IntPtr native__this)
		{
			// Gets the managed wrapper for the Java object. DoNotTransfer is used because
			// native__this belongs to the calling JNI frame and must not be released here.
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The abstract getter returns the subclass's value straight back to Java.
			return __this.DefaultDrawableResId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each concrete subclass supplies a drawable resource ID. The only caller shown is the
		/// Java-to-managed handler above; nothing here asks Java for the value.
		/// </summary>
		protected abstract int DefaultDrawableResId {
			[Register ("getDefaultDrawableResId", "()I", "GetGetDefaultDrawableResIdHandler")] get;
		}

		/// <summary>
		/// ID of hideAllViews, cached on first call.
		/// </summary>
		static IntPtr id_hideAllViews;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='hideAllViews' and count(parameter)=0]"
		[Register ("hideAllViews", "()V", "")]
		public unsafe void HideAllViews ()
		{
			if (id_hideAllViews == IntPtr.Zero)
				id_hideAllViews = JNIEnv.GetMethodID (class_ref, "hideAllViews", "()V");
			// HideAllViews is not virtual, so it has no handler and no nonvirtual branch.
			// CallVoidMethod dispatches on the Java side to whatever hideAllViews the object's
			// class provides.
			JNIEnv.CallVoidMethod (Handle, id_hideAllViews);
		}

		/// <summary>
		/// Delegate cached for Java calls to initComponents, which makes a managed override of
		/// InitComponents reachable from Java.
		/// </summary>
		static Delegate cb_initComponents;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of InitComponents; it builds the delegate on the
		/// first request only.
		/// </summary>
		static Delegate GetInitComponentsHandler ()
		{
			// The Action shape matches the JNI call: environment pointer and object reference,
			// with no return value.
			if (cb_initComponents == null)
				cb_initComponents = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_InitComponents);
			return cb_initComponents;
		}

		/// <summary>
		/// Java-to-managed entry for initComponents. It reaches the most derived managed
		/// InitComponents through ordinary C# virtual dispatch.
		/// </summary>
		static void n_InitComponents (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the JNI frame's reference untouched.
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InitComponents ();
		}
#pragma warning restore 0169

		/// <summary>
		/// ID used by the virtual-dispatch branch of InitComponents. The nonvirtual branch resolves
		/// its own ID against ThresholdClass on every call.
		/// </summary>
		static IntPtr id_initComponents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='initComponents' and count(parameter)=0]"
		[Register ("initComponents", "()V", "GetInitComponentsHandler")]
		protected virtual unsafe void InitComponents ()
		{
			if (id_initComponents == IntPtr.Zero)
				id_initComponents = JNIEnv.GetMethodID (class_ref, "initComponents", "()V");
			// Example: subclass Foo overrides InitComponents and calls base.InitComponents().
			// GetType() is Foo, not ThresholdType, so the else branch calls Java initComponents
			// nonvirtually on ThresholdClass. That runs this class's Java body once, instead of
			// dispatching to Foo's Java class, which would call Foo's override again and recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_initComponents);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initComponents", "()V"));
		}

		/// <summary>
		/// Delegate cached for Java calls to initProperties. Three object references follow the
		/// environment and object pointers.
		/// </summary>
		static Delegate cb_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of InitProperties; it returns one shared
		/// delegate.
		/// </summary>
		static Delegate GetInitProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_Handler ()
		{
			// Action with five IntPtr arguments: environment, object, then context, mode and typed
			// array as raw JNI references.
			if (cb_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ == null)
				cb_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_InitProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_);
			return cb_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_;
		}

		/// <summary>
		/// Turns each raw reference into a managed wrapper before calling the override.
		/// </summary>
		static void n_InitProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The context, mode and typed array are wrapped with DoNotTransfer, because the
			// references stay owned by the calling frame.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Mode comes second here, matching the initProperties signature. The label loaders
			// below take the typed array second instead, so the argument order must not be copied
			// between them.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.TypedArray p2 = global::Java.Lang.Object.GetObject<global::Android.Content.Res.TypedArray> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.InitProperties (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID used when InitProperties dispatches virtually; set on the first call.
		/// </summary>
		static IntPtr id_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='initProperties' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode'] and parameter[3][@type='android.content.res.TypedArray']]"
		[Register ("initProperties", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Landroid/content/res/TypedArray;)V", "GetInitProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_Handler")]
		protected virtual unsafe void InitProperties (global::Android.Content.Context p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1, global::Android.Content.Res.TypedArray p2)
		{
			if (id_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ == IntPtr.Zero)
				id_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_ = JNIEnv.GetMethodID (class_ref, "initProperties", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Landroid/content/res/TypedArray;)V");
			// Same choice as in InitComponents. An exact-type instance calls Java virtually, while
			// a subclass calling base.InitProperties runs this class's Java body through
			// ThresholdClass, which avoids a loop back into its own override. The arguments follow
			// the signature order: context, mode, typed array.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_initProperties_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initProperties", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Landroid/content/res/TypedArray;)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Delegate cached for Java calls to loadPullLabel, which must hand a Java string back.
		/// </summary>
		static Delegate cb_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of LoadPullLabel.
		/// </summary>
		static Delegate GetLoadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
		{
			// A Func whose final IntPtr is the JNI reference to the string returned to Java.
			if (cb_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
				cb_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_LoadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
			return cb_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		}

		/// <summary>
		/// Java-to-managed entry for loadPullLabel. The override's string result is converted to a
		/// Java string before it returns.
		/// </summary>
		static IntPtr n_LoadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Context comes first, typed array second and mode third, following the loadPullLabel
			// signature.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.TypedArray p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Res.TypedArray> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p2, JniHandleOwnership.DoNotTransfer);
			// NewString makes a new Java string from the managed result. Under JNI rules, a
			// reference returned from a native method goes to the Java caller, so it is not
			// deleted here.
			IntPtr __ret = JNIEnv.NewString (__this.LoadPullLabel (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID used when LoadPullLabel dispatches virtually.
		/// </summary>
		static IntPtr id_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='loadPullLabel' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.res.TypedArray'] and parameter[3][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		[Register ("loadPullLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;", "GetLoadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler")]
		protected virtual unsafe string LoadPullLabel (global::Android.Content.Context p0, global::Android.Content.Res.TypedArray p1, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2)
		{
			if (id_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
				id_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "loadPullLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;");
			// Both branches convert the returned jstring with GetString and TransferLocalRef,
			// which consumes the local reference while building the managed string, so no separate
			// DeleteLocalRef is needed. A subclass calling base.LoadPullLabel gets this class's
			// Java result through the nonvirtual branch.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_loadPullLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadPullLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;"), new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cached for Java calls to loadRefreshingLabel; it has the same shape as the
		/// pull-label handler.
		/// </summary>
		static Delegate cb_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of LoadRefreshingLabel.
		/// </summary>
		static Delegate GetLoadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
		{
			if (cb_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
				cb_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_LoadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
			return cb_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		}

		/// <summary>
		/// Java-to-managed entry for loadRefreshingLabel.
		/// </summary>
		static IntPtr n_LoadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument order is context, typed array, mode, as in loadPullLabel.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.TypedArray p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Res.TypedArray> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The override's string is returned to Java as a new Java string reference.
			IntPtr __ret = JNIEnv.NewString (__this.LoadRefreshingLabel (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of LoadRefreshingLabel.
		/// </summary>
		static IntPtr id_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='loadRefreshingLabel' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.res.TypedArray'] and parameter[3][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		[Register ("loadRefreshingLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;", "GetLoadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler")]
		protected virtual unsafe string LoadRefreshingLabel (global::Android.Content.Context p0, global::Android.Content.Res.TypedArray p1, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2)
		{
			if (id_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
				id_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "loadRefreshingLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;");
			// Exact type: a virtual call. Subclass: a nonvirtual call on ThresholdClass, with a
			// fresh ID lookup each time. Either result is turned into a managed string, and its
			// local reference is released.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_loadRefreshingLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadRefreshingLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;"), new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cached for Java calls to loadReleaseLabel.
		/// </summary>
		static Delegate cb_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of LoadReleaseLabel, built on its first request.
		/// </summary>
		static Delegate GetLoadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
		{
			if (cb_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
				cb_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_LoadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
			return cb_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		}

		/// <summary>
		/// Java-to-managed entry for loadReleaseLabel. It mirrors the other two label loaders,
		/// apart from the override it calls.
		/// </summary>
		static IntPtr n_LoadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.TypedArray p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Res.TypedArray> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p2, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed label into the Java string the caller receives.
			IntPtr __ret = JNIEnv.NewString (__this.LoadReleaseLabel (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of LoadReleaseLabel.
		/// </summary>
		static IntPtr id_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='loadReleaseLabel' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.res.TypedArray'] and parameter[3][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		[Register ("loadReleaseLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;", "GetLoadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler")]
		protected virtual unsafe string LoadReleaseLabel (global::Android.Content.Context p0, global::Android.Content.Res.TypedArray p1, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2)
		{
			if (id_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
				id_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "loadReleaseLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;");
			// Example: subclass Bar overrides LoadReleaseLabel and calls
			// base.LoadReleaseLabel(ctx, attrs, mode). That takes the else branch and gets this
			// class's Java loadReleaseLabel result as a managed string. Bar can then alter it
			// before it returns to Java through the handler above.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_loadReleaseLabel_Landroid_content_Context_Landroid_content_res_TypedArray_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadReleaseLabel", "(Landroid/content/Context;Landroid/content/res/TypedArray;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)Ljava/lang/String;"), new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cached for Java calls to onLoadingDrawableSet.
		/// </summary>
		static Delegate cb_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of the abstract OnLoadingDrawableSet.
		/// </summary>
		static Delegate GetOnLoadingDrawableSet_Landroid_graphics_drawable_Drawable_Handler ()
		{
			// An Action taking the environment, the object and the drawable reference.
			if (cb_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_ == null)
				cb_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLoadingDrawableSet_Landroid_graphics_drawable_Drawable_);
			return cb_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the drawable reference without taking ownership and
		/// passes it to the subclass.
		/// </summary>
		static void n_OnLoadingDrawableSet_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadingDrawableSet (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Every concrete subclass must implement this. Java reaches it through the handler above,
		/// and no managed-to-Java call for it is defined here.
		/// </summary>
		[Register ("onLoadingDrawableSet", "(Landroid/graphics/drawable/Drawable;)V", "GetOnLoadingDrawableSet_Landroid_graphics_drawable_Drawable_Handler")]
		protected abstract void OnLoadingDrawableSet (global::Android.Graphics.Drawables.Drawable p0);

		/// <summary>
		/// ID of onPull, which takes one float.
		/// </summary>
		static IntPtr id_onPull_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='onPull' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onPull", "(F)V", "")]
		public unsafe void OnPull (float p0)
		{
			if (id_onPull_F == IntPtr.Zero)
				id_onPull_F = JNIEnv.GetMethodID (class_ref, "onPull", "(F)V");
			// The float is passed as a JValue. OnPull is not virtual, so Java picks the
			// implementation from the object's own class.
			JNIEnv.CallVoidMethod (Handle, id_onPull_F, new JValue (p0));
		}

		/// <summary>
		/// Delegate cached for Java calls to onPullImpl.
		/// </summary>
		static Delegate cb_onPullImpl_F;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of OnPullImpl.
		/// </summary>
		static Delegate GetOnPullImpl_FHandler ()
		{
			// The float is passed to the delegate directly, after the environment and object
			// pointers.
			if (cb_onPullImpl_F == null)
				cb_onPullImpl_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_OnPullImpl_F);
			return cb_onPullImpl_F;
		}

		/// <summary>
		/// Java-to-managed entry for onPullImpl; it forwards the float unchanged to the subclass.
		/// </summary>
		static void n_OnPullImpl_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnPullImpl (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: each concrete subclass implements it, and it is reached only from Java through
		/// the handler above.
		/// </summary>
		[Register ("onPullImpl", "(F)V", "GetOnPullImpl_FHandler")]
		protected abstract void OnPullImpl (float p0);

		/// <summary>
		/// ID of pullToRefresh.
		/// </summary>
		static IntPtr id_pullToRefresh;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='pullToRefresh' and count(parameter)=0]"
		[Register ("pullToRefresh", "()V", "")]
		public unsafe void PullToRefresh ()
		{
			if (id_pullToRefresh == IntPtr.Zero)
				id_pullToRefresh = JNIEnv.GetMethodID (class_ref, "pullToRefresh", "()V");
			// Calls the Java method with virtual dispatch; the member offers no managed override
			// point.
			JNIEnv.CallVoidMethod (Handle, id_pullToRefresh);
		}

		/// <summary>
		/// Delegate cached for Java calls to pullToRefreshImpl.
		/// </summary>
		static Delegate cb_pullToRefreshImpl;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of PullToRefreshImpl.
		/// </summary>
		static Delegate GetPullToRefreshImplHandler ()
		{
			if (cb_pullToRefreshImpl == null)
				cb_pullToRefreshImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PullToRefreshImpl);
			return cb_pullToRefreshImpl;
		}

		/// <summary>
		/// Java-to-managed entry. It finds the wrapper and calls the subclass's PullToRefreshImpl.
		/// </summary>
		static void n_PullToRefreshImpl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PullToRefreshImpl ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract member that every concrete subclass must provide; its only caller shown is the
		/// handler above.
		/// </summary>
		[Register ("pullToRefreshImpl", "()V", "GetPullToRefreshImplHandler")]
		protected abstract void PullToRefreshImpl ();

		/// <summary>
		/// ID of refreshing.
		/// </summary>
		static IntPtr id_refreshing;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='refreshing' and count(parameter)=0]"
		[Register ("refreshing", "()V", "")]
		public unsafe void Refreshing ()
		{
			if (id_refreshing == IntPtr.Zero)
				id_refreshing = JNIEnv.GetMethodID (class_ref, "refreshing", "()V");
			// A plain virtual JNI call on Handle, with no arguments.
			JNIEnv.CallVoidMethod (Handle, id_refreshing);
		}

		/// <summary>
		/// Delegate cached for Java calls to refreshingImpl.
		/// </summary>
		static Delegate cb_refreshingImpl;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of RefreshingImpl.
		/// </summary>
		static Delegate GetRefreshingImplHandler ()
		{
			if (cb_refreshingImpl == null)
				cb_refreshingImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RefreshingImpl);
			return cb_refreshingImpl;
		}

		/// <summary>
		/// Java-to-managed entry for refreshingImpl.
		/// </summary>
		static void n_RefreshingImpl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RefreshingImpl ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: implemented by each concrete subclass and invoked from Java through the
		/// handler above.
		/// </summary>
		[Register ("refreshingImpl", "()V", "GetRefreshingImplHandler")]
		protected abstract void RefreshingImpl ();

		/// <summary>
		/// ID of releaseToRefresh.
		/// </summary>
		static IntPtr id_releaseToRefresh;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='releaseToRefresh' and count(parameter)=0]"
		[Register ("releaseToRefresh", "()V", "")]
		public unsafe void ReleaseToRefresh ()
		{
			if (id_releaseToRefresh == IntPtr.Zero)
				id_releaseToRefresh = JNIEnv.GetMethodID (class_ref, "releaseToRefresh", "()V");
			// Virtual JNI call. What runs is the releaseToRefresh of the Java object's class.
			JNIEnv.CallVoidMethod (Handle, id_releaseToRefresh);
		}

		/// <summary>
		/// Delegate cached for Java calls to releaseToRefreshImpl.
		/// </summary>
		static Delegate cb_releaseToRefreshImpl;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of ReleaseToRefreshImpl.
		/// </summary>
		static Delegate GetReleaseToRefreshImplHandler ()
		{
			if (cb_releaseToRefreshImpl == null)
				cb_releaseToRefreshImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReleaseToRefreshImpl);
			return cb_releaseToRefreshImpl;
		}

		/// <summary>
		/// Java-to-managed entry for releaseToRefreshImpl.
		/// </summary>
		static void n_ReleaseToRefreshImpl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReleaseToRefreshImpl ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: each concrete subclass supplies it, and Java calls it through the handler
		/// above.
		/// </summary>
		[Register ("releaseToRefreshImpl", "()V", "GetReleaseToRefreshImplHandler")]
		protected abstract void ReleaseToRefreshImpl ();

		/// <summary>
		/// ID of reset.
		/// </summary>
		static IntPtr id_reset;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "")]
		public unsafe void Reset ()
		{
			if (id_reset == IntPtr.Zero)
				id_reset = JNIEnv.GetMethodID (class_ref, "reset", "()V");
			// Virtual JNI call with no arguments.
			JNIEnv.CallVoidMethod (Handle, id_reset);
		}

		/// <summary>
		/// Delegate cached for Java calls to resetImpl.
		/// </summary>
		static Delegate cb_resetImpl;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of ResetImpl.
		/// </summary>
		static Delegate GetResetImplHandler ()
		{
			if (cb_resetImpl == null)
				cb_resetImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetImpl);
			return cb_resetImpl;
		}

		/// <summary>
		/// Java-to-managed entry for resetImpl.
		/// </summary>
		static void n_ResetImpl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetImpl ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: each concrete subclass implements it.
		/// </summary>
		[Register ("resetImpl", "()V", "GetResetImplHandler")]
		protected abstract void ResetImpl ();

		/// <summary>
		/// Delegate cached for Java calls to setHeight, so a managed SetHeight override receives
		/// them.
		/// </summary>
		static Delegate cb_setHeight_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of SetHeight.
		/// </summary>
		static Delegate GetSetHeight_IHandler ()
		{
			if (cb_setHeight_I == null)
				cb_setHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetHeight_I);
			return cb_setHeight_I;
		}

		/// <summary>
		/// Java-to-managed entry. The int height arrives unchanged and goes to the most derived
		/// managed SetHeight.
		/// </summary>
		static void n_SetHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetHeight (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of SetHeight.
		/// </summary>
		static IntPtr id_setHeight_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setHeight", "(I)V", "GetSetHeight_IHandler")]
		public virtual unsafe void SetHeight (int p0)
		{
			if (id_setHeight_I == IntPtr.Zero)
				id_setHeight_I = JNIEnv.GetMethodID (class_ref, "setHeight", "(I)V");
			// Example: a subclass overrides SetHeight and calls base.SetHeight(120). GetType()
			// differs from ThresholdType, so Java setHeight runs nonvirtually on ThresholdClass
			// with 120. A virtual call here would route back through the subclass's Java class to
			// its managed override and repeat.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setHeight_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHeight", "(I)V"), new JValue (p0));
		}

		/// <summary>
		/// Delegate cached for Java calls to setLastUpdatedLabel.
		/// </summary>
		static Delegate cb_setLastUpdatedLabel_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of the ICharSequence overload of
		/// SetLastUpdatedLabel.
		/// </summary>
		static Delegate GetSetLastUpdatedLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setLastUpdatedLabel_Ljava_lang_CharSequence_ == null)
				cb_setLastUpdatedLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLastUpdatedLabel_Ljava_lang_CharSequence_);
			return cb_setLastUpdatedLabel_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Java-to-managed entry. The CharSequence reference is wrapped as ICharSequence without
		/// taking ownership.
		/// </summary>
		static void n_SetLastUpdatedLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLastUpdatedLabel (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of SetLastUpdatedLabel.
		/// </summary>
		static IntPtr id_setLastUpdatedLabel_Ljava_lang_CharSequence_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setLastUpdatedLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setLastUpdatedLabel", "(Ljava/lang/CharSequence;)V", "GetSetLastUpdatedLabel_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetLastUpdatedLabel (Java.Lang.ICharSequence p0)
		{
			if (id_setLastUpdatedLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setLastUpdatedLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setLastUpdatedLabel", "(Ljava/lang/CharSequence;)V");
			// Makes one local JNI reference for the label before the branch, so both branches pass
			// the same reference.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setLastUpdatedLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLastUpdatedLabel", "(Ljava/lang/CharSequence;)V"), new JValue (native_p0));
			// Releases the local reference once the Java call returns, so repeated calls do not
			// pile up local references in the current frame.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Overload for a managed string. It wraps the string in a temporary Java string and
		/// forwards to the ICharSequence overload, whose override, if any, therefore also sees
		/// these calls.
		/// </summary>
		public void SetLastUpdatedLabel (string p0)
		{
			// A null argument stays null and is forwarded as null rather than being wrapped.
			global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			SetLastUpdatedLabel (jls_p0);
			// Disposes the temporary wrapper right after the call, instead of leaving its Java
			// reference for the garbage collector.
			if (jls_p0 != null) jls_p0.Dispose ();
		}

		/// <summary>
		/// ID of setLoadingDrawable.
		/// </summary>
		static IntPtr id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setLoadingDrawable' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
		[Register ("setLoadingDrawable", "(Landroid/graphics/drawable/Drawable;)V", "")]
		public unsafe void SetLoadingDrawable (global::Android.Graphics.Drawables.Drawable p0)
		{
			if (id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setLoadingDrawable", "(Landroid/graphics/drawable/Drawable;)V");
			// Not virtual, so there is no handler and no nonvirtual branch. The drawable is passed
			// as a JValue, which carries its JNI reference.
			JNIEnv.CallVoidMethod (Handle, id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cached for Java calls to setPullLabel.
		/// </summary>
		static Delegate cb_setPullLabel_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of the ICharSequence overload of SetPullLabel.
		/// </summary>
		static Delegate GetSetPullLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setPullLabel_Ljava_lang_CharSequence_ == null)
				cb_setPullLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPullLabel_Ljava_lang_CharSequence_);
			return cb_setPullLabel_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the CharSequence reference and passes it to the most
		/// derived SetPullLabel.
		/// </summary>
		static void n_SetPullLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPullLabel (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of SetPullLabel.
		/// </summary>
		static IntPtr id_setPullLabel_Ljava_lang_CharSequence_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setPullLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setPullLabel", "(Ljava/lang/CharSequence;)V", "GetSetPullLabel_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetPullLabel (Java.Lang.ICharSequence p0)
		{
			if (id_setPullLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setPullLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setPullLabel", "(Ljava/lang/CharSequence;)V");
			// Local reference for the label, shared by both branches.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setPullLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPullLabel", "(Ljava/lang/CharSequence;)V"), new JValue (native_p0));
			// Deleted after the call, matching the ToLocalJniHandle above.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Managed-string overload. It forwards through a temporary Java string.
		/// </summary>
		public void SetPullLabel (string p0)
		{
			// A null string is passed on as null.
			global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			SetPullLabel (jls_p0);
			// Frees the temporary wrapper as soon as the call is done.
			if (jls_p0 != null) jls_p0.Dispose ();
		}

		/// <summary>
		/// Delegate cached for Java calls to setRefreshingLabel.
		/// </summary>
		static Delegate cb_setRefreshingLabel_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of the ICharSequence overload of
		/// SetRefreshingLabel.
		/// </summary>
		static Delegate GetSetRefreshingLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setRefreshingLabel_Ljava_lang_CharSequence_ == null)
				cb_setRefreshingLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRefreshingLabel_Ljava_lang_CharSequence_);
			return cb_setRefreshingLabel_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Java-to-managed entry for setRefreshingLabel.
		/// </summary>
		static void n_SetRefreshingLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRefreshingLabel (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of SetRefreshingLabel.
		/// </summary>
		static IntPtr id_setRefreshingLabel_Ljava_lang_CharSequence_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setRefreshingLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setRefreshingLabel", "(Ljava/lang/CharSequence;)V", "GetSetRefreshingLabel_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetRefreshingLabel (Java.Lang.ICharSequence p0)
		{
			if (id_setRefreshingLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setRefreshingLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setRefreshingLabel", "(Ljava/lang/CharSequence;)V");
			// Creates the local reference passed by whichever branch runs.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setRefreshingLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRefreshingLabel", "(Ljava/lang/CharSequence;)V"), new JValue (native_p0));
			// Releases that local reference after the Java call.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Managed-string overload, routed through the ICharSequence version.
		/// </summary>
		public void SetRefreshingLabel (string p0)
		{
			// Only a non-null string gets a Java wrapper.
			global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			SetRefreshingLabel (jls_p0);
			// Disposes the wrapper created above.
			if (jls_p0 != null) jls_p0.Dispose ();
		}

		/// <summary>
		/// Delegate cached for Java calls to setReleaseLabel.
		/// </summary>
		static Delegate cb_setReleaseLabel_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of the ICharSequence overload of
		/// SetReleaseLabel.
		/// </summary>
		static Delegate GetSetReleaseLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setReleaseLabel_Ljava_lang_CharSequence_ == null)
				cb_setReleaseLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReleaseLabel_Ljava_lang_CharSequence_);
			return cb_setReleaseLabel_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Java-to-managed entry for setReleaseLabel.
		/// </summary>
		static void n_SetReleaseLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetReleaseLabel (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of SetReleaseLabel.
		/// </summary>
		static IntPtr id_setReleaseLabel_Ljava_lang_CharSequence_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setReleaseLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setReleaseLabel", "(Ljava/lang/CharSequence;)V", "GetSetReleaseLabel_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetReleaseLabel (Java.Lang.ICharSequence p0)
		{
			if (id_setReleaseLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setReleaseLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setReleaseLabel", "(Ljava/lang/CharSequence;)V");
			// The label becomes a local JNI reference for the call.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setReleaseLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReleaseLabel", "(Ljava/lang/CharSequence;)V"), new JValue (native_p0));
			// That reference is deleted once either branch has returned.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Managed-string overload, routed through the ICharSequence version.
		/// </summary>
		public void SetReleaseLabel (string p0)
		{
			// A null string stays null.
			global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			SetReleaseLabel (jls_p0);
			// Disposes the temporary wrapper after the call.
			if (jls_p0 != null) jls_p0.Dispose ();
		}

		/// <summary>
		/// Delegate cached for Java calls to setTextTypeface.
		/// </summary>
		static Delegate cb_setTextTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute of SetTextTypeface.
		/// </summary>
		static Delegate GetSetTextTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setTextTypeface_Landroid_graphics_Typeface_ == null)
				cb_setTextTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextTypeface_Landroid_graphics_Typeface_);
			return cb_setTextTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Java-to-managed entry. It wraps the typeface reference without taking ownership.
		/// </summary>
		static void n_SetTextTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextTypeface (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual-dispatch branch of SetTextTypeface.
		/// </summary>
		static IntPtr id_setTextTypeface_Landroid_graphics_Typeface_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setTextTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"
		[Register ("setTextTypeface", "(Landroid/graphics/Typeface;)V", "GetSetTextTypeface_Landroid_graphics_Typeface_Handler")]
		public virtual unsafe void SetTextTypeface (global::Android.Graphics.Typeface p0)
		{
			if (id_setTextTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
				id_setTextTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setTextTypeface", "(Landroid/graphics/Typeface;)V");
			// Unlike the label setters, the typeface is passed straight through JValue, with no
			// separate local reference to create or delete. A subclass calling
			// base.SetTextTypeface takes the nonvirtual branch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setTextTypeface_Landroid_graphics_Typeface_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (p0));
		}

		/// <summary>
		/// ID of setWidth.
		/// </summary>
		static IntPtr id_setWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='setWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setWidth", "(I)V", "")]
		public unsafe void SetWidth (int p0)
		{
			if (id_setWidth_I == IntPtr.Zero)
				id_setWidth_I = JNIEnv.GetMethodID (class_ref, "setWidth", "(I)V");
			// Virtual JNI call with the int width; SetWidth is not virtual on the managed side.
			JNIEnv.CallVoidMethod (Handle, id_setWidth_I, new JValue (p0));
		}

		/// <summary>
		/// ID of showInvisibleViews.
		/// </summary>
		static IntPtr id_showInvisibleViews;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='showInvisibleViews' and count(parameter)=0]"
		[Register ("showInvisibleViews", "()V", "")]
		public unsafe void ShowInvisibleViews ()
		{
			if (id_showInvisibleViews == IntPtr.Zero)
				id_showInvisibleViews = JNIEnv.GetMethodID (class_ref, "showInvisibleViews", "()V");
			// No arguments; Java picks the implementation from the object's class.
			JNIEnv.CallVoidMethod (Handle, id_showInvisibleViews);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/field[@name='mHeaderImage']"
		[Register ("mHeaderImage")]
		protected global::Android.Widget.ImageView MHeaderImage {
			// Reads the Java field mHeaderImage on every access. Beyond the field ID, nothing is
			// cached on the managed side.
			get {
				if (mHeaderImage_jfieldId == IntPtr.Zero)
					mHeaderImage_jfieldId = JNIEnv.GetFieldID (class_ref, "mHeaderImage", "Landroid/widget/ImageView;");
				// GetObjectField yields a new local reference, which GetObject takes over through
				// TransferLocalRef, so no explicit delete follows.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mHeaderImage_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mHeaderImage_jfieldId == IntPtr.Zero)
					mHeaderImage_jfieldId = JNIEnv.GetFieldID (class_ref, "mHeaderImage", "Landroid/widget/ImageView;");
				// ToLocalJniHandle gives a local reference to the new value. SetField stores it in
				// the Java field, which then keeps the object reachable on its own, so the local
				// reference is deleted straight after.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mHeaderImage_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for mHeaderImage, resolved by whichever accessor runs first and then shared by
		/// both.
		/// </summary>
		static IntPtr mHeaderImage_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/field[@name='mHeaderProgress']"
		[Register ("mHeaderProgress")]
		protected global::Android.Widget.ProgressBar MHeaderProgress {
			// Reads mHeaderProgress from the Java object each time.
			get {
				if (mHeaderProgress_jfieldId == IntPtr.Zero)
					mHeaderProgress_jfieldId = JNIEnv.GetFieldID (class_ref, "mHeaderProgress", "Landroid/widget/ProgressBar;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mHeaderProgress_jfieldId);
				// The local reference from GetObjectField is taken over by the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.ProgressBar> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mHeaderProgress_jfieldId == IntPtr.Zero)
					mHeaderProgress_jfieldId = JNIEnv.GetFieldID (class_ref, "mHeaderProgress", "Landroid/widget/ProgressBar;");
				// Same store sequence as the other field setters: local reference, SetField, then
				// delete.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mHeaderProgress_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for mHeaderProgress, shared by getter and setter.
		/// </summary>
		static IntPtr mHeaderProgress_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/field[@name='mHeaderText']"
		[Register ("mHeaderText")]
		protected global::Android.Widget.TextView MHeaderText {
			// Reads mHeaderText from the Java object each time.
			get {
				if (mHeaderText_jfieldId == IntPtr.Zero)
					mHeaderText_jfieldId = JNIEnv.GetFieldID (class_ref, "mHeaderText", "Landroid/widget/TextView;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mHeaderText_jfieldId);
				// TransferLocalRef hands the fetched reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mHeaderText_jfieldId == IntPtr.Zero)
					mHeaderText_jfieldId = JNIEnv.GetFieldID (class_ref, "mHeaderText", "Landroid/widget/TextView;");
				// The Java field keeps its own hold on the value, so the local reference can be
				// dropped after SetField.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mHeaderText_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for mHeaderText, shared by getter and setter.
		/// </summary>
		static IntPtr mHeaderText_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/field[@name='mInnerLayout']"
		[Register ("mInnerLayout")]
		protected global::Android.Widget.FrameLayout MInnerLayout {
			// Reads mInnerLayout from the Java object each time.
			get {
				if (mInnerLayout_jfieldId == IntPtr.Zero)
					mInnerLayout_jfieldId = JNIEnv.GetFieldID (class_ref, "mInnerLayout", "Landroid/widget/FrameLayout;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mInnerLayout_jfieldId);
				// The wrapper takes ownership of the fetched local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mInnerLayout_jfieldId == IntPtr.Zero)
					mInnerLayout_jfieldId = JNIEnv.GetFieldID (class_ref, "mInnerLayout", "Landroid/widget/FrameLayout;");
				// Local reference, SetField, delete: the field is changed on the Java object
				// directly.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mInnerLayout_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for mInnerLayout, shared by getter and setter.
		/// </summary>
		static IntPtr mInnerLayout_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/field[@name='mMode']"
		[Register ("mMode")]
		protected global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode MMode {
			// The Java field is of type PullToRefreshBase$Mode and is exposed here as
			// PullToRefreshMode, read fresh on each access.
			get {
				if (mMode_jfieldId == IntPtr.Zero)
					mMode_jfieldId = JNIEnv.GetFieldID (class_ref, "mMode", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mMode_jfieldId);
				// TransferLocalRef lets the returned wrapper own the fetched reference.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mMode_jfieldId == IntPtr.Zero)
					mMode_jfieldId = JNIEnv.GetFieldID (class_ref, "mMode", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
				// Writes the new mode into the Java field; the local reference is released after
				// SetField.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mMode_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for mMode, shared by getter and setter.
		/// </summary>
		static IntPtr mMode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/field[@name='mScrollDirection']"
		[Register ("mScrollDirection")]
		protected global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation MScrollDirection {
			// The Java field is of type PullToRefreshBase$Orientation, read fresh on each access.
			get {
				if (mScrollDirection_jfieldId == IntPtr.Zero)
					mScrollDirection_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollDirection", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mScrollDirection_jfieldId);
				// The wrapper takes over the fetched local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mScrollDirection_jfieldId == IntPtr.Zero)
					mScrollDirection_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollDirection", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
				// Stores the new orientation in the Java field, then drops the local reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mScrollDirection_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for mScrollDirection, shared by getter and setter.
		/// </summary>
		static IntPtr mScrollDirection_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/field[@name='mSubHeaderText']"
		[Register ("mSubHeaderText")]
		protected global::Android.Widget.TextView MSubHeaderText {
			// Reads mSubHeaderText from the Java object each time.
			get {
				if (mSubHeaderText_jfieldId == IntPtr.Zero)
					mSubHeaderText_jfieldId = JNIEnv.GetFieldID (class_ref, "mSubHeaderText", "Landroid/widget/TextView;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mSubHeaderText_jfieldId);
				// TransferLocalRef passes the fetched reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mSubHeaderText_jfieldId == IntPtr.Zero)
					mSubHeaderText_jfieldId = JNIEnv.GetFieldID (class_ref, "mSubHeaderText", "Landroid/widget/TextView;");
				// Writes the new TextView into the Java field and deletes the temporary local
				// reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mSubHeaderText_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Field ID for mSubHeaderText, shared by getter and setter.
		/// </summary>
		static IntPtr mSubHeaderText_jfieldId;
	}
}
