/*
 * Builds product records from positional string lists. Each record takes eleven fields in a fixed
 * order starting with ID. The array overload decodes each JSON string, starting at
 * datalist_begin_index, into a list of strings, then builds a record from it and keeps only the
 * ones that succeed.
 */
using System;
using System.Collections.Generic;

using Android.Util;

using Newtonsoft.Json;

namespace alsavex.model
{
	public class zz_SPB_ZS : Java.Lang.Object
	{
		public string ID { get; set; }

		public string SPMC { get; set; }

		public string SPTP { get; set; }

		public string JG1 { get; set; }

		public string JGZD1 { get; set; }

		public string JG2 { get; set; }

		public string JGZD2 { get; set; }

		public string JG3 { get; set; }

		public string JGZD3 { get; set; }

		public string JG4 { get; set; }

		public string JGZD4 { get; set; }

		/// <summary>
		/// 由字段列表创建一条记录
		/// </summary>
		public static zz_SPB_ZS Create (List<string> strList)
		{
			// At least 11 elements are needed (indices 0 to 10). Extra elements are ignored, and a
			// shorter or null list yields null.
			if (strList == null || strList.Count <= 10) {
				Log.Error ("crate data array error", "");
				return null;
			}

			zz_SPB_ZS item = new zz_SPB_ZS ();
			int index = 0;
			item.ID = strList [index++];
			item.SPMC = strList [index++];
			item.SPTP = strList [index++];
			item.JG1 = strList [index++];
			item.JGZD1 = strList [index++];
			item.JG2 = strList [index++];
			item.JGZD2 = strList [index++];
			item.JG3 = strList [index++];
			item.JGZD3 = strList [index++];
			item.JG4 = strList [index++];
			item.JGZD4 = strList [index++];
			return item;
		}

		/// <summary>
		/// 由JSON数组字符串创建记录列表
		/// </summary>
		public static List<zz_SPB_ZS> Create (string[] strs, int datalist_begin_index = 0)
		{
			List<zz_SPB_ZS> list = new List<zz_SPB_ZS> ();
			if (strs == null)
				return list;

			// For example, with a begin index of 1 and three strings, only strs[1] and strs[2] are
			// parsed. The null records they produce are dropped rather than added.
			for (int i = datalist_begin_index; i < strs.Length; i++) {
				zz_SPB_ZS item = Create (JsonConvert.DeserializeObject<List<string>> (strs [i]));
				if (item != null)
					list.Add (item);
			}
			return list;
		}

		public zz_SPB_ZS ()
		{
		}
	}
}
