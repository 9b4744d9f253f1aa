/*
 * Parses bar rows, each a JSON array of strings, into zz_Bar objects whose ID, TPLJ and TPSM come
 * from positions 0, 1 and 2.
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
    public class zz_Bar
    {
        public string ID { set; get; }
        public string TPLJ { set; get; }
        public string TPSM { set; get; }

        /// <summary>
        /// 创建对象
        /// </summary>
        public static zz_Bar Create(List<string> strList)
        {
            // Three entries are the minimum; shorter rows are logged and return null. A row like
            // ["1","p","d","extra"] keeps only its first three values.
            if (strList == null || strList.Count <= 2)
            {
                Android.Util.Log.Error("crate data array error", "");
                return null;
            }

            var item = new zz_Bar();

            int index = 0;

            if (index < strList.Count)
            {
                item.ID = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.TPLJ = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.TPSM = strList[index];
            }
            index++;

            return item;
        }

        public static List<zz_Bar> Create(string[] strs, int datalist_begin_index = 0)
        {
            var data = new List<zz_Bar>();
            if (strs == null)
            {
                return data;
            }

            // Parsing begins at datalist_begin_index. A null array gives an empty list, rejected
            // rows are skipped, and a string that is not valid JSON throws from JsonConvert.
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
