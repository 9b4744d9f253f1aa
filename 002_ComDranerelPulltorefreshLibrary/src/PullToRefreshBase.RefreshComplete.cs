using System;
using Android.Runtime;

namespace Com.Dranerel.Pulltorefresh.Library
{
	/// <summary>
	/// The two IPullToRefresh members that no other part of PullToRefreshBase binds. Their method ID fields are declared in
	/// PullToRefreshBase.cs.
	/// </summary>
	public abstract partial class PullToRefreshBase
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='onRefreshComplete' and count(parameter)=0]"
		/// <summary>
		/// Tells the widget that the refresh its listener started is done, so it goes back to its reset state.
		/// </summary>
		[Register ("onRefreshComplete", "()V", "")]
		public unsafe void OnRefreshComplete ()
		{
			if (id_onRefreshComplete == IntPtr.Zero)
				id_onRefreshComplete = JNIEnv.GetMethodID (class_ref, "onRefreshComplete", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRefreshComplete);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshBase']/method[@name='getLoadingLayoutProxy' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
		/// <summary>
		/// The two-boolean overload of getLoadingLayoutProxy; the LoadingLayoutProxy property binds the no-argument form.
		/// </summary>
		[Register ("getLoadingLayoutProxy", "(ZZ)Lcom/dranerel/pulltorefresh/library/ILoadingLayout;", "")]
		public unsafe global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout GetLoadingLayoutProxy (bool p0, bool p1)
		{
			if (id_getLoadingLayoutProxy_ZZ == IntPtr.Zero)
				id_getLoadingLayoutProxy_ZZ = JNIEnv.GetMethodID (class_ref, "getLoadingLayoutProxy", "(ZZ)Lcom/dranerel/pulltorefresh/library/ILoadingLayout;");
			return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.ILoadingLayout> (JNIEnv.CallObjectMethod (Handle, id_getLoadingLayoutProxy_ZZ, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
		}
	}
}
