/*
 * Parses user message rows, each a JSON array of strings, into objects holding ID, BT, ZW, CJSJ
 * and XXID from positions 0 to 4. Unlike the local storage type of the same name, every field here
 * is a string and the class has no table access.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace alsavex.model
{
	public class UserMessage
	{
        public string ID { set; get; }
        public string BT { set; get; }
        public string ZW { set; get; }
        public string CJSJ { set; get; }
        public string XXID { set; get; }

		/// <summary>
		/// 创建对象
		/// </summary>
		public static UserMessage Create(List<string> strList)
		{
            // At least five entries are required; four or fewer log an error and return null.
            // Entries beyond index 4 are dropped, so ["1","t","b","s","x","y"] gives XXID "x".
            if (strList == null || strList.Count <= 4)
            {
                Android.Util.Log.Error("crate data array error", "");
                return null;
            }

            var item = new UserMessage();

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
                item.ZW = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.CJSJ = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.XXID = strList[index];
            }
            index++;

			return item;
		}

		public static List<UserMessage> Create(string[] strs, int datalist_begin_index = 0)
		{
			var data = new List<UserMessage>();
			if (strs == null)
			{
				return data;
			}

			// Skips strings before datalist_begin_index. Null input yields an empty list, rows
			// that Create rejects are left out, and a string that is not valid JSON throws out of
			// the loop.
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
