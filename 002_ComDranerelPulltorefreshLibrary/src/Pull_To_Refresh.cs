using System;

using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']"
#if DUPLICATE_MEMBER // left out of the build: PullToRefreshBase.cs registers the class already (the attribute is single)
	[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase", DoNotGenerateAcw=true)]
#endif
	public abstract partial class PullToRefreshBase : global::Android.Widget.LinearLayout, global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh {
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute names this method as a string, so renaming it breaks the binding
		/// between the Java method and the managed override. The delegate is built once and cached,
		/// and the same instance is handed back on later calls. CreateDelegate wraps the callback
		/// so that managed exceptions are carried back across the JNI boundary.
		/// </summary>
		static Delegate GetSetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_Handler ()
		{
			// If two threads race here, each builds an equal delegate and one simply replaces the
			// other, so no lock is needed.
			if (cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ == null)
				cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_);
			return cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_;
		}

		/// <summary>
		/// Java calls this when it invokes setOnPullEventListener on an object that has a managed
		/// subclass. It turns the raw handles back into managed objects and dispatches to the
		/// virtual method, so the C# override runs.
		/// </summary>
		static void n_SetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because the JNI caller still owns these references. The
			// wrappers must not delete them.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null listener handle gives a null p0, which is passed on as it is.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a managed override runs before any base behavior.
			__this.SetOnPullEventListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setOnPullEventListener' and count(parameter)=1 and parameter[1][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.OnPullEventListener']]"
		[Register ("setOnPullEventListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener;)V", "GetSetOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_Handler")]
		public virtual unsafe void SetOnPullEventListener (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener p0)
		{
			// The method ID is looked up once and then reused. A race only repeats the lookup, and
			// every lookup gives the same ID.
			if (id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ == IntPtr.Zero)
				id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_ = JNIEnv.GetMethodID (class_ref, "setOnPullEventListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener;)V");
			try {

				// When the runtime type is exactly this class, a normal virtual call is made. When
				// it is a managed subclass, the Java method is called nonvirtually on
				// ThresholdClass, so a C# override that calls base reaches the Java implementation
				// instead of bouncing back through Java into the same override without end.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnPullEventListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener;)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setOnRefreshListener' and count(parameter)=1 and parameter[1][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.OnRefreshListener2']]"
		[Register ("setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2;)V", "")]
		public unsafe void SetOnRefreshListener (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener2 p0)
		{
			// Two overloads share the Java name setOnRefreshListener. Each one caches its own
			// method ID, keyed by its own signature, so they never mix.
			if (id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_ == IntPtr.Zero)
				id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_ = JNIEnv.GetMethodID (class_ref, "setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener2;)V");
			try {

				// This method has no connector and is not virtual, so it always makes a plain
				// virtual Java call. Managed subclasses cannot override it, and Java callers never
				// reach managed code through it.
				JNIEnv.CallVoidMethod  (Handle, id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_, new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setOnRefreshListener' and count(parameter)=1 and parameter[1][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.OnRefreshListener']]"
		[Register ("setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener;)V", "")]
		public unsafe void SetOnRefreshListener (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnRefreshListener p0)
		{
			if (id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_ == IntPtr.Zero)
				id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_ = JNIEnv.GetMethodID (class_ref, "setOnRefreshListener", "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener;)V");
			try {

				// Same as the OnRefreshListener2 overload, but bound to the single-listener
				// signature.
				JNIEnv.CallVoidMethod  (Handle, id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_, new JValue (p0));
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetSetPullLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setPullLabel_Ljava_lang_CharSequence_ == null)
				cb_setPullLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPullLabel_Ljava_lang_CharSequence_);
			return cb_setPullLabel_Ljava_lang_CharSequence_;
		}

		static void n_SetPullLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPullLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setPullLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setPullLabel", "(Ljava/lang/CharSequence;)V", "GetSetPullLabel_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetPullLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setPullLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setPullLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setPullLabel", "(Ljava/lang/CharSequence;)V");
			// ToLocalJniHandle makes a new JNI local reference, or a zero handle for null. The
			// finally block must release it, because local reference slots are limited and a loop
			// of label calls would otherwise fill the table.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {

				// The same threshold check as in SetOnPullEventListener. A managed subclass gets
				// the Java base behavior through a nonvirtual call, which keeps an override that
				// calls base from recursing into itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPullLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPullLabel", "(Ljava/lang/CharSequence;)V"), new JValue (native_p0));
			} finally {
				// This runs even when the Java call throws, so the local reference from
				// ToLocalJniHandle is never leaked. Deleting a zero handle for a null label is
				// harmless.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setPullLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		public unsafe void SetPullLabel (string p0)
		{
			// A null string stays null and reaches Java as a null CharSequence, not as an empty
			// string. A non-null string is wrapped in a Java.Lang.String only for the length of
			// this call.
			global::Java.Lang.String native_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			this.SetPullLabel ((Java.Lang.ICharSequence) native_p0);
			// The wrapper is disposed once Java has taken what it needs. This is not inside a
			// finally, so if the call throws, the wrapper is left for the garbage collector
			// instead.
			if (native_p0 != null)
				native_p0.Dispose ();
		}

#pragma warning disable 0169
		static Delegate GetSetPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
		{
			if (cb_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
				cb_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
			return cb_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		}

		static void n_SetPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The mode argument arrives as a Java object handle. It is wrapped through GetObject
			// rather than read as an integer, and new JValue(p1) passes its handle back to Java.
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetPullLabel (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setPullLabel' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		[Register ("setPullLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "GetSetPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler")]
		public virtual unsafe void SetPullLabel (global::Java.Lang.ICharSequence p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1)
		{
			// This two-argument signature is a different Java method from the one-argument
			// setPullLabel, so it keeps a separate cached method ID.
			if (id_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
				id_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "setPullLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {

				// Same threshold dispatch as in the one-argument setPullLabel. The label reference
				// is released in the finally block below either way.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, new JValue (native_p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPullLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V"), new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setPullLabel' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		public unsafe void SetPullLabel (string p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1)
		{
			// A null label is passed on as null, and the temporary Java string is disposed after
			// the call.
			global::Java.Lang.String native_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			this.SetPullLabel ((Java.Lang.ICharSequence) native_p0, p1);
			if (native_p0 != null)
				native_p0.Dispose ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setPullToRefreshEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setPullToRefreshEnabled", "(Z)V", "")]
		public unsafe void SetPullToRefreshEnabled (bool p0)
		{
			// SetPullToRefreshEnabled is not virtual, so overriding it in a subclass has no effect
			// on calls from Java.
			if (id_setPullToRefreshEnabled_Z == IntPtr.Zero)
				id_setPullToRefreshEnabled_Z = JNIEnv.GetMethodID (class_ref, "setPullToRefreshEnabled", "(Z)V");
			try {
				// The boolean is packed in a JValue array because CallVoidMethod takes its
				// arguments as JValues.
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_setPullToRefreshEnabled_Z, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setRefreshing' and count(parameter)=0]"
		[Register ("setRefreshing", "()V", "")]
		public unsafe void SetRefreshing ()
		{
			if (id_setRefreshing == IntPtr.Zero)
				id_setRefreshing = JNIEnv.GetMethodID (class_ref, "setRefreshing", "()V");
			try {

				// This call takes no arguments. It is not virtual, so it always makes a plain call
				// on Handle.
				JNIEnv.CallVoidMethod (Handle, id_setRefreshing);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This handler connects a managed override of SetRefreshingLabel(ICharSequence) to Java
		/// calls. Its name must match the string in the Register attribute.
		/// </summary>
		static Delegate GetSetRefreshingLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setRefreshingLabel_Ljava_lang_CharSequence_ == null)
				cb_setRefreshingLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRefreshingLabel_Ljava_lang_CharSequence_);
			return cb_setRefreshingLabel_Ljava_lang_CharSequence_;
		}

		static void n_SetRefreshingLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRefreshingLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setRefreshingLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setRefreshingLabel", "(Ljava/lang/CharSequence;)V", "GetSetRefreshingLabel_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetRefreshingLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setRefreshingLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setRefreshingLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setRefreshingLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {

				// Same threshold dispatch as the pull label. A managed subclass reaches the Java
				// implementation nonvirtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRefreshingLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRefreshingLabel", "(Ljava/lang/CharSequence;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setRefreshingLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		public unsafe void SetRefreshingLabel (string p0)
		{
			// A null string maps to a null CharSequence, and the wrapper lives only for the call.
			global::Java.Lang.String native_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			this.SetRefreshingLabel ((Java.Lang.ICharSequence) native_p0);
			if (native_p0 != null)
				native_p0.Dispose ();
		}

#pragma warning disable 0169
		static Delegate GetSetRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
		{
			if (cb_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
				cb_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
			return cb_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		}

		static void n_SetRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetRefreshingLabel (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setRefreshingLabel' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		[Register ("setRefreshingLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "GetSetRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler")]
		public virtual unsafe void SetRefreshingLabel (global::Java.Lang.ICharSequence p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1)
		{
			// This one is keyed by the (CharSequence, Mode) signature and is kept apart from the
			// one-argument ID.
			if (id_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
				id_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "setRefreshingLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, new JValue (native_p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRefreshingLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V"), new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setRefreshingLabel' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		public unsafe void SetRefreshingLabel (string p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1)
		{
			global::Java.Lang.String native_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			this.SetRefreshingLabel ((Java.Lang.ICharSequence) native_p0, p1);
			if (native_p0 != null)
				native_p0.Dispose ();
		}

#pragma warning disable 0169
		/// <summary>
		/// This handler connects a managed override of SetReleaseLabel(ICharSequence). Renaming it
		/// breaks the string in its Register attribute.
		/// </summary>
		static Delegate GetSetReleaseLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setReleaseLabel_Ljava_lang_CharSequence_ == null)
				cb_setReleaseLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReleaseLabel_Ljava_lang_CharSequence_);
			return cb_setReleaseLabel_Ljava_lang_CharSequence_;
		}

		static void n_SetReleaseLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetReleaseLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setReleaseLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setReleaseLabel", "(Ljava/lang/CharSequence;)V", "GetSetReleaseLabel_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetReleaseLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setReleaseLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setReleaseLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setReleaseLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {

				// Same threshold dispatch as the other label setters.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setReleaseLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReleaseLabel", "(Ljava/lang/CharSequence;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setReleaseLabel' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		public unsafe void SetReleaseLabel (string p0)
		{
			// A null string stays null. A non-null string gets a temporary Java wrapper that is
			// disposed after the call.
			global::Java.Lang.String native_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			this.SetReleaseLabel ((Java.Lang.ICharSequence) native_p0);
			if (native_p0 != null)
				native_p0.Dispose ();
		}

#pragma warning disable 0169
		static Delegate GetSetReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
		{
			if (cb_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
				cb_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
			return cb_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
		}

		static void n_SetReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetReleaseLabel (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setReleaseLabel' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		[Register ("setReleaseLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "GetSetReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler")]
		public virtual unsafe void SetReleaseLabel (global::Java.Lang.ICharSequence p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1)
		{
			// This keeps its own cached ID for the mode-specific release label signature.
			if (id_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
				id_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID (class_ref, "setReleaseLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, new JValue (native_p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReleaseLabel", "(Ljava/lang/CharSequence;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V"), new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='setReleaseLabel' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='com.dranerel.pulltorefresh.library.PullToRefreshBase.Mode']]"
		public unsafe void SetReleaseLabel (string p0, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p1)
		{
			global::Java.Lang.String native_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			this.SetReleaseLabel ((Java.Lang.ICharSequence) native_p0, p1);
			if (native_p0 != null)
				native_p0.Dispose ();
		}

#pragma warning disable 0169
		/// <summary>
		/// This handler follows the same lazy, cached delegate pattern as the others, for the
		/// interpolator callback.
		/// </summary>
		static Delegate GetSetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_Handler ()
		{
			if (cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ == null)
				cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_);
			return cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_;
		}

		static void n_SetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The interpolator is wrapped without taking ownership of the JNI reference. A null
			// handle gives a null p0.
			global::Android.Views.Animations.IInterpolator p0 = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p0, JniHandleOwnership.DoNotTransfer);
			// This forwards to the managed SetScrollAnimationInterpolator, so a C# override
			// receives calls made from Java.
			__this.SetScrollAnimationInterpolator (p0);
		}
#pragma warning restore 0169
	}
}
