/*
 * Parses price records from server rows, each a JSON array of strings, reading ID, JG and LY from
 * positions 0, 1 and 2.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Java.Lang;
using Android.Util;

using alsavex.bll;

namespace alsavex.model
{
    public class Scan_Price:Java.Lang.Object
    {
        public string ID { set; get; }
        public string JG { set; get; }
        public string LY { set; get; }

        /// <summary>
        /// 创建对象
        /// </summary>
        public static Scan_Price Create(List<string> strList)
        {
            // Rows with fewer than three entries are logged and return null. Longer rows keep only
            // their first three values, so ["5","12.00","x","y"] gives ID "5", JG "12.00" and LY
            // "x".
            if (strList == null || strList.Count <= 2)
            {
                Android.Util.Log.Error("crate data array error", "");
                return null;
            }

            var item = new Scan_Price();

            int index = 0;

            if (index < strList.Count)
            {
                item.ID = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.JG = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.LY = strList[index];
            }
            index++;

            return item;
        }

        public static List<Scan_Price> Create(string[] strs, int datalist_begin_index = 0)
        {
            var data = new List<Scan_Price>();
            if (strs == null)
            {
                return data;
            }

            // Begins at datalist_begin_index and adds only rows that Create accepts. Null input
            // returns an empty list, and invalid JSON in any string throws out of the loop.
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                var item = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (item != null)
                    data.Add(item);
            }

            return data;
        }
    }
}
