/*
 * Signs and checks the string dictionaries exchanged with the payment handler. Sign sorts the
 * pairs by key and adds a truncated hash under verifycode, Verify recomputes that hash and
 * compares it, and GetTime supplies the request timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace alsavex.Pay.CIBPay
{
    public class Utility
    {
        public static void Sign(ref Dictionary<string, string> dict)
        {
            // A dictionary that already carries verifycode is left untouched, so signing it twice
            // changes nothing.
            if (!dict.ContainsKey("verifycode"))
            {
                //字典排序
                dict = (from o in dict orderby o.Key ascending select o).ToDictionary(o => o.Key, o => o.Value);
                // Each pair contributes its index, key and value in turn, so {a:1, b:2} yields
                // "0a11b2", which is hashed as "ep0a11b2pe"; only the first 30 characters of the
                // hash are kept.
                int step = 0;
                StringBuilder str = new StringBuilder();
                foreach (var item in dict)
                {
                    str.Append(step);//测试为了不加随机值
                    str.Append(item.Key);
                    str.Append(item.Value);
                    step++;
                }
                dict.Add("verifycode", Utilitys.GetMD5("ep" + str + "pe").Substring(0, 30));
            }
        }
        public static bool Verify(Dictionary<string, string> dict)
        {
            if (!dict.ContainsKey("verifycode"))
            {
                return false;
            }
            string verifycode = dict["verifycode"]; //效验码
            // The code is removed from the caller's dictionary before re-signing, and Sign
            // replaces only the local reference with a sorted copy, so afterwards the caller's
            // dictionary lacks verifycode.
            dict.Remove("verifycode");
            Sign(ref dict);
            return dict["verifycode"] == verifycode;
        }


        public static string GetTime()
        {
            DateTime dt = DateTime.Now;
            string ret = dt.ToString("yyyyMMddHHmmss");
            return ret;
        }
    }
}
