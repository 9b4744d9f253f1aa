/*
 * Model classes that each turn one row of strings into an object, each with two Create overloads.
 * The list overload checks that the row is long enough and assigns columns to properties strictly
 * by position. The array overload treats every string from a start index on as a JSON array of
 * strings and parses it with JsonConvert. It keeps only the rows the list overload accepts. All
 * values stay strings; nothing is converted or checked beyond row length.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

//经销商概况
namespace alsavex.model
{
    public class jxs_info
    {
        public string JXS_ID { get; set; }
        public string JXS_NAME { get; set; }
        /// <summary>
        /// 待发货订单数
        /// </summary>
        public string WAITSEND_COUNT { get; set; }

        /// <summary>
        /// Both count columns stay as text and are never parsed here.
        /// </summary>
        public string HY_COUNT { get; set; }

        public static jxs_info Create(List<string> strList)
        {
            // Count <= 3 rejects rows shorter than the four columns read below, so the guard
            // matches the reads exactly. For example, a three-item row gives null, while a
            // six-item row uses the first four items and ignores the rest.
            if (strList == null || strList.Count <= 3)
                return null;
            var result = new jxs_info();
            int index = 0;

            // index++ walks the columns, so the order of these lines is the column order; moving a
            // line shifts which column a property receives.
            result.JXS_ID = strList[index++];
            result.JXS_NAME = strList[index++];
            result.WAITSEND_COUNT = strList[index++];
            result.HY_COUNT = strList[index++];
            return result;
        }

        /// <summary>
        /// A null array gives an empty list, not null. datalist_begin_index skips leading entries;
        /// if it is at or past strs.Length, the loop never runs and the list is empty.
        /// </summary>
        public static List<jxs_info> Create(string[] strs, int datalist_begin_index = 0)
        {
            var temp = new List<jxs_info>();
            if (strs == null)
                return temp;
            // A negative datalist_begin_index makes strs[i] throw IndexOutOfRangeException on the
            // first pass.
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                // An entry whose JSON is null gives a null list, which Create turns into null and
                // the loop skips. Text that is not valid JSON makes JsonConvert throw, which ends
                // the whole call.
                var data = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (data != null)
                    temp.Add(data);
            }
            return temp;
        }
    }

    //会员列表
    public class jxs_hy_active
    {
        public string DLZH { get; set; }

        public string XM { get; set; }

        public string CNT { get; set; }

        /// <summary>
        /// Needs at least three items; DLZH, XM and CNT are taken from positions 0, 1 and 2.
        /// </summary>
        public static jxs_hy_active Create(List<string> strList)
        {
            if (strList == null || strList.Count <= 2)
                return null;
            var result = new jxs_hy_active();
            int index = 0;

            result.DLZH = strList[index++];
            result.XM = strList[index++];
            result.CNT = strList[index++];
            return result;
        }

        public static List<jxs_hy_active> Create(string[] strs, int datalist_begin_index = 0)
        {
            var temp = new List<jxs_hy_active>();
            if (strs == null)
                return temp;
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                var data = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (data != null)
                    temp.Add(data);
            }
            return temp;
        }
    }

    //会员消费
    public class jxs_hy_consume
    {
        public string DLZH { get; set; }

        public string XM { get; set; }

        public string COUNTMONEY { get; set; }

        /// <summary>
        /// Same three-column shape as jxs_hy_active, with COUNTMONEY in the third position.
        /// </summary>
        public static jxs_hy_consume Create(List<string> strList)
        {
            if (strList == null || strList.Count <= 2)
                return null;
            var result = new jxs_hy_consume();
            int index = 0;

            result.DLZH = strList[index++];
            result.XM = strList[index++];
            result.COUNTMONEY = strList[index++];
            return result;
        }

        public static List<jxs_hy_consume> Create(string[] strs, int datalist_begin_index = 0)
        {
            var temp = new List<jxs_hy_consume>();
            if (strs == null)
                return temp;
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                var data = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (data != null)
                    temp.Add(data);
            }
            return temp;
        }
    }

    //结算订单明细
    public class jxs_js_detail
    {
        /// <summary>
        /// Every column, whatever it holds, is kept exactly as the string received.
        /// </summary>
        public string DDBH { get; set; }
        public string SPMC { get; set; }
        public string SL { get; set; }
        public string DJ { get; set; }
        public string JE { get; set; }
        public string YJ { get; set; }
        public string SJJSJE { get; set; }
        public string QRSHSJ { get; set; }

        /// <summary>
        /// Needs at least eight items, read from positions 0 through 7 in property order.
        /// </summary>
        public static jxs_js_detail Create(List<string> strList)
        {
            if (strList == null || strList.Count <= 7)
                return null;
            var result = new jxs_js_detail();
            int index = 0;

            result.DDBH = strList[index++];
            result.SPMC = strList[index++];
            result.SL = strList[index++];
            result.DJ = strList[index++];
            result.JE = strList[index++];
            result.YJ = strList[index++];
            result.SJJSJE = strList[index++];
            result.QRSHSJ = strList[index++];
            return result;
        }

        public static List<jxs_js_detail> Create(string[] strs, int datalist_begin_index = 0)
        {
            var temp = new List<jxs_js_detail>();
            if (strs == null)
                return temp;
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                var data = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (data != null)
                    temp.Add(data);
            }
            return temp;
        }
    }

    //结算记录 结算单列表
    public class jxs_js_list
    {
        public string RN { get; set; }
        public string ID { get; set; }
        public string JSDH { get; set; }
        public string PAREAID { get; set; }
        public string CAREAID { get; set; }
        public string AREAID { get; set; }
        public string JXSID { get; set; }
        public string BTIME { get; set; }
        public string ETIME { get; set; }
        public string BQDDYS { get; set; }
        public string BQTCYS { get; set; }
        public string BQYF { get; set; }
        public string SJJSJE { get; set; }
        public string ZT { get; set; }
        /// <summary>
        /// Maps the ZT values "1", "2" and "3" to fixed labels; any other value, null included,
        /// gives an empty string. The comparison is exact, so " 1" or "01" also give an empty
        /// string.
        /// </summary>
        public string ZT_Alias
        {
            get
            {
                if (ZT == "1")
                    return "待确认";
                if (ZT == "2")
                    return "已确认";
                if (ZT == "3")
                    return "已付款";
                return "";
            }
        }
        public string CJSJ { get; set; }
        public string ZFBSXF { get; set; }
        public string WXSXF { get; set; }
        public string YLSXF { get; set; }
        public string BQDDJE { get; set; }

        /// <summary>
        /// The row must hold at least 19 items; Count &lt;= 18 rejects anything shorter. Columns
        /// are read in declaration order, but ZT_Alias is computed and takes no column, so CJSJ
        /// comes straight after ZT at position 14.
        /// </summary>
        public static jxs_js_list Create(List<string> strList)
        {
            if (strList == null || strList.Count <= 18)
                return null;
            var result = new jxs_js_list();
            int index = 0;

            result.RN = strList[index++];
            result.ID = strList[index++];
            result.JSDH = strList[index++];
            result.PAREAID = strList[index++];
            result.CAREAID = strList[index++];
            result.AREAID = strList[index++];
            result.JXSID = strList[index++];
            result.BTIME = strList[index++];
            result.ETIME = strList[index++];
            result.BQDDYS = strList[index++];
            result.BQTCYS = strList[index++];
            result.BQYF = strList[index++];
            result.SJJSJE = strList[index++];
            result.ZT = strList[index++];
            result.CJSJ = strList[index++];
            result.ZFBSXF = strList[index++];
            result.WXSXF = strList[index++];
            result.YLSXF = strList[index++];
            result.BQDDJE = strList[index++];

            return result;
        }

        public static List<jxs_js_list> Create(string[] strs, int datalist_begin_index = 0)
        {
            var temp = new List<jxs_js_list>();
            if (strs == null)
                return temp;
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                var data = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (data != null)
                    temp.Add(data);
            }
            return temp;
        }
    }


    //结算订单明细
    public class jxs_js_tc_detail
    {
        public string DDBH { get; set; }
        public string SPMC { get; set; }
        public string SL { get; set; }
        public string DJ { get; set; }
        public string JE { get; set; }
        public string TCBL { get; set; }
        public string TCJE { get; set; }
        public string CJSJ { get; set; }

        /// <summary>
        /// Same eight-item minimum as jxs_js_detail, but positions 5 to 7 fill TCBL, TCJE and CJSJ
        /// instead of YJ, SJJSJE and QRSHSJ.
        /// </summary>
        public static jxs_js_tc_detail Create(List<string> strList)
        {
            if (strList == null || strList.Count <= 7)
                return null;
            var result = new jxs_js_tc_detail();
            int index = 0;

            result.DDBH = strList[index++];
            result.SPMC = strList[index++];
            result.SL = strList[index++];
            result.DJ = strList[index++];
            result.JE = strList[index++];
            result.TCBL = strList[index++];
            result.TCJE = strList[index++];
            result.CJSJ = strList[index++];
            return result;
        }

        /// <summary>
        /// As in the other array overloads, entries before datalist_begin_index are skipped, and
        /// short or null rows are dropped rather than failing the call.
        /// </summary>
        public static List<jxs_js_tc_detail> Create(string[] strs, int datalist_begin_index = 0)
        {
            var temp = new List<jxs_js_tc_detail>();
            if (strs == null)
                return temp;
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                var data = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (data != null)
                    temp.Add(data);
            }
            return temp;
        }
    }

 
}
