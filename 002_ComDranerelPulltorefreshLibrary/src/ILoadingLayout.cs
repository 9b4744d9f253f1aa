/*
 * Managed face of the Java ILoadingLayout interface. Each member's Register attribute gives the
 * Java method name, its JNI signature and the connector handler. The handler is named with its
 * type and the PullToRefresh assembly. All six members are setters with a void return, shown by
 * the trailing V in each signature.
 */
using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/interface[@name='ILoadingLayout']"
	/// <summary>
	/// The labels and the drawable of the loading layouts, which ILoadingLayoutInvoker forwards to a Java implementation.
	/// LoadingLayout and LoadingLayoutProxy implement it.
	/// </summary>
	[Register ("com/dranerel/pulltorefresh/library/ILoadingLayout", "", "Com.Dranerel.Pulltorefresh.Library.ILoadingLayoutInvoker")]
	public interface ILoadingLayout : IJavaObject {

		/// <summary>
		/// The handler name in the third Register argument must match a static method of
		/// ILoadingLayoutInvoker exactly, or the binding cannot connect the member.
		/// </summary>
		[Register ("setLastUpdatedLabel", "(Ljava/lang/CharSequence;)V", "GetSetLastUpdatedLabel_Ljava_lang_CharSequence_Handler:Com.Dranerel.Pulltorefresh.Library.ILoadingLayoutInvoker, PullToRefresh")]
		void SetLastUpdatedLabel (global::Java.Lang.ICharSequence p0);

		/// <summary>
		/// Drawable and Typeface are passed as Java objects directly. The four label setters take
		/// ICharSequence, so a C# string must be wrapped first, e.g. new Java.Lang.String("Pull").
		/// </summary>
		[Register ("setLoadingDrawable", "(Landroid/graphics/drawable/Drawable;)V", "GetSetLoadingDrawable_Landroid_graphics_drawable_Drawable_Handler:Com.Dranerel.Pulltorefresh.Library.ILoadingLayoutInvoker, PullToRefresh")]
		void SetLoadingDrawable (global::Android.Graphics.Drawables.Drawable p0);

		[Register ("setPullLabel", "(Ljava/lang/CharSequence;)V", "GetSetPullLabel_Ljava_lang_CharSequence_Handler:Com.Dranerel.Pulltorefresh.Library.ILoadingLayoutInvoker, PullToRefresh")]
		void SetPullLabel (global::Java.Lang.ICharSequence p0);

		[Register ("setRefreshingLabel", "(Ljava/lang/CharSequence;)V", "GetSetRefreshingLabel_Ljava_lang_CharSequence_Handler:Com.Dranerel.Pulltorefresh.Library.ILoadingLayoutInvoker, PullToRefresh")]
		void SetRefreshingLabel (global::Java.Lang.ICharSequence p0);

		[Register ("setReleaseLabel", "(Ljava/lang/CharSequence;)V", "GetSetReleaseLabel_Ljava_lang_CharSequence_Handler:Com.Dranerel.Pulltorefresh.Library.ILoadingLayoutInvoker, PullToRefresh")]
		void SetReleaseLabel (global::Java.Lang.ICharSequence p0);

		[Register ("setTextTypeface", "(Landroid/graphics/Typeface;)V", "GetSetTextTypeface_Landroid_graphics_Typeface_Handler:Com.Dranerel.Pulltorefresh.Library.ILoadingLayoutInvoker, PullToRefresh")]
		void SetTextTypeface (global::Android.Graphics.Typeface p0);
	}
}
