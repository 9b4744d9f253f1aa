/*
 * Decodes an image file and returns JPEG bytes scaled to roughly 600 × 1024 pixels, plus helpers
 * that pick a BitmapFactory sample size. decodeBitmap decodes at half resolution and then rescales
 * by the square root of the pixel ratio. It compresses at quality 100, and any exception leaves it
 * returning null.
 */
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Media;
using Android.Database;
using Android.Provider;
using Android.OS;
using Java.IO;
namespace alsavex.uiutils
{
    public class BitmapUtl
    {

        public static byte[] decodeBitmap(string path)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            // This pass only fills OutWidth and OutHeight without allocating pixels.
            options.InJustDecodeBounds = true;

            BitmapFactory.DecodeFile(path, options);


            // Halves each side, so the decoded bitmap has a quarter of the pixels.
            options.InSampleSize = 2;
            options.InJustDecodeBounds = false;
            options.InPurgeable = true;
            options.InInputShareable = true;
            options.InDither = false;
            
            options.InPurgeable = true;

            // 16 KB scratch buffer used while decoding.
            options.InTempStorage = new byte[16 * 1024];

            FileInputStream fs = null;
            Bitmap bmp = null;
            MemoryStream bs = null;
            byte[] b = null;
            try
            {
                fs = new FileInputStream(path);
                bmp = BitmapFactory.DecodeFileDescriptor(fs.FD, null, options);

                // After the full decode, OutWidth and OutHeight are the halved size. Example: a
                // 4000×3000 file decodes to 2000×1500 = 3,000,000 pixels. s = sqrt(614400 /
                // 3000000) ≈ 0.4525, giving about 905×678. Images below the target give s > 1 and
                // are enlarged.
                double s = getScaling(options.OutWidth * options.OutHeight, 600 * 1024);

                Bitmap tbmp = Bitmap.CreateScaledBitmap(bmp, (int)(options.OutWidth * s), (int)(options.OutHeight * s), true);

                // The source pixels are released once the scaled copy exists.
                bmp.Recycle();

                bs = new MemoryStream();

                tbmp.Compress(Bitmap.CompressFormat.Jpeg, 100, bs);

                tbmp.Recycle();

                b = bs.ToArray();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(path);
                System.Console.WriteLine("err:" + e.ToString());
            }
            finally
            {
                try
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }

                    if (bs != null)
                    {
                        bs.Close();
                        bs.Dispose();
                        bs = null;
                    }

                }
                catch (Exception e)
                {
                    System.Console.WriteLine("err:" + e.ToString());
                }

                // Forces a collection after every call, whether it succeeded or not.
                GC.Collect();
            }
            return b;
        }

        private static double getScaling(int src, int des)
        {

            // The square root applies the pixel-count ratio evenly to both sides.
            double scale = System.Math.Sqrt((double)des / (double)src);
            return scale;
        }




        //计算图片的缩放值  
        public static int computeSampleSize(BitmapFactory.Options options, int minSideLength, int maxNumOfPixels)
        {
            // Example: 4000×3000, maxNumOfPixels 1,000,000 and minSideLength 500 give 6 below,
            // which rounds up to 8.
            int dynamicSize = computeInitialSampleSize(options, minSideLength, maxNumOfPixels);//根据图片尺寸
            int roundedSize;
            // Up to 8, the value rounds up to a power of two (3 becomes 4); above 8 it rounds up
            // to a multiple of 8 (10 becomes 16).
            if (dynamicSize <= 8)
            {
                roundedSize = 1;
                while (roundedSize < dynamicSize)
                {
                    roundedSize <<= 1;//逐次移位 左移缓存*2  
                }
            }
            else
            {
                roundedSize = (dynamicSize + 7) / 8 * 8;
            }
            return roundedSize;
        }
        private static int computeInitialSampleSize(BitmapFactory.Options options, int minSideLength, int maxNumOfPixels)
        {
            double w = options.OutWidth;
            double h = options.OutHeight;
            // Smallest factor that keeps the pixel count within maxNumOfPixels:
            // ceil(sqrt(12,000,000 / 1,000,000)) = 4. A value of -1 disables this limit.
            int lowerBound = maxNumOfPixels == -1 ? 1 : (int)System.Math.Ceiling(System.Math.Sqrt(w * h / maxNumOfPixels));
            // Largest factor that keeps both sides at or above minSideLength: min(8, 6) = 6. A
            // value of -1 disables this limit, giving 128.
            int upperBound = minSideLength == -1 ? 128 : (int)System.Math.Min(System.Math.Floor(w / minSideLength), System.Math.Floor(h / minSideLength));
            // If the two bounds conflict, the pixel limit wins.
            if (upperBound < lowerBound)
            {
                return lowerBound;
            }
            if ((maxNumOfPixels == -1) && (minSideLength == -1))
            {
                return 1;
            } if (minSideLength == -1)
            {
                return lowerBound;
            }
            else
            {
                return upperBound;
            }
        }
    }


}
