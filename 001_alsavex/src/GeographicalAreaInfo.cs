/*
 * Builds a GeographicalAreaInfo region record from one server row in which every field stays a
 * string. Create logs and returns null when the list is null or has nine or fewer entries.
 * Otherwise it copies indices 1 to 9 in a fixed order and ignores index 0. Its SJID field holds
 * the parent region ID, so a flat list of these records can describe a region tree.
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

public class GeographicalAreaInfo : Java.Lang.Object
{
    /// <summary>
    /// ID
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string MC { get; private set; }

    /// <summary>
    /// 上级地域ID
    /// </summary>
    public string SJID { get; private set; }

    /// <summary>
    /// 删除标志(0:正常，1:删除)
    /// </summary>
    public string SCBZ { get; private set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public string CJSJ { get; private set; }

    /// <summary>
    /// 创建人
    /// </summary>
    public string CJR { get; private set; }

    /// <summary>
    /// 最后修改时间
    /// </summary>
    public string ZHXGSJ { get; private set; }

    /// <summary>
    /// 最后修改人
    /// </summary>
    public string ZHXGR { get; private set; }

    /// <summary>
    /// 红吨封坎
    /// </summary>
    public string HDFK { get; private set; }

    public static GeographicalAreaInfo Create(List<string> strList)
    {
        // Ten entries are required: index 0 is skipped and indices 1 to 9 are read, so a list of
        // exactly nine entries returns null.
        if ((null == strList) || (strList.Count <= 9))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        GeographicalAreaInfo mInfo = new GeographicalAreaInfo();
        int idx = 1;
        {
            // Nothing is validated. SCBZ, for example, is stored as whatever text arrives, even
            // though its documented values are 0 and 1.
            mInfo.ID = strList[idx++];
            mInfo.MC = strList[idx++];
            // Per its documentation, SJID is the parent region's ID, held as text.
            mInfo.SJID = strList[idx++];
            mInfo.SCBZ = strList[idx++];
            mInfo.CJSJ = strList[idx++];
            mInfo.CJR = strList[idx++];
            mInfo.ZHXGSJ = strList[idx++];
            mInfo.ZHXGR = strList[idx++];
            mInfo.HDFK = strList[idx++];
        }
        return mInfo;
    }
}
