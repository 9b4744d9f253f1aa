/*
 * A TextView that recomputes its height from font metrics after the normal measure. The width
 * stays as measured. The height becomes the font height of one line times the layout's line count,
 * plus paddings.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Android.App;

namespace alsavex
{
    /// <summary>
    /// 解决文本对应显示不全问题
    /// </summary>
    public class myTextView_ : TextView
    {
        public myTextView_(Context context) : base(context) { }
        public myTextView_(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public myTextView_(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // Layout can be null on an early measure pass, and then the base result is kept.
            if (this.Layout != null)
            {
                // Example: with ascent -30 and descent 8, each line is 38 px, so three lines give
                // 114. GetMaxLineHeight adds PaddingTop and PaddingBottom to that, and here the
                // ceiling is taken and both compound paddings are added.
                int height = (int)System.Math.Ceiling(GetMaxLineHeight(this.Text)) + CompoundPaddingTop + CompoundPaddingBottom;
                int width = this.MeasuredWidth;
                this.SetMeasuredDimension(width, height);
            }
        }

        /// <summary>
        /// Takes the line count from the current Layout, which wraps at the measured width and
        /// honours line breaks. The context must be an Activity and the parent a View.
        /// Empty text gives 0 lines.
        /// </summary>
        float GetMaxLineHeight(string str)
        {

            int lineTop = Layout.GetLineTop(LineCount),
                paddingTop = CompoundPaddingTop,
                paddingBottom = CompoundPaddingBottom;
            float fonttHeight = 0;
            DisplayMetrics dm = new DisplayMetrics();
            ((Activity)this.Context).WindowManager.DefaultDisplay.GetMetrics(dm);
            float sreenWidth = dm.WidthPixels;
            float paddingLeft = ((Android.Views.View)Parent).PaddingLeft;
            float paddingRight = ((Android.Views.View)Parent).PaddingRight;
            int lgth = string.IsNullOrEmpty(str) ? 0 : Layout.LineCount; //得到行数

            // Descent minus ascent is the full height of one line drawn with the current paint.
            fonttHeight = ((float)Paint.GetFontMetrics().Descent - (float)Paint.GetFontMetrics().Ascent) * lgth;
            fonttHeight += this.PaddingTop + this.PaddingBottom;
            return fonttHeight;
        }

    }
}
