/*
 * Maps a row of at least seven strings, from index 0, onto a Shop, keeping JL, JD and WD as raw
 * strings. When converted to text, a Shop is shown by its SNAME.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class Shop
{
	public string SHOPID { get; set; } 
	public string SNAME { get; set; } 
	public string SMOBILE { get; set; } 
	public string SADDRESS { get; set; } 
	public string JL { get; set; } 
	public string JD { get; set; } 
	public string WD { get; set; } 

	public static Shop Create(List<string> strList)
	{
		// Null or six or fewer elements logs an error and yields null.
		if (strList == null || strList.Count <= 6)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		Shop model = new Shop();

		//数据开始部
		int i = 0;

		model.SHOPID = strList[i++];
		model.SNAME = strList[i++];
		model.SMOBILE = strList[i++];
		model.SADDRESS = strList[i++];
		model.JL = strList[i++];
		model.JD = strList[i++];
		model.WD = strList[i++];

		return model;
	}

	public override string ToString()
	{
		// Throws NullReferenceException if SNAME is null.
		return this.SNAME.ToString();
	}
}
