/*
 * Shows toasts through one static Toast that is reused, so a new message replaces the visible text
 * instead of queuing another toast.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Util;

namespace alsavex
{
    public class myToast
    {
        public static void Show(Activity aty,string msg, ToastLength duration = ToastLength.Long)
        {
            // Turns the two-character sequence of a backslash and n into a real line break. A null
            // msg throws here.
            msg = msg.Replace("\\n", "\n");
            aty.RunOnUiThread(() =>
            {
                if (toast == null)
                {
                    toast = Toast.MakeText(aty, msg, duration);
                }
                else
                {
                    toast.SetText(msg);
                    toast.Duration = duration;
                    Log.Debug("Toast", msg);
                }
                toast.Show();
            });
        }

        public static void Cancel()
        {
            try
            {
                // Exceptions from cancelling are swallowed, and in that case the field stays set.
                if (toast != null)
                {
                    toast.Cancel();
                    toast = null;
                }
            }
            catch { }

        }


         
        /// <summary>
        /// Only affects the current toast. After Cancel, the next Show creates a toast with the
        /// default gravity.
        /// </summary>
        public static void setGravity(GravityFlags gravity)
        {
            if (toast != null)
            {
                toast.SetGravity(gravity, 0, 0);
            }
        }

        /// <summary>
        /// Puts the code after a fixed message, separated by one space.
        /// </summary>
        public static string GetNetError(int ercode)
        {
            return string.Format("访问网络失败 {0}", ercode);
        }
         

        static Toast toast;
    }
}
