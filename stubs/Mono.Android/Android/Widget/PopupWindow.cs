// Stand-in for Android.Widget.PopupWindow: a window above the activity that the device prints with its content view.
using System;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class PopupWindow : Java.Lang.Object, Device.IWindow
    {
        public interface IOnDismissListener : Android.Runtime.IJavaObject { void OnDismiss(); }

        readonly Context context;
        IOnDismissListener dismissListener;
        View.IOnTouchListener touchInterceptor;
        Android.Graphics.Drawables.Drawable background;
        bool showing;

        public PopupWindow(Context context) { this.context = context; }

        public View ContentView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool OutsideTouchable { get; set; }

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) => background = d;
        public void SetTouchInterceptor(View.IOnTouchListener l) => touchInterceptor = l;
        public void SetOnDismissListener(IOnDismissListener l) => dismissListener = l;

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y)
        {
            if (showing || ContentView == null) return;
            showing = true;
            Device.Phone.AddWindow(this);
        }

        public void Dismiss()
        {
            if (!showing) return;
            showing = false;
            Device.Phone.RemoveWindow(this);
            dismissListener?.OnDismiss();
        }

        View Device.IWindow.Content => ContentView;
        string Device.IWindow.Describe() => "[popup] " + GetType().Name;

        /// <summary>A tap on the shown view of the popup whose text is this.</summary>
        bool Device.IWindow.Press(string button)
        {
            var target = Shown(ContentView).OfType<TextView>().FirstOrDefault(t => t.Text == button);
            return target != null && target.Enabled && target.PerformClick();
        }

        static System.Collections.Generic.IEnumerable<View> Shown(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g) foreach (var c in g.VisibleChildren) foreach (var d in Shown(c)) yield return d;
        }

        /// <summary>Back: a focusable popup takes the back key and closes; else a touch outside closes an outside-touchable
        /// one (unless its touch interceptor takes the touch); else the key goes to the activity.</summary>
        void Device.IWindow.Back()
        {
            if (Focusable) { Dismiss(); return; }
            if (OutsideTouchable && background != null)
            {
                if (touchInterceptor?.OnTouch(ContentView, new MotionEvent(MotionEventActions.Outside, -1, -1)) != true) Dismiss();
                return;
            }
            (context as Android.App.Activity)?.OnBackPressed();
        }
    }
}
