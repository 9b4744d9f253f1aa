/*
 * Input format checks: IsMobilePhone rejects null or empty input and otherwise needs 1, then 3–9,
 * then nine digits, e.g. 13812345678.
 */
using System.Text.RegularExpressions;

namespace alsavex
{
    /// <summary>
    /// 输入格式校验
    /// </summary>
    public static class myRegex
    {
        /// <summary>
        /// 11位手机号码，1开头
        /// </summary>
        public static bool IsMobilePhone(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^1[3-9]\d{9}$");
        }
    }
}
