/*
 * Builds jxs_jy records from server rows, each a JSON array of strings whose first twelve values
 * fill the twelve properties in declaration order. The list overload parses each entry from a
 * start index and drops rows that are too short.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alsavex.model
{
    public class jxs_jy
    {
        /// <summary>
        /// Every property stays a raw string as sent. No numeric parsing happens here, so callers
        /// convert the values themselves.
        /// </summary>
        public string m_浏览量 { get; set; }

       public string m_访客数 { get; set; }

       public string m_下单金额 { get; set; }

       public string m_下单客户数 { get; set; }

        public string m_下单单量 { get; set; }

             public string m_下单商品件数 { get; set; }
    
        public string m_商品关注量 { get; set; }

       public string m_成交转化率 { get; set; }

       public string m_客单价 { get; set; }

       public string m_其他下单金额 { get; set; }
  
     public string m_其他下单客户数 { get; set; }

       public string m_其他客单价 { get; set; }

        public static jxs_jy Create(List<string> strList)
        {
            // Count <= 11 means at least twelve values are required. A row of eleven returns null
            // even though it would fill eleven properties.
            if (strList == null ||
                strList.Count <= 11)
            {
                return null;
            }
            int index = 0;
            jxs_jy _jxs_jy = new jxs_jy();
            _jxs_jy.m_浏览量 = strList[index++];
            _jxs_jy.m_访客数 = strList[index++];
            _jxs_jy.m_下单金额 = strList[index++];
            _jxs_jy.m_下单客户数 = strList[index++];
            _jxs_jy.m_下单单量 = strList[index++];
            _jxs_jy.m_下单商品件数 = strList[index++];
            _jxs_jy.m_商品关注量 = strList[index++];
            _jxs_jy.m_成交转化率 = strList[index++];
            _jxs_jy.m_客单价 = strList[index++];
            _jxs_jy.m_其他下单金额 = strList[index++];
            _jxs_jy.m_其他下单客户数 = strList[index++];
            _jxs_jy.m_其他客单价 = strList[index++];


            return _jxs_jy;
        }

        /// <summary>
        /// A null array yields an empty list rather than null, so callers can iterate the result
        /// directly.
        /// </summary>
        public static List<jxs_jy> Create(string[] strs, int datalist_begin_index = 0)
        {
            List<jxs_jy> list = new List<jxs_jy>();
            if (strs == null)
            {
                return list;
            }
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                // Each entry is parsed on its own. Short rows drop out, while malformed JSON
                // throws and stops the whole list.
                jxs_jy info = jxs_jy.Create(Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (info != null)
                {
                    list.Add(info);
                }
            }
            return list;
        }

    }
    
}
