/*
 * Exposes the scrolling, refresh-stopping and mode parts of a Java pull-to-refresh view to C# by
 * calling the matching Java methods and fields over JNI. Most wrappers look up a JNI method or
 * field ID the first time they run, keep it in a static field, and then invoke it on the Java
 * object behind Handle. The nested PullToRefreshMode class wraps a Java enum: its static
 * properties read the enum constants, and its instance methods ask a mode which loading layouts it
 * shows. The invoker class lets a Java OnPullEventListener be used through the C# interface. The
 * static handler pairs route Java calls back into managed overrides of the two UI-update methods.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Com.Dranerel.Pulltorefresh.Library;
using Com.Dranerel.Pulltorefresh.Library.Extras;
using Java.Interop;
using Android.Views;
using Android.Util;
using Android.Views.Animations;
using Android.Widget;
using Android.OS;

namespace Com.Dranerel.Pulltorefresh.Library
{
    public abstract partial class PullToRefreshBase : global::Android.Widget.LinearLayout, global::Com.Dranerel.Pulltorefresh.Library.IPullToRefresh
    {

        /// <summary>
        /// The third Register argument names the connector that lets a managed override of this
        /// virtual method be reached from Java; the Java signature takes one Interpolator and
        /// returns void.
        /// </summary>
        [Register ("setScrollAnimationInterpolator", "(Landroid/view/animation/Interpolator;)V", "GetSetScrollAnimationInterpolator_Landroid_view_animation_Interpolator_Handler")]
        public virtual unsafe void SetScrollAnimationInterpolator (global::Android.Views.Animations.IInterpolator p0)
        {
            // The method ID is looked up once and cached, so later calls skip the reflection-like
            // GetMethodID lookup.
            if (id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ == IntPtr.Zero)
                id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "setScrollAnimationInterpolator", "(Landroid/view/animation/Interpolator;)V");
            // When the runtime type is exactly ThresholdType, a normal virtual call is made and
            // Java dispatch picks the implementation. For an instance of a managed subclass, the
            // Java class's own method is called nonvirtually instead, so the subclass's override,
            // reached through the connector, does not call back into itself. The nonvirtual branch
            // looks up its method ID on every call rather than caching it.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_, new JValue (p0));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScrollAnimationInterpolator", "(Landroid/view/animation/Interpolator;)V"), new JValue (p0));
        }

        /// <summary>
        /// Not virtual and registered with an empty connector, so it cannot be overridden from C#;
        /// the int is passed straight to the Java setter.
        /// </summary>
        [Register ("setSmoothScrollDuration", "(I)V", "")]
        public unsafe void SetSmoothScrollDuration (int p0)
        {
            // Lazy lookup of the method ID, shared by every instance through the static field.
            if (id_setSmoothScrollDuration_I == IntPtr.Zero)
                id_setSmoothScrollDuration_I = JNIEnv.GetMethodID (class_ref, "setSmoothScrollDuration", "(I)V");
            JNIEnv.CallVoidMethod (Handle, id_setSmoothScrollDuration_I, new JValue (p0));
        }

        /// <summary>
        /// Same shape as SetSmoothScrollDuration, but targets the Java setter for the longer scroll
        /// duration.
        /// </summary>
        [Register("setSmoothScrollLongDuration", "(I)V", "")]
        public unsafe void SetSmoothScrollLongDuration(int p0)
        {
            if (id_setSmoothScrollLongDuration_I == IntPtr.Zero)
                id_setSmoothScrollLongDuration_I = JNIEnv.GetMethodID(class_ref, "setSmoothScrollLongDuration", "(I)V");
            JNIEnv.CallVoidMethod(Handle, id_setSmoothScrollLongDuration_I, new JValue(p0));
        }

        /// <summary>
        /// Asks the Java view to animate its scroll to the given int position. The call always goes
        /// through normal Java dispatch, so a Java subclass override would run.
        /// </summary>
        [Register ("smoothScrollTo", "(I)V", "")]
        protected unsafe void SmoothScrollTo (int p0)
        {
            if (id_smoothScrollTo_I == IntPtr.Zero)
                id_smoothScrollTo_I = JNIEnv.GetMethodID (class_ref, "smoothScrollTo", "(I)V");
            JNIEnv.CallVoidMethod (Handle, id_smoothScrollTo_I, new JValue (p0));
        }

        /// <summary>
        /// Overload that also passes a listener. The listener is wrapped in a JValue, so a managed
        /// implementation must be a Java-visible object for the Java side to call it when the
        /// scroll finishes.
        /// </summary>
        [Register("smoothScrollTo", "(ILcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnSmoothScrollFinishedListener;)V", "")]
        protected unsafe void SmoothScrollTo(int p0, PullToRefreshBase.IOnSmoothScrollFinishedListener p1)
        {
            if (id_smoothScrollTo_ILcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnSmoothScrollFinishedListener_ == IntPtr.Zero)
                id_smoothScrollTo_ILcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnSmoothScrollFinishedListener_ = JNIEnv.GetMethodID(class_ref, "smoothScrollTo", "(ILcom/dranerel/pulltorefresh/library/PullToRefreshBase$OnSmoothScrollFinishedListener;)V");
            // Both arguments are marshalled as JValues in the order of the Java signature: the int
            // first, then the listener reference.
            JNIEnv.CallVoidMethod(Handle, id_smoothScrollTo_ILcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnSmoothScrollFinishedListener_, new JValue(p0), new JValue(p1));
        }

        /// <summary>
        /// Calls the Java smoothScrollToLonger with the target position, using its own cached
        /// method ID separate from SmoothScrollTo.
        /// </summary>
        [Register("smoothScrollToLonger", "(I)V", "")]
        protected unsafe void SmoothScrollToLonger(int p0)
        {
            if (id_smoothScrollToLonger_I == IntPtr.Zero)
                id_smoothScrollToLonger_I = JNIEnv.GetMethodID(class_ref, "smoothScrollToLonger", "(I)V");
            JNIEnv.CallVoidMethod(Handle, id_smoothScrollToLonger_I, new JValue(p0));
        }

        /// <summary>
        /// Takes no arguments and returns nothing; the Java view decides what stopping a refresh
        /// does.
        /// </summary>
        [Register ("stopRefreshing", "()V", "")]
        public unsafe void StopRefreshing ()
        {
            if (id_stopRefreshing == IntPtr.Zero)
                id_stopRefreshing = JNIEnv.GetMethodID (class_ref, "stopRefreshing", "()V");
            JNIEnv.CallVoidMethod  (Handle, id_stopRefreshing);
        }

        /// <summary>
        /// Wraps the Java nested enum Mode. DoNotGenerateAcw means no Java callable wrapper is
        /// produced for this class, since the Java type already exists.
        /// </summary>
        [Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$Mode", DoNotGenerateAcw=true)]
        public sealed class PullToRefreshMode : global::Java.Lang.Enum {

            /// <summary>
            /// Cached JNI field ID for the Java BOTH constant, filled on the first get or set.
            /// </summary>
            static IntPtr BOTH_jfieldId;

            /// <summary>
            /// Each read fetches the static field again and wraps the result, so the returned C#
            /// object reflects whatever the Java field currently holds.
            /// </summary>
            [Register ("BOTH")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode Both {
                get {
                    if (BOTH_jfieldId == IntPtr.Zero)
                        BOTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOTH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    // GetStaticObjectField returns a JNI local reference to the enum constant.
                    var __ret = JNIEnv.GetStaticObjectField  (class_ref, BOTH_jfieldId);
                    // TransferLocalRef hands the local reference to the wrapper, which becomes
                    // responsible for releasing it.
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // The setter writes the Java static field directly, using the same cached field ID
                // as the getter.
                set {
                    if (BOTH_jfieldId == IntPtr.Zero)
                        BOTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOTH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    // Converts the managed wrapper into a local JNI reference the JNI setter can
                    // accept.
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, BOTH_jfieldId, local_value);
                    // The local reference is deleted right after the write, because the Java field
                    // now holds its own reference and leaked locals would fill the JNI local
                    // reference table.
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }

            /// <summary>
            /// Cached field ID for the DISABLED constant, following the same lazy pattern as BOTH.
            /// </summary>
            static IntPtr DISABLED_jfieldId;

            [Register ("DISABLED")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode Disabled {
                get {
                    if (DISABLED_jfieldId == IntPtr.Zero)
                        DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    var __ret = JNIEnv.GetStaticObjectField  (class_ref, DISABLED_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (DISABLED_jfieldId == IntPtr.Zero)
                        DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, DISABLED_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }

            /// <summary>
            /// Cached field ID for GOOGLE_STYLE; the Mode instance method ShowGoogleStyle queries
            /// this style on a given mode.
            /// </summary>
            static IntPtr GOOGLE_STYLE_jfieldId;

            [Register ("GOOGLE_STYLE")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode GoogleStyle {
                get {
                    if (GOOGLE_STYLE_jfieldId == IntPtr.Zero)
                        GOOGLE_STYLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_STYLE", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    var __ret = JNIEnv.GetStaticObjectField (class_ref, GOOGLE_STYLE_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (GOOGLE_STYLE_jfieldId == IntPtr.Zero)
                        GOOGLE_STYLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_STYLE", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, GOOGLE_STYLE_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }

            /// <summary>
            /// Cached field ID for MANUAL_REFRESH_ONLY.
            /// </summary>
            static IntPtr MANUAL_REFRESH_ONLY_jfieldId;

            [Register ("MANUAL_REFRESH_ONLY")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode ManualRefreshOnly {
                get {
                    if (MANUAL_REFRESH_ONLY_jfieldId == IntPtr.Zero)
                        MANUAL_REFRESH_ONLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANUAL_REFRESH_ONLY", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    var __ret = JNIEnv.GetStaticObjectField  (class_ref, MANUAL_REFRESH_ONLY_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (MANUAL_REFRESH_ONLY_jfieldId == IntPtr.Zero)
                        MANUAL_REFRESH_ONLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANUAL_REFRESH_ONLY", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, MANUAL_REFRESH_ONLY_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }

            /// <summary>
            /// Cached field ID for PULL_DOWN_TO_REFRESH.
            /// </summary>
            static IntPtr PULL_DOWN_TO_REFRESH_jfieldId;

            [Register ("PULL_DOWN_TO_REFRESH")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode PullDownToRefresh {
                get {
                    if (PULL_DOWN_TO_REFRESH_jfieldId == IntPtr.Zero)
                        PULL_DOWN_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_DOWN_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    var __ret = JNIEnv.GetStaticObjectField  (class_ref, PULL_DOWN_TO_REFRESH_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (PULL_DOWN_TO_REFRESH_jfieldId == IntPtr.Zero)
                        PULL_DOWN_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_DOWN_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, PULL_DOWN_TO_REFRESH_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }

            /// <summary>
            /// Cached field ID for PULL_FROM_END.
            /// </summary>
            static IntPtr PULL_FROM_END_jfieldId;

            [Register ("PULL_FROM_END")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode PullFromEnd {
                get {
                    if (PULL_FROM_END_jfieldId == IntPtr.Zero)
                        PULL_FROM_END_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_FROM_END", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    var __ret = JNIEnv.GetStaticObjectField (class_ref, PULL_FROM_END_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (PULL_FROM_END_jfieldId == IntPtr.Zero)
                        PULL_FROM_END_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_FROM_END", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, PULL_FROM_END_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }

            /// <summary>
            /// Cached field ID for PULL_FROM_START.
            /// </summary>
            static IntPtr PULL_FROM_START_jfieldId;

            [Register ("PULL_FROM_START")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode PullFromStart {
                get {
                    if (PULL_FROM_START_jfieldId == IntPtr.Zero)
                        PULL_FROM_START_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_FROM_START", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    var __ret = JNIEnv.GetStaticObjectField (class_ref, PULL_FROM_START_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (PULL_FROM_START_jfieldId == IntPtr.Zero)
                        PULL_FROM_START_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_FROM_START", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, PULL_FROM_START_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }

            /// <summary>
            /// Cached field ID for PULL_UP_TO_REFRESH, the last of the eight constants wrapped
            /// here.
            /// </summary>
            static IntPtr PULL_UP_TO_REFRESH_jfieldId;

            [Register ("PULL_UP_TO_REFRESH")]
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode PullUpToRefresh {
                get {
                    if (PULL_UP_TO_REFRESH_jfieldId == IntPtr.Zero)
                        PULL_UP_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_UP_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    var __ret = JNIEnv.GetStaticObjectField (class_ref, PULL_UP_TO_REFRESH_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (PULL_UP_TO_REFRESH_jfieldId == IntPtr.Zero)
                        PULL_UP_TO_REFRESH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PULL_UP_TO_REFRESH", "Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
                    JNIEnv.SetStaticField (class_ref, PULL_UP_TO_REFRESH_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef (local_value);
                }
            }
            /// <summary>
            /// Holds the class handle that FindClass fills on first use; it is passed by ref so the
            /// lookup happens only once.
            /// </summary>
            internal static IntPtr java_class_handle;
            /// <summary>
            /// Every field and method lookup in this enum goes through this property, so all of
            /// them resolve against the nested Mode class rather than the outer view class.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/dranerel/pulltorefresh/library/PullToRefreshBase$Mode", ref java_class_handle);
                }
            }

            /// <summary>
            /// Used by the runtime's GetObject calls to wrap an existing Java enum instance;
            /// transfer says whether the wrapper takes ownership of javaReference.
            /// </summary>
            internal PullToRefreshMode(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Tells the binding base class which Java class this wrapper stands for.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Paired with ThresholdClass; since this class is sealed, GetType always equals this
            /// type.
            /// </summary>
            protected override Type ThresholdType {
                get { return typeof (PullToRefreshMode); }
            }

            /// <summary>
            /// Cached method ID for the Java showFooterLoadingLayout instance method.
            /// </summary>
            static IntPtr id_showFooterLoadingLayout;

            /// <summary>
            /// Asks the Java enum constant behind Handle whether this mode shows the footer loading
            /// layout. Z in the signature is the JNI code for a boolean return.
            /// </summary>
            [Register ("showFooterLoadingLayout", "()Z", "")]
            public unsafe bool ShowFooterLoadingLayout ()
            {
                if (id_showFooterLoadingLayout == IntPtr.Zero)
                    id_showFooterLoadingLayout = JNIEnv.GetMethodID (class_ref, "showFooterLoadingLayout", "()Z");
                bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_showFooterLoadingLayout);
                return __ret;
            }

            /// <summary>
            /// Cached method ID for showGoogleStyle.
            /// </summary>
            static IntPtr id_showGoogleStyle;

            /// <summary>
            /// Returns the Java method's boolean for this mode; no virtual check is needed because
            /// the class is sealed.
            /// </summary>
            [Register ("showGoogleStyle", "()Z", "")]
            public unsafe bool ShowGoogleStyle ()
            {
                if (id_showGoogleStyle == IntPtr.Zero)
                    id_showGoogleStyle = JNIEnv.GetMethodID (class_ref, "showGoogleStyle", "()Z");
                bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_showGoogleStyle);
                return __ret;
            }

            /// <summary>
            /// Cached method ID for showHeaderLoadingLayout.
            /// </summary>
            static IntPtr id_showHeaderLoadingLayout;

            /// <summary>
            /// Counterpart to ShowFooterLoadingLayout for the header layout; the answer comes
            /// entirely from the Java enum.
            /// </summary>
            [Register ("showHeaderLoadingLayout", "()Z", "")]
            public unsafe bool ShowHeaderLoadingLayout ()
            {
                if (id_showHeaderLoadingLayout == IntPtr.Zero)
                    id_showHeaderLoadingLayout = JNIEnv.GetMethodID (class_ref, "showHeaderLoadingLayout", "()Z");
                bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_showHeaderLoadingLayout);
                return __ret;
            }

            /// <summary>
            /// Cached static method ID for the Java enum's valueOf.
            /// </summary>
            static IntPtr id_valueOf_Ljava_lang_String_;

            /// <summary>
            /// Converts a constant name such as "BOTH" into the matching Mode wrapper by calling
            /// the Java enum's valueOf. For Java enums, a name with no matching constant makes
            /// valueOf throw IllegalArgumentException.
            /// </summary>
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;", "")]
            public static unsafe global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode ValueOf (string p0)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                // Creates a Java string from p0 as a local reference.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                // The returned enum reference is wrapped with TransferLocalRef, so the wrapper
                // owns it.
                global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode __ret = global::Java.Lang.Object.GetObject<Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
                // The temporary Java string is released only after the call has returned, since
                // Java needs it during valueOf.
                JNIEnv.DeleteLocalRef (native_p0);
                return __ret;
            }

            /// <summary>
            /// Cached static method ID for the Java enum's values.
            /// </summary>
            static IntPtr id_values;

            /// <summary>
            /// Returns every Mode constant in the order the Java enum declares them.
            /// </summary>
            [Register ("values", "()[Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;", "")]
            public static unsafe global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode[] Values ()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                // GetArray copies the Java array into a managed array of wrappers.
                // TransferLocalRef lets it release the local array reference once the copy is
                // made.
                global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode[] __ret = (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode));
                return __ret;
            }
        }

        [Register ("com/dranerel/pulltorefresh/library/PullToRefreshBase$OnPullEventListener", DoNotGenerateAcw=true)]
        internal partial class IOnPullEventListenerInvoker : global::Java.Lang.Object, global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener {
            /// <summary>
            /// A per-instance global reference to the Java object's actual class, used as
            /// ThresholdClass for this invoker.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Returns the managed wrapper for a Java listener handle, reusing an existing wrapper
            /// or creating an invoker as the runtime decides.
            /// </summary>
            public static global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor, through the constructor's base call, so a handle
            /// of the wrong Java type is rejected before any wrapper is built.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                // On failure, the message names both the actual Java class of the instance and the
                // expected listener interface.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.dranerel.pulltorefresh.library.PullToRefreshBase.OnPullEventListener"));
                return handle;
            }

            /// <summary>
            /// Releases the class global reference before base disposal. The field is zeroed so a
            /// second Dispose skips the delete instead of freeing the same reference twice.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validate runs first; only then does the body capture the object's class.
            /// </summary>
            public IOnPullEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass yields a local reference, which is promoted to a global one so it
                // outlives this JNI frame, and then the local one is deleted.
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Uses the instance's own class rather than a fixed one, so lookups see the concrete
            /// Java implementation of the listener.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (IOnPullEventListenerInvoker); }
            }

            /// <summary>
            /// Holds the one delegate handed to JNI for onPullEvent, built lazily by the getter
            /// below.
            /// </summary>
            static Delegate cb_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
#pragma warning disable 169
            /// <summary>
            /// Connector: creates the native-callable delegate on first request and returns the
            /// same instance afterwards. JNINativeWrapper.CreateDelegate wraps n_OnPullEvent so
            /// that managed exceptions are handled at the JNI boundary instead of escaping into
            /// Java.
            /// </summary>
            static Delegate GetOnPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Handler ()
            {
                if (cb_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == null)
                    cb_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_);
                return cb_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
            }

            /// <summary>
            /// Entry point when Java calls onPullEvent on a managed listener. It receives raw JNI
            /// handles for the listener itself, the view, the state and the mode.
            /// </summary>
            static void n_OnPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
            {
                // DoNotTransfer is used because these references belong to the calling JNI frame,
                // and the wrappers must not release them.
                global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.IOnPullEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase p0 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState p1 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshState> (native_p1, JniHandleOwnership.DoNotTransfer);
                global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode p2 = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode> (native_p2, JniHandleOwnership.DoNotTransfer);
                // Dispatches to the managed OnPullEvent with the view, the state and the mode, in
                // the Java parameter order.
                __this.OnPullEvent (p0, p1, p2);
            }
#pragma warning restore 169

            IntPtr id_onPullEvent_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_State_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        }

#pragma warning disable 169
        /// <summary>
        /// Connector named in the Register attribute of UpdateUIForGoogleStyleMode. It builds and
        /// caches the delegate through which Java reaches a managed override.
        /// </summary>
        static Delegate GetUpdateUIForGoogleStyleModeHandler ()
        {
            if (cb_updateUIForGoogleStyleMode == null)
                cb_updateUIForGoogleStyleMode = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateUIForGoogleStyleMode);
            return cb_updateUIForGoogleStyleMode;
        }

        /// <summary>
        /// Called from Java. It resolves the managed view from native__this and makes a virtual C#
        /// call, so a subclass override runs.
        /// </summary>
        static void n_UpdateUIForGoogleStyleMode (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.UpdateUIForGoogleStyleMode ();
        }
#pragma warning restore 169

        /// <summary>
        /// Virtual and registered with a connector, so managed subclasses can override it and Java
        /// calls will reach that override.
        /// </summary>
        [Register ("updateUIForGoogleStyleMode", "()V", "GetUpdateUIForGoogleStyleModeHandler")]
        protected virtual unsafe void UpdateUIForGoogleStyleMode ()
        {
            if (id_updateUIForGoogleStyleMode == IntPtr.Zero)
                id_updateUIForGoogleStyleMode = JNIEnv.GetMethodID (class_ref, "updateUIForGoogleStyleMode", "()V");
            // Same threshold check as SetScrollAnimationInterpolator. A managed subclass calling
            // the base implementation gets the Java method nonvirtually, which avoids re-entering
            // its own override through n_UpdateUIForGoogleStyleMode.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_updateUIForGoogleStyleMode);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateUIForGoogleStyleMode", "()V"));
        }

#pragma warning disable 169
        /// <summary>
        /// Connector for UpdateUIForMode, with the same lazy, cached delegate as the Google-style
        /// handler.
        /// </summary>
        static Delegate GetUpdateUIForModeHandler ()
        {
            if (cb_updateUIForMode == null)
                cb_updateUIForMode = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateUIForMode);
            return cb_updateUIForMode;
        }

        /// <summary>
        /// Java-to-managed bridge that forwards to the virtual UpdateUIForMode on the wrapped view.
        /// </summary>
        static void n_UpdateUIForMode (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase __this = global::Java.Lang.Object.GetObject<global::Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.UpdateUIForMode ();
        }
#pragma warning restore 169

        /// <summary>
        /// Overridable hook that updates the UI for the current mode; the base behaviour comes from
        /// the Java updateUIForMode.
        /// </summary>
        [Register ("updateUIForMode", "()V", "GetUpdateUIForModeHandler")]
        protected virtual unsafe void UpdateUIForMode ()
        {
            if (id_updateUIForMode == IntPtr.Zero)
                id_updateUIForMode = JNIEnv.GetMethodID (class_ref, "updateUIForMode", "()V");
            // For a managed subclass, the Java method is called nonvirtually, so
            // base.UpdateUIForMode() in an override reaches Java's code and not the override
            // again.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_updateUIForMode);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateUIForMode", "()V"));
        }
    }
}
