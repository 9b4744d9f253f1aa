/*
 * Parses account-manager rows from the server into SalesMan objects, reading five positional
 * string fields from each JSON array.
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
    /// 客户经理列表
    /// </summary>
    public class SalesMan
    {
        public String ID { get; set; }
        public String NAME { get; set; }
        public String CONTACT { get; set; }
        public String PHONE { get; set; }
        public String REMARK { get; set; }


        /// <summary>
        /// 创建消息体
        /// </summary>
        /// <param name="strList"></param>
        /// <returns></returns>
        public static SalesMan Create(List<string> strList)
        {
            // Count <= 4 rejects anything with fewer than five values. ["7", "name", "contact",
            // "123", "note"] maps in order to ID, NAME, CONTACT, PHONE and REMARK, and a sixth
            // value would be ignored.
            if (strList == null || strList.Count <= 4)
            {
                Log.Error("crate data array error", "");
                return null;
            }
            SalesMan item = new SalesMan();
            int index = 0;
            item.ID = strList[index++];
            item.NAME = strList[index++];
            item.CONTACT = strList[index++];
            item.PHONE = strList[index++];
            item.REMARK = strList[index++];

            return item;
        }

        /// <summary>
        /// 创建消息列表
        /// </summary>
        /// <param name="strs"></param>
        /// <param name="datalist_begin_index"></param>
        /// <returns></returns>
        public static List<SalesMan> Create(string[] strs, int datalist_begin_index = 0)
        {
            List<SalesMan> list = new List<SalesMan>();
            if (strs == null) return list;

            string temp;
            // Begins at datalist_begin_index and skips earlier entries; each string must be a JSON
            // array of strings. Null or short rows are dropped, while invalid JSON throws out of
            // the method.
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
