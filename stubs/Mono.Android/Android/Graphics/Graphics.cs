// Stand-in for Android.Graphics: bitmaps keep their size, colours their value; nothing is drawn.
using System;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        /// <summary>
        /// Only hex is read here, and the # may be left out; Android also takes colour names such
        /// as red and treats text without # as a name.
        /// </summary>
        public static Color ParseColor(string s)
        {
            s = s.TrimStart('#');
            if (s.Length == 6) s = "FF" + s;
            return new Color(unchecked((int)Convert.ToUInt32(s, 16)));
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum Config { Rgb565 }
        public enum CompressFormat { Png, Jpeg }
        public Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        /// <summary>The bytes the bitmap was decoded from, if any.</summary>
        public byte[] Data { get; set; }
        public bool IsRecycled { get; private set; }
        public void Recycle() => IsRecycled = true;
        /// <summary>Bytes of one row of pixels, four a pixel (ARGB_8888).</summary>
        public int RowBytes => Width * 4;
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            dstWidth == src.Width && dstHeight == src.Height ? src : new Bitmap(dstWidth, dstHeight);

        /// <summary>
        /// Writes the bitmap as an image file: the bytes it was decoded from when it has them, else a blank PNG of its size
        /// (the device draws nothing, so it has no pixels to encode).
        /// </summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream)
        {
            if (IsRecycled) throw new InvalidOperationException("Can't compress a recycled bitmap");
            // Format and quality are ignored: the stored bytes go out as they are, where Android
            // encodes the pixels in the format asked for.
            if (Data != null) stream.Write(Data, 0, Data.Length);
            else ImageCodec.WritePng(stream, Width, Height);
            return true;
        }
    }

    public class Canvas : Java.Lang.Object
    {
        int saves;
        public int Save() => ++saves;
        /// <summary>
        /// Android throws when Restore outnumbers Save; this stub ignores the extra call.
        /// </summary>
        public void Restore() { if (saves > 0) saves--; }
        public void Translate(float dx, float dy) { }
    }

    public class Paint : Java.Lang.Object
    {
        public float TextSize { get; set; }
        /// <summary>
        /// The width is characters times text size, whatever the glyphs, unlike Android, which
        /// measures the font.
        /// </summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize;
        public bool StrikeThruText { get; set; }
        public bool FakeBoldText { get; set; }

        /// <summary>Line metrics in proportion to the text size.</summary>
        public class FontMetrics : Java.Lang.Object { public float Ascent, Descent, Top, Bottom; }
        public class FontMetricsInt : Java.Lang.Object { public int Ascent, Descent, Top, Bottom; }
        public FontMetrics GetFontMetrics() => new FontMetrics { Top = -1.06f * TextSize, Ascent = -0.93f * TextSize, Descent = 0.24f * TextSize, Bottom = 0.27f * TextSize };
        public FontMetricsInt GetFontMetricsInt()
        {
            var m = GetFontMetrics();
            return new FontMetricsInt { Top = (int)Math.Floor(m.Top), Ascent = (int)Math.Round(m.Ascent), Descent = (int)Math.Round(m.Descent), Bottom = (int)Math.Ceiling(m.Bottom) };
        }
    }

    public class Matrix : Java.Lang.Object
    {
        public float ScaleX { get; private set; } = 1;
        public float ScaleY { get; private set; } = 1;
        public void Set(Matrix m) { if (m != null) { ScaleX = m.ScaleX; ScaleY = m.ScaleY; } }
        public bool PostScale(float sx, float sy) { ScaleX *= sx; ScaleY *= sy; return true; }
        /// <summary>
        /// The pivot is ignored, and translations and rotations leave the matrix unchanged in this
        /// stub.
        /// </summary>
        public bool PostScale(float sx, float sy, float px, float py) => PostScale(sx, sy);
        public bool PostTranslate(float dx, float dy) => true;
        public bool PreRotate(float degrees, float px, float py) => true;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; set; } = new Rect();
        public int Alpha { get; private set; } = 255;
        public void SetAlpha(int alpha) => Alpha = alpha;
        public Drawable Mutate() => this;
        public void SetBounds(int l, int t, int r, int b) => Bounds = new Rect(l, t, r, b);
        public virtual void Draw(Canvas canvas) { }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable() { }
        /// <summary>
        /// The resources are ignored, so the density of the bitmap is not adjusted as on Android.
        /// </summary>
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}
