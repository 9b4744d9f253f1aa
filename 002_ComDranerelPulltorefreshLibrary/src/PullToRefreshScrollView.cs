/*
 * Managed binding for the Java pull-to-refresh widget built on a ScrollView, a subclass of
 * PullToRefreshBase. It overrides the base's scroll direction, pull readiness and
 * CreateRefreshableView members. Each override looks up its Java method on first use against this
 * class's own class_ref, then calls it on Handle. Object results are wrapped with TransferLocalRef
 * so the wrapper owns the returned reference.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Com.Dranerel.Pulltorefresh.Library
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dranerel.pulltorefresh.library']/class[@name='PullToRefreshScrollView']"
	/// <summary>
	/// The pull-to-refresh widget whose refreshable view is a ScrollView. The constructors let the base class create the Java
	/// object from GetType (), so a managed subclass such as one inflated from a layout gets it too.
	/// </summary>
	[Register ("com/dranerel/pulltorefresh/library/PullToRefreshScrollView", DoNotGenerateAcw=true)]
	public partial class PullToRefreshScrollView : global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase {

		/// <summary>
		/// new hides the base class's java_class_handle and class_ref. Method lookups in this class
		/// therefore resolve against PullToRefreshScrollView and find its Java overrides, not
		/// PullToRefreshBase's versions.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshScrollView", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PullToRefreshScrollView); }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper.
		/// </summary>
		protected PullToRefreshScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each public constructor matches the Java constructor named by its Register signature.
		/// PullToRefreshMode maps to the Java nested type PullToRefreshBase$Mode.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public PullToRefreshScrollView (Context context) : base (context) {}

		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public PullToRefreshScrollView (Context context, IAttributeSet attrs) : base (context, attrs) {}

		[Register (".ctor", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "")]
		public PullToRefreshScrollView (Context context, PullToRefreshMode mode) : base (context, mode) {}

		static IntPtr id_getPullToRefreshScrollDirection;
		/// <summary>
		/// The third Register argument on each overridden getter names the connector handler Java
		/// uses to reach a managed override.
		/// </summary>
		public override Orientation PullToRefreshScrollDirection {
			[Register ("getPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;", "GetGetPullToRefreshScrollDirectionHandler")]
			get {
				if (id_getPullToRefreshScrollDirection == IntPtr.Zero)
					id_getPullToRefreshScrollDirection = JNIEnv.GetMethodID (class_ref, "getPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
				// TransferLocalRef hands the local reference from CallObjectMethod to the returned
				// Orientation wrapper, so nothing is deleted here.
				return global::Java.Lang.Object.GetObject<Orientation> (JNIEnv.CallObjectMethod (Handle, id_getPullToRefreshScrollDirection), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_isReadyForPullEnd;
		protected override bool IsReadyForPullEnd {
			[Register ("isReadyForPullEnd", "()Z", "GetIsReadyForPullEndHandler")]
			get {
				if (id_isReadyForPullEnd == IntPtr.Zero)
					id_isReadyForPullEnd = JNIEnv.GetMethodID (class_ref, "isReadyForPullEnd", "()Z");
				// The Java boolean is returned as is, with no managed logic added.
				return JNIEnv.CallBooleanMethod (Handle, id_isReadyForPullEnd);
			}
		}

		static IntPtr id_isReadyForPullStart;
		protected override bool IsReadyForPullStart {
			[Register ("isReadyForPullStart", "()Z", "GetIsReadyForPullStartHandler")]
			get {
				if (id_isReadyForPullStart == IntPtr.Zero)
					id_isReadyForPullStart = JNIEnv.GetMethodID (class_ref, "isReadyForPullStart", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isReadyForPullStart);
			}
		}

		static IntPtr id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_;
		/// <summary>
		/// The JNI signature returns android.widget.ScrollView, but the override is typed
		/// Java.Lang.Object. Callers therefore cast, e.g. with JavaCast&lt;ScrollView&gt;().
		/// </summary>
		[Register ("createRefreshableView", "(Landroid/content/Context;Landroid/util/AttributeSet;)Landroid/widget/ScrollView;", "GetCreateRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_Handler")]
		protected override Java.Lang.Object CreateRefreshableView (Context p0, IAttributeSet p1)
		{
			if (id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "createRefreshableView", "(Landroid/content/Context;Landroid/util/AttributeSet;)Landroid/widget/ScrollView;");
			// Context and attribute set are passed by their Java handles. The returned local
			// reference is owned by the wrapper GetObject creates.
			return global::Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
		}
	}
}
