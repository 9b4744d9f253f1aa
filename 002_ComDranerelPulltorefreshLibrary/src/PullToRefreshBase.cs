/*
 * Wraps a Java pull-to-refresh LinearLayout class so .NET code can create and drive it through
 * JNI. Each member looks up a JNI method or constructor ID the first time it runs, keeps it in a
 * static field, then calls into the Java object held by Handle. Constructors either create the
 * Java type that matches the runtime subclass or create the Java class itself. Abstract members
 * carry Register attributes naming Java methods, so Java can call subclass overrides through
 * handler methods such as GetIsReadyForPullEndHandler. All cached IDs, callback delegates and the
 * class handle are static and shared by every instance.
 */
using System;
using Android.Webkit;
using Android.Graphics.Drawables;
using Com.Dranerel.Pulltorefresh.Library.Internal;
using Android.Animation;
using Android.Widget;
using Android.Views.Animations;
using Android.Views;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Uri = Android.Net.Uri;

namespace Com.Dranerel.Pulltorefresh.Library
{
    [Register("com/dranerel/pulltorefresh/library/PullToRefreshBase", DoNotGenerateAcw = true)]
    public abstract partial class PullToRefreshBase : LinearLayout, IPullToRefresh
    {
        /// <summary>
        /// Holds the Java class reference for PullToRefreshBase. class_ref passes it by ref to
        /// JNIEnv.FindClass, which fills it on first access so later calls reuse it.
        /// </summary>
        internal static IntPtr java_class_handle;

