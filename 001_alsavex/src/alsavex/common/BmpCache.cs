/*
 * Loads bitmaps for remote keys or local paths and keeps them in one memory cache whose size is
 * counted in bytes. For a remote key, NetworkManager.DownImageAsk yields a local file path. That
 * file is decoded at a chosen sample size and stored under the key, so later calls with the same
 * key get the cached bitmap. The SetBmp overloads run Get on a worker thread, then pass the result
 * to a callback or post it to a view. The Get overload with pixel limits bypasses the cache and
 * returns JPEG bytes made by ImageFactory.
 */
using System;
using System.Threading.Tasks;

using Android.Graphics;
using Android.Widget;
using Newtonsoft.Json;
using Java.Util;
using Android.Util;
using Android.Net.Wifi;
using Android.Content;

using Android.OS;
using Android.Support.V4.Util;

using static Android.Graphics.Bitmap;
using Android.Views;

namespace alsavex.common
{
    public static class BmpCache
    {
        public class lCache : Android.Support.V4.Util.LruCache
        {
            protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
            {
                // Each entry counts as its pixel bytes (bytes per row times rows), so the budget
                // set below is in bytes, not in entries.
                return ((Bitmap)value).RowBytes * ((Bitmap)value).Height;
            }
            public lCache(int maxsize) : base(maxsize)
            {

            }
        }

        static lCache cache;
        static BitmapFactory.Options option;
        static int mCacheSize;
        static ImageFactory imageFactory;
        const int MaxLength = 512000;
        static BmpCache()
        {
            // Half of the runtime's maximum heap becomes the cache budget; for example, a 256 MB
            // maximum gives a 128 MB cache.
            int maxMemory = (int)Java.Lang.Runtime.GetRuntime().MaxMemory();
            mCacheSize = maxMemory / 2;
            cache = new lCache(mCacheSize);
            option = new BitmapFactory.Options();
            // Shared options for every decode with the default sample size 2, which halves each
            // side.
            option.InSampleSize = 2;
            imageFactory = new ImageFactory();
        }

        /// <summary>
        /// The callback receives the key as passed, untrimmed, while the lookup uses the trimmed
        /// key.
        /// </summary>
        public static async void SetBmp(string key, Action<String, Bitmap> callback)
        {
            var b = await Task.Run(() => {
                return Get(key.Trim());
            });
            if (callback != null)
                callback(key, b);
        }

        public static async void SetBmp(string key, ImageView iv, int samplesize = 2)
        {
            // A null key becomes empty, which Get answers with null, so the view shows the
            // placeholder image instead.
            key = key == null ? "" : key;
            Log.Debug("SetBmp...", key);
            var b = await Task.Run(() => {
                return Get(key.Trim(), samplesize);
            });

            // Post runs the update on the view's UI thread, because the bitmap arrives on a worker
            // thread.
            iv.Post(() =>
            {
                if (b == null)
                {
                    iv.SetImageResource(Resource.Mipmap.Ximg);
                }
                else
                {
                    iv.SetImageBitmap(b);
                }
                iv.Invalidate();
            });

        }

        public static async void SetBmp(string key, AbsListView lv)
        {
            if (string.IsNullOrWhiteSpace(key))
                return;
            Log.Debug("SetBmp...", key);
            var b = await Task.Run(() => {
                return Get(key.Trim());
            });
            lv.Post(() =>
            {
                if (b == null)
                {
                    Log.Debug("SetBmp...", key + "  null");
                }
                else
                {
                    // The row is found by tag, so its ImageView must carry the key as its tag
                    // before this call. A row reused for another key no longer matches and is left
                    // alone.
                    View x = lv.FindViewWithTag(key);
                    if (x != null)
                    {
                        var t = x as ImageView;
                        // Clearing the tag stops a later result for the same key from finding and
                        // overwriting this view.
                        t.Tag = "";
                        t.SetImageBitmap(b);
                        t.Invalidate();
                        Log.Debug("SetBmp...", key + " ok");
                    }
                    else
                    {
                        Log.Debug("SetBmp...", key + " not found");
                    }
                }
            });
        }

