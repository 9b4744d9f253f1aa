/*
 * Builds jxs_hy_list records from server rows, where each row is a JSON array of strings mapped by
 * position to the five properties. Rows with fewer than five values become null and are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alsavex.model
{
    public class jxs_hy_list
    {
        public string HYBID { get; set; }

       public string DLZH { get; set; }

       public string XM { get; set; }

       public string SALESMANNAME { get; set; }

       public string USEDATE { get; set; }

        public static jxs_hy_list Create(List<string> strList)
        {
            // Count <= 4 rejects any row with fewer than five values. Values beyond the fifth are
            // ignored.
            if (strList == null ||
                strList.Count <= 4)
            {
                return null;
            }
            int index = 0;
            jxs_hy_list _jxs_hy_list = new jxs_hy_list();
            _jxs_hy_list.HYBID = strList[index++];
            _jxs_hy_list.DLZH = strList[index++];
            _jxs_hy_list.XM = strList[index++];
            _jxs_hy_list.SALESMANNAME = strList[index++];
            _jxs_hy_list.USEDATE = strList[index++];


            return _jxs_hy_list;
        }

        /// <summary>
        /// datalist_begin_index skips leading entries. For example, with three entries and an index
        /// of 1, only entries 1 and 2 are parsed.
        /// </summary>
        public static List<jxs_hy_list> Create(string[] strs, int datalist_begin_index = 0)
        {
            List<jxs_hy_list> list = new List<jxs_hy_list>();
            if (strs == null)
            {
                return list;
            }
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                // An entry holding JSON null deserializes to null and is skipped. Text that is not
                // valid JSON throws from JsonConvert instead.
                jxs_hy_list info = jxs_hy_list.Create(Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (info != null)
                {
                    list.Add(info);
                }
            }
            return list;
        }

    }
    
}
