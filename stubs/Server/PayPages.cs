// Part of the shop server stand-in: the shop's own pay handlers on its web side (WebSide.cs), each answering from the order it
// is sent: the WeChat prepay handler (/play.ashx), the UnionPay consume page (/play/AppConsume.aspx) and the Alipay notify URL
// (/Alipay/notify_url). Only an order waiting for its money (ddb.ZT 0) at its own amount (in fen) gets a payment started.
// The CIB bank card pay (/Handler1.ashx) goes by the steps of Pay/CIBPay/pay/*: STEP1 a pay request (trace number), STEP2 the
// card of the order, STEP3 the holder's check (an SMS code "sent", written to the server's log), STEP4 the SMS check and pay,
// STEP41 a credit card pay, STEP5 the card's check undone; replies are signed as Pay/CIBPay/Utility.Sign does, and the bank
// answers every pay unpaid (the order stays ZT 0).
using System;
using System.Collections.Concurrent;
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

        static string Md5(string text) => Hash(text).ToUpperInvariant();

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

        sealed class CibTrace { public string User, Order, Card, Sms; }
        readonly ConcurrentDictionary<string, CibTrace> cibTraces = new ConcurrentDictionary<string, CibTrace>();

        /// <summary>Utility.Sign: md5("ep" + step + key + value ... + "pe") of the keys in order, its first 30 hex digits.</summary>
        static string CibSign(Dictionary<string, string> d)
        {
            var s = new StringBuilder();
            int step = 0;
            foreach (var p in d.Where(p => p.Key != "verifycode").OrderBy(p => p.Key)) s.Append(step++).Append(p.Key).Append(p.Value);
            return Hash("ep" + s + "pe").Substring(0, 30);
        }

        [Page("/Handler1.ashx")]
        string CibPay(HttpListenerRequest r)
        {
            var f = Form(r);
            string V(string k) => f.TryGetValue(k, out var v) ? v : "";
            string type = V("type");
            var o = new Dictionary<string, string> { ["type"] = type, ["status"] = "1" };
            string Fail(string code, string msg) { o["errcode"] = code; o["errmsg"] = msg; return null; }
            cibTraces.TryGetValue(V("traceno"), out var t);
            if (!f.ContainsKey("verifycode") || V("verifycode") != CibSign(f)) Fail("E0001", "签名错误");
            else if (type == "STEP1")
            {
                string no = DateTime.Now.ToString("yyyyMMddHHmmss") + RandomNumberGenerator.GetInt32(100000, 1000000);
                cibTraces[no] = new CibTrace { User = V("userid") };
                o["trace_no"] = no; o["merch_name"] = "华远酒业"; o["order_date"] = DateTime.Now.ToString("yyyyMMdd"); o["status"] = "0";
            }
            else if (type == "STEP5") o["status"] = "0";
            else if (t == null || t.User != V("userid")) Fail("E0002", "交易流水不存在");
            else if (type == "STEP2")
            {
                string card = V("cardno");
                if (!Query("SELECT 1 FROM ddb WHERE ID = CAST(@p0 AS INTEGER) AND HYBID = CAST(@p1 AS INTEGER) AND ZT = 0 AND SCBZ = 0", V("orderid"), t.User).Any())
                    Fail("E0003", "订单不存在或已支付");
                else if (card.Length < 16 || card.Length > 19 || !card.All(char.IsDigit)) Fail("E0004", "卡号不正确");
                else
                {
                    t.Order = V("orderid"); t.Card = card;
                    o["bank_name"] = "兴业银行"; o["bank_no"] = "309"; o["card_type"] = card.Length == 16 ? "1" : "0";
                    o["user_name"] = ""; o["cert_no"] = ""; o["card_phone"] = ""; o["auth_status"] = "0"; o["status"] = "0";
                }
            }
            else if (t.Card == null || t.Card != V("cardno")) Fail("E0005", "卡号与交易不符");
            else if (type == "STEP3")
            {
                t.Sms = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                Write("cib sms to " + V("cardphone") + ": " + t.Sms);
                o["status"] = "0";
            }
            else if (type == "STEP4" && V("smscode") != t.Sms) Fail("E0006", "短信验证码错误");
            else if (type == "STEP4" || type == "STEP41") Fail("E9001", "银行未扣款，订单未支付");
            else Fail("E0009", "未知交易类型");
            Write("cib " + type + ": " + (o["status"] == "0" ? "ok" : o["errmsg"]));
            o["verifycode"] = CibSign(o);
            return JsonConvert.SerializeObject(o);
        }
    }
}
