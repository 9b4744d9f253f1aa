/*
 * Builds a UserInfo account record from one server row of strings. It also exposes the ZHZJ
 * balance as a whole number of hundredths. Create logs and returns null when the list is null or
 * has eight or fewer entries. Otherwise it copies indices 1 to 8 in order. The ID property is not
 * part of that row and stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;

public class UserInfo : Java.Lang.Object
{
    /// <summary>
    /// ID
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 姓名
    /// </summary>
    public string XM { get; private set; }

    /// <summary>
    /// 登录密码(MD5加密)
    /// </summary>
    public string DLMM { get; private set; }

    /// <summary>
    /// 手机号
    /// </summary>
    public string SJH { get; private set; }

    /// <summary>
    /// 电子邮箱
    /// </summary>
    public string DZYX { get; private set; }

    /// <summary>
    /// 登录账号
    /// </summary>
    public string DLZH { get; private set; }

    /// <summary>
    /// 账户折金（元）
    /// </summary>
    public string ZHZJ { get; private set; }

    /// <summary>
    /// 性别
    /// </summary>
    public string XB { get; private set; }

    /// <summary>
    /// 优惠券
    /// </summary>
    public string QYXG { get; private set; }

    /// <summary>
    /// Parses ZHZJ with the current culture's number format. A failed parse leaves d at 0, and the
    /// value is then scaled by 100 and rounded to the nearest integer, with ties going to even.
    /// Examples: "12.34" gives 1234, "abc" gives 0, and "0.005" gives 0. Amounts beyond int range
    /// make Convert.ToInt32 throw an OverflowException.
    /// </summary>
    public int Integral { get { decimal d = new decimal(0); decimal.TryParse(ZHZJ, out d); return Convert.ToInt32(d * 100); } }

    public static UserInfo Create(List<string> strList)
    {
        // Nine entries are needed, because index 0 is skipped and indices 1 to 8 are read.
        if ((null == strList) || (strList.Count <= 8))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        UserInfo mInfo = new UserInfo();
        int idx = 1;
        {
            // Assignment starts with XM at index 1. ID is never set here.
            mInfo.XM = strList[idx++];
            mInfo.DLMM = strList[idx++];
            mInfo.SJH = strList[idx++];
            mInfo.DZYX = strList[idx++];
            mInfo.DLZH = strList[idx++];
            mInfo.ZHZJ = strList[idx++];
            mInfo.XB = strList[idx++];
            mInfo.QYXG = strList[idx++];
        }
        return mInfo;
    }
}