        /// <summary>
        /// Constructor IDs, one per Java constructor signature. Each stays IntPtr.Zero until a
        /// constructor on the non-subclass path looks it up with GetMethodID for "&lt;init&gt;".
        /// </summary>
        private static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
        private static IntPtr id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Ljava_lang_Class_;
        private static IntPtr id_ctor_Landroid_content_Context_;
        private static IntPtr id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        /// <summary>
        /// Each id_ field caches the JNI method ID for one Java method and stays IntPtr.Zero until
        /// the matching member first runs. Later calls reuse the stored ID instead of searching the
        /// class again.
        /// </summary>
        private static IntPtr id_getCurrentMode;
        private static IntPtr id_isDisableScrollingWhileRefreshing;
        private static IntPtr id_setDisableScrollingWhileRefreshing_Z;
        private static IntPtr id_getFilterTouchEvents;
        private static IntPtr id_setFilterTouchEvents_Z;
        private static IntPtr id_getFilteredPullToRefreshScrollDirection;
        private static IntPtr id_getFooterLayout;
        private static IntPtr id_getFooterSize;
        private static IntPtr id_getGoogleStyleViewSize;
        private static IntPtr id_getHeaderLayout;
        private static IntPtr id_getHeaderSize;
        private static IntPtr id_isPullToRefreshEnabled;
        /// <summary>
        /// Each cb_ field caches a delegate that lets Java call into a managed override. It stays
        /// null until its Get...Handler method, named in the third Register argument, builds it.
        /// </summary>
        private static Delegate cb_isReadyForPullEnd;
        private static Delegate cb_isReadyForPullStart;
        private static IntPtr id_getLoadingLayoutProxy;
        private static IntPtr id_getMode;
        private static IntPtr id_setMode_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static IntPtr id_isPullToRefreshOverScrollEnabled;
        private static IntPtr id_setPullToRefreshOverScrollEnabled_Z;
        private static Delegate cb_getPullToRefreshScrollDirection;
        private static Delegate cb_getPullToRefreshScrollDuration;
        private static IntPtr id_getPullToRefreshScrollDuration;
        private static Delegate cb_getPullToRefreshScrollDurationLonger;
        private static IntPtr id_getPullToRefreshScrollDurationLonger;
        private static IntPtr id_getRefreshableView;
        private static Delegate cb_getRefreshableViewWrapper;
        private static IntPtr id_getRefreshableViewWrapper;
        private static IntPtr id_isRefreshing;
        private static IntPtr id_setRefreshing_Z;
        private static IntPtr id_isScrollingWhileRefreshingEnabled;
        private static IntPtr id_setScrollingWhileRefreshingEnabled_Z;
        private static IntPtr id_getShowViewWhileRefreshing;
        private static IntPtr id_setShowViewWhileRefreshing_Z;
        private static IntPtr id_getState;
        private static IntPtr id_addViewInternal_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
        private static IntPtr id_addViewInternal_Landroid_view_View_ILandroid_view_ViewGroup_LayoutParams_;
        private static Delegate cb_canAutoFresh;
        private static IntPtr id_canAutoFresh;
        private static Delegate cb_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_;
        private static IntPtr id_createLoadingLayout_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Landroid_content_res_TypedArray_;
        private static Delegate cb_createLoadingLayoutProxy_ZZ;
        private static IntPtr id_createLoadingLayoutProxy_ZZ;
        private static Delegate cb_createRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_;
        private static IntPtr id_demo;
        private static IntPtr id_disableLoadingLayoutVisibilityChanges;
        private static IntPtr id_getLoadingLayoutProxy_ZZ;
        private static Delegate cb_handleStyledAttributes_Landroid_content_res_TypedArray_;
        private static IntPtr id_handleStyledAttributes_Landroid_content_res_TypedArray_;
        private static Delegate cb_onPtrRestoreInstanceState_Landroid_os_Bundle_;
        private static IntPtr id_onPtrRestoreInstanceState_Landroid_os_Bundle_;
        private static Delegate cb_onPtrSaveInstanceState_Landroid_os_Bundle_;
        private static IntPtr id_onPtrSaveInstanceState_Landroid_os_Bundle_;
        private static Delegate cb_onPullToRefresh;
        private static IntPtr id_onPullToRefresh;
        private static IntPtr id_onRefreshComplete;
        private static Delegate cb_onRefreshing_Z;
        private static IntPtr id_onRefreshing_Z;
        private static Delegate cb_onReleaseToRefresh;
        private static IntPtr id_onReleaseToRefresh;
        private static Delegate cb_onReset;
        private static IntPtr id_onReset;
        private static IntPtr id_onRestoreInstanceState_Landroid_os_Parcelable_;
        private static IntPtr id_onSaveInstanceState;
        private static IntPtr id_onSizeChanged_IIII;
        private static IntPtr id_onTouchEvent_Landroid_view_MotionEvent_;
        private static IntPtr id_refreshLoadingViewsSize;
        private static IntPtr id_refreshRefreshableViewSize_II;
        private static IntPtr id_setFriction_F;
        private static IntPtr id_setHeaderScroll_I;
        private static Delegate cb_setLastUpdatedLabel_Ljava_lang_CharSequence_;
        private static IntPtr id_setLastUpdatedLabel_Ljava_lang_CharSequence_;
        private static Delegate cb_setLoadingDrawable_Landroid_graphics_drawable_Drawable_;
        private static IntPtr id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_;
        private static Delegate cb_setLoadingDrawable_Landroid_graphics_drawable_Drawable_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static IntPtr id_setLoadingDrawable_Landroid_graphics_drawable_Drawable_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static Delegate cb_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_;
        private static IntPtr id_setOnPullEventListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnPullEventListener_;
        private static IntPtr id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener2_;
        private static IntPtr id_setOnRefreshListener_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnRefreshListener_;
        private static Delegate cb_setPullLabel_Ljava_lang_CharSequence_;
        private static IntPtr id_setPullLabel_Ljava_lang_CharSequence_;
        private static Delegate cb_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static IntPtr id_setPullLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static IntPtr id_setPullToRefreshEnabled_Z;
        private static IntPtr id_setRefreshing;
        private static Delegate cb_setRefreshingLabel_Ljava_lang_CharSequence_;
        private static IntPtr id_setRefreshingLabel_Ljava_lang_CharSequence_;
        private static Delegate cb_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static IntPtr id_setRefreshingLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static Delegate cb_setReleaseLabel_Ljava_lang_CharSequence_;
        private static IntPtr id_setReleaseLabel_Ljava_lang_CharSequence_;
        private static Delegate cb_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static IntPtr id_setReleaseLabel_Ljava_lang_CharSequence_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_;
        private static Delegate cb_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_;
        private static IntPtr id_setScrollAnimationInterpolator_Landroid_view_animation_Interpolator_;
        private static IntPtr id_setSmoothScrollDuration_I;
        private static IntPtr id_setSmoothScrollLongDuration_I;
        private static IntPtr id_smoothScrollTo_I;
        private static IntPtr id_smoothScrollTo_ILcom_dranerel_pulltorefresh_library_PullToRefreshBase_OnSmoothScrollFinishedListener_;
        private static IntPtr id_smoothScrollToLonger_I;
        private static IntPtr id_stopRefreshing;
        private static Delegate cb_updateUIForGoogleStyleMode;
        private static IntPtr id_updateUIForGoogleStyleMode;
        private static Delegate cb_updateUIForMode;
        private static IntPtr id_updateUIForMode;

