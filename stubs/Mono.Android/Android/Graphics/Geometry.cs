// Stand-in for Android.Graphics points, rectangles and typefaces: plain values.
namespace Android.Graphics
{
    public class PointF : Java.Lang.Object
    {
        public float X, Y;
        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }
        public void Set(float x, float y) { X = x; Y = y; }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
        public override string ToString() => $"Rect({Left}, {Top} - {Right}, {Bottom})";
    }

    public class Typeface : Java.Lang.Object { }
}
