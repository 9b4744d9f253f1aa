// Stand-in for Android.Views.ViewTreeObserver, GestureDetector and VelocityTracker.
using System.Collections.Generic;

namespace Android.Views
{
    public class ViewTreeObserver : Java.Lang.Object
    {
        public interface IOnGlobalLayoutListener : Android.Runtime.IJavaObject { void OnGlobalLayout(); }

        readonly List<IOnGlobalLayoutListener> globalLayout = new List<IOnGlobalLayoutListener>();

        /// <summary>A listener hears of the next layout pass, which follows on the UI thread.</summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener l)
        {
            globalLayout.Add(l);
            // Each add posts a pass calling every listener registered then; Android calls them
            // only after an actual layout, not on registration.
            Device.Phone.Looper.Post(() => { foreach (var x in globalLayout.ToArray()) x.OnGlobalLayout(); });
        }
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener l) => globalLayout.Remove(l);
    }
}

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
    }

    public sealed class VelocityTracker : Java.Lang.Object { }
}
