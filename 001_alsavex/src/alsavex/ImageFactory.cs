/*
 * Shrinks images on disk or in memory with Android's BitmapFactory and encodes them as JPEG. The
 * file-based methods first decode only the header (InJustDecodeBounds) to learn the width and
 * height. From those sizes they pick an InSampleSize and, where pixels are needed, decode the file
 * a second time. The Ratio overloads cut pixel size and the Compress overloads cut JPEG quality.
 * They can be chained: the Bitmap from Ratio goes to Compress(Bitmap, long), which turns it into
 * bytes and recycles it. Exceptions inside the try blocks are swallowed and reported as false or
 * null.
 */
using System;
using System.IO;

using Android.Graphics;
using Newtonsoft.Json;
using Java.Util;

using static Android.Graphics.Bitmap;

namespace alsavex
{
    /// <summary>
    /// 图片处理工厂类
    /// </summary>
    public class ImageFactory
    {
        /// <summary>
        /// 按尺寸缩小图片
        /// </summary>
        /// <param name="inPath">输入图片路径</param>
        /// <param name="pixelW">图片的最大宽度</param>
        /// <param name="pixelH">图片的最大高度</param>
        /// <returns>缩小后的图片</returns>
        public Bitmap Ratio(string inPath, int pixelW, int pixelH)
        {

            var jj = BitmapFactory.DecodeFile("", new Android.Graphics.BitmapFactory.Options() { InSampleSize = 4 });

            var options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;//不解码图片，只获取图片尺寸
            options.InPreferredConfig = Config.Rgb565;
            // This pass returns no bitmap; it only fills OutWidth and OutHeight, which the scale
            // factor below depends on.
            var bmp = BitmapFactory.DecodeFile(inPath, options);
            options.InJustDecodeBounds = false;
            //计算宽度和高度是否超过了maxWidth和maxHeight
            int bitmapW = options.OutWidth;
            int bitmapH = options.OutHeight;
            float hh = pixelH;
            float ww = pixelW;
            int be = 1;
            // Only the longer side is checked. A square image is checked against the width limit
            // first, then the height limit.
            if (bitmapW >= bitmapH && bitmapW > ww)
            {
                // be is the whole-number ratio of the longer side to its limit. For example, a
                // 4000x3000 image with limits 1000x1000 gives be = 4, while an image already
                // within its limits keeps be = 1 and is decoded at full size.
                be = (int)(options.OutWidth / ww);
            }
            else if (bitmapW <= bitmapH && bitmapH > hh)
            {
                be = (int)(options.OutHeight / hh);
            }
            if (be <= 0)
                be = 1;
            options.InSampleSize = be;//设置缩放比例

            // Second pass decodes the real pixels at the chosen sample size; BitmapFactory returns
            // null if the file cannot be decoded.
            bmp = BitmapFactory.DecodeFile(inPath, options);
            return bmp;
        }


        /// <summary>
        /// 按尺寸缩小图片
        /// </summary>
        /// <param name="inPath">输入图片路径</param>
        /// <param name="outPath">输出图片路径</param>
        /// <param name="pixelW">图片的最大宽度</param>
        /// <param name="pixelH">图片的最大高度</param>
        /// <returns>是否操作成功</returns>
        public bool Ratio(string inPath, string outPath, int pixelW, int pixelH)
        {
            // Uses the same sizing steps as the Bitmap overload, then writes the result to outPath
            // as a JPEG at fixed quality 10, replacing any existing file. Returns the result of
            // Compress; a null decode or any I/O error ends up as false.
            bool OK = false;
            var options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;//不解码图片，只获取图片尺寸
            options.InPreferredConfig = Config.Rgb565;
            var bmp = BitmapFactory.DecodeFile(inPath, options);
            options.InJustDecodeBounds = false;
            //计算宽度和高度是否超过了maxWidth和maxHeight
            int bitmapW = options.OutWidth;
            int bitmapH = options.OutHeight;
            float hh = pixelH;
            float ww = pixelW;
            int be = 1;
            if (bitmapW >= bitmapH && bitmapW > ww)
            {
                be = (int)(options.OutWidth / ww);
            }
            else if (bitmapW <= bitmapH && bitmapH > hh)
            {
                be = (int)(options.OutHeight / hh);
            }
            if (be <= 0)
                be = 1;
            options.InSampleSize = be;//设置缩放比例

            bmp = BitmapFactory.DecodeFile(inPath, options);
            FileStream stream = null;
            try
            {
                //将缩放后图片写入输出文件
                stream = new FileStream(outPath, FileMode.Create);
                OK = bmp.Compress(Bitmap.CompressFormat.Jpeg, 10, stream);
            }
            catch (Exception) { OK = false; }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                if (bmp != null)
                {
                    // The decoded bitmap is recycled here, so nothing from this overload outlives
                    // the call.
                    bmp.Recycle();
                }
            }
            return OK;
        }

