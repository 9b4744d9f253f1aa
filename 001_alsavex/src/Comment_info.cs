/*
 * Builds a Comment_info from one row of strings, reading elements 1 to 7 by position and ignoring
 * element 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

/// <summary>
/// Deriving from Java.Lang.Object lets instances be handed to Android Java APIs that expect Java
/// objects.
/// </summary>
public class Comment_info : Java.Lang.Object
{
	public string ORDERID { get; set; } 
	public string SPID { get; set; } 
	public string HYBID { get; set; } 
	public string USERNAME { get; set; } 
	public string PLLR { get; set; } 
	public string PF { get; set; } 
	public string CJSJ { get; set; }
	//老版本
	public string SPMC_ { get; set; }
	public string URL_ { get; set; }
	public string LM_ { get; set; }

	public static Comment_info Create(List<string> strList)
	{
		// At least 8 elements are needed; null or shorter input logs an error and yields null.
		if (strList == null || strList.Count <= 7)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		Comment_info model = new Comment_info();

		//数据开始部
		int i = 1;

		model.ORDERID = strList[i++];
		model.SPID = strList[i++];
		model.HYBID = strList[i++];
		model.USERNAME = strList[i++];
		model.PLLR = strList[i++];
		model.PF = strList[i++];
		model.CJSJ = strList[i++];

		return model;
	}
}
