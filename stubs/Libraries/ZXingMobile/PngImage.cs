// Part of the ZXing.Mobile stand-in: reads a PNG file (8-bit grey, RGB or RGBA, not interlaced) into the pixels ZXing.Net decodes.
using System;
using System.IO;
using System.IO.Compression;

namespace ZXing.Mobile
{
    static class PngImage
    {
        public static LuminanceSource Read(string path)
        {
            var data = File.ReadAllBytes(path);
            int At(int i) => (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
            // Only three of the eight PNG signature bytes are compared, where a PNG reader checks
            // all eight.
            if (data.Length < 33 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') throw new InvalidDataException(path + " is no PNG image");
            int width = At(16), height = At(20), depth = data[24], colour = data[25], bpp = colour switch { 0 => 1, 2 => 3, 6 => 4, _ => 0 };
            if (depth != 8 || bpp == 0 || data[28] != 0) throw new InvalidDataException(path + ": only 8-bit grey, RGB or RGBA PNGs without interlace are read");
            var packed = new MemoryStream();
            // Chunks are walked by their length fields and their CRCs go unchecked. Only IDAT data
            // is kept, so gamma, colour-profile and other ancillary chunks leave the pixels
            // unchanged.
            for (int p = 8; p + 8 <= data.Length;)
            {
                int len = At(p);
                if (data[p + 4] == 'I' && data[p + 5] == 'D' && data[p + 6] == 'A' && data[p + 7] == 'T') packed.Write(data, p + 8, len);
                p += 12 + len;
            }
            packed.Position = 0;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionMode.Decompress)) z.CopyTo(raw);
            var src = raw.ToArray();
            int stride = width * bpp;
            var pixels = new byte[stride * height];
            for (int y = 0; y < height; y++)
            {
                int filter = src[y * (stride + 1)], from = y * (stride + 1) + 1, row = y * stride;
                for (int x = 0; x < stride; x++)
                {
                    int a = x >= bpp ? pixels[row + x - bpp] : 0, b = y > 0 ? pixels[row - stride + x] : 0, c = x >= bpp && y > 0 ? pixels[row - stride + x - bpp] : 0;
                    int pa = Math.Abs(b - c), pb = Math.Abs(a - c), pc = Math.Abs(a + b - 2 * c);
                    int pred = filter switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => pa <= pb && pa <= pc ? a : pb <= pc ? b : c, _ => 0 };
                    pixels[row + x] = (byte)(src[from + x] + pred);
                }
            }
            var format = bpp == 1 ? RGBLuminanceSource.BitmapFormat.Gray8 : bpp == 3 ? RGBLuminanceSource.BitmapFormat.RGB24 : RGBLuminanceSource.BitmapFormat.RGBA32;
            return new RGBLuminanceSource(pixels, width, height, format);
        }
    }
}
