/*
 * GridView and ListView subclasses that report the full height of their content, so they can sit
 * inside a ScrollView without a scroll area of their own. During measurement each one replaces the
 * parent's height constraint with a very large AT_MOST limit. Each also flags when a measure pass
 * is under way.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.App;
using Android.Util;
using Android.Widget;
using Android.OS;
using WebServiceTest;
using Android.Runtime;
using Android.Views.InputMethods;

namespace alsavex
{
    /// <summary>
    /// 解决GridView与ScrollView之间的冲突
    /// </summary>
    public class myGridView : GridView
    {
        public myGridView(Context context) : base(context) { }
        public myGridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public myGridView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        /// <summary>
        /// True from the start of a measure pass until the following layout pass.
        /// </summary>
        public bool IsOnMeasure { get; private set; }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            IsOnMeasure = true;
            // The mode takes the top two bits of a measure spec, so the size must fit in 30 bits.
            // Shifting MaxValue right by 2 gives the largest such size, which lets the view grow
            // to the height of all its rows. The width spec passes through unchanged.
            int hms = MeasureSpec.MakeMeasureSpec(Int32.MaxValue >> 2, MeasureSpecMode.AtMost);
            base.OnMeasure(widthMeasureSpec, hms);
        }
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            IsOnMeasure = false;
            base.OnLayout(changed, left, top, right, bottom);
        }
    }

    /// <summary>
    /// 解决ListView与ScrollView之间的冲突
    /// </summary>
    public class myListView : ListView
    {
        public myListView(Context context) : base(context) { }
        public myListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public myListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        /// <summary>
        /// True from a measure pass until the next layout, as in myGridView.
        /// </summary>
        public bool IsOnMeasure { get; private set; }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            IsOnMeasure = true;
            int hms = MeasureSpec.MakeMeasureSpec(Int32.MaxValue >> 2, MeasureSpecMode.AtMost);
            base.OnMeasure(widthMeasureSpec, hms);
        }
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            IsOnMeasure = false;
            base.OnLayout(changed, left, top, right, bottom);
        }
    }
}
