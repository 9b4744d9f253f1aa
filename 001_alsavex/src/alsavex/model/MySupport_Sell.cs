/*
 * Converts server rows, each a JSON array of strings, into supported-product objects by position:
 * ID, SPMC, URL, COUNTMONEY, JF and SCZC in that order. For example, ["1","a","u","9.5","3","s"]
 * gives ID "1" and SCZC "s".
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
	/// <summary>
	/// 为你支持的商品
	/// </summary>
	public class MySupport_Sell : Java.Lang.Object
	{
		public string ID { set; get; }
		public string SPMC { set; get; }
		public string URL { set; get; }
		public string COUNTMONEY { set; get; }
		public string JF { set; get; }
		public string SCZC { set; get; }


		/// <summary>
		/// 创建对象
		/// </summary>
		public static MySupport_Sell Create(List<string> strList)
		{
			// Rows with fewer than six entries are logged and return null. With six guaranteed,
			// every index check below passes, and entries after the sixth are ignored.
			if (strList == null || strList.Count <= 5)
			{
				Log.Error("crate data array error", "");
				return null;
			}

			var item = new MySupport_Sell();

			int index = 0;

			if (index < strList.Count)
			{
				item.ID = strList[index];
			}
			index++;

			if (index < strList.Count)
			{
				item.SPMC = strList[index];
			}
			index++;

			if (index < strList.Count)
			{
				item.URL = strList[index];
			}
			index++;

			if (index < strList.Count)
			{
				item.COUNTMONEY = strList[index];
			}
			index++;

			if (index < strList.Count)
			{
				item.JF = strList[index];
			}
			index++;

			if (index < strList.Count)
			{
				item.SCZC = strList[index];
			}
			index++;

			return item;
		}

		/// <summary>
		/// Deserializes each string from datalist_begin_index onward and leaves out rows that
		/// Create rejects. A null array yields an empty list. A string that is not valid JSON makes
		/// JsonConvert throw out of the loop.
		/// </summary>
		public static List<MySupport_Sell> Create(string[] strs, int datalist_begin_index = 0)
		{
			var data = new List<MySupport_Sell>();
			if (strs == null)
			{
				return data;
			}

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
