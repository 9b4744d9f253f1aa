// Stand-in for the badge view the app uses as alsavex.BadgeView: a text badge placed beside its target view, hidden until show().
using Android.Content;
using Android.Views;
using Android.Widget;

namespace alsavex
{
    public class BadgeView : TextView
    {
        public const int POSITION_TOP_RIGHT = 2;

        public BadgeView(Context context, View target) : this(context, target, POSITION_TOP_RIGHT) { }

        public BadgeView(Context context, View target, int position) : base(context)
        {
            Target = target;
            Position = position;
            Visibility = ViewStates.Gone;
            if (target?.Parent is ViewGroup parent) parent.AddView(this, parent.IndexOfChild(target) + 1);
        }

        public View Target { get; }
        public int Position { get; }

        public void show() => Visibility = ViewStates.Visible;
        public void hide() => Visibility = ViewStates.Gone;
    }
}
