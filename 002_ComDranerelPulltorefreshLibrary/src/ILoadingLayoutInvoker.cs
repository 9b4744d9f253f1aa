/*
 * Wraps a Java object that implements com.dranerel.pulltorefresh.library.ILoadingLayout so managed
 * code can call its six setters through JNI. The constructor checks the handle against the
 * interface class. It then keeps a global reference to the object's own runtime class, and each
 * setter looks up its Java method ID on that class the first time it runs and calls it on Handle.
 * The label setters turn the ICharSequence into a temporary local reference and free it after the
 * call. In the other direction, each static n_ method turns the raw pointers that Java passes in
 * into managed objects and forwards the call, and the matching Get...Handler method builds and
 * caches the delegate that wraps it.
 */
using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library {

	/// <summary>
	/// Ties this type to the Java interface name, and DoNotGenerateAcw means no Java callable
	/// wrapper class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/ILoadingLayout", DoNotGenerateAcw=true)]
	internal class ILoadingLayoutInvoker : global::Java.Lang.Object, global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout, IJavaObject {

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not the interface class;
		/// every method ID is resolved on it, and it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Resolves the handle to an ILoadingLayout through the shared Java.Lang.Object lookup;
		/// transfer says whether the reference passed in is taken over.
		/// </summary>
		public static new global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so an object of the wrong type is rejected with
		/// an InvalidCastException naming both classes before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.dranerel.pulltorefresh.library.ILoadingLayout"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class reference at most once: zeroing it makes a second Dispose skip the
			// delete, and the base disposal runs afterwards in every case.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILoadingLayoutInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Handle is only set once the base constructor has taken the validated handle, which
			// is why the class lookup happens here in the body.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame, so it is promoted to a global one for the wrapper's lifetime and the local
			// copy is freed at once.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of setLastUpdatedLabel; it is static, so every
		/// instance shares it.
		/// </summary>
		static Delegate cb_setLastUpdatedLabel_Ljava_lang_CharSequence_;
		static Delegate GetSetLastUpdatedLabel_Ljava_lang_CharSequence_Handler ()
		{
			// Builds the delegate only on the first request; later requests return the same
			// object.
			if (cb_setLastUpdatedLabel_Ljava_lang_CharSequence_ == null)
				cb_setLastUpdatedLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLastUpdatedLabel_Ljava_lang_CharSequence_);
			return cb_setLastUpdatedLabel_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Entry point when Java calls setLastUpdatedLabel on a managed implementation: both
		/// objects are borrowed, so DoNotTransfer leaves their release to the JNI caller.
		/// </summary>
		static void n_SetLastUpdatedLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLastUpdatedLabel (p0);
		}

		/// <summary>
		/// Per-instance method ID cache; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_setLastUpdatedLabel_Ljava_lang_CharSequence_;
		public unsafe void SetLastUpdatedLabel (global::Java.Lang.ICharSequence p0)
		{
			// The ID comes from class_ref, the concrete class, using the JNI signature for one
			// CharSequence argument and a void return.
			if (id_setLastUpdatedLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setLastUpdatedLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setLastUpdatedLabel", "(Ljava/lang/CharSequence;)V");
			// The text becomes a new local reference that the call only borrows; deleting it right
			// after keeps repeated calls from filling the local reference table.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setLastUpdatedLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setLoadingDrawable_Landroid_graphics_drawable_Drawable_;
		static Delegate GetSetLoadingDrawable_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ == null)
				cb_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLoadingDrawable_Landroid_graphics_drawable_Drawable_);
			return cb_setLoadingDrawable_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Same pattern as the label callback, with the argument resolved as a Drawable.
		/// </summary>
		static void n_SetLoadingDrawable_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLoadingDrawable (p0);
		}

		IntPtr id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_;
		public unsafe void SetLoadingDrawable (global::Android.Graphics.Drawables.Drawable p0)
		{
			if (id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setLoadingDrawable", "(Landroid/graphics/drawable/Drawable;)V");
			// A Drawable is already a Java object, so JValue passes its existing handle and there
			// is no temporary reference to delete, unlike in the label setters.
			JNIEnv.CallVoidMethod (Handle, id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_, new JValue (p0));
		}

		static Delegate cb_setPullLabel_Ljava_lang_CharSequence_;
		static Delegate GetSetPullLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setPullLabel_Ljava_lang_CharSequence_ == null)
				cb_setPullLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPullLabel_Ljava_lang_CharSequence_);
			return cb_setPullLabel_Ljava_lang_CharSequence_;
		}

		static void n_SetPullLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPullLabel (p0);
		}

		IntPtr id_setPullLabel_Ljava_lang_CharSequence_;
		/// <summary>
		/// Same lookup, call and free sequence as SetLastUpdatedLabel, for setPullLabel.
		/// </summary>
		public unsafe void SetPullLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setPullLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setPullLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setPullLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setPullLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setRefreshingLabel_Ljava_lang_CharSequence_;
		static Delegate GetSetRefreshingLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setRefreshingLabel_Ljava_lang_CharSequence_ == null)
				cb_setRefreshingLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRefreshingLabel_Ljava_lang_CharSequence_);
			return cb_setRefreshingLabel_Ljava_lang_CharSequence_;
		}

		static void n_SetRefreshingLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRefreshingLabel (p0);
		}

		IntPtr id_setRefreshingLabel_Ljava_lang_CharSequence_;
		/// <summary>
		/// Same sequence again, for setRefreshingLabel.
		/// </summary>
		public unsafe void SetRefreshingLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setRefreshingLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setRefreshingLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setRefreshingLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setRefreshingLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setReleaseLabel_Ljava_lang_CharSequence_;
		static Delegate GetSetReleaseLabel_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setReleaseLabel_Ljava_lang_CharSequence_ == null)
				cb_setReleaseLabel_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReleaseLabel_Ljava_lang_CharSequence_);
			return cb_setReleaseLabel_Ljava_lang_CharSequence_;
		}

		static void n_SetReleaseLabel_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetReleaseLabel (p0);
		}

		IntPtr id_setReleaseLabel_Ljava_lang_CharSequence_;
		/// <summary>
		/// Same sequence again, for setReleaseLabel.
		/// </summary>
		public unsafe void SetReleaseLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setReleaseLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setReleaseLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setReleaseLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setReleaseLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTextTypeface_Landroid_graphics_Typeface_;
		static Delegate GetSetTextTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setTextTypeface_Landroid_graphics_Typeface_ == null)
				cb_setTextTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextTypeface_Landroid_graphics_Typeface_);
			return cb_setTextTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Callback for setTextTypeface, resolving the argument as a Typeface.
		/// </summary>
		static void n_SetTextTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextTypeface (p0);
		}

		IntPtr id_setTextTypeface_Landroid_graphics_Typeface_;
		public unsafe void SetTextTypeface (global::Android.Graphics.Typeface p0)
		{
			if (id_setTextTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
				id_setTextTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setTextTypeface", "(Landroid/graphics/Typeface;)V");
			// Passes the Typeface handle directly, as SetLoadingDrawable does.
			JNIEnv.CallVoidMethod (Handle, id_setTextTypeface_Landroid_graphics_Typeface_, new JValue (p0));
		}
		/// <summary>
		/// Interface class looked up once, when the type's static fields are set up; Validate tests
		/// instances against it, and unlike class_ref it is shared and never deleted here.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/ILoadingLayout");

		/// <summary>
		/// Gives the Java.Lang.Object base the wrapped object's runtime class as the class this
		/// wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ILoadingLayoutInvoker); }
		}

	}
}
