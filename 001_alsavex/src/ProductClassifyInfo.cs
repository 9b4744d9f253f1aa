/*
 * Builds a ProductClassifyInfo record from one short server row of strings. Create logs and
 * returns null when the list is null or has five or fewer entries. Otherwise it reads five
 * positions from index 1 on. Those positions follow their own order, not the order the properties
 * are declared in. Most declared fields are not part of this row and stay null.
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

public class ProductClassifyInfo : Java.Lang.Object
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
    /// 上级ID
    /// </summary>
    public string SJID { get; private set; }

    /// <summary>
    /// 创建人
    /// </summary>
    public string CJR { get; private set; }

    /// <summary>
    /// 最后修改人
    /// </summary>
    public string ZHXGR { get; private set; }

    /// <summary>
    /// 类别
    /// </summary>
    public string LB { get; private set; }

    public static ProductClassifyInfo Create(List<string> strList)
    {
        // Six entries are required: index 0 is skipped and indices 1 to 5 are read.
        if ((null == strList) || (strList.Count <= 5))
        {
            Log.Error("crate data array error", "");
            return null;
        }
        ProductClassifyInfo mInfo = new ProductClassifyInfo();
        int idx = 1;
        {
            // The row order is ID, SPLBMC, SJID, LB, PLSX. BZ, CJSJ, XGSJ, SCBZ, CJR and ZHXGR are
            // not assigned here and remain null.
            mInfo.ID = strList[idx++];
            mInfo.SPLBMC = strList[idx++];
            mInfo.SJID = strList[idx++];
            // LB and SJID stay strings, so any match against a number has to compare the number's
            // text form, for example "0".
            mInfo.LB = strList[idx++];
            mInfo.PLSX = strList[idx++];
        }
        return mInfo;
    }
}
