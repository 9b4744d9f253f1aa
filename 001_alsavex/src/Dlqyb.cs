/*
 * Maps string rows to Dlqyb objects. One overload reads a single row by position from index 1. The
 * other deserializes each JSON-array string into such a row and keeps only the rows that map.
 * ToString shows the trimmed MC value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class Dlqyb : Java.Lang.Object
{
	public string ID { get; set; }
	public string MC { get; set; }
	public string SJID { get; set; }
	public string HDFK { get; set; }
	public string SCBZ { get; set; }
	public string ZHXGSJ { get; set; }

	public static Dlqyb Create(List<string> strList)
	{
		if (strList == null || strList.Count <= 6)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		Dlqyb model = new Dlqyb();

		//数据开始部
		int i = 1;

		model.ID = strList[i++];
		model.MC = strList[i++];
		model.SJID = strList[i++];
		model.HDFK = strList[i++];
		model.SCBZ = strList[i++];
		model.ZHXGSJ = strList[i++];

		return model;
	}

	/// <summary>
	/// Starts at datalist_begin_index, so leading elements can be skipped. A row that fails the
	/// length check comes back null and is dropped rather than added.
	/// </summary>
	public static List<Dlqyb> Create(string[] strs, int datalist_begin_index = 0)
	{
		List<Dlqyb> models = new List<Dlqyb>();

		for (int i = datalist_begin_index; i < strs.Length; i++)
		{
			Dlqyb model = Create(
				  JsonConvert.DeserializeObject<List<string>>(strs[i])
				 );
			if (model != null)
			{
				models.Add(model);
			}
		}

		return models;
	}

	public  override string ToString()
	{
		// Throws NullReferenceException if MC is null.
		return  this.MC.ToString().Trim();
	}
}
