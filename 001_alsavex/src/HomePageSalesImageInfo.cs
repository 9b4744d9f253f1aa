/*
 * Picks three fields out of one string row: ID from element 1, SPLBMC from element 2 and IMGPATH
 * from element 8; other elements are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class HomePageSalesImageInfo : Java.Lang.Object
{
	public string ID{ get; private set; }
	public string SPLBMC{ get; private set; }
	public string IMGPATH{ get; set; }

	public static HomePageSalesImageInfo Create(List<string> strList)
	{
		// A null list, or one with fewer than 10 elements, logs an error and returns null.
		if (strList == null || strList.Count <= 9)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		HomePageSalesImageInfo model = new HomePageSalesImageInfo()
		{
			ID = strList[1],
			SPLBMC = strList[2],
			IMGPATH = strList[8],
		};
		
		return model;
	}
}
