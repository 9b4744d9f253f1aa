/*
 * Turns one server row, given as a list of strings, into an ActivityAreaInfo whose fields can only
 * be set inside the class. Create logs and returns null for a null or short list; otherwise it
 * reads the fields by position, starting after the first entry.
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

public class ActivityAreaInfo : Java.Lang.Object
{
    /// <summary>
    /// 数据量
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 专区名称
    /// </summary>
    public string MC { get; private set; }

    /// <summary>
    /// 活动图片
    /// </summary>
    public string HDTP { get; private set; }

    /// <summary>
    /// 活动描述
    /// </summary>
    public string HDMS { get; private set; }

    /// <summary>
    /// 访问地址
    /// </summary>
    public string FWURL { get; private set; }

    /// <summary>
    /// 图片拉伸比例
    /// </summary>
    public string IMGPATH { get; set; }
    
    public static ActivityAreaInfo Create(List<string> strList)
    {
        // At least six entries are needed because index 0 is skipped and indices 1 to 5 are read,
        // so a list of exactly five entries returns null.
        if ((null == strList) || (strList.Count <= 5))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        ActivityAreaInfo mInfo = new ActivityAreaInfo();
        // Index 0 is never stored, and Create leaves IMGPATH null for the caller to set later.
        int idx = 1;
        {
            mInfo.ID = strList[idx++];
            mInfo.MC = strList[idx++];
            mInfo.HDTP = strList[idx++];
            mInfo.HDMS = strList[idx++];
            mInfo.FWURL = strList[idx++];
        }
        return mInfo;
    }
}
