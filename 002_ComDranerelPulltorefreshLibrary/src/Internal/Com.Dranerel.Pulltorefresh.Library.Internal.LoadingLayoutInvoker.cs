/*
 * Lets managed code drive an existing Java LoadingLayout object by holding its JNI handle and
 * sending each overridden member to the Java method of the same name. Every member follows one
 * pattern. On first use it looks up the Java method ID on class_ref and stores it in a static
 * field that all instances share. It then calls that ID on this object's Handle. No logic runs in
 * managed code, so results and side effects come from the Java object.
 */
using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']"
	[global::Android.Runtime.Register ("com/dranerel/pulltorefresh/library/internal/LoadingLayout", DoNotGenerateAcw=true)]
	internal class LoadingLayoutInvoker : global::Com.Dranerel.Pulltorefresh.Library.Internal.LoadingLayout {

		/// <summary>
		/// Wraps a Java reference that already exists; transfer tells the base constructor how to
		/// handle ownership of that reference.
		/// </summary>
		public LoadingLayoutInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		protected override global::System.Type ThresholdType {
			// Returns the invoker's own type to the base class.
			get { return typeof (LoadingLayoutInvoker); }
		}

		/// <summary>
		/// Cached JNI method ID for getDefaultDrawableResId; IntPtr.Zero means it has not been
		/// looked up yet.
		/// </summary>
		static IntPtr id_getDefaultDrawableResId;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='getDefaultDrawableResId' and count(parameter)=0]"
		protected override unsafe int DefaultDrawableResId {
			[Register ("getDefaultDrawableResId", "()I", "GetGetDefaultDrawableResIdHandler")]
			get {
				// Only the first access does the lookup; later accesses reuse the stored ID.
				if (id_getDefaultDrawableResId == IntPtr.Zero)
					id_getDefaultDrawableResId = JNIEnv.GetMethodID (class_ref, "getDefaultDrawableResId", "()I");
				// The int comes straight from the Java object's getDefaultDrawableResId call.
				return JNIEnv.CallIntMethod (Handle, id_getDefaultDrawableResId);
			}
		}

		static IntPtr id_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='onLoadingDrawableSet' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
		[Register ("onLoadingDrawableSet", "(Landroid/graphics/drawable/Drawable;)V", "GetOnLoadingDrawableSet_Landroid_graphics_drawable_Drawable_Handler")]
		protected override unsafe void OnLoadingDrawableSet (global::Android.Graphics.Drawables.Drawable p0)
		{
			// The lookup uses the full signature, so it finds only the overload that takes a
			// single Drawable.
			if (id_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "onLoadingDrawableSet", "(Landroid/graphics/drawable/Drawable;)V");
			// The drawable goes across as a JValue wrapping its Java reference.
			JNIEnv.CallVoidMethod (Handle, id_onLoadingDrawableSet_Landroid_graphics_drawable_Drawable_, new JValue (p0));
		}

		static IntPtr id_onPullImpl_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='onPullImpl' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onPullImpl", "(F)V", "GetOnPullImpl_FHandler")]
		protected override unsafe void OnPullImpl (float p0)
		{
			if (id_onPullImpl_F == IntPtr.Zero)
				id_onPullImpl_F = JNIEnv.GetMethodID (class_ref, "onPullImpl", "(F)V");
			// The float is passed as a JNI float, as the (F)V signature requires.
			JNIEnv.CallVoidMethod (Handle, id_onPullImpl_F, new JValue (p0));
		}

		static IntPtr id_pullToRefreshImpl;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='pullToRefreshImpl' and count(parameter)=0]"
		[Register ("pullToRefreshImpl", "()V", "GetPullToRefreshImplHandler")]
		protected override unsafe void PullToRefreshImpl ()
		{
			if (id_pullToRefreshImpl == IntPtr.Zero)
				id_pullToRefreshImpl = JNIEnv.GetMethodID (class_ref, "pullToRefreshImpl", "()V");
			// A no-argument void call, so only the handle and the cached ID are needed.
			JNIEnv.CallVoidMethod (Handle, id_pullToRefreshImpl);
		}

		static IntPtr id_refreshingImpl;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='refreshingImpl' and count(parameter)=0]"
		[Register ("refreshingImpl", "()V", "GetRefreshingImplHandler")]
		protected override unsafe void RefreshingImpl ()
		{
			if (id_refreshingImpl == IntPtr.Zero)
				id_refreshingImpl = JNIEnv.GetMethodID (class_ref, "refreshingImpl", "()V");
			// Same no-argument call as PullToRefreshImpl, aimed at refreshingImpl.
			JNIEnv.CallVoidMethod (Handle, id_refreshingImpl);
		}

		static IntPtr id_releaseToRefreshImpl;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='releaseToRefreshImpl' and count(parameter)=0]"
		[Register ("releaseToRefreshImpl", "()V", "GetReleaseToRefreshImplHandler")]
		protected override unsafe void ReleaseToRefreshImpl ()
		{
			if (id_releaseToRefreshImpl == IntPtr.Zero)
				id_releaseToRefreshImpl = JNIEnv.GetMethodID (class_ref, "releaseToRefreshImpl", "()V");
			// Same no-argument call, aimed at releaseToRefreshImpl.
			JNIEnv.CallVoidMethod (Handle, id_releaseToRefreshImpl);
		}

		static IntPtr id_resetImpl;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library.internal']/class[@name='LoadingLayout']/method[@name='resetImpl' and count(parameter)=0]"
		[Register ("resetImpl", "()V", "GetResetImplHandler")]
		protected override unsafe void ResetImpl ()
		{
			if (id_resetImpl == IntPtr.Zero)
				id_resetImpl = JNIEnv.GetMethodID (class_ref, "resetImpl", "()V");
			// Same no-argument call, aimed at resetImpl.
			JNIEnv.CallVoidMethod (Handle, id_resetImpl);
		}

	}
}
