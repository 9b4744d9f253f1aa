// Part of the shop server stand-in: the shop's own pay handlers on its web side (WebSide.cs), each answering from the order it
// is sent: the WeChat prepay handler (/play.ashx), the UnionPay consume page (/play/AppConsume.aspx) and the Alipay notify URL
// (/Alipay/notify_url). Only an order waiting for its money (ddb.ZT 0) at its own amount (in fen) gets a payment started.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace ShopServer
{
    public sealed partial class ShopServer
    {
        /// <summary>The id of the order whose number and fen the request's form names under those keys, when it waits for that money; else null.</summary>
        string OrderToPay(HttpListenerRequest r, string codeKey, string fenKey, out string code, out string fen)
        {
            var f = Form(r);
            f.TryGetValue(codeKey, out code);
            f.TryGetValue(fenKey, out fen);
            return OrderToPay(code, fen);
        }

        /// <summary>The id of the order of that number waiting for that many fen, else null.</summary>
        string OrderToPay(string code, string fen)
        {
            var row = Query("SELECT ID FROM ddb WHERE DDBH = @p0 AND ZT = 0 AND SCBZ = 0 AND CAST(round(HJJE * 100) AS INTEGER) = CAST(@p1 AS INTEGER)",
                code ?? "", fen ?? "").FirstOrDefault();
            return row?[0];
        }

        static string Md5(string text) =>
            string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));

        /// <summary>WeChat prepay: ordercode, money (fen) give the values the app's PayReq takes; no prepay id for an order not to pay.</summary>
        [Page("/play.ashx")]
        string WxPrepay(HttpListenerRequest r)
        {
            string id = OrderToPay(r, "ordercode", "money", out var code, out var fen);
            var d = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["appid"] = "YOUR_WECHAT_APP_ID", ["noncestr"] = Md5(code + fen).Substring(0, 16), ["package"] = "Sign=WXPay",
                ["partnerid"] = "YOUR_WECHAT_PARTNER_ID", ["prepayid"] = id == null ? "" : "wx" + id.PadLeft(8, '0') + Md5(code).Substring(0, 8),
                ["timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture)
            };
            d["sign"] = Md5(string.Join("&", d.Select(p => p.Key + "=" + p.Value)));
            Write("wechat prepay " + code + " " + fen + ": " + (id == null ? "refused" : d["prepayid"]));
            return JsonConvert.SerializeObject(d);
        }

        /// <summary>UnionPay consume: merId, orderId, txnAmt (fen) answer "00:tn", or "01:reason" for an order not to pay.</summary>
        [Page("/play/AppConsume.aspx")]
        string UnionPayConsume(HttpListenerRequest r)
        {
            string id = OrderToPay(r, "orderId", "txnAmt", out var code, out var fen);
            Write("unionpay consume " + code + " " + fen + ": " + (id == null ? "refused" : "tn"));
            return id == null ? "01:订单不存在或金额不符" : "00:" + DateTime.Now.ToString("yyyyMMddHHmmss") + id.PadLeft(8, '0');
        }

        /// <summary>Alipay's notice of a paid order (out_trade_no, total_fee in yuan, trade_status): the order is paid (ZT 1).</summary>
        [Page("/Alipay/notify_url")]
        string AlipayNotify(HttpListenerRequest r)
        {
            var f = Form(r);
            f.TryGetValue("out_trade_no", out var code);
            f.TryGetValue("total_fee", out var yuan);
            f.TryGetValue("trade_status", out var status);
            decimal.TryParse(yuan, NumberStyles.Number, CultureInfo.InvariantCulture, out var money);
            string id = status == "TRADE_SUCCESS" ? OrderToPay(code, ((long)(money * 100)).ToString(CultureInfo.InvariantCulture)) : null;
            if (id != null) Query("UPDATE ddb SET ZT = 1 WHERE ID = @p0", id);
            Write("alipay notify " + code + " " + status + ": " + (id == null ? "fail" : "paid"));
            return id == null ? "fail" : "success";
        }
    }
}