        /// <summary>
        /// Subclasses supply the scroll axis. Register ties the getter to Java
        /// getPullToRefreshScrollDirection, so Java code reading the direction reaches the managed
        /// override.
        /// </summary>
        public abstract Orientation PullToRefreshScrollDirection
        {
            [Register("getPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;", "GetGetPullToRefreshScrollDirectionHandler")]
            get;
        }

        /// <summary>
        /// Subclasses report whether their content allows a pull from the end. Java reaches this
        /// getter through GetIsReadyForPullEndHandler and n_IsReadyForPullEnd below.
        /// </summary>
        protected abstract bool IsReadyForPullEnd
        {
            [Register("isReadyForPullEnd", "()Z", "GetIsReadyForPullEndHandler")]
            get;
        }

        /// <summary>
        /// Subclasses report whether their content allows a pull from the start. Register maps it
        /// to Java isReadyForPullStart, whose signature ()Z means it takes no arguments and returns
        /// a boolean.
        /// </summary>
        protected abstract bool IsReadyForPullStart
        {
            [Register("isReadyForPullStart", "()Z", "GetIsReadyForPullStartHandler")]
            get;
        }

        /// <summary>
        /// Subclasses build the inner scrollable content here. The Java signature declares an
        /// android.view.View return, so the returned object's Java peer is expected to be a View,
        /// even though the managed return type is Java.Lang.Object.
        /// </summary>
        [Register("createRefreshableView", "(Landroid/content/Context;Landroid/util/AttributeSet;)Landroid/view/View;", "GetCreateRefreshableView_Landroid_content_Context_Landroid_util_AttributeSet_Handler")]
        protected abstract Java.Lang.Object CreateRefreshableView(Context context, IAttributeSet attrs);

        /// <summary>
        /// Resolves the Java class once and caches it through the ref argument. Every ID lookup in
        /// this class and the ThresholdClass override go through here.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/dranerel/pulltorefresh/library/PullToRefreshBase", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType describe the Java and managed types at which this
        /// wrapper stops. The DisableScrollingWhileRefreshing setter compares GetType() with
        /// ThresholdType to choose between a virtual and a nonvirtual call.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(PullToRefreshBase); }
        }

        /// <summary>
        /// Wraps a Java object that already exists. transfer tells the base class whether it now
        /// owns the incoming reference or only borrows it.
        /// </summary>
        protected PullToRefreshBase(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Every public constructor first calls base with IntPtr.Zero so no Java object exists yet.
        /// It then creates one of two kinds of Java instance, depending on the runtime type.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public PullToRefreshBase(Context context, IAttributeSet attrs)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java object is already attached to this peer. Creating
            // another one here would leave two Java objects for one managed instance.
            if (Handle != IntPtr.Zero)
                return;

            // This JNI descriptor means (Context, AttributeSet) returning void. It must match the
            // Java constructor exactly, or the constructor lookup and instance creation fail.
            const string signature = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
            JValue[] args = new JValue[2];
            args[0] = new JValue(context);
            args[1] = new JValue(attrs);

            // For a managed subclass, the Java type tied to GetType() is created instead of the
            // plain Java class, so Java calls to the Register-marked members reach the subclass
            // overrides.
            if (GetType() != typeof(PullToRefreshBase))
            {
                // StartCreateInstance allocates the Java object and SetHandle takes ownership of
                // the returned local reference. FinishCreateInstance then runs the Java
                // constructor, so Handle is already set if that constructor calls back into
                // managed overrides.
                SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, signature, args);
                return;
            }

