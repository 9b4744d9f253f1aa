/*
 * Request object for the "STEP5" operation, which takes a card number. The constructor fills the
 * type, user id and timestamp parameters. Exec adds the card number, signs the parameters, sends
 * them through HttpClient and parses the JSON reply into a dictionary, then checks it with
 * Utility.Verify. The out_ properties read fields of the reply and return an empty string when a
 * field is missing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace alsavex.Pay.CIBPay.pay
{
    public class PayAuthCancel
    {
        private HttpClient httpClient;
        /// <summary>
        /// Request parameters. Exec adds "cardno" with Dictionary.Add, so calling Exec a second
        /// time on the same instance throws; use a new instance for each call.
        /// </summary>
        Dictionary<string, string> inpara;
        /// <summary>
        /// Starts out empty, so every out_ property returns "" until a reply has been parsed.
        /// </summary>
        Dictionary<string, string> outpara = new Dictionary<string, string>();
        string opertype = "STEP5";

        public PayAuthCancel()
        {
            httpClient = new HttpClient("http://203.0.113.10:9005/Handler1.ashx", null);
            inpara = new Dictionary<string, string>();
            inpara.Add("type", opertype);
            inpara.Add("userid", NetworkManager.UserId);
            // The timestamp is taken when the object is built, not when Exec sends it.
            inpara.Add("timestamp", Utility.GetTime());
        }

        public bool Exec(string cardno)
        {
            inpara.Add("cardno", cardno);
            // Signing happens after every parameter, including cardno, has been added and before
            // the request is sent.
            Utility.Sign(ref inpara);
            bool result = httpClient.Send(inpara);
            if (result)
            {
                // Parsed only when Send succeeded. On failure outpara stays empty and out_status
                // is "".
                outpara = JsonConvert.DeserializeObject<Dictionary<string, string>>(httpClient.resultData);
                verify(ref outpara);
            }
            return result;
        }

        /// <summary>
        /// When verification fails, the reply is overwritten with status "1", errcode "-1" and a
        /// failure message, so a caller that checks for status "0" sees a failure. The old keys are
        /// removed first because Add throws on a duplicate key.
        /// </summary>
        private void verify(ref Dictionary<string, string> dict)
        {
            if (!Utility.Verify(outpara))
            {
                outpara["status"] = "1";
                if (outpara.ContainsKey("errcode"))
                {
                    outpara.Remove("errcode");
                }
                if (outpara.ContainsKey("errmsg"))
                {
                    outpara.Remove("errmsg");
                }
                outpara.Add("errcode", "-1");
                outpara.Add("errmsg", "效验失败");
            }
        }

        /// <summary>
        /// Like the other getters, this returns "" for a missing key instead of throwing.
        /// </summary>
        public string out_type
        {
            get
            {
                if (!outpara.ContainsKey("type"))
                {
                    return "";
                }
                return outpara["type"];
            }
        }

        public string out_status
        {
            get
            {
                if (!outpara.ContainsKey("status"))
                {
                    return "";
                }
                return outpara["status"];
            }
        }

        public string out_errcode
        {
            get
            {
                if (!outpara.ContainsKey("errcode"))
                {
                    return "";
                }
                return outpara["errcode"];
            }
        }

        public string out_errmsg
        {
            get
            {
                if (!outpara.ContainsKey("errmsg"))
                {
                    return "";
                }
                return outpara["errmsg"];
            }
        }

    }



}
