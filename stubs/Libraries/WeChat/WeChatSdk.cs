// Stand-in for the WeChat open SDK (Com.Tencent.MM.Sdk.*): a stand-in WeChat answers the app's wxapi activity "cancelled" (-2) unless a test sets WXAPIFactory.AnswerErrCode.
using System;
using System.Linq;
using Android.App;
using Android.Content;

namespace Com.Tencent.MM.Sdk.Constants
{
    public static class ConstantsAPI
    {
        public const int CommandSendmessageToWx = 2;
        public const int CommandPayByWx = 5;
    }
}

namespace Com.Tencent.MM.Sdk.Modelbase
{
    public abstract class BaseReq : Java.Lang.Object
    {
        public string Transaction { get; set; }
        public abstract int Type { get; }
    }

    public class BaseResp : Java.Lang.Object
    {
        public int ErrCode2 { get; set; }
        public string ErrStr { get; set; }
        public string Transaction { get; set; }
        public int Type { get; set; }
    }
}

namespace Com.Tencent.MM.Sdk.Modelpay
{
    public class PayReq : Modelbase.BaseReq
    {
        public string AppId { get; set; }
        public string PartnerId { get; set; }
        public string PrepayId { get; set; }
        public string NonceStr { get; set; }
        public string TimeStamp { get; set; }
        public string PackageValue { get; set; }
        public string Sign { get; set; }
        public override int Type => Constants.ConstantsAPI.CommandPayByWx;
    }
}

namespace Com.Tencent.MM.Sdk.Modelmsg
{
    public class WXWebpageObject : Java.Lang.Object
    {
        public string WebpageUrl { get; set; }
    }

    public class WXMediaMessage : Java.Lang.Object
    {
        public Java.Lang.Object MediaObject2 { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public byte[] ThumbData { get; set; }
    }

    public static class SendMessageToWX
    {
        public class Req : Modelbase.BaseReq
        {
            public const int WxsceneSession = 0;
            public const int WxsceneTimeline = 1;
            public WXMediaMessage Message { get; set; }
            public int Scene { get; set; }
            public override int Type => Constants.ConstantsAPI.CommandSendmessageToWx;
        }
    }
}

namespace Com.Tencent.MM.Sdk.Openapi
{
    using Com.Tencent.MM.Sdk.Modelbase;

    public interface IWXAPIEventHandler : Android.Runtime.IJavaObject
    {
        void OnReq(BaseReq p0);
        void OnResp(BaseResp p0);
    }

    public interface IWXAPI : Android.Runtime.IJavaObject
    {
        bool RegisterApp(string appId);
        bool SendReq(BaseReq req);
        bool HandleIntent(Intent intent, IWXAPIEventHandler handler);
        int WXAppSupportAPI { get; }
    }

    public static class WXAPIFactory
    {
        /// <summary>What the stand-in WeChat answers: -2 (cancelled). Only a test sets otherwise (0 paid/shared, -1 failed).</summary>
        public static int AnswerErrCode { get; set; } = -2;
        /// <summary>The API level of the stand-in WeChat: the first one with pay (the level the app checks). A test may set 0 (no WeChat).</summary>
        public static int SupportApi { get; set; } = 0x22000001;

        public static IWXAPI CreateWXAPI(Context context, string appId) => new WXApi(context, appId);

        class WXApi : Java.Lang.Object, IWXAPI
        {
            const string ErrCodeKey = "_wxapi_baseresp_errcode", TransactionKey = "_wxapi_baseresp_transaction", TypeKey = "_wxapi_command_type";
            readonly Context context;
            string appId;

            public WXApi(Context context, string appId) { this.context = context; this.appId = appId; }

            public int WXAppSupportAPI => SupportApi;

            /// <summary>
            /// Returns true for any non-empty id, even with SupportApi set to 0, while the real SDK
            /// returns false when WeChat is not installed.
            /// </summary>
            public bool RegisterApp(string id) { appId = id; return !string.IsNullOrEmpty(id); }

            /// <summary>WeChat takes the request and answers through the app's wxapi activity, as the real one does.</summary>
            public bool SendReq(BaseReq req)
            {
                // The real SDK hands the request to the WeChat app, which answers later through
                // the app's wxapi activity. This stub starts that activity at once with
                // AnswerErrCode, finding it by a type name among the loaded assemblies. It checks
                // no request field but Type and Transaction, while the real SDK returns false for
                // a request whose fields fail its own check.
                if (req == null || appId == null) return false;
                string name = req.Type == Constants.ConstantsAPI.CommandPayByWx ? ".wxapi.WXPayEntryActivity" : ".wxapi.WXEntryActivity";
                var entry = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } })
                    .FirstOrDefault(t => t.FullName != null && t.FullName.EndsWith(name) && typeof(Activity).IsAssignableFrom(t));
                if (entry == null) return false;
                var intent = new Intent(context, entry);
                intent.PutExtra(ErrCodeKey, AnswerErrCode);
                intent.PutExtra(TransactionKey, req.Transaction ?? "");
                intent.PutExtra(TypeKey, req.Type);
                context.StartActivity(intent);
                return true;
            }

            public bool HandleIntent(Intent intent, IWXAPIEventHandler handler)
            {
                if (intent?.GetStringExtra(ErrCodeKey) == null || handler == null) return false;
                handler.OnResp(new BaseResp
                {
                    ErrCode2 = intent.GetIntExtra(ErrCodeKey, -1),
                    Transaction = intent.GetStringExtra(TransactionKey),
                    Type = intent.GetIntExtra(TypeKey, 0)
                });
                return true;
            }
        }
    }
}
