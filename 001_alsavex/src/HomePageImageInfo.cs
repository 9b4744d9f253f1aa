/*
 * Builds a HomePageImageInfo record from one server row of strings. Create logs and returns null
 * when the list is null or has eleven or fewer entries. Otherwise it copies fields by position
 * starting at index 1. It steps over one position, so the last-modified time is not filled.
 * IMGPATH is also left for callers to set, because it has a public setter and Create does not
 * touch it.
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

public class HomePageImageInfo : Java.Lang.Object
{
    /// <summary>
    /// 数据量
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 类型
    /// </summary>
    public string LX { get; private set; }

    /// <summary>
    /// 图片路径
    /// </summary>
    public string TPLJ { get; private set; }

    /// <summary>
    /// 链接地址
    /// </summary>
    public string LJDZ { get; private set; }

    /// <summary>
    /// 专区ID
    /// </summary>
    public string AreaID { get; private set; }

    /// <summary>
    /// 删除标志
    /// </summary>
    public string SCBZ { get; private set; }

    /// <summary>
    /// 创建人
    /// </summary>
    public string CJR { get; private set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public string CJSJ { get; private set; }

    /// <summary>
    /// 最后修改人
    /// </summary>
    public string ZHXGR { get; private set; }

    /// <summary>
    /// 最后修改时间]
    /// </summary>
    public string ZHXGSJ { get; private set; }

    /// <summary>
    /// 图片拉伸比例
    /// </summary>
    public string IMGPATH { get; set; }

    /// <summary>
    /// 图片说明
    /// </summary>
    public string TPSM { get; set; }

    public static HomePageImageInfo Create(List<string> strList)
    {
        // Twelve entries are needed because the last position read is index 11. A list of eleven
        // entries returns null.
        if ((null == strList) || (strList.Count <= 11))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        HomePageImageInfo mInfo = new HomePageImageInfo();
        // Index 0 is not read.
        int idx = 1;
        {
            mInfo.ID = strList[idx++];
            mInfo.LX = strList[idx++];
            mInfo.TPLJ = strList[idx++];
            mInfo.LJDZ = strList[idx++];
            mInfo.AreaID = strList[idx++];
            mInfo.SCBZ = strList[idx++];
            mInfo.CJR = strList[idx++];
            mInfo.CJSJ = strList[idx++];
            mInfo.ZHXGR = strList[idx++];
            // Index 10 is stepped over without being stored, so ZHXGSJ stays null and TPSM is
            // taken from index 11 rather than index 10.
            idx++;
            mInfo.TPSM = strList[idx++];
        }
        return mInfo;
    }
}
