/*
 * Builds a ProductCategoryInfo record from one server row of strings. Create logs and returns null
 * when the list is null or has nine or fewer entries. Otherwise it copies indices 1 to 9, in
 * declaration order, into string properties that can only be set inside the class. SJID holds the
 * parent category ID, and PLSX holds the sort order, still as text.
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

public class ProductCategoryInfo : Java.Lang.Object
{
    /// <summary>
    /// 数据量
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 商品分类名称
    /// </summary>
    public string SPLBMC { get; private set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string BZ { get; private set; }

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
    public string SCBZ { get; private set; }

    /// <summary>
    /// 排列顺序
    /// </summary>
    public string PLSX { get; private set; }

    /// <summary>
    /// 专辑图片
    /// </summary>
    public string ZJ_IMG { get; private set; }

    /// <summary>
    /// 上级ID
    /// </summary>
    public string SJID { get; private set; }
    
    public static ProductCategoryInfo Create(List<string> strList)
    {
        // Ten entries are required: index 0 is skipped and indices 1 to 9 are read, so exactly
        // nine entries yields null.
        if ((null == strList) || (strList.Count <= 9))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        ProductCategoryInfo mInfo = new ProductCategoryInfo();
        int idx = 1;
        {
            // Every value is stored as text without conversion, so callers comparing PLSX or SJID
            // numerically must parse the values themselves.
            mInfo.ID = strList[idx++];
            mInfo.SPLBMC = strList[idx++];
            mInfo.BZ = strList[idx++];
            mInfo.CJSJ = strList[idx++];
            mInfo.XGSJ = strList[idx++];
            mInfo.SCBZ = strList[idx++];
            mInfo.PLSX = strList[idx++];
            // ZJ_IMG is read from index 8 and SJID from index 9; this positional order must match
            // the server row.
            mInfo.ZJ_IMG = strList[idx++];
            mInfo.SJID = strList[idx++];
        }
        return mInfo;
    }
}
