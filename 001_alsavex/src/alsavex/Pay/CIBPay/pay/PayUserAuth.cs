/*
 * Submits the card-holder authentication step (type STEP3) and exposes the handler's signed reply.
 * The constructor stores the type, user id and a timestamp taken at construction. Exec adds the
 * holder's name, id number, phone, card number, account type, bank code and clear list, plus the
 * expiry date and security code only when they are given. It then signs everything with
 * Utility.Sign and posts it. A successful send is followed by JSON parsing into outpara and a
 * signature check, and the getters read that dictionary.
 */
using System;
using System.Collections.Generic;

//支付3 新无卡支付鉴权（6月1号开始启用）
namespace alsavex.Pay.CIBPay.pay
{
    public class PayUserAuth
    {

        private HttpClient httpClient;
        private string opertype = "STEP3";     //方法类型
        private Dictionary<String, String> inpara;
        private Dictionary<string, string> outpara = new Dictionary<string, string>();

        public PayUserAuth()
        {
            httpClient = new HttpClient("http://203.0.113.10:9005/Handler1.ashx", null);


            inpara = new Dictionary<string, string>();
            inpara.Add("type", opertype);
            inpara.Add("userid", NetworkManager.UserId);
            inpara.Add("timestamp", Utility.GetTime());
        }

        /// <summary>
        /// 支付3 新无卡支付鉴权（6月1号开始启用）
        /// </summary>
        /// <param name="traceno">交易唯一性Id（唯一性，指的是个交易订单有且只有一个。交易类接口对应一笔交易，前一步交易的traceno需传下去）</param>
        /// <param name="username">持卡人姓名</param>
        /// <param name="certno">持卡人身份证号码</param>
        /// <param name="cardphone">持卡人手机号码</param>
        /// <param name="expiredate">信用卡有效期(yyMM)，如201409。</param>
        /// <param name="cvn">信用卡安全码，3位数阿拉伯字码，通常位于信用卡背面签名处字段末尾。公有云“信用卡消费（需认证）”适用。</param>
        /// <param name="bankno">发卡机构编码,对公使用</param>
        /// <param name="cardno">16位银行卡号</param>
        /// <param name="accttype">CREDIT:信用卡 DEBIT:储蓄卡</param>
        /// <param name="clearinfo">用于清除多个卡号和鉴权信息用以逗号隔开</param>
        public bool Exec(string traceno, string username, string certno, string cardphone, string expiredate, string cvn, string bankno, string cardno, string accttype, string clearinfo)
        {
            // Every Add here throws on an existing key, so each instance handles a single Exec.
            inpara.Add("traceno", traceno);
            inpara.Add("bankno", bankno);
            inpara.Add("username", username);
            inpara.Add("certno", certno);
            inpara.Add("cardphone", cardphone);
            inpara.Add("cardno", cardno);
            inpara.Add("accttype", accttype);
            // The clearinfo value is signed and sent as given; its comma-separated contents are
            // not parsed here.
            inpara.Add("clearinfo", clearinfo);
            // A blank or null expiredate or cvn is left out entirely, so it is also absent from
            // the signed string; empty values produce no keys at all.
            if (!string.IsNullOrWhiteSpace(expiredate))
            {
                inpara.Add("expiredate", expiredate);
            }
            if (!string.IsNullOrWhiteSpace(cvn))
            {
                inpara.Add("cvn", cvn);
            }
            Utility.Sign(ref inpara);
            // The result is true whenever Send succeeded, whatever the authentication outcome.
            bool ret = httpClient.Send(inpara);
            if (ret)
            {
                outpara = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(httpClient.resultData);
                verify(ref outpara);
            }
            return ret;
        }
        // 验证签名:
        void verify(ref Dictionary<string, string> dict)
        {
            // Any signature mismatch rewrites the reply as a failure with status "1", errcode "-1"
            // and a fixed message.
            if (!Utility.Verify(outpara))
            {
                outpara["status"] = "1";
                if (outpara.ContainsKey("errcode"))
                    outpara.Remove("errcode");
                if (outpara.ContainsKey("errmsg"))
                    outpara.Remove("errmsg");
                outpara.Add("errcode", "-1");
                outpara.Add("errmsg", "效验失败");
            }
        }

        /// <summary>
        /// 请求的唯一标示
        /// </summary>
        public string traceno
        {
            get
            {
                // The trace_no value comes from the reply and stays "" until a successful Exec.
                if (!outpara.ContainsKey("trace_no")) return "";
                return outpara["trace_no"];
            }
        }
        /// <summary>
        /// 返回类型
        /// </summary>
        public string out_type
        {
            get
            {
                if (!outpara.ContainsKey("type")) return "";
                return outpara["type"];
            }
        }
        /// <summary>
        /// 0=成功, 1=失败
        /// </summary>
        public string out_status
        {
            get
            {
                // Reads "1" after a failed check, even if the handler returned "0".
                if (!outpara.ContainsKey("status")) return "";
                return outpara["status"];
            }
        }
        /// <summary>
        /// 错误代码
        /// </summary>
        public string out_errcode
        {
            get
            {
                if (!outpara.ContainsKey("errcode")) return "";
                return outpara["errcode"];
            }
        }
        /// <summary>
        /// 错误描述
        /// </summary>
        public string out_errmsg
        {
            get
            {
                if (!outpara.ContainsKey("errmsg")) return "";
                return outpara["errmsg"];
            }
        }
    }
}
