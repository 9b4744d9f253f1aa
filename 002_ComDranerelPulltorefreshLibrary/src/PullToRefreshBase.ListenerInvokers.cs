/*
 * Exposes Java listener objects and Java enum constants of the pull-to-refresh library to C#
 * through JNI. Each invoker class wraps a Java handle that implements one listener interface. Its
 * constructor checks the handle against the interface class, then keeps a global reference to the
 * object's runtime class, which later method-ID lookups and Dispose use. Calls from C# go out
 * through lazily cached method IDs and CallVoidMethod. Calls from Java come in through static n_
 * handlers, whose delegates are created once and cached, and which map raw handles back to managed
 * objects before invoking the interface method. The enum wrappers read and write static fields of
 * the Java enum classes, caching each field ID on first use.
 */
using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library
{
	public abstract partial class PullToRefreshBase
	{
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/interface[@name='PullToRefreshBase.OnRefreshListener']"
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener", DoNotGenerateAcw=true)]
		internal class IOnRefreshListenerInvoker : global::Java.Lang.Object, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener {

			/// <summary>
			/// Resolved once, when the type is first used, and only used by Validate; it is the
			/// interface class, whereas class_ref below holds the concrete class of the wrapped
			/// object.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener");
			/// <summary>
			/// Global reference to the wrapped object's runtime class, created in the constructor
			/// and released in Dispose; it is zero after disposal.
			/// </summary>
			global::System.IntPtr class_ref;

			/// <summary>
			/// Maps a raw Java handle to a managed IOnRefreshListener through the runtime's object
			/// lookup; transfer states whether the caller's JNI reference is handed over.
			/// </summary>
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener> (handle, transfer);
			}
			
			/// <summary>
			/// Runs inside the base-constructor argument, so a handle whose object does not
			/// implement the interface is rejected before any peer exists; the exception message
			/// names the object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.dranerel.pulltorefresh.library.PullToRefreshBase.OnRefreshListener"));
				return handle;
			}
			
			/// <summary>
			/// Deletes the class global reference at most once, because the field is zeroed
			/// afterwards and a repeated Dispose skips the delete, then lets the base class release
			/// the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The steps run in a fixed order: the base constructor stores the validated handle,
			/// Handle is read to get the object's class as a local reference, that is promoted to a
			/// global one, and the local is freed so the local reference table does not grow.
			/// </summary>
			public IOnRefreshListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : 
					base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Reported to the runtime as this peer's class; it is the concrete class captured in
			/// the constructor, not the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnRefreshListenerInvoker); }
			}

			/// <summary>
			/// Cached delegate for Java-to-managed calls of onRefresh; null until the handler
			/// getter first runs.
			/// </summary>
			static Delegate cb_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the wrapper around n_OnRefresh on the first call and returns the same cached
			/// delegate afterwards; the cast fixes the native signature as three pointers and no
			/// result.
			/// </summary>
			static Delegate GetOnRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Handler ()
			{
				if (cb_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ == null)
					cb_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_);
				return cb_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
			}

			/// <summary>
			/// Entry point when Java calls onRefresh on a managed implementation: jnienv is the JNI
			/// environment, native__this the Java object and native_p0 the PullToRefreshBase
			/// argument. Both handles are looked up with DoNotTransfer because their references
			/// belong to the calling JNI frame, and the call is then forwarded to the managed
			/// OnRefresh.
			/// </summary>
			static void n_OnRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnRefresh (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID, looked up against class_ref on first use; zero means not yet
			/// resolved.
			/// </summary>
			IntPtr id_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
			/// <summary>
			/// Managed-to-Java direction: resolves onRefresh by its JNI signature, one
			/// PullToRefreshBase argument and a void return, then calls it on the wrapped object
			/// with p0 passed by its Java handle.
			/// </summary>
			public void OnRefresh (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0)
			{
				if (id_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ == IntPtr.Zero)
					id_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ = JNIEnv.GetMethodID (class_ref, "onRefresh", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;)V");
				JNIEnv.CallVoidMethod (Handle, id_onRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_, new JValue (p0));
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/interface[@name='PullToRefreshBase.OnRefreshListener2']"
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2", DoNotGenerateAcw=true)]
		internal class IOnRefreshListener2Invoker : global::Java.Lang.Object, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2 {

			/// <summary>
			/// Same pattern as the invoker above, here checking against OnRefreshListener2, whose
			/// two callbacks are split by pull direction.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2");
			/// <summary>
			/// Global class reference owned by this instance, set in the constructor and cleared in
			/// Dispose.
			/// </summary>
			global::System.IntPtr class_ref;

			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2 GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2> (handle, transfer);
			}
			
			/// <summary>
			/// Throws InvalidCastException when the object behind the handle is not an
			/// OnRefreshListener2.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.dranerel.pulltorefresh.library.PullToRefreshBase.OnRefreshListener2"));
				return handle;
			}
			
			/// <summary>
			/// Zeroing class_ref after the delete keeps a second Dispose call from deleting the
			/// same global reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate must pass before the base stores the handle; the local class reference is
			/// freed once its global copy exists.
			/// </summary>
			public IOnRefreshListener2Invoker (IntPtr handle, JniHandleOwnership transfer) : 
					base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnRefreshListener2Invoker); }
			}

			/// <summary>
			/// Delegate for Java-to-managed onPullDownToRefresh calls, created on first request.
			/// </summary>
			static Delegate cb_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
