/*
 * Holds, in one static field, the completion callback that WxPay.Pay stores before sending a
 * payment.
 */
using System;
using Android.App;
using Android.Util;
using Java.Lang;

namespace alsavex_
{
    public class WxPayUtil
    {
        public static Func<Activity, int, int> payComplete = null;
    }
}
