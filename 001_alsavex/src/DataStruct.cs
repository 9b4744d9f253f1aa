/*
 * Turns positional string lists into data objects that extend Java.Lang.Object. ReceiveOrdersInfo
 * maps entries 0 to 24 of a list onto order fields, and Const maps entries 1 to 8 onto its own
 * fields. The array overload of Const.Create parses each JSON string, from a start index on, into
 * a string list and passes it to the list overload, keeping only results that are not null. Both
 * list creators log and return null when the list is null or too short, so callers must check for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Android.OS;
using Android.Runtime;
using Android.Util;

/// <summary>
/// 订单信息类
/// </summary>
public class ReceiveOrdersInfo : Java.Lang.Object
{
    /// <summary>
    /// Setters are private, so values can only be filled through Create.
    /// </summary>
    public string ID { get; private set; }
    public string ORDERNUM { get; private set; } //订单号
    public string HJJE { get; private set; } //合计金额
    public string YHJE { get; private set; } //优惠金额
    public string ZFJE { get; private set; } //支付金额
    public string DZID { get; private set; } //定制ID
    public string ZFFS { get; private set; } //支付方式
    public string SFJQ { get; private set; } //是否邮寄年份酒
    public string SFFP { get; private set; } //是否开发票
    public string FPTT { get; private set; } //发票抬头
    public string FLLX { get; private set; } //服务类型（1：电子流瓷；2：防伪码；3：二维码；4：集卡）
    public string WLGS { get; private set; } //物流公司
    public string WLBH { get; private set; } //物流编号
    public string CREATETIME { get; private set; } // 创建时间
    public string CJR { get; private set; }
    public string LISTTIME { get; private set; } // 修改时间
    public string ZHXCGR { get; private set; } // 修改人
    public string USERID { get; private set; }
    public string ORDERSTATE { get; private set; } // 订单状态
    public string DDLY { get; private set; } // ：订单来源（1:网站，2：微信，3：业务平台，4：客户端）
    public string JSXID { get; private set; } //收货地址
    public string SHRMC { get; private set; }
    public string SHRDZ { get; private set; }
    public string SHRDH { get; private set; }
    public string SHRYB { get; private set; }

    /// <summary>
    /// 订单静态创建方法
    /// </summary>
    /// <param name="strList">包含各字段值的字符串列表（按照JS:code_warehouse.js tapOrderDetailHandler方法输出顺序）</param>
    /// <returns></returns>
    public static ReceiveOrdersInfo Create( List<string> strList )
    {
        // At least 25 entries are needed, for indices 0 to 24. Entries after index 24 are ignored.
        // A shorter list logs under that tag with an empty message.
        if ( strList == null || strList.Count <= 24 )
        {
            Log.Error( "crate data array error", "" );
            return null;
        }

        var item = new ReceiveOrdersInfo();
        // Fields are read strictly by position, so the list order must match the assignment order
        // below. For example, a 25-entry list puts [0] in ID and [24] in SHRYB.
        int index = 0;
        item.ID = strList[ index++ ];
        item.ORDERNUM = strList[ index++ ];
        item.HJJE = strList[ index++ ];
        item.YHJE = strList[ index++ ];
        item.ZFJE = strList[ index++ ];
        item.DZID = strList[ index++ ];
        item.ZFFS = strList[ index++ ];
        item.SFJQ = strList[ index++ ];
        item.SFFP = strList[ index++ ];
        item.FPTT = strList[ index++ ];
        item.FLLX = strList[ index++ ];
        item.WLGS = strList[ index++ ];
        item.WLBH = strList[ index++ ];
        item.CREATETIME = strList[ index++ ];
        item.CJR = strList[ index++ ];
        item.LISTTIME = strList[ index++ ];
        item.ZHXCGR = strList[ index++ ];
        item.USERID = strList[ index++ ];
        item.ORDERSTATE = strList[ index++ ];
        item.DDLY = strList[ index++ ];

        item.JSXID = strList[ index++ ];
        item.SHRMC = strList[ index++ ];
        item.SHRDZ = strList[ index++ ];
        item.SHRDH = strList[ index++ ];
        item.SHRYB = strList[ index++ ];
        return item;
    }
}

/// <summary>
/// Unlike ReceiveOrdersInfo, these eight string fields have public setters and can be filled
/// directly.
/// </summary>
public class Const : Java.Lang.Object
{
    public string ID { get; set; }
    public string SHOWNAME { get; set;}
    public string PARENTID { get; set;}
    public string SPLBBID { get; set;}
    public string TITLE { get; set;}
    public string SCBZ { get; set;}
    public string ZHXGSJ { get; set;}
    public string PX { get; set;}

    //< summary >
    // <param name="strList">静态创建实例对象</param>
    // </ summary >
    public static Const Create( List<string> strList )
    {
        // Nine entries are required because reading starts at index 1 and ends at index 8.
        if ( strList == null || strList.Count <= 8 )
        {
            Log.Error( "crate data array error", "" );
            return null;
        }

        var item = new Const();
        // Entry 0 is skipped. For example, for [a, b, c, d, e, f, g, h, i], ID gets b and PX gets
        // i.
        int index = 1;
        item.ID = strList[ index++ ];
        item.SHOWNAME = strList[ index++ ];
        item.PARENTID = strList[ index++ ];
        item.SPLBBID = strList[ index++ ];
        item.TITLE = strList[ index++ ];
        item.SCBZ = strList[ index++ ];
        item.ZHXGSJ = strList[ index++ ];
        item.PX = strList[ index++ ];
        return item;
    }


    //< summary >
    // <param name="strN">str的数组</param>
    // <param name="datalist_begin_index">str开头的数组不是机构列表对象，从第几个开始才解析为列表对象</param>
    // </ summary >
    public static List<Const> Create( string[] strs, int datalist_begin_index = 0 )
    {
        List<Const> list = new List<Const>();
        if ( list == null )
        {
            return list;
        }

        // strs must not be null. Entries before datalist_begin_index are not parsed; with the
        // default of 0, every entry is parsed.
        for ( int i = datalist_begin_index; i < strs.Length; i++ )
        {
            // Each entry must be a JSON array of strings. Malformed JSON makes Json.NET throw. A
            // valid array with fewer than 9 items gets null from the list overload and is not
            // added.
            var constAddr = Const.Create( JsonConvert.DeserializeObject<List<string>>( strs[ i ] ) );
            if ( constAddr != null )
            {
                list.Add( constAddr );
            }
        }

        // The result may be empty but is never null.
        return list;
    }
}
