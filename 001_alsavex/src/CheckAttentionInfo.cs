/*
 * Builds a CheckAttentionInfo record from one server row of string fields and converts most of
 * them to integers. Create logs and returns null when the list is null or has seven or fewer
 * entries. Otherwise it reads entries in a fixed order from index 1 on and leaves index 0 unused.
 * The two time fields are the only ones kept as text.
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

public class CheckAttentionInfo : Java.Lang.Object
{
    /// <summary>
    /// 数据量
    /// </summary>
    public int M { get; private set; }

    /// <summary>
    /// 主键ID
    /// </summary>
    public int ID { get; private set; }

    /// <summary>
    /// 用户ID
    /// </summary>
    public int HYBID { get; private set; }

    /// <summary>
    /// 关注类别
    /// </summary>
    public int GZLB { get; private set; }

    /// <summary>
    /// 商品ID
    /// </summary>
    public int SPBID { get; private set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public string CJSJ { get; private set; }

    /// <summary>
    /// 修改时间
    /// </summary>
    public string XGSJ { get; private set; }

    /// <summary>
    /// 删除标志
    /// </summary>
    public int SCBZ { get; private set; }

    /// <summary>
    /// 降价通知
    /// </summary>
    public int JJTZ { get; private set; }

    public static CheckAttentionInfo Create(List<string> strList)
    {
        // A list of seven or fewer entries is rejected here, before any field is read or parsed.
        if ((null == strList) || (strList.Count <= 7))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        CheckAttentionInfo mInfo = new CheckAttentionInfo();
        int idx = 1;
        {
            // Entries 1 to 8 fill ID, HYBID, GZLB, SPBID, CJSJ, XGSJ, SCBZ and JJTZ in that order.
            // int.Parse throws a FormatException on non-numeric text, so every numeric position
            // must hold an integer.
            mInfo.ID = int.Parse(strList[idx++]);
            mInfo.HYBID = int.Parse(strList[idx++]);
            mInfo.GZLB = int.Parse(strList[idx++]);
            mInfo.SPBID = int.Parse(strList[idx++]);
            // CJSJ and XGSJ are copied as raw strings, with no date parsing.
            mInfo.CJSJ = strList[idx++];
            mInfo.XGSJ = strList[idx++];
            mInfo.SCBZ = int.Parse(strList[idx++]);
            mInfo.JJTZ = int.Parse(strList[idx++]);
        }
        return mInfo;
    }
}
