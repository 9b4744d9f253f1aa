/*
 * Exposes the Java enum PullToRefreshBase$State as the managed PullToRefreshState. It also
 * declares the listener interfaces through which the pull-to-refresh library reports pull events,
 * refreshes and finished smooth scrolls. PullToRefreshState reaches the Java class through
 * class_ref and caches each field and method ID on first use. It then reads or calls through JNI
 * and wraps returned references with TransferLocalRef, so the wrapper owns and frees them. Each
 * listener method's Register attribute names the Java method, its JNI signature, and the handler
 * and invoker type used when Java calls into a managed implementation.
 */
using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library {

	/// <java-name>
	/// com/dranerel/pulltorefresh/library/PullToRefreshBase
	/// </java-name>
	public abstract partial class PullToRefreshBase : global::Android.Widget.LinearLayout, global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh {

		public sealed partial class PullToRefreshState : global::Java.Lang.Enum {

			/// <summary>
			/// Maps to the Java static field RESET; the getter and setter share one cached field
			/// ID, resolved against the enum class with the field's JNI type signature.
			/// </summary>
			[global::Android.Runtime.Register ("RESET")]
			public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState Reset {
				get {
					if (RESET_jfieldId == IntPtr.Zero)
						RESET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESET", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					// GetStaticObjectField returns a new local reference; TransferLocalRef hands
					// it to the returned wrapper, so it is released along with that wrapper
					// instead of lingering.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RESET_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (RESET_jfieldId == IntPtr.Zero)
						RESET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESET", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
					// Converts the value to a temporary local reference, writes it into the Java
					// static field, then frees the temporary; the field itself keeps its own
					// reference on the Java side.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, RESET_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			internal static IntPtr class_ref {
				get {
					// FindClass with the ref handle resolves the class on first access and
					// afterwards returns the stored handle, so the lookup is not repeated each
					// time.
					return JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshBase$State", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports the enum class to the Java.Lang.Object base.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PullToRefreshState); }
			}

			/// <summary>
			/// Used when wrapping an existing Java constant; transfer tells the base whether it now
			/// owns javaReference.
			/// </summary>
			internal PullToRefreshState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;", "")]
			public static unsafe global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState ValueOf (string p0)
			{
				// valueOf needs the constant's exact name, and an unknown name makes the Java
				// method throw. The Java string exists only for this call and is deleted
				// afterwards, while the returned constant's reference passes to the wrapper.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState __ret = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase.State']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;", "")]
			public static unsafe global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState[] Values ()
			{
				// values returns a Java array of the constants in declaration order; GetArray
				// copies it into a managed PullToRefreshState array and, through TransferLocalRef,
				// releases the array reference.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;");
				return (Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState));
			}

		}

		/// <java-name>
		/// com/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener
		/// </java-name>
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener", "", "Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnPullEventListenerInvoker")]
		public interface IOnPullEventListener : IJavaObject {

			/// <summary>
			/// Receives the view, its new state and the Mode it is pulling in; the last Register
			/// argument sends Java-to-managed calls to a handler on IOnPullEventListenerInvoker in
			/// the PullToRefresh assembly.
			/// </summary>
			[global::Android.Runtime.Register ("onPullEvent", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "GetOnPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler:Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnPullEventListenerInvoker, PullToRefresh")]
			void OnPullEvent (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState p1, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2);

		}

		/// <java-name>
		/// com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener
		/// </java-name>
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener", "", "Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnRefreshListenerInvoker")]
		public interface IOnRefreshListener : IJavaObject {

			/// <summary>
			/// Receives the view that triggered the refresh; its handler is resolved on
			/// IOnRefreshListenerInvoker in the same way.
			/// </summary>
			[global::Android.Runtime.Register ("onRefresh", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;)V", "GetOnRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Handler:Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnRefreshListenerInvoker, PullToRefresh")]
			void OnRefresh (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0);

		}

		/// <java-name>
		/// com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2
		/// </java-name>
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2", "", "Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnRefreshListener2Invoker")]
		public interface IOnRefreshListener2 : IJavaObject {

			/// <summary>
			/// Unlike IOnRefreshListener, this interface splits refresh into one callback per pull
			/// direction, and each callback receives the view.
			/// </summary>
			[global::Android.Runtime.Register ("onPullDownToRefresh", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;)V", "GetOnPullDownToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Handler:Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnRefreshListener2Invoker, PullToRefresh")]
			void OnPullDownToRefresh (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0);

			/// <summary>
			/// Counterpart of OnPullDownToRefresh for the other direction, with its own handler on
			/// IOnRefreshListener2Invoker.
			/// </summary>
			[global::Android.Runtime.Register ("onPullUpToRefresh", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;)V", "GetOnPullUpToRefresh_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Handler:Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnRefreshListener2Invoker, PullToRefresh")]
			void OnPullUpToRefresh (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0);

		}

		/// <java-name>
		/// com/dranerel/pulltorefresh/library/PullToRefreshBase$OnSmoothScrollFinishedListener
		/// </java-name>
		[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnSmoothScrollFinishedListener", "", "Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnSmoothScrollFinishedListenerInvoker")]
		public interface IOnSmoothScrollFinishedListener : IJavaObject {

			/// <summary>
			/// Takes no arguments, as its ()V signature shows, so an implementation that needs the
			/// view must keep its own reference to it.
			/// </summary>
			[global::Android.Runtime.Register ("onSmoothScrollFinished", "()V", "GetOnSmoothScrollFinishedHandler:Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase/IOnSmoothScrollFinishedListenerInvoker, PullToRefresh")]
			void OnSmoothScrollFinished ();

		}
	}
}
