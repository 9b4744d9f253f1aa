/*
 * Turns one row of strings into an AddressInfo by position. Create skips element 0 and reads
 * elements 1 through 12 into the twelve properties, in the order they are declared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class AddressInfo 
{
	public string ID{ get; set; } 
	public string HYID{ get; set; } 
	public string SHRDH{ get; set; } 
	public string SHRDH2{ get; set; } 
	public string SHRDQ{ get; set; } 
	public string SHRDZ{ get; set; } 
	public string SHRMC{ get; set; } 
	public string SHRYB{ get; set; } 
	public string SHRYX{ get; set; } 
	public string DLQY1{ get; set; } 
	public string DLQY2{ get; set; }
	public string DLQY3{ get; set; }

	public static AddressInfo Create(List<string> strList)
	{
		// The list needs at least 13 elements because indices 1 to 12 are read. A null or shorter
		// list logs an error and returns null instead of throwing.
		if (strList == null || strList.Count <= 12)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		AddressInfo model = new AddressInfo();

		//数据开始部
		int i = 1;

		model.ID = strList[i++];
		model.HYID = strList[i++];
		model.SHRDH = strList[i++];
		model.SHRDH2 = strList[i++];
		model.SHRDQ = strList[i++];
		model.SHRDZ = strList[i++];
		model.SHRMC = strList[i++];
		model.SHRYB = strList[i++];
		model.SHRYX = strList[i++];
		model.DLQY1 = strList[i++];
		model.DLQY2 = strList[i++];
		model.DLQY3 = strList[i++];

		return model;
	}
}
