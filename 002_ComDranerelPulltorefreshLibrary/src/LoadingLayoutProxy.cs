/*
 * Managed binding over the Java LoadingLayoutProxy class. class_ref finds the Java class once and
 * caches it in java_class_handle. Each setter looks up its Java method ID on first use, caches it
 * in a static field, converts its argument to a JValue and calls the method on Handle. Label
 * setters create a local JNI reference for the text and delete it after the call. Drawable and
 * typeface arguments are already Java objects and need no extra reference.
 */
using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='LoadingLayoutProxy']"
	/// <summary>
	/// The ILoadingLayout that PullToRefreshBase.CreateLoadingLayoutProxy hands out: one object that passes each label and
	/// drawable on to the Java loading layouts it stands for. Every member is a plain JNI call on the wrapped Java object.
	/// </summary>
	[Register ("com/dranerel/pulltorefresh/library/LoadingLayoutProxy", DoNotGenerateAcw=true)]
	public partial class LoadingLayoutProxy : global::Java.Lang.Object, global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout {

		/// <summary>
		/// Zero until the first class_ref read fills it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			// FindClass with a ref field does the lookup only while the field is zero and returns
			// the cached class afterwards.
			get { return JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/LoadingLayoutProxy", ref java_class_handle); }
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this binding stands for. ThresholdType
		/// names the matching managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LoadingLayoutProxy); }
		}

		/// <summary>
		/// The only constructor wraps an existing Java reference, and transfer says who owns it.
		/// Managed code therefore cannot create this type with new. Instances arrive from Java
		/// calls such as GetLoadingLayoutProxy.
		/// </summary>
		protected LoadingLayoutProxy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each method ID is looked up against class_ref once and reused on later calls.
		/// </summary>
		static IntPtr id_setLastUpdatedLabel_Ljava_lang_CharSequence_;
		[Register ("setLastUpdatedLabel", "(Ljava/lang/CharSequence;)V", "")]
		public unsafe void SetLastUpdatedLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setLastUpdatedLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setLastUpdatedLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setLastUpdatedLabel", "(Ljava/lang/CharSequence;)V");
			// ToLocalJniHandle makes a local reference to a Java CharSequence. Deleting it right
			// after the call keeps repeated label updates from piling up local references.
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setLastUpdatedLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_;
		[Register ("setLoadingDrawable", "(Landroid/graphics/drawable/Drawable;)V", "")]
		public unsafe void SetLoadingDrawable (global::Android.Graphics.Drawables.Drawable p0)
		{
			if (id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setLoadingDrawable", "(Landroid/graphics/drawable/Drawable;)V");
			// p0 goes into JValue as its own handle, so no local reference is created and none is
			// deleted.
			JNIEnv.CallVoidMethod (Handle, id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_, new JValue (p0));
		}

		static IntPtr id_setPullLabel_Ljava_lang_CharSequence_;
		[Register ("setPullLabel", "(Ljava/lang/CharSequence;)V", "")]
		public unsafe void SetPullLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setPullLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setPullLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setPullLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			// Same pattern as SetLastUpdatedLabel: local reference, void call, then delete.
			JNIEnv.CallVoidMethod (Handle, id_setPullLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_setRefreshingLabel_Ljava_lang_CharSequence_;
		[Register ("setRefreshingLabel", "(Ljava/lang/CharSequence;)V", "")]
		public unsafe void SetRefreshingLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setRefreshingLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setRefreshingLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setRefreshingLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setRefreshingLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_setReleaseLabel_Ljava_lang_CharSequence_;
		[Register ("setReleaseLabel", "(Ljava/lang/CharSequence;)V", "")]
		public unsafe void SetReleaseLabel (global::Java.Lang.ICharSequence p0)
		{
			if (id_setReleaseLabel_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setReleaseLabel_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setReleaseLabel", "(Ljava/lang/CharSequence;)V");
			IntPtr native_p0 = CharSequence.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setReleaseLabel_Ljava_lang_CharSequence_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_setTextTypeface_Landroid_graphics_Typeface_;
		[Register ("setTextTypeface", "(Landroid/graphics/Typeface;)V", "")]
		public unsafe void SetTextTypeface (global::Android.Graphics.Typeface p0)
		{
			if (id_setTextTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
				id_setTextTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setTextTypeface", "(Landroid/graphics/Typeface;)V");
			// Like SetLoadingDrawable, the Typeface is passed by its own handle with nothing to
			// release.
			JNIEnv.CallVoidMethod (Handle, id_setTextTypeface_Landroid_graphics_Typeface_, new JValue (p0));
		}
	}
}