        /// <summary>
        /// 按质量压缩图片
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="maxLength">图片最大字节数</param>
        /// <returns></returns>
        public byte[] Compress(Bitmap bitmap, long maxLength)
        {
            // Tries JPEG quality 100, then 90, 80 and so on, stopping at the first result no
            // larger than maxLength. At quality 10 the loop ends even if the data is still too
            // big, and those bytes are what is returned.
            bool OK = false;
            byte[] backarray = null;
            MemoryStream baos = null;
            try
            {
                baos = new MemoryStream();
                int quality = 100;
                OK = bitmap.Compress(CompressFormat.Jpeg, quality, baos);
                long length = baos.Length;
                while (length > maxLength && quality > 10)//循环判断如果压缩后图片是否大于maxLength,大于继续压缩
                {
                    baos.Position = 0;//重置baos即清空baos
                    baos.SetLength(0);
                    quality -= 10;//每次都减少10
                    OK = bitmap.Compress(CompressFormat.Jpeg, quality, baos);//这里压缩options%，把压缩后的数据存放到baos中
                    length = baos.Length;
                }
                // Only the last Compress call decides the outcome; if it reported failure the
                // method returns null.
                if (OK)
                {
                    backarray = baos.ToArray();
                }
            }
            catch (Exception) { OK = false; }
            finally
            {
                if (baos != null)
                {
                    baos.Close();
                }
                // The input bitmap is recycled in the finally block, so callers must not draw or
                // reuse it after this call.
                bitmap.Recycle();
            }
            return backarray;
        }


        /// <summary>
        /// Reads only the header and reports the file's full-size dimensions through the ref
        /// parameters; no pixel memory is allocated.
        /// </summary>
        public void GetInfo(string path, ref float width, ref float height)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;//不解码图片，只获取图片尺寸
            options.InPreferredConfig = Config.Rgb565;//降低图片从ARGB888到RGB565
            options.InSampleSize = 1;//缩放的比例，缩放是很难按准备的比例进行缩放的，目前我只发现只能缩放2的倍数
            BitmapFactory.DecodeFile(path, options);
            options.InJustDecodeBounds = false;
            width = options.OutWidth;//需要的是原图大小，不是缩放过的图
            height = options.OutHeight;//需要的是原图大小，不是缩放过的图
        }

        /// <summary>
        /// Starts at 1 and re-reads the header with the sample size raised by one each time. It
        /// stops when the reported width or height falls below maxWH, so the shorter side decides
        /// when it stops. Each step re-opens the file.
        /// </summary>
        public int GetInSampleSize(string path, int maxWH)
        {
            int rate = 1;
            while (true)
            {
                BitmapFactory.Options options = new BitmapFactory.Options();
                options.InJustDecodeBounds = true;//不解码图片，只获取图片尺寸
                options.InPreferredConfig = Config.Rgb565;//降低图片从ARGB888到RGB565
                options.InSampleSize = rate;//缩放的比例，缩放是很难按准备的比例进行缩放的，目前我只发现只能缩放2的倍数
                BitmapFactory.DecodeFile(path, options);
                options.InJustDecodeBounds = false;
                if (options.OutWidth < maxWH || options.OutHeight < maxWH)
                {
                    break;
                }
                rate++;
            }
            return rate;
        }

        /// <summary>
        /// 按尺寸及质量压缩图片
        /// </summary>
        /// <param name="inPath">输入图片路径</param>
        /// <param name="outPath">输出图片路径</param>
        /// <param name="maxLength">图片最大字节数</param>
        /// <returns>是否操作成功</returns>
        public bool Compress(string inPath, string outPath, long maxLength = 500 * 1024)
        {
            // Halves the image only when either side exceeds 2000 pixels, then runs the same
            // quality loop as Compress(Bitmap, long). The last buffer is written to outPath even
            // if it is still above maxLength. The default maxLength of 500 * 1024 is 512000 bytes.
            bool OK = false;
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;//不解码图片，只获取图片尺寸
            options.InPreferredConfig = Config.Rgb565;//降低图片从ARGB888到RGB565
            Bitmap bitmap = BitmapFactory.DecodeFile(inPath, options);//重新打开一个和原图一样流并将图片缩放后的数据流写入到缩放后的输出流中

            // Without this branch InSampleSize keeps its default, so images up to 2000 pixels per
            // side are decoded at full size.
            if (options.OutWidth > 2000 || options.OutHeight > 2000)
                options.InSampleSize = 2;//缩放的比例，缩放是很难按准备的比例进行缩放的，目前我只发现只能缩放2的倍数

            options.InJustDecodeBounds = false;
            bitmap = BitmapFactory.DecodeFile(inPath, options);//重新打开一个和原图一样流并将图片缩放后的数据流写入到缩放后的输出流中
            FileStream fileOs = null;
            MemoryStream baos = null;
            BinaryWriter bw = null;
            try
            {
                baos = new MemoryStream();
                int quality = 100;
                OK = bitmap.Compress(CompressFormat.Jpeg, quality, baos);
                long length = baos.Length;
                while (length > maxLength && quality > 10)//循环判断如果压缩后图片是否大于maxLength,大于继续压缩
                {
                    baos.Position = 0;//重置baos即清空baos
                    baos.SetLength(0);
                    quality -= 10;//每次都减少10
                    OK = bitmap.Compress(CompressFormat.Jpeg, quality, baos);//这里压缩options%，把压缩后的数据存放到baos中
                    length = baos.Length;
                }
                // The output file is created only after the quality loop, so an exception while
                // compressing leaves outPath untouched.
                fileOs = new FileStream(outPath, FileMode.Create);
                bw = new BinaryWriter(fileOs);
                bw.Write(baos.ToArray());
            }
            catch (Exception) { OK = false; }
            finally
            {
                if (baos != null)
                {
                    baos.Close();
                }
                if (fileOs != null)
                {
                    fileOs.Close();
                }
                if (bw != null)
                {
                    bw.Close();
                }

                // Recycling frees the decoded pixels; this bitmap never leaves the method.
                if (bitmap != null)
                {
                    bitmap.Recycle();
                }
            }
            return OK;
        }


    }
}
