// Stand-in for the round image view the app uses as alsavex.CircleImageView: an ImageView (nothing is drawn here).
using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace alsavex
{
    public class CircleImageView : ImageView
    {
        public CircleImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Android.Graphics.ColorFilter ColorFilter { get; private set; }
        public void SetColorFilter(Android.Graphics.ColorFilter cf) => ColorFilter = cf;
    }
}
