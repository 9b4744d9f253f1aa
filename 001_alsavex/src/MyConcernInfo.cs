/*
 * Builds a MyConcernInfo from a row whose first seven elements, starting at index 0, map in order
 * onto ID through GZJG.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class MyConcernInfo : Java.Lang.Object
{
	public string ID{ get; private set; }
	public string SPID{ get; private set; }
	public string SPMC{ get; private set; }
	public string CXJ{ get; private set; }
	public string TPLX{ get; private set; }
	public string URL{ get; private set; }
	public string GZJG{ get; private set; }
	/// <summary>
	/// Create leaves IMGPATH null. It is the only property here with a public setter.
	/// </summary>
	public string IMGPATH{ get; set; }

	public static MyConcernInfo Create(List<string> strList)
	{
		// Null or fewer than 7 elements: logs an error and returns null.
		if (strList == null || strList.Count <= 6)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		MyConcernInfo model = new MyConcernInfo();

		//数据开始部
		int i = 0;

		model.ID = strList[i++];
		model.SPID = strList[i++];
		model.SPMC = strList[i++];
		model.CXJ = strList[i++];
		model.TPLX = strList[i++];
		model.URL = strList[i++];
		model.GZJG = strList[i++];

		return model;
	}
}
