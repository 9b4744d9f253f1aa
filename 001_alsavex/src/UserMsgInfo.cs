/*
 * Builds a UserMsgInfo message record from one server row of strings. Unlike the other record
 * classes, Create starts at index 0. It logs and returns null when the list is null or has four or
 * fewer entries. IsRead is not part of the row and starts out false.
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

public class UserMsgInfo : Java.Lang.Object
{
    /// <summary>
    /// 数据量
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 标题
    /// </summary>
    public string BT { get; private set; }

    /// <summary>
    /// 正文
    /// </summary>
    public string ZW { get; private set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public string CJSJ { get; private set; }

    /// <summary>
    /// 信息ID
    /// </summary>
    public string XXID { get; private set; }

    /// <summary>
    /// Public setter; Create leaves it at its default of false.
    /// </summary>
    public bool IsRead { get; set; }
    
    public static UserMsgInfo Create(List<string> strList)
    {
        // Five entries, indices 0 to 4, are read, so a list of exactly four entries returns null.
        if ((null == strList) || (strList.Count <= 4))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        UserMsgInfo mInfo = new UserMsgInfo();
        // Counting starts at 0 here, so ID comes from the first entry.
        int idx = 0;
        {
            mInfo.ID = strList[idx++];
            mInfo.BT = strList[idx++];
            mInfo.ZW = strList[idx++];
            mInfo.CJSJ = strList[idx++];
            mInfo.XXID = strList[idx++];
        }
        return mInfo;
    }
}