            // Looks up the constructor ID only once and stores it in the static field shared by
            // all instances.
            if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID(class_ref, "<init>", signature);
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, args);
        }

        /// <summary>
        /// Same creation path as the two-argument constructor, with three arguments. mode and
        /// animationStyle are passed as Java object references in that order, matching the
        /// descriptor's Mode then Class parameters.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Ljava/lang/Class;)V", "")]
        public PullToRefreshBase(Context context, PullToRefreshMode mode, Java.Lang.Class animationStyle)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string signature = "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;Ljava/lang/Class;)V";
            JValue[] args = new JValue[3];
            args[0] = new JValue(context);
            args[1] = new JValue(mode);
            args[2] = new JValue(animationStyle);

            if (GetType() != typeof(PullToRefreshBase))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, signature, args);
                return;
            }

            if (id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Ljava_lang_Class_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Ljava_lang_Class_ = JNIEnv.GetMethodID(class_ref, "<init>", signature);
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Ljava_lang_Class_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_Ljava_lang_Class_, args);
        }

        /// <summary>
        /// Single-argument form with only a Context. It follows the same pattern: return early if a
        /// Java object exists, otherwise create the subclass's Java type or the plain class.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;)V", "")]
        public PullToRefreshBase(Context context)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string signature = "(Landroid/content/Context;)V";
            JValue[] args = new JValue[1];
            args[0] = new JValue(context);

            if (GetType() != typeof(PullToRefreshBase))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, signature, args);
                return;
            }

            if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "<init>", signature);
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_, args);
        }

        /// <summary>
        /// Context plus mode. The descriptor's $Mode refers to the nested Java type that
        /// PullToRefreshMode wraps, so args[1] must hold that wrapper.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V", "")]
        public PullToRefreshBase(Context context, PullToRefreshMode mode)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string signature = "(Landroid/content/Context;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V";
            JValue[] args = new JValue[2];
            args[0] = new JValue(context);
            args[1] = new JValue(mode);

            if (GetType() != typeof(PullToRefreshBase))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, signature, args);
                return;
            }

            if (id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_ = JNIEnv.GetMethodID(class_ref, "<init>", signature);
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_dranerel_pulltorefresh_library_PullToRefreshBase_Mode_, args);
        }

        /// <summary>
        /// Reads the mode currently in effect from Java. GetObject with TransferLocalRef wraps the
        /// returned local reference and takes over its release. A null Java result comes back as
        /// null.
        /// </summary>
        public PullToRefreshMode CurrentMode
        {
            [Register("getCurrentMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;", "GetGetCurrentModeHandler")]
            get
            {
                if (id_getCurrentMode == IntPtr.Zero)
                    id_getCurrentMode = JNIEnv.GetMethodID(class_ref, "getCurrentMode", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;");
                return Java.Lang.Object.GetObject<PullToRefreshMode>(JNIEnv.CallObjectMethod(Handle, id_getCurrentMode), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The getter is a plain virtual call. The setter chooses between a virtual and a
        /// nonvirtual call depending on the runtime type.
        /// </summary>
        public bool DisableScrollingWhileRefreshing
        {
            [Register("isDisableScrollingWhileRefreshing", "()Z", "GetIsDisableScrollingWhileRefreshingHandler")]
            get
            {
                if (id_isDisableScrollingWhileRefreshing == IntPtr.Zero)
                    id_isDisableScrollingWhileRefreshing = JNIEnv.GetMethodID(class_ref, "isDisableScrollingWhileRefreshing", "()Z");
                return JNIEnv.CallBooleanMethod(Handle, id_isDisableScrollingWhileRefreshing);
            }
            [Register("setDisableScrollingWhileRefreshing", "(Z)V", "GetSetDisableScrollingWhileRefreshing_ZHandler")]
            set
            {
                if (id_setDisableScrollingWhileRefreshing_Z == IntPtr.Zero)
                    id_setDisableScrollingWhileRefreshing_Z = JNIEnv.GetMethodID(class_ref, "setDisableScrollingWhileRefreshing", "(Z)V");

                JValue[] args = new JValue[1];
                args[0] = new JValue(value);

                // When this object's exact type is PullToRefreshBase, a normal virtual call is
                // used. For a managed subclass, the call is made nonvirtually on ThresholdClass,
                // so the Java base setter runs instead of dispatching to a subclass override that
                // could lead back here. That path looks up its method ID on every call rather than
                // using the cached field.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setDisableScrollingWhileRefreshing_Z, args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDisableScrollingWhileRefreshing", "(Z)V"), args);
            }
        }

        /// <summary>
        /// Both accessors make direct virtual calls. Unlike the setter above, this setter takes the
        /// same path whatever the runtime type is.
        /// </summary>
        public bool FilterTouchEvents
        {
            [Register("getFilterTouchEvents", "()Z", "GetGetFilterTouchEventsHandler")]
            get
            {
                if (id_getFilterTouchEvents == IntPtr.Zero)
                    id_getFilterTouchEvents = JNIEnv.GetMethodID(class_ref, "getFilterTouchEvents", "()Z");
                return JNIEnv.CallBooleanMethod(Handle, id_getFilterTouchEvents);
            }
            [Register("setFilterTouchEvents", "(Z)V", "GetSetFilterTouchEvents_ZHandler")]
            set
            {
                if (id_setFilterTouchEvents_Z == IntPtr.Zero)
                    id_setFilterTouchEvents_Z = JNIEnv.GetMethodID(class_ref, "setFilterTouchEvents", "(Z)V");

                JValue[] args = new JValue[1];
                args[0] = new JValue(value);
                JNIEnv.CallVoidMethod(Handle, id_setFilterTouchEvents_Z, args);
            }
        }

        /// <summary>
        /// Returns a direction computed on the Java side, separate from the abstract
        /// PullToRefreshScrollDirection that subclasses implement. The result is wrapped from a
        /// local reference the wrapper takes over.
        /// </summary>
        public Orientation FilteredPullToRefreshScrollDirection
        {
            [Register("getFilteredPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;", "GetGetFilteredPullToRefreshScrollDirectionHandler")]
            get
            {
                if (id_getFilteredPullToRefreshScrollDirection == IntPtr.Zero)
                    id_getFilteredPullToRefreshScrollDirection = JNIEnv.GetMethodID(class_ref, "getFilteredPullToRefreshScrollDirection", "()Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation;");
                return Java.Lang.Object.GetObject<Orientation>(JNIEnv.CallObjectMethod(Handle, id_getFilteredPullToRefreshScrollDirection), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Gives subclasses the Java footer loading view as a managed LoadingLayout. Each read
        /// makes a new JNI call, so the result reflects whatever the Java object holds at that
        /// moment.
        /// </summary>
        protected LoadingLayout FooterLayout
        {
            [Register("getFooterLayout", "()Lcom/dranerel/pulltorefresh/library/internal/LoadingLayout;", "GetGetFooterLayoutHandler")]
            get
            {
                if (id_getFooterLayout == IntPtr.Zero)
                    id_getFooterLayout = JNIEnv.GetMethodID(class_ref, "getFooterLayout", "()Lcom/dranerel/pulltorefresh/library/internal/LoadingLayout;");
                return Java.Lang.Object.GetObject<LoadingLayout>(JNIEnv.CallObjectMethod(Handle, id_getFooterLayout), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Footer size as an int straight from Java through CallIntMethod. No conversion or caching
        /// happens here.
        /// </summary>
        protected int FooterSize
        {
            [Register("getFooterSize", "()I", "GetGetFooterSizeHandler")]
            get
            {
                if (id_getFooterSize == IntPtr.Zero)
                    id_getFooterSize = JNIEnv.GetMethodID(class_ref, "getFooterSize", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getFooterSize);
            }
        }

        /// <summary>
        /// Int size of the view used in Google-style mode, read from Java on every access.
        /// </summary>
        protected int GoogleStyleViewSize
        {
            [Register("getGoogleStyleViewSize", "()I", "GetGetGoogleStyleViewSizeHandler")]
            get
            {
                if (id_getGoogleStyleViewSize == IntPtr.Zero)
                    id_getGoogleStyleViewSize = JNIEnv.GetMethodID(class_ref, "getGoogleStyleViewSize", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getGoogleStyleViewSize);
            }
        }

        /// <summary>
        /// Header counterpart to FooterLayout. It wraps the returned local reference with
        /// TransferLocalRef the same way.
        /// </summary>
        protected LoadingLayout HeaderLayout
        {
            [Register("getHeaderLayout", "()Lcom/dranerel/pulltorefresh/library/internal/LoadingLayout;", "GetGetHeaderLayoutHandler")]
            get
            {
                if (id_getHeaderLayout == IntPtr.Zero)
                    id_getHeaderLayout = JNIEnv.GetMethodID(class_ref, "getHeaderLayout", "()Lcom/dranerel/pulltorefresh/library/internal/LoadingLayout;");
                return Java.Lang.Object.GetObject<LoadingLayout>(JNIEnv.CallObjectMethod(Handle, id_getHeaderLayout), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Header counterpart to FooterSize, read on every access through the cached getHeaderSize
        /// ID.
        /// </summary>
        protected int HeaderSize
        {
            [Register("getHeaderSize", "()I", "GetGetHeaderSizeHandler")]
            get
            {
                if (id_getHeaderSize == IntPtr.Zero)
                    id_getHeaderSize = JNIEnv.GetMethodID(class_ref, "getHeaderSize", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getHeaderSize);
            }
        }

        /// <summary>
        /// Read-only here. The cached id_setPullToRefreshEnabled_Z field exists for the Java
        /// setter, but this property exposes no set accessor.
        /// </summary>
        public bool IsPullToRefreshEnabled
        {
            [Register("isPullToRefreshEnabled", "()Z", "GetIsPullToRefreshEnabledHandler")]
            get
            {
                if (id_isPullToRefreshEnabled == IntPtr.Zero)
                    id_isPullToRefreshEnabled = JNIEnv.GetMethodID(class_ref, "isPullToRefreshEnabled", "()Z");
                return JNIEnv.CallBooleanMethod(Handle, id_isPullToRefreshEnabled);
            }
        }

        /// <summary>
        /// The runtime calls this method, named in the Register attribute on IsReadyForPullEnd, to
        /// get the native callback for Java isReadyForPullEnd. The Func shape (IntPtr env, IntPtr
        /// this) returning bool matches a JNI instance method that returns a boolean.
        /// </summary>
        private static Delegate GetIsReadyForPullEndHandler()
        {
            // JNINativeWrapper.CreateDelegate wraps n_IsReadyForPullEnd for the JNI boundary. The
            // result is cached so every registration reuses one delegate.
            if (cb_isReadyForPullEnd == null)
                cb_isReadyForPullEnd = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_IsReadyForPullEnd));
            return cb_isReadyForPullEnd;
        }

        /// <summary>
        /// Runs when Java calls isReadyForPullEnd. It maps the Java this pointer to its managed
        /// peer, then reads the abstract property, so the subclass override decides the answer.
        /// </summary>
        private static bool n_IsReadyForPullEnd(IntPtr jnienv, IntPtr nativeThis)
        {
            // DoNotTransfer is used because nativeThis belongs to the calling JNI frame, so the
            // wrapper must not take ownership of or release that reference.
            PullToRefreshBase instance = Java.Lang.Object.GetObject<PullToRefreshBase>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
            return instance.IsReadyForPullEnd;
        }
    }
}
