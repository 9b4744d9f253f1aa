/*
 * A custom view that hands its drawing to a callback set by the caller. init registers a one-shot
 * global layout listener that records the view's measured size. OnDraw then passes the canvas, the
 * Data object and a rectangle of that recorded size to onDraw.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Graphics;
using Android.Views;
using Android.App;
namespace alsavex
{
    public class myCanvasView : View
    {
        public myCanvasView(Context context) : base(context) { init(); }
        public myCanvasView(Context context, IAttributeSet attrs) : base(context, attrs) { init(); }
        public myCanvasView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { init(); }
        public void init()
        {

            // This guard stops a repeated init from registering a second listener.
            if (layoutInfo == null)
            {
                layoutInfo = new parentLayoutInfo(this);
                ViewTreeObserver.AddOnGlobalLayoutListener(
                    layoutInfo);
            }

        }
        public object Data { get; set; }

        #region implementation
        protected override void OnDraw(Canvas canvas)
        {
            if (onDraw != null)
            {
                // Before the first layout pass the rectangle is 0 by 0. It is not updated on later
                // resizes, because the listener removes itself after the first pass. The
                // callback's int result is ignored.
                onDraw(canvas, Data, new Rect(0, 0, layoutInfo.Width, layoutInfo.Height));
            }
            base.OnDraw(canvas);
        }
        #endregion
        parentLayoutInfo layoutInfo;
        public Func<Canvas, object, Rect, int> onDraw;
        class parentLayoutInfo : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            Android.Views.View view;
            int height, width;
            public parentLayoutInfo(Android.Views.View v)
            {
                view = v;
            }
            public void OnGlobalLayout()
            {
                view.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
                height = view.MeasuredHeight;  //取控件textView当前的高度
                width = view.MeasuredWidth;
            }

            public int Height { get { return height; } }
            public int Width { get { return width; } }
        }
    }
}
