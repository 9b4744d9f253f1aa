/*
 * Turns server rows into SalesActivitys items, each a remark with a product name, by taking fields
 * by position from JSON string arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Newtonsoft.Json;
using alsavex;

namespace alsavex.model
{
    /// <summary>
    /// 促销活动
    /// </summary>
    public class SalesActivitys
    {
        public String REMARK { get; set; }
        public String SPMC { get; set; }


        /// <summary>
        /// 创建消息体
        /// </summary>
        /// <param name="strList"></param>
        /// <returns></returns>
        public static SalesActivitys Create(List<string> strList)
        {
            // Rows with fewer than two values are logged and rejected. Position 0 becomes REMARK
            // and position 1 becomes SPMC, so ["Buy 2 get 1", "Tea"] gives REMARK "Buy 2 get 1"
            // and SPMC "Tea"; later values are ignored.
            if (strList == null || strList.Count <= 1)
            {
                Log.Error("crate data array error", "");
                return null;
            }
            SalesActivitys item = new SalesActivitys();
            int index = 0;
            item.REMARK = strList[index++];
            item.SPMC = strList[index++];

            return item;
        }

        /// <summary>
        /// 创建消息列表
        /// </summary>
        /// <param name="strs"></param>
        /// <param name="datalist_begin_index"></param>
        /// <returns></returns>
        public static List<SalesActivitys> Create(string[] strs, int datalist_begin_index = 0)
        {
            List<SalesActivitys> list = new List<SalesActivitys>();
            if (strs == null) return list;

            string temp;
            // Starts at datalist_begin_index. Null JSON entries and short rows are skipped, but
            // malformed JSON throws and stops the loop, so no list is returned.
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                temp = strs[i];
                List<string> arraydata = JsonConvert.DeserializeObject<List<string>>(temp);
                var item = Create(arraydata);
                if (item != null)
                    list.Add(item);
            }

            return list;
        }

    }
}
