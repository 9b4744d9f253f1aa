/*
 * Looks up the issuing bank, card type and stored holder details for a card number through the
 * handler's STEP2 request. The constructor seeds the type, user id and timestamp. Exec adds the
 * trace number, card number, order id and machine id, signs the dictionary with Utility.Sign and
 * posts it. On a successful send, the JSON reply becomes outpara and its signature is checked. The
 * out_ properties then read single keys from it, mostly defaulting to an empty string.
 */
using System;
using System.Collections.Generic;
//支付2 输入16位卡号后的发卡行机构，卡类型
namespace alsavex.Pay.CIBPay.pay
{
    public class PayInputCardNo
    {

        private HttpClient httpClient;
        private string opertype = "STEP2";     //方法类型
        private Dictionary<String, String> inpara;
        private Dictionary<string, string> outpara = new Dictionary<string, string>();

        public PayInputCardNo()
        {
            httpClient = new HttpClient("http://203.0.113.10:9005/Handler1.ashx", null);

            inpara = new Dictionary<string, string>();
            inpara.Add("type", opertype);
            inpara.Add("userid", NetworkManager.UserId);
            inpara.Add("timestamp", Utility.GetTime());
        }

        /// <summary>
        /// 支付2 输入16位卡号后的发卡行机构，卡类型
        /// </summary>
        /// <param name="traceno">交易唯一性Id（唯一性，指的是个交易订单有且只有一个。交易类接口对应一笔交易，前一步交易的traceno需传下去）</param>
        /// <param name="cardno">16位银行卡号</param>
        /// <param name="orderid">原交易订单号</param>
        public bool Exec(string traceno, string cardno, string orderid)
        {
            // Add throws on a key that already exists, so Exec may run only once per instance; a
            // second call fails at traceno.
            inpara.Add("traceno", traceno);
            inpara.Add("cardno", cardno);
            inpara.Add("orderid", orderid);
            // The machinecode value comes from NetworkManager.MachineID at call time and is signed
            // along with the other fields.
            inpara.Add("machinecode", NetworkManager.MachineID);
            Utility.Sign(ref inpara);
            // A false result means the request itself failed; outpara then stays empty and each
            // getter returns its default.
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
            // A reply whose verifycode does not match is turned into a failure: status "1",
            // errcode "-1" and a fixed error text. Any original errcode and errmsg are dropped
            // first so that Add does not collide with them.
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
        /// 银行卡所属发卡行
        /// </summary>
        public string out_bank_name
        {
            get
            {
                if (!outpara.ContainsKey("bank_name")) return "";
                return outpara["bank_name"];
            }
        }
        /// <summary>
        /// 发卡机构编码（对公使用）
        /// </summary>
        public string out_bank_no
        {
            get
            {
                if (!outpara.ContainsKey("bank_no")) return "";
                return outpara["bank_no"];
            }
        }
        /// <summary>
        /// DEBIT:	储蓄卡
        /// CREDIT:信用卡
        /// </summary>
        public string out_card_type
        {
            get
            {
                // Returned as sent, without validation; an empty string means the reply had no
                // card_type.
                if (!outpara.ContainsKey("card_type")) return "";
                return outpara["card_type"];
            }
        }
        /// <summary>
        /// 持卡人姓名
        /// </summary>
        public string out_user_name
        {
            get
            {
                if (!outpara.ContainsKey("user_name")) return "";
                return outpara["user_name"];
            }
        }
        /// <summary>
        /// 持卡人身份证号码
        /// </summary>
        public string out_cert_no
        {
            get
            {
                if (!outpara.ContainsKey("cert_no")) return "";
                return outpara["cert_no"];
            }
        }
        /// <summary>
        /// 持卡人预留手机号码
        /// </summary>
        public string out_card_phone
        {
            get
            {
                if (!outpara.ContainsKey("card_phone")) return "";
                return outpara["card_phone"];
            }
        }
        /// <summary>
        /// 鉴权状态
        ///1表示已做过无卡支付鉴权
        ///0或者空则表示未做过
        /// </summary>
        public string out_auth_status
        {
            get
            {
                // Unlike the other getters, this one defaults to "0", so a reply without
                // auth_status reads as not yet authenticated.
                if (!outpara.ContainsKey("auth_status")) return "0";
                return outpara["auth_status"];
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
                // Becomes "1" after a failed signature check, even if the handler reported
                // success.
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
