// Stand-in for Android.Graphics points, rectangles and typefaces: plain values.
namespace Android.Graphics
{
    /// <summary>
    /// Typeface has no members in this stub, unlike Android, where it has Create and fields such as
    /// Default.
    /// </summary>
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
        public override string ToString() => $"Rect({Left}, {Top} - {Right}, {Bottom})";
    }

    public class Typeface : Java.Lang.Object { }
}

namespace Android.Graphics
{
    /// <summary>A 4x5 colour matrix; SetSaturation makes it the saturation matrix of that amount (0 grey, 1 unchanged).</summary>
    public class ColorMatrix : Java.Lang.Object
    {
        public float[] Array { get; } = { 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0 };
        public float Saturation { get; private set; } = 1;
        public void SetSaturation(float sat)
        {
            Saturation = sat;
            float i = 1 - sat, r = 0.213f * i, g = 0.715f * i, b = 0.072f * i;
            float[] m = { r + sat, g, b, 0, 0, r, g + sat, b, 0, 0, r, g, b + sat, 0, 0, 0, 0, 0, 1, 0 };
            m.CopyTo(Array, 0);
        }
    }

    public class ColorFilter : Java.Lang.Object { }

    public class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrixColorFilter(ColorMatrix matrix) { Matrix = matrix; }
        public ColorMatrix Matrix { get; }
    }
}
