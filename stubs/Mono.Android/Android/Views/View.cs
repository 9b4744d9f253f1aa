// Stand-in for Android.Views: the view tree of the headless device (no drawing: it stores state and fires events).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public interface IViewParent : Android.Runtime.IJavaObject { }

    public partial class View : Java.Lang.Object
    {
        public interface IOnClickListener : Android.Runtime.IJavaObject { void OnClick(View v); }
        public interface IOnLongClickListener : Android.Runtime.IJavaObject { bool OnLongClick(View v); }
        public interface IOnTouchListener : Android.Runtime.IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public interface IOnFocusChangeListener : Android.Runtime.IJavaObject { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnLayoutChangeListener : Android.Runtime.IJavaObject { void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom); }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
            public static int GetSize(int spec) => spec & 0x3FFFFFFF;
            public static MeasureSpecMode GetMode(int spec) => (MeasureSpecMode)(spec & unchecked((int)0xC0000000));
        }

        public class LongClickEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }
        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        Context context;
        IOnClickListener clickListener;
        readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object>();

        public View(Context context) { this.context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { ApplyAttributes(attrs); }
        /// <summary>
        /// defStyle is ignored here; Android applies the style attribute it names.
        /// </summary>
        public View(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs) { }
        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The Java object behind a bound view gives it its context and layout attributes.</summary>
        internal void JavaInit(Context context, IAttributeSet attrs) { this.context = context; ApplyAttributes(attrs); }

        /// <summary>The attributes of the layout element this view was inflated from, if any.</summary>
        public LayoutAttributes Attributes { get; private set; }

        protected virtual void ApplyAttributes(IAttributeSet attrs)
        {
            Attributes = attrs as LayoutAttributes;
            if (Attributes == null) return;
            string v = Attributes["visibility"];
            if (v == "gone") Visibility = ViewStates.Gone;
            else if (v == "invisible") Visibility = ViewStates.Invisible;
            if (Attributes["enabled"] == "false") Enabled = false;
            if (Attributes["background"] is string bg)
            {
                if (bg.StartsWith("#")) SetBackgroundColor(Android.Graphics.Color.ParseColor(bg));
                else if (bg.StartsWith("@"))
                {
                    string kind = bg.Substring(1, bg.IndexOf('/') - 1).Replace("android:", "");
                    int id = Device.Resources.Find(char.ToUpper(kind[0]) + kind.Substring(1), bg.Substring(bg.IndexOf('/') + 1));
                    if (id != 0) SetBackgroundResource(id); else Background = new Android.Graphics.Drawables.ColorDrawable(); // a platform colour (transparent...)
                }
            }
        }

        public Context Context => context;
        public virtual int Id { get; set; } = -1;
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        bool focusable;
        /// <summary>A view that stops being focusable loses the focus.</summary>
        public bool Focusable { get => focusable; set { focusable = value; if (!value) ClearFocus(); } }
        public bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public Java.Lang.Object Tag { get; set; }
        public IViewParent Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>
        /// Width and Height come only from a positive size in the layout parameters, so
        /// match_parent and wrap_content give 0; on Android they are the sizes set by the last
        /// layout pass.
        /// </summary>
        public virtual int Width => LayoutParameters?.Width > 0 ? LayoutParameters.Width : 0;
        public virtual int Height => LayoutParameters?.Height > 0 ? LayoutParameters.Height : 0;
        public int MeasuredWidth => Width;
        public int MeasuredHeight => Height;
        /// <summary>
        /// Left and Top are always 0 here, where Android gives the view's position within its
        /// parent.
        /// </summary>
        public int Left => 0;
        public int Top => 0;
        public int Right => Width;
        public int Bottom => Height;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int ScrollX { get; set; }
        public int ScrollY { get; set; }
        public bool IsShown
        {
            get
            {
                // A detached view still counts as shown here, since the walk ends at a null parent
                // and returns true; Android's IsShown gives false for a view not attached to a
                // window.
                for (View v = this; v != null; v = v.Parent as View) if (v.Visibility != ViewStates.Visible) return false;
                return true;
            }
        }
        public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
        public Android.Graphics.Drawables.Drawable Background { get; set; }
        public int BackgroundResource { get; private set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
        /// <summary>
        /// Each call adds one more handler, so listeners set before keep running; Android's setters
        /// replace the previous listener.
        /// </summary>
        public void SetOnLongClickListener(IOnLongClickListener l) { LongClick += (s, e) => e.Handled = l.OnLongClick(this); }
        public void SetOnTouchListener(IOnTouchListener l) { Touch += (s, e) => e.Handled = l.OnTouch(this, e.Event); }
        public IOnFocusChangeListener OnFocusChangeListener { get; set; }

        public virtual bool PerformClick()
        {
            bool handled = OnClickPerformed(); // first, as Android does: a check box is toggled before its click handlers run
            if (Click != null) { Click(this, EventArgs.Empty); handled = true; }
            if (clickListener != null) { clickListener.OnClick(this); handled = true; }
            return handled;
        }

        /// <summary>What a view does itself when clicked (a check box toggles...).</summary>
        internal virtual bool OnClickPerformed() => false;

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Touch != null) { var a = new TouchEventArgs(true, e); Touch(this, a); if (a.Handled) return true; }
            return OnTouchEvent(e);
        }
        /// <summary>
        /// Always false here; Android's View.OnTouchEvent takes the touches of a clickable view and
        /// performs its click on the up action, which Tap does separately here.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        /// <summary>A key sent to this view: its key listeners first, then the view itself.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (RaiseKey(e.KeyCode, e)) return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;

        internal bool RaiseKey(Keycode code, KeyEvent e)
        {
            if (KeyPress == null) return false;
            var a = new KeyEventArgs(true, code, e);
            KeyPress(this, a);
            return a.Handled;
        }

        /// <summary>The one view that has the focus on the device.</summary>
        static View focused;

        void FocusChanged(bool hasFocus)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
            OnFocusChangeListener?.OnFocusChange(this, hasFocus);
        }

        /// <summary>
        /// Focus is always granted; Android's RequestFocus gives false and leaves the focus where
        /// it is when the view is not focusable or not visible.
        /// </summary>
        public bool RequestFocus()
        {
            if (focused == this) return true;
            var old = focused;
            focused = this;
            old?.FocusChanged(false);
            FocusChanged(true);
            return true;
        }
        public void ClearFocus()
        {
            if (focused != this) return;
            focused = null;
            FocusChanged(false);
        }
        public bool IsFocused => focused == this;

        /// <summary>A finger's tap: the touch goes to the activity and the touch listeners first; unless they take it, a text
        /// field takes the focus and the view is clicked.</summary>
        public bool Tap()
        {
            bool taken = false;
            foreach (var a in new[] { MotionEventActions.Down, MotionEventActions.Up }) taken |= Finger(a);
            if (taken) return true;
            if (this is Android.Widget.EditText) RequestFocus();
            return PerformClick();
        }

        /// <summary>One touch of a finger on the view (down, up...); the activity sees each touch of its window first.</summary>
        public bool Finger(MotionEventActions action)
        {
            var e = new MotionEvent(action, 0, 0);
            (Context as Android.App.Activity)?.DispatchTouchEvent(e);
            return DispatchTouchEvent(e);
        }

        /// <summary>
        /// Any key is accepted here; Android throws IllegalArgumentException for a key that is not
        /// an application resource id.
        /// </summary>
        public void SetTag(int key, Java.Lang.Object tag) => keyedTags[key] = tag;
        public Java.Lang.Object GetTag(int key) => keyedTags.TryGetValue(key, out var t) ? t : null;

        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        /// <summary>
        /// ViewGroup does not override this, so a group finds only itself; Android's ViewGroup also
        /// searches its children.
        /// </summary>
        public View FindViewWithTag(Java.Lang.Object tag) => Equals(Tag, tag) ? this : null;

        /// <summary>The background drawable of the resource: a colour or a picture.</summary>
        public virtual void SetBackgroundResource(int resid)
        {
            BackgroundResource = resid;
            var res = Android.Content.Res.Resources.Instance;
            Background = Device.Resources.NameOf("Color", resid) != null ? new Android.Graphics.Drawables.ColorDrawable(res.GetColor(resid)) : res.GetDrawable(resid);
        }
        public virtual void SetBackgroundColor(Android.Graphics.Color color) { Background = new Android.Graphics.Drawables.ColorDrawable(color); }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetMinimumHeight(int h) { }
        public void SetMinimumWidth(int w) { }

        public bool Post(Action action) { Device.Phone.Looper.Post(action); return true; }
        public void Invalidate() { }
        /// <summary>
        /// Measure and Layout do nothing and call neither OnMeasure nor OnLayout, unlike Android.
        /// </summary>
        public void Measure(int w, int h) { }
        public void Layout(int l, int t, int r, int b) { }
        public void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public Android.Views.Animations.Animation Animation { get; set; }
        public void StartAnimation(Android.Views.Animations.Animation a) { Animation = a; }
        public void ClearAnimation() { Animation = null; }
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public bool ScrollbarFadingEnabled { get; set; } = true;
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public bool HorizontalScrollBarEnabled { get; set; } = true;
        public void GetWindowVisibleDisplayFrame(Android.Graphics.Rect outRect)
        {
            var screen = new Display(); // the device has no status bar: the whole screen is visible
            outRect.Left = 0; outRect.Top = 0; outRect.Right = screen.Width; outRect.Bottom = screen.Height;
        }
        Android.OS.IBinder windowToken;
        /// <summary>
        /// Every view gets a token, shared through its root, even when detached; Android gives null
        /// for a view not attached to a window.
        /// </summary>
        public Android.OS.IBinder WindowToken => RootView.windowToken ??= new Android.OS.Binder();

        ViewTreeObserver treeObserver;
        public ViewTreeObserver ViewTreeObserver => treeObserver ??= new ViewTreeObserver();

        /// <summary>Layout listeners hear of the next layout pass, which follows on the UI thread.</summary>
        public void AddOnLayoutChangeListener(IOnLayoutChangeListener l) => Post(() => l.OnLayoutChange(this, Left, Top, Right, Bottom, 0, 0, 0, 0));
        /// <summary>
        /// location is left unchanged; Android writes the view's x and y into it.
        /// </summary>
        public void GetLocationOnScreen(int[] location) { }
        public void GetLocationInWindow(int[] location) { }

        /// <summary>Called by the inflater once the view's children from the layout are in place.</summary>
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();
        protected virtual void OnDraw(Android.Graphics.Canvas canvas) { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected void SetMeasuredDimension(int w, int h) { }
        protected virtual int SuggestedMinimumWidth => 0;
        public static int GetDefaultSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);

        /// <summary>What the device prints for this view after its type and id: its text and state.</summary>
        public virtual string Describe() => null;
    }

    public enum MeasureSpecMode { Unspecified = 0, AtMost = -2147483648 }

    public enum ScrollbarStyles { InsideOverlay = 0, OutsideOverlay = 33554432 }
    public enum DescendantFocusability { BeforeDescendants = 131072, BlockDescendants = 393216 }

    public class ViewGroup : View, IViewParent
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public int Width;
            public int Height;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin, TopMargin, RightMargin, BottomMargin;
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }

        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int ChildCount => children.Count;
        public virtual View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            // A child that already has a parent is moved here; Android throws
            // IllegalStateException until it is removed from that parent.
            if (child.Parent is ViewGroup old) old.RemoveView(child);
            child.LayoutParameters ??= GenerateDefaultLayoutParams();
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            child.Parent = this;
        }
        public virtual void AddView(View child, LayoutParams lp) { child.LayoutParameters = lp; AddView(child, -1); }
        public virtual void RemoveView(View child) { if (children.Remove(child)) child.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in children.ToArray()) RemoveView(c); }

        /// <summary>The views the device walks when it prints or finds views: the children here.</summary>
        public virtual IEnumerable<View> VisibleChildren => children.ToArray();

        public override View FindViewById(int id)
        {
            if (Id == id) return this;
            foreach (var c in children.ToArray())
            {
                var f = c.FindViewById(id);
                if (f != null) return f;
            }
            return null;
        }

        /// <summary>The layout parameters a child added without any gets.</summary>
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>The layout parameters of a child inflated into this group, of this group's kind.</summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(LayoutSize(attrs, "layout_width"), LayoutSize(attrs, "layout_height"));

        /// <summary>A layout_width/layout_height: match_parent, wrap_content (also when missing) or a size in dp, sp or px.</summary>
        protected static int LayoutSize(IAttributeSet attrs, string name)
        {
            string v = (attrs as LayoutAttributes)?[name];
            if (v == "match_parent" || v == "fill_parent") return LayoutParams.MatchParent;
            if (v == null || !float.TryParse(new string(v.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float n))
                return LayoutParams.WrapContent;
            var metrics = new DisplayMetrics();
            return (int)Math.Round(v.EndsWith("px") ? n : v.EndsWith("sp") ? n * metrics.ScaledDensity : n * metrics.Density);
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;
        public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
    }
}
