/*
 * Holds one comment row as nine string properties with private setters, so values can only be set
 * through Create from a list of strings. The class derives from Java.Lang.Object.
 */
using Android.Util;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;

//留言表

public class CommentInfo : Java.Lang.Object
{
    /// <summary>
    /// ID
    /// </summary>
    public string ID { get; private set; }
    /// <summary>
    /// 临时商品表ID
    /// </summary>
    public string SPBID { get; private set; }
    /// <summary>
    /// 会员ID
    /// </summary>
    public string HYBID { get; private set; }
    /// <summary>
    /// 留言内容
    /// </summary>
    public string PLNR { get; private set; }
    /// <summary>
    /// 删除标识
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
    /// Maps list positions to properties in declaration order and skips index 0, so ID takes
    /// element 1 and ZHXGR takes element 9. Elements after index 9 are ignored.
    /// </summary>
    public static CommentInfo Create(List<string> strList)
    {
        // A null list, or one with nine or fewer elements, is logged and yields null, so callers
        // must check the result. A list needs at least ten elements.
        if (strList == null || strList.Count <= 9)
        {
            Log.Error("crate data array error", "");
            return null;
        }

        CommentInfo info = new CommentInfo();
        int j = 1;
        info.ID = strList[j++];
        info.SPBID = strList[j++];
        info.HYBID = strList[j++];
        info.PLNR = strList[j++];
        info.SCBZ = strList[j++];
        info.CJSJ = strList[j++];
        info.CJR = strList[j++];
        info.ZHXGSJ = strList[j++];
        info.ZHXGR = strList[j++];
        return info;

    }
}
