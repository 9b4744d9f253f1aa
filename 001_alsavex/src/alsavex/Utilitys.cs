/*
 * Static formatting and hashing helpers. Money values are parsed through their string form into
 * decimal and rendered with fixed decimals. FormatMask hides the middle of a string behind
 * asterisks, and GetMD5 returns a lowercase hex digest.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace alsavex {
    /// <summary>
    /// 实用方法类
    /// </summary>
    public class Utilitys {
        /// <summary>
        /// 格式化金额
        /// </summary>
        public static string FormatMoney(object data) {
            decimal d = 0;
            // A failed parse leaves d at 0, so unparsable input prints "0.00". A null argument
            // throws on ToString.
            decimal.TryParse(data.ToString(), out d);
            return d.ToString("f2");
        }

        /// <summary>
        /// 格式化金额:万
        /// </summary>
        public static string FormatMoneyW(object data) {
            decimal d = 0;
            decimal.TryParse(data.ToString(), out d);
            if (d < 10000) {
                // Replace strips a ".0". Example: 15000 becomes 1.5 and prints "1.5万", while 20000
                // becomes "2.0" and prints "2万".
                return d.ToString("f1").Replace(".0", "");
            } else {
                return (d / 10000).ToString("f1").Replace(".0", "") + "万";
            }
        }

        public static string FormatMask(string str, int left = 3, int passlength = 4, int right = 4) {
            string retstr = "";
            // Each end is added only if the string is at least that long, but the asterisks always
            // are. With the defaults, "abcdefghijk" gives "abc****hijk", and "ab" gives just
            // "****".
            if (str.Length >= left) {
                retstr += str.Substring(0, left);
            }
            for (int i = 0; i < passlength; i++) {
                retstr += "*";
            }
            if (str.Length >= right) {
                retstr += str.Substring(str.Length - right);
            }

            return retstr;
        }

        /// <summary>
        /// 获取字符串的MD5HASH
        /// </summary>
        public static string GetMD5(string str) {
            byte[] bytesToHash = System.Text.Encoding.UTF8.GetBytes(str);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(bytesToHash);
            StringBuilder tmps = new StringBuilder();
            for (int i = 0; i < result.Length; i++) {
                // "x2" gives two lowercase hex digits per byte, so the 16-byte MD5 becomes 32
                // characters.
                tmps.Append(result[i].ToString("x2"));
            }

            return tmps.ToString();
        }
    }   //class
}   //namespace
