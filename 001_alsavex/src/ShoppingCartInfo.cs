/*
 * Turns one row of at least 15 strings into a cart line, reading indices 0 to 14 in order. It then
 * derives a quantity, marks the line selected and fills MCJX from SPMC when MCJX is blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class ShoppingCartInfo :  Java.Lang.Object
{
	public string ID{ get; private set; }
	public string SPBID{ get; private set; }
	public string SPMC{ get; private set; }
	public string MCJX{ get; private set; }
	public string CXJ { get; private set; }
	public string SCJ { get; private set; }
	public string GG{ get; private set; }
	public string JG{ get; set; }
	public string SL{ get; set; }
	public string HJJE{ get; set; }
	public string URL{ get; private set; }
	public string ITEMTYPE{ get; private set; }
	public string LPMC{ get; private set; }
	public string LPJG{ get; private set; }
	public string LPTP{ get; private set; }
	public string IMGPATH{ get; set; }
	public int _Num{ get; set; }
	public bool _Sele{ get; set; }

	public static ShoppingCartInfo Create(List<string> strList)
	{
		if (strList == null || strList.Count <= 14)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		ShoppingCartInfo model = new ShoppingCartInfo();

		//数据开始部
		int i = 0;

		model.ID = strList[i++];
		model.SPBID = strList[i++];
		model.SPMC = strList[i++];
		model.MCJX = strList[i++];
		model.CXJ = strList[i++];
		model.SCJ = strList[i++];
		model.GG = strList[i++];
		model.JG = strList[i++];
		model.SL = strList[i++];
		model.HJJE = strList[i++];
		model.URL = strList[i++];
		model.ITEMTYPE = strList[i++];
		model.LPMC = strList[i++];
		model.LPJG = strList[i++];
		model.LPTP = strList[i++];
		// SL is parsed with Convert.ToInt16, so "3" gives 3, null gives 0, and non-numeric or
		// out-of-range text throws. Any result of 0 or less becomes 1, so "0" and "-2" both yield
		// 1.
		model._Num = Convert.ToInt16(model.SL);
		if (model._Num <= 0)
			model._Num = 1;
		model._Sele = true;

		//将必要字段替换
		if (String.IsNullOrWhiteSpace(model.MCJX))
		{
			// A null, empty or whitespace-only MCJX is replaced by SPMC, so MCJX stays blank
			// afterwards only if SPMC is blank too.
			model.MCJX = model.SPMC;
		}

		return model;
	}
}
