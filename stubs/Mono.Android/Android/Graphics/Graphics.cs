// Stand-in for Android.Graphics: bitmaps keep their size, colours their value; nothing is drawn.
using System;

namespace Android.Graphics
{
    public struct Color
    {
        public int ToArgb() => argb;
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color Transparent => new Color(0);
        public static Color ParseColor(string s)
        {
            s = s.TrimStart('#');
            if (s.Length == 6) s = "FF" + s;
            return new Color(unchecked((int)Convert.ToUInt32(s, 16)));
        }
        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
        public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
        public static implicit operator int(Color c) => c.argb;
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum Config { Argb8888, Rgb565, Alpha8, Argb4444 }
        public enum CompressFormat { Png, Jpeg, Webp }
        public Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        /// <summary>The bytes the bitmap was decoded from, if any.</summary>
        public byte[] Data { get; set; }
        public bool IsRecycled { get; private set; }
        public void Recycle() => IsRecycled = true;
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas() { }
        public Canvas(Bitmap bitmap) { }
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }
        public float TextSize { get; set; }
        public bool AntiAlias { get; set; }
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize;
    }

    public class Matrix : Java.Lang.Object
    {
        public float ScaleX { get; private set; } = 1;
        public float ScaleY { get; private set; } = 1;
        public void Set(Matrix m) { if (m != null) { ScaleX = m.ScaleX; ScaleY = m.ScaleY; } }
        public void SetScale(float sx, float sy) { ScaleX = sx; ScaleY = sy; }
        public bool PostScale(float sx, float sy) { ScaleX *= sx; ScaleY *= sy; return true; }
        public bool PostScale(float sx, float sy, float px, float py) => PostScale(sx, sy);
        public bool PostTranslate(float dx, float dy) => true;
        public bool PostRotate(float degrees) => true;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public virtual int IntrinsicWidth => 0;
        public virtual int IntrinsicHeight => 0;
        public void SetBounds(int l, int t, int r, int b) { }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable() { }
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? 0;
        public override int IntrinsicHeight => Bitmap?.Height ?? 0;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}
