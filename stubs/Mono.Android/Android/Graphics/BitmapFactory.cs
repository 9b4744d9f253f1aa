// Stand-in for Android.Graphics.BitmapFactory: reads the size of PNG, JPEG, GIF, BMP and WebP images from their headers.
using System;
using System.IO;
using System.IO.Compression;

namespace Android.Graphics
{
    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            /// <summary>
            /// InPreferredConfig and InTempStorage are kept but never read by the decoding in this
            /// stub. Android's decoder uses the first for the pixel format and the second as its
            /// work buffer.
            /// </summary>
            public Bitmap.Config InPreferredConfig { get; set; }
            public bool InPurgeable { get; set; }
            public bool InInputShareable { get; set; }
            public bool InDither { get; set; }
            public byte[] InTempStorage { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
            public string OutMimeType { get; set; }
        }

        /// <summary>A bitmap of the image's size (divided by the sample size, a power of two), or null when it is no image.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts = null)
        {
            if (data == null || offset != 0 || length != data.Length) data = data == null ? null : new ReadOnlySpan<byte>(data, offset, length).ToArray();
            if (opts != null) { opts.OutWidth = opts.OutHeight = -1; opts.OutMimeType = null; }
            if (data == null || !ImageCodec.Size(data, out int w, out int h, out string mime)) return null;
            int s = 1;
            while (opts != null && s * 2 <= opts.InSampleSize) s *= 2;
            w = (w + s - 1) / s; h = (h + s - 1) / s;
            if (opts != null) { opts.OutWidth = w; opts.OutHeight = h; opts.OutMimeType = mime; }
            if (opts?.InJustDecodeBounds == true) return null;
            // The bitmap here has only the size read from the header. No pixels are decoded,
            // unlike Android, and the original bytes are kept only when the sample size is 1.
            return new Bitmap(w, h) { Data = s == 1 ? data : null };
        }

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            byte[] data;
            try { data = File.ReadAllBytes(pathName); }
            catch (Exception) { if (opts != null) opts.OutWidth = opts.OutHeight = -1; return null; }
            return DecodeByteArray(data, 0, data.Length, opts);
        }

        public static Bitmap DecodeFileDescriptor(Java.IO.FileDescriptor fd, Rect outPadding, Options opts)
        {
            var ms = new MemoryStream();
            fd.Stream.CopyTo(ms);
            return DecodeByteArray(ms.ToArray(), 0, (int)ms.Length, opts);
        }

        /// <summary>The image file of a drawable (Resources/drawable*/name.png, .jpg...), or null when the drawable has none.</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            // The resources argument is ignored, and the image keeps the size in its file. Android
            // scales a drawable by its folder's density against the screen's density. Here the
            // folder is simply the first one that holds the name, not one chosen by density.
            var file = ImageCodec.DrawableFile(id);
            return file == null ? null : DecodeFile(file);
        }
    }

    /// <summary>Image headers, and the PNG the device writes for a bitmap it has no original bytes of.</summary>
    static class ImageCodec
    {
        internal static string DrawableFile(int id)
        {
            string name = Device.Resources.NameOf("Drawable", id);
            if (name == null || !Directory.Exists(Device.Resources.Folder)) return null;
            foreach (var dir in Directory.GetDirectories(Device.Resources.Folder, "drawable*"))
                foreach (var ext in new[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".webp" })
                    if (File.Exists(Path.Combine(dir, name + ext))) return Path.Combine(dir, name + ext);
            return null;
        }

        static int BE16(byte[] d, int i) => d[i] << 8 | d[i + 1];
        static int BE32(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
        static int LE16(byte[] d, int i) => d[i] | d[i + 1] << 8;
        static int LE24(byte[] d, int i) => d[i] | d[i + 1] << 8 | d[i + 2] << 16;

        internal static bool Size(byte[] d, out int w, out int h, out string mime)
        {
            w = h = 0; mime = null;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G') { w = BE32(d, 16); h = BE32(d, 20); mime = "image/png"; }
            else if (d.Length >= 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F') { w = LE16(d, 6); h = LE16(d, 8); mime = "image/gif"; }
            else if (d.Length >= 26 && d[0] == 'B' && d[1] == 'M') { w = BitConverter.ToInt32(d, 18); h = Math.Abs(BitConverter.ToInt32(d, 22)); mime = "image/bmp"; }
            else if (d.Length >= 30 && d[0] == 'R' && d[8] == 'W' && d[9] == 'E' && d[10] == 'B' && d[11] == 'P')
            {
                mime = "image/webp";
                if (d[15] == ' ') { w = LE16(d, 26) & 0x3FFF; h = LE16(d, 28) & 0x3FFF; }                    // VP8
                else if (d[15] == 'L') { int b = BitConverter.ToInt32(d, 21); w = (b & 0x3FFF) + 1; h = (b >> 14 & 0x3FFF) + 1; } // VP8L
                else if (d[15] == 'X') { w = LE24(d, 24) + 1; h = LE24(d, 27) + 1; }                          // VP8X
            }
            else if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                // JPEG: walk the segments to the frame header (SOF0..SOF15, less DHT, JPG and DAC).
                for (int i = 2; i + 9 < d.Length;)
                {
                    if (d[i] != 0xFF) return false;
                    int marker = d[i + 1];
                    if (marker == 0xFF) { i++; continue; }
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = BE16(d, i + 5); w = BE16(d, i + 7); mime = "image/jpeg";
                        break;
                    }
                    if (marker == 0xD9 || marker == 0xDA) return false;
                    i += 2 + BE16(d, i + 2);
                }
            }
            return mime != null && w > 0 && h > 0;
        }

        /// <summary>Writes a blank (black) RGB PNG of that size.</summary>
        internal static void WritePng(Stream output, int width, int height)
        {
            void Chunk(string type, byte[] body)
            {
                var tb = new byte[4 + body.Length];
                for (int i = 0; i < 4; i++) tb[i] = (byte)type[i];
                body.CopyTo(tb, 4);
                var len = new byte[] { (byte)(body.Length >> 24), (byte)(body.Length >> 16), (byte)(body.Length >> 8), (byte)body.Length };
                uint c = Crc(tb);
                output.Write(len); output.Write(tb); output.Write(new[] { (byte)(c >> 24), (byte)(c >> 16), (byte)(c >> 8), (byte)c });
            }
            output.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            var ihdr = new byte[13];
            for (int i = 0; i < 4; i++) { ihdr[i] = (byte)(width >> (24 - 8 * i)); ihdr[4 + i] = (byte)(height >> (24 - 8 * i)); }
            ihdr[8] = 8; ihdr[9] = 2;
            Chunk("IHDR", ihdr);
            var idat = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + 3 * width];
                for (int y = 0; y < height; y++) z.Write(row);
            }
            Chunk("IDAT", idat.ToArray());
            Chunk("IEND", Array.Empty<byte>());
        }

        static uint Crc(byte[] data)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return ~c;
        }
    }
}