        public static Bitmap Get(string key, int samplesize = 2)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            Log.Debug("bmpCache", string.Format("cache: {0}/{1}", cache.Size(), cache.MaxSize()));
            // The cache is keyed by key only. Whichever sample size first loads a key is what
            // later calls receive, whatever samplesize they pass.
            Bitmap bmp = (Bitmap)cache.Get(key);
            try
            {
                if (bmp == null)
                {
                    string s = downimg(key);
                    if (!string.IsNullOrEmpty(s))
                    {
                        // Values of 100 or more are read as a pixel size for GetInSampleSize, not
                        // as a sample size. For example, 300 picks the first rate at which either
                        // side falls under 300 pixels.
                        if (samplesize >= 100)
                        {
                            int insamplesize = imageFactory.GetInSampleSize(s, samplesize);

                            bmp = BitmapFactory.DecodeFile(s, new BitmapFactory.Options() { InSampleSize = insamplesize });
                        }
                        else
                        {
                            if (samplesize == 2)
                            {
                                // A sample size of 2 reuses the shared option; other values below
                                // 100 build their own options.
                                bmp = BitmapFactory.DecodeFile(s, option);
                            }
                            else
                            {
                                bmp = BitmapFactory.DecodeFile(s, new BitmapFactory.Options() { InSampleSize = samplesize });
                            }
                        }

                        if (bmp != null)
                            cache.Put(key, bmp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; bmp keeps whatever it held before the failure.
                Console.WriteLine("------------------------------------------Error__" + ex.ToString());
            }


            return bmp;
        }

        /// <summary>
        /// 本地图片
        /// </summary>
        /// <param name="key"></param>
        /// <param name="samplesize"></param>
        /// <returns></returns>
        public static Bitmap GetLocal(string key, int samplesize = 2)
        {
            // Follows the same decoding rules as Get, but key is used directly as a file path and
            // nothing is downloaded. Local paths and remote keys share one cache.
            if (string.IsNullOrEmpty(key))
                return null;
            Log.Debug("bmpCache", string.Format("cache: {0}/{1}", cache.Size(), cache.MaxSize()));
            Bitmap bmp = (Bitmap)cache.Get(key);
            try
            {
                if (bmp == null && !string.IsNullOrEmpty(key))
                {

                    if (samplesize >= 100)
                    {
                        int insamplesize = imageFactory.GetInSampleSize(key, samplesize);

                        bmp = BitmapFactory.DecodeFile(key, new BitmapFactory.Options() { InSampleSize = insamplesize });
                    }
                    else
                    {
                        if (samplesize == 2)
                        {
                            bmp = BitmapFactory.DecodeFile(key, option);
                        }
                        else
                        {
                            bmp = BitmapFactory.DecodeFile(key, new BitmapFactory.Options() { InSampleSize = samplesize });
                        }
                    }

                    if (bmp != null)
                        cache.Put(key, bmp);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("------------------------------------------Error__" + ex.ToString());
            }


            return bmp;
        }

        /// <summary>
        /// Shrinks the downloaded image to pixelW by pixelH, then lowers JPEG quality toward
        /// maxLngth, stopping at quality 10. The bytes are not cached, and Compress recycles the
        /// intermediate bitmap.
        /// </summary>
        public static byte[] Get(string key, int pixelW, int pixelH, long maxLngth = MaxLength)
        {
            byte[] imgarray = null;
            if (string.IsNullOrEmpty(key))
                return null;
            string s = downimg(key);
            if (!string.IsNullOrEmpty(s))
            {
                var bm = imageFactory.Ratio(s, pixelW, pixelH);
                if (bm != null)
                {
                    imgarray = imageFactory.Compress(bm, maxLngth);
                }
            }
            return imgarray;
        }

        static string downimg(string url)
        {
            Log.Debug("DownImage", url);
            // The returned string is used as a local file path; null or empty makes the callers
            // return null.
            return NetworkManager.DownImageAsk(url);
        }

        static int computeInitialSampleSize(BitmapFactory.Options options, int minSideLength, int maxNumOfPixels)
        {
            double w = options.OutWidth;
            double h = options.OutHeight;

            int lowerBound = (maxNumOfPixels == -1) ? 1 :
            (int)System.Math.Ceiling(System.Math.Sqrt(w * h / maxNumOfPixels));
            int upperBound = (minSideLength == -1) ? 128 :
            (int)System.Math.Min(System.Math.Floor(w / minSideLength),
            System.Math.Floor(h / minSideLength));

            if (upperBound < lowerBound)
            {
                // return the larger one when there is no overlapping zone.
                return lowerBound;
            }

            if ((maxNumOfPixels == -1) &&
                (minSideLength == -1))
            {
                return 1;
            }
            else if (minSideLength == -1)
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