#pragma warning disable 0169
			/// <summary>
			/// Returns the cached delegate, building it from n_OnPullDownToRefresh only when the
			/// field is still null.
			/// </summary>
			static Delegate GetOnPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Handler ()
			{
				if (cb_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ == null)
					cb_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_);
				return cb_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
			}

			/// <summary>
			/// Wraps the Java object and its PullToRefreshBase argument without taking over their
			/// references, then runs the managed OnPullDownToRefresh.
			/// </summary>
			static void n_OnPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2 __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPullDownToRefresh (p0);
			}
#pragma warning restore 0169

			IntPtr id_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
			/// <summary>
			/// Looks up onPullDownToRefresh once per instance and calls it on the wrapped Java
			/// object with p0 as its only argument.
			/// </summary>
			public void OnPullDownToRefresh (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0)
			{
				if (id_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ == IntPtr.Zero)
					id_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ = JNIEnv.GetMethodID (class_ref, "onPullDownToRefresh", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;)V");
				JNIEnv.CallVoidMethod (Handle, id_onPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_, new JValue (p0));
			}

			/// <summary>
			/// Delegate for Java-to-managed onPullUpToRefresh calls; kept separate from the
			/// pull-down one because each callback is registered on its own.
			/// </summary>
			static Delegate cb_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
#pragma warning disable 0169
			/// <summary>
			/// Lazily creates and caches the wrapper around n_OnPullUpToRefresh.
			/// </summary>
			static Delegate GetOnPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Handler ()
			{
				if (cb_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ == null)
					cb_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_);
				return cb_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
			}

			/// <summary>
			/// Same argument handling as the pull-down handler, dispatching to OnPullUpToRefresh
			/// instead.
			/// </summary>
			static void n_OnPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2 __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPullUpToRefresh (p0);
			}
#pragma warning restore 0169

			IntPtr id_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_;
			/// <summary>
			/// The method name string must match the Java method exactly; with a different name or
			/// signature GetMethodID cannot resolve it.
			/// </summary>
			public void OnPullUpToRefresh (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0)
			{
				if (id_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ == IntPtr.Zero)
					id_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_ = JNIEnv.GetMethodID (class_ref, "onPullUpToRefresh", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;)V");
				JNIEnv.CallVoidMethod (Handle, id_onPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_, new JValue (p0));
			}

		}

		internal partial class IOnPullEventListenerInvoker : global::Java.Lang.Object, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener {

			/// <summary>
			/// Interface class of OnPullEventListener, resolved when the type is first used.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener");

			/// <summary>
			/// Forwards a pull event to Java with three arguments: the view, its State and its
			/// Mode. The signature string lists these types in the same order as the JValue
			/// arguments, and each enum wrapper is passed by its Java handle.
			/// </summary>
			public void OnPullEvent (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState p1, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2)
			{
				if (id_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
					id_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "onPullEvent", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V");
				JNIEnv.CallVoidMethod (Handle, id_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, new JValue (p0), new JValue (p1), new JValue (p2));
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/interface[@name='PullToRefreshBase.OnSmoothScrollFinishedListener']"
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnSmoothScrollFinishedListener", DoNotGenerateAcw=true)]
		internal class IOnSmoothScrollFinishedListenerInvoker : global::Java.Lang.Object, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnSmoothScrollFinishedListener {

			/// <summary>
			/// Interface class for OnSmoothScrollFinishedListener, checked by Validate below.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnSmoothScrollFinishedListener");
			/// <summary>
			/// Owned global reference to the concrete class of the wrapped listener.
			/// </summary>
			global::System.IntPtr class_ref;

			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnSmoothScrollFinishedListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnSmoothScrollFinishedListener> (handle, transfer);
			}
			
			/// <summary>
			/// Rejects handles that do not implement OnSmoothScrollFinishedListener, naming the
			/// offending Java class in the message.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.dranerel.pulltorefresh.library.PullToRefreshBase.OnSmoothScrollFinishedListener"));
				return handle;
			}
			
			/// <summary>
			/// Frees the class reference once and zeroes it before base disposal releases the
			/// object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validates the handle, then captures its runtime class as a global reference and
			/// drops the temporary local one.
			/// </summary>
			public IOnSmoothScrollFinishedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : 
					base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnSmoothScrollFinishedListenerInvoker); }
			}

			/// <summary>
			/// Delegate for the no-argument onSmoothScrollFinished callback.
			/// </summary>
			static Delegate cb_onSmoothScrollFinished;
