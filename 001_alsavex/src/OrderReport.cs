/*
 * Maps one flat result row onto an OrderReport, reading elements 0 to 25 in order into the 26
 * string properties. Every value, including money, quantities and status codes, stays as the raw
 * string. Nothing is parsed, so nothing here rejects malformed numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class OrderReport
{
	public string createtime{ get; set; }
	public string orderid{ get; set; }
	public string commentstatus{ get; set; }
	public string itemtype{ get; set; }
	public string ordercode{ get; set; }
	public string spmc{ get; set; }
	public string mcjx{ get; set; }
	public string spid{ get; set; }
	public string url{ get; set; }
	public string scj{ get; set; }
	public string jg{ get; set; }
	public string sl{ get; set; }
	public string je{ get; set; }
	public string sczc{ get; set; }
	public string paytype{ get; set; }
	public string paytype_name{ get; set; }
	public string express_type{ get; set; }
	public string express_code{ get; set; }
	public string express_company{ get; set; }
	public string countmoney{ get; set; }
	public string couponmoney{ get; set; }
	public string paymoney{ get; set; }
	public string orderstatus{ get; set; }
	public string orderstatus_name{ get; set; }
	public string sendid { get; set; }
	public string transfer { get; set; }

	public static OrderReport Create(List<string> strList)
	{
		// At least 26 elements are needed. With 25 or fewer, or null, it logs an error and returns
		// null before any property is set.
		if (strList == null || strList.Count <= 25)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		OrderReport model = new OrderReport();

		//数据开始部
		int i = 0;

		// The order of these assignments is the column order. Moving or inserting a line shifts
		// which element every later property receives.
		model.createtime = strList[i++];
		model.orderid = strList[i++];
		model.commentstatus = strList[i++];
		model.itemtype = strList[i++];
		model.ordercode = strList[i++];
		model.spmc = strList[i++];
		model.mcjx = strList[i++];
		model.spid = strList[i++];
		model.url = strList[i++];
		model.scj = strList[i++];
		model.jg = strList[i++];
		model.sl = strList[i++];
		model.je = strList[i++];
		model.sczc = strList[i++];
		model.paytype = strList[i++];
		model.paytype_name = strList[i++];
		model.express_type = strList[i++];
		model.express_code = strList[i++];
		model.express_company = strList[i++];
		model.countmoney = strList[i++];
		model.couponmoney = strList[i++];
		model.paymoney = strList[i++];
		model.orderstatus = strList[i++];
		model.orderstatus_name = strList[i++];
		model.sendid = strList[i++];
		// Adding a property means raising the 25 in the length check as well, or the last read can
		// index past the end of the list.
		model.transfer = strList[i++];

		return model;
	}
}
