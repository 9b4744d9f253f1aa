// Stand-in for Android.Widget ProgressBar, RatingBar, DatePicker, TableLayout and TableRow.
using System;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RatingBar : ProgressBar
    {
        public class RatingBarChangeEventArgs : EventArgs
        {
            public RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser) { RatingBar = ratingBar; Rating = rating; FromUser = fromUser; }
            public RatingBar RatingBar { get; }
            public float Rating { get; }
            public bool FromUser { get; }
        }

        /// <summary>The device's command "rate ID STARS" or "rate ID in LIST N STARS": a finger sets the stars.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterCommand()
        {
            Device.Phone.Commands["rate"] = (w, line) =>
            {
                if ((w.Length != 3 && w.Length != 6) || !float.TryParse(w[^1], out float stars)) return "rate ID [in LIST N] STARS";
                View v;
                if (w.Length == 6)
                {
                    if (Device.Phone.Find(w[3]) is not AdapterView list || !int.TryParse(w[4], out int n) || n < 0 || n >= list.Count) return w[3] + " has no item " + w[4];
                    v = list.RenderItems()[n]?.FindViewById(Device.Resources.Find("Id", w[1]));
                }
                else v = Device.Phone.Find(w[1]);
                if (v is not RatingBar bar) return w[1] + " is no rating bar";
                if (!bar.Enabled) return w[1] + " is not enabled";
                bar.SetRating(stars, true);
                return null;
            };
        }

        float rating;
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (float.TryParse(Attributes?["numStars"], out float n)) NumStars = (int)n;
            if (float.TryParse(Attributes?["rating"], out float r)) rating = r;
        }

        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;
        public int NumStars { get; set; } = 5;
        public float Rating { get => rating; set => SetRating(value, false); }

        void SetRating(float value, bool fromUser)
        {
            // The value is clamped to 0..NumStars but kept exactly as given, whereas Android
            // rounds a rating to the bar's step size (0.5 by default), so setting 3.3 reads back
            // 3.5 on Android and 3.3 here.
            value = Math.Clamp(value, 0, NumStars);
            if (value == rating) return;
            rating = value;
            RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, value, fromUser));
        }

        public override string Describe() => $"rating {rating}/{NumStars}";
    }

    public class DatePicker : FrameLayout
    {
        DateTime date = DateTime.Today;
        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public DateTime DateTime { get => date; set => date = value.Date; }
        public override string Describe() => date.ToString("yyyy-M-d");
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
    }
}