#pragma warning disable 0169
			/// <summary>
			/// The callback takes no Java arguments, so the delegate type carries only the
			/// environment and object pointers.
			/// </summary>
			static Delegate GetOnSmoothScrollFinishedHandler ()
			{
				if (cb_onSmoothScrollFinished == null)
					cb_onSmoothScrollFinished = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSmoothScrollFinished);
				return cb_onSmoothScrollFinished;
			}

			/// <summary>
			/// Wraps the calling Java object without taking over its reference and invokes the
			/// managed OnSmoothScrollFinished.
			/// </summary>
			static void n_OnSmoothScrollFinished (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnSmoothScrollFinishedListener __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnSmoothScrollFinishedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSmoothScrollFinished ();
			}
#pragma warning restore 0169

			IntPtr id_onSmoothScrollFinished;
			/// <summary>
			/// Calls the Java method with signature "()V": no arguments and no return value, so no
			/// JValue is passed.
			/// </summary>
			public void OnSmoothScrollFinished ()
			{
				if (id_onSmoothScrollFinished == IntPtr.Zero)
					id_onSmoothScrollFinished = JNIEnv.GetMethodID (class_ref, "onSmoothScrollFinished", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onSmoothScrollFinished);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']"
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$State", DoNotGenerateAcw=true)]
		public sealed partial class PullToRefreshState : global::Java.Lang.Enum {

			/// <summary>
			/// Static field IDs for the Java State constants, each resolved the first time its
			/// property is read or written.
			/// </summary>
			static IntPtr MANUAL_REFRESHING_jfieldId;
			static IntPtr OVERSCROLLING_jfieldId;
			static IntPtr PULL_TO_REFRESH_jfieldId;
			static IntPtr REFRESHING_jfieldId;
			static IntPtr RELEASE_TO_REFRESH_jfieldId;
			static IntPtr RESET_jfieldId;
			/// <summary>
			/// Holds the Java class handle for State once it has been looked up.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']/field[@name='MANUAL_REFRESHING']"
			[Register ("MANUAL_REFRESHING")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState ManualRefreshing {
				// Returns a managed wrapper for the constant's current value; TransferLocalRef
				// hands the local reference from GetStaticObjectField to the wrapper so it is not
				// leaked.
				get {
					if (MANUAL_REFRESHING_jfieldId == IntPtr.Zero)
						MANUAL_REFRESHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANUAL_REFRESHING", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MANUAL_REFRESHING_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Converts value to a temporary local handle, writes it into the static field,
				// then deletes the temporary; the field keeps its own reference on the Java side.
				set {
					if (MANUAL_REFRESHING_jfieldId == IntPtr.Zero)
						MANUAL_REFRESHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANUAL_REFRESHING", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __path_ref = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, MANUAL_REFRESHING_jfieldId, __path_ref); JNIEnv.DeleteLocalRef (__path_ref);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']/field[@name='OVERSCROLLING']"
			[Register ("OVERSCROLLING")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState Overscrolling {
				// Same lookup as ManualRefreshing, reading the OVERSCROLLING field instead.
				get {
					if (OVERSCROLLING_jfieldId == IntPtr.Zero)
						OVERSCROLLING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OVERSCROLLING", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OVERSCROLLING_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes the OVERSCROLLING field through a temporary local handle that is freed at
				// once.
				set {
					if (OVERSCROLLING_jfieldId == IntPtr.Zero)
						OVERSCROLLING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OVERSCROLLING", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __path_ref = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, OVERSCROLLING_jfieldId, __path_ref); JNIEnv.DeleteLocalRef (__path_ref);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']/field[@name='PULL_TO_REFRESH']"
			[Register ("PULL_TO_REFRESH")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState PullToRefresh {
				// Resolves PULL_TO_REFRESH on first access and wraps the value it returns.
				get {
					if (PULL_TO_REFRESH_jfieldId == IntPtr.Zero)
						PULL_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PULL_TO_REFRESH_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// The field ID is shared between getter and setter, so whichever runs first
				// performs the lookup.
				set {
					if (PULL_TO_REFRESH_jfieldId == IntPtr.Zero)
						PULL_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __path_ref = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, PULL_TO_REFRESH_jfieldId, __path_ref); JNIEnv.DeleteLocalRef (__path_ref);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']/field[@name='REFRESHING']"
			[Register ("REFRESHING")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState Refreshing {
				// Reads the REFRESHING constant, resolving its field ID only on the first access.
				get {
					if (REFRESHING_jfieldId == IntPtr.Zero)
						REFRESHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REFRESHING", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REFRESHING_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores value in REFRESHING, releasing the local handle after the JNI call.
				set {
					if (REFRESHING_jfieldId == IntPtr.Zero)
						REFRESHING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REFRESHING", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __path_ref = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, REFRESHING_jfieldId, __path_ref); JNIEnv.DeleteLocalRef (__path_ref);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']/field[@name='RELEASE_TO_REFRESH']"
			[Register ("RELEASE_TO_REFRESH")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState ReleaseToRefresh {
				// Reads RELEASE_TO_REFRESH; the descriptor names the State enum type, so the
				// returned value is wrapped as PullToRefreshState.
				get {
					if (RELEASE_TO_REFRESH_jfieldId == IntPtr.Zero)
						RELEASE_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RELEASE_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RELEASE_TO_REFRESH_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes RELEASE_TO_REFRESH through a temporary local handle.
				set {
					if (RELEASE_TO_REFRESH_jfieldId == IntPtr.Zero)
						RELEASE_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RELEASE_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					IntPtr __path_ref = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, RELEASE_TO_REFRESH_jfieldId, __path_ref); JNIEnv.DeleteLocalRef (__path_ref);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.Orientation']"
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation", DoNotGenerateAcw=true)]
		public sealed class Orientation : global::Java.Lang.Enum {

			/// <summary>
			/// Field IDs for the two Orientation constants, filled in lazily by the properties
			/// below.
			/// </summary>
			static IntPtr HORIZONTAL_jfieldId;
			static IntPtr VERTICAL_jfieldId;
			/// <summary>
			/// Cache slot that class_ref fills on its first read.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// FindClass with a ref argument looks the class up once and returns the stored handle
			/// on later reads, so every use below shares one class handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation", ref java_class_handle);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.Orientation']/field[@name='HORIZONTAL']"
			[Register ("HORIZONTAL")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation Horizontal {
				// Wraps the HORIZONTAL constant, taking over the local reference from the field
				// read.
				get {
					if (HORIZONTAL_jfieldId == IntPtr.Zero)
						HORIZONTAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HORIZONTAL", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HORIZONTAL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes HORIZONTAL through a temporary local handle that is deleted after the
				// call.
				set {
					if (HORIZONTAL_jfieldId == IntPtr.Zero)
						HORIZONTAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HORIZONTAL", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
					IntPtr __path_ref = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, HORIZONTAL_jfieldId, __path_ref); JNIEnv.DeleteLocalRef (__path_ref);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.Orientation']/field[@name='VERTICAL']"
			[Register ("VERTICAL")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation Vertical {
				// Wraps the VERTICAL constant, resolving its field ID on first use.
				get {
					if (VERTICAL_jfieldId == IntPtr.Zero)
						VERTICAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERTICAL", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VERTICAL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes VERTICAL; the getter and setter share one cached field ID.
				set {
					if (VERTICAL_jfieldId == IntPtr.Zero)
						VERTICAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERTICAL", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
					IntPtr __path_ref = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, VERTICAL_jfieldId, __path_ref); JNIEnv.DeleteLocalRef (__path_ref);
				}
			}

			/// <summary>
			/// The enum class handle from class_ref is reported as this peer's class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Ties the Java class above to this managed type for the runtime.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Orientation); }
			}

			/// <summary>
			/// Used to wrap an existing Java Orientation object; transfer says whether the given
			/// reference is taken over.
			/// </summary>
			internal Orientation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Example: ValueOf("VERTICAL") refers to the same Java constant as Vertical; for a
			/// name that matches no constant, Java's valueOf throws IllegalArgumentException.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;", "")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation ValueOf (string p0)
			{
				// The static method ID is cached in a static field, so the lookup runs once for
				// all callers.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
				// The managed string is copied into a new Java string, whose local reference must
				// be freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The returned constant's local reference is handed to the wrapper through
				// TransferLocalRef.
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation __ret = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			[Register ("values", "()[Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;", "")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation[] Values ()
			{
				// Resolves the static values method once and reuses the ID afterwards.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
				// Calls values(), then converts the returned Java array into a managed Orientation
				// array, taking over the array's local reference.
				return (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.Orientation));
			}
		}
	}
}
