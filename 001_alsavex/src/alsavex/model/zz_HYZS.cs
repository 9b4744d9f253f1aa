/*
 * Parses news rows, each a JSON array of strings, into zz_HYZS objects with eight positional
 * fields: ID, BT, BTTP, BTNR, NR, SJ, wydzxd and tpdzxd at indices 0 to 7. Neither Create method
 * sets IsRead, so it stays false until a caller assigns it.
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
    public class zz_HYZS:Java.Lang.Object
    {
        public string ID { set; get; }
        public string BT { set; get; }
        public string BTTP { set; get; }
        public string BTNR { set; get; }
        public string NR { set; get; }
        public string SJ { set; get; }
        public string wydzxd { set; get; }
        public string tpdzxd { set; get; }

        //是否已读
        public bool IsRead { set; get; }

        /// <summary>
        /// 创建对象
        /// </summary>
        public static zz_HYZS Create(List<string> strList)
        {
            // Rows with seven or fewer entries are logged and rejected with null. With eight
            // entries guaranteed, every index check below passes, and entries from index 8 on are
            // ignored.
            if (strList == null || strList.Count <= 7)
            {
                Android.Util.Log.Error("crate data array error", "");
                return null;
            }

            var item = new zz_HYZS();

            int index = 0;

            if (index < strList.Count)
            {
                item.ID = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.BT = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.BTTP = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.BTNR = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.NR = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.SJ = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.wydzxd = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.tpdzxd = strList[index];
            }
            index++;
            return item;
        }

        /// <summary>
        /// Unlike the other model types, this overload takes no start index and parses every string
        /// from position 0. Null input yields an empty list and rows that Create rejects are
        /// skipped. A string that is not valid JSON makes JsonConvert throw, so no partial list is
        /// returned.
        /// </summary>
        public static List<zz_HYZS> Create(string[] strs)
        {
            var data = new List<zz_HYZS>();
            if (strs == null)
            {
                return data;
            }

            for (int i = 0; i < strs.Length; i++)
            {
                var item = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (item != null)
                    data.Add(item);
            }

            return data;
        }
    }
}
