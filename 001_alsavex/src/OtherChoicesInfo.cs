using Android.Util;
using Java.Lang;
using System.Collections.Generic;

//领奖方式表
public class OtherChoicesInfo : Java.Lang.Object
{
    /// <summary>
    /// ID
    /// </summary>
    public string ID { get; private set; }
    /// <summary>
    /// 商品ID
    /// </summary>
    public string SPID { get; private set; }
    /// <summary>
    /// 兑换类别名称
    /// </summary>
    public string DSLBMC { get; private set; }
    /// <summary>
    /// 价格
    /// </summary>
    public string JG { get; private set; }
    /// <summary>
    /// 是否设计开关
    /// </summary>
    public string SFSJ { get; private set; }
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
    /// Needs at least eleven strings. Element 0 is skipped, and elements 1 to 10 fill the ten
    /// properties in declaration order.
    /// </summary>
    public static OtherChoicesInfo Create(List<string> strList)
    {
        // Requires one more element than CommentInfo because this type has ten fields rather than
        // nine. A shorter or null list is logged and returns null.
        if (strList == null || strList.Count <= 10)
        {
            Log.Error("crate data array error", "");
            return null;
        }

        OtherChoicesInfo info = new OtherChoicesInfo();
        // For example, strList[1] becomes ID, strList[4] becomes JG and strList[10] becomes ZHXGR.
        int j = 1;
        info.ID = strList[j++];
        info.SPID = strList[j++];
        info.DSLBMC = strList[j++];
        info.JG = strList[j++];
        info.SFSJ = strList[j++];
        info.SCBZ = strList[j++];
        info.CJSJ = strList[j++];
        info.CJR = strList[j++];
        info.ZHXGSJ = strList[j++];
        info.ZHXGR = strList[j++];
        return info;

    }
}
