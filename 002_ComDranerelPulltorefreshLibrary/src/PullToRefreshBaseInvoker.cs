/*
 * Binds the abstract Java PullToRefreshBase so an existing Java instance can be driven from
 * managed code. Each overridden member forwards to the Java method of the same name through JNI,
 * looking up its method ID on first use and caching it in a static field shared by all instances.
 */
using System;
using Android.Runtime;
using Android.Views;

namespace Com.Dranerel.Pulltorefresh.Library
{
    [Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase", DoNotGenerateAcw=true)]
    internal class PullToRefreshBaseInvoker : PullToRefreshBase {
        /// <summary>
        /// Wraps an existing Java object handle, and transfer says whether this wrapper takes
        /// ownership of that JNI reference.
        /// </summary>
        public PullToRefreshBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        protected override System.Type ThresholdType {
            get { return typeof (PullToRefreshBaseInvoker); }
        }

        protected override bool IsReadyForPullEnd {
            [Register ("isReadyForPullEnd", "()Z", "GetIsReadyForPullEndHandler")]
            get {
                // A zero ID means the lookup has not happened yet, so GetMethodID runs once and
                // later calls reuse the cached value.
                if (id_isReadyForPullEnd == IntPtr.Zero)
                    id_isReadyForPullEnd = JNIEnv.GetMethodID (class_ref, "isReadyForPullEnd", "()Z");
                // The "()Z" signature means no arguments and a boolean result, and the call
                // dispatches virtually so the Java implementation answers.
                return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_isReadyForPullEnd);
            }
        }

        protected override bool IsReadyForPullStart {
            [Register ("isReadyForPullStart", "()Z", "GetIsReadyForPullStartHandler")]
            get {
                if (id_isReadyForPullStart == IntPtr.Zero)
                    id_isReadyForPullStart = JNIEnv.GetMethodID (class_ref, "isReadyForPullStart", "()Z");
                return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_isReadyForPullStart);
            }
        }

        public override PullToRefreshBase.Orientation PullToRefreshScrollDirection {
            [Register ("getPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;", "GetGetPullToRefreshScrollDirectionHandler")]
            get {
                if (id_getPullToRefreshScrollDirection == IntPtr.Zero)
                    id_getPullToRefreshScrollDirection = JNIEnv.GetMethodID (class_ref, "getPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
                // The returned enum comes back as a local reference, and TransferLocalRef hands it
                // to the managed wrapper so it is released there.
                return Java.Lang.Object.GetObject<PullToRefreshBase.Orientation> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getPullToRefreshScrollDirection), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// These method ID caches are static, so the first call from any instance fills them for
        /// every instance.
        /// </summary>
        static IntPtr id_isReadyForPullEnd;
        static IntPtr id_isReadyForPullStart;
        static IntPtr id_getPullToRefreshScrollDirection;
        static IntPtr id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_;

        [Register ("createRefreshableView", "(Landroid/content/Context;Landroid/util/AttributeSet;)Landroid/view/View;", "GetCreateRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_Handler")]
        protected override Java.Lang.Object CreateRefreshableView (Android.Content.Context p0, Android.Util.IAttributeSet p1)
        {
            if (id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
                id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "createRefreshableView", "(Landroid/content/Context;Landroid/util/AttributeSet;)Landroid/view/View;");
            // Context and attribute set are passed as JValue arguments in signature order, and the
            // created View is returned as a plain Java.Lang.Object.
            Java.Lang.Object __ret = Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

    }
}
