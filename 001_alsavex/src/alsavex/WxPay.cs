/*
 * Wraps the WeChat SDK for payment and sharing. Pay converts the price to cents, asks the server
 * for prepay data through GetPayReq and sends the resulting PayReq through the SDK, showing a
 * toast when anything fails. Its completion callback is only stored in WxPayUtil.payComplete, not
 * called here. Share registers the app, builds a web-page message with a thumbnail and sends it to
 * the timeline or to a chat.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Net;
using Newtonsoft.Json;
using Org.Apache.Http.Client.Params;
using Org.Json;
using Com.Tencent.MM.Sdk.Openapi;
using Com.Tencent.MM.Sdk.Modelbase;
using Com.Tencent.MM.Sdk.Modelmsg;
using Com.Tencent.MM.Sdk.Modelpay;
using alsavex_;
using Debug = System.Diagnostics.Debug;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace alsavex
{
    public class WxPay
    {
        private const string AppId = "YOUR_WECHAT_APP_ID";
        /// <summary>The type argument of Share: 0 shares to the timeline, 1 to a chat.</summary>
        public static class WXScene { public const int WXSceneTimeline = 0, WXSceneSession = 1; }

        private Activity activity;
        private IWXAPI api;

        public WxPay(Activity aty)
        {
            this.activity = aty;
            api = WXAPIFactory.CreateWXAPI(activity, AppId);
        }

        public void Pay(string code, string price, Func<Activity, int, int> complete)
        {
            myToast.Show(activity, "正在调起微信支付,请稍后...", ToastLength.Long);
            // The callback is stored before any other work, so it replaces any earlier one even
            // when this payment fails to start.
            WxPayUtil.payComplete = complete;
            var status = false;
            try
            {
                // This is a truncating conversion to cents: "9.99" becomes 999. Parse errors,
                // network errors and missing reply keys all land in the catch below.
                price = ((int) ((decimal.Parse(price)*100))).ToString();
                var req = GetPayReq(code, price);
                // A blank prepay id is treated as failure, and the SDK is not called.
                if (string.IsNullOrWhiteSpace(req.PrepayId))
                {
                    status = false;
                }
                else
                {
                    status = api.SendReq(req);
                }
            }
            catch
            {
                status = false;
            }
            if (!status)
            {
                myToast.Show(activity, "支付失败", ToastLength.Long);
            }
        }

        /// 获取微信支付所需要的数据
        public PayReq GetPayReq(string ordercode, string money)
        {
            HttpClient httpClient = new HttpClient("http://203.0.113.10:9003/play.ashx", null);
            Dictionary<string, string> ndata = new Dictionary<string, string>();
            ndata.Add("ordercode", ordercode);
            ndata.Add("money", money);
            var ret = httpClient.Send(ndata);

            // Every field is read with the indexer, so a reply missing any of these keys throws
            // KeyNotFoundException. Pay catches it, but other callers must handle it themselves.
            var dict = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(httpClient.resultData);
            return new PayReq()
            {
                AppId = dict["appid"],
                NonceStr = dict["noncestr"],
                PackageValue = dict["package"],
                PartnerId = dict["partnerid"],
                PrepayId = dict["prepayid"],
                Sign = dict["sign"],
                TimeStamp = dict["timestamp"]
            };
        }

        /// <summary>
        ///     分享朋友或朋友圈
        /// </summary>
        public bool Share(string title, string summary, string targeturl, string bttp, int type)
        {
            if (!RegisterAPP())
            {
                myToast.Show(activity, "App注册到微信失败", ToastLength.Long);
                return false;
            }
            var webpage = new WXWebpageObject();
            webpage.WebpageUrl = targeturl;

            var msg = new WXMediaMessage();
            msg.MediaObject2 = webpage;
            msg.Title = title;
            msg.Description = summary;
            // A null result from the cache falls back to the ic_qrcode drawable, encoded as PNG,
            // with that bitmap recycled afterwards.
            byte[] bttpArr = common.BmpCache.Get(bttp, 256, 256);
            if (bttpArr == null)
            {
                Bitmap thumb = BitmapFactory.DecodeResource(activity.Resources, Resource.Drawable.ic_qrcode);
                bttpArr = bmpToByteArray(thumb, true);
            }
            msg.ThumbData = bttpArr;

            var req = new SendMessageToWX.Req();
            req.Transaction = DateTime.Now.Ticks.ToString();
            req.Message = msg;
            // A type of 0 selects the timeline; any other value, not only 1, selects a chat
            // session.
            req.Scene = (type == 0) ? SendMessageToWX.Req.WxsceneTimeline : SendMessageToWX.Req.WxsceneSession;
            return api.SendReq(req);
        }

        /// <summary>
        /// Returns null if compression throws, since the exception is swallowed. When needRecycle
        /// is true the bitmap is recycled, so the caller must not use it afterwards.
        /// </summary>
        private static byte[] bmpToByteArray(Bitmap bmp, bool needRecycle)
        {
            System.IO.MemoryStream output = null;
            byte[] result = null;
            try
            {
                output = new System.IO.MemoryStream();
                // PNG is lossless, so the quality argument of 100 has no effect on the output.
                bmp.Compress(Bitmap.CompressFormat.Png, 100, output);
                if (needRecycle)
                {
                    bmp.Recycle();
                }
                result = output.ToArray();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                output.Close();
            }
            return result;
        }

        public bool IsPaySupport()
        {
            // Compares the API level reported by the installed app against a fixed minimum.
            return api.WXAppSupportAPI >= 0x22000001;
        }

        public bool RegisterAPP()
        {
            // Share calls this before every message it sends.
            return api.RegisterApp(AppId);
        }
    }
}
