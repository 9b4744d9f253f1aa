/*
 * Maps one row of at least 19 strings onto Order_UserLastInfo. It reads elements 0 to 18 in
 * declaration order and trims each one, so every property holds a trimmed string with no type
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;

public class Order_UserLastInfo
{
	public string userid{ get; set; }
	public string dzid{ get; set; }
	public string pay_type{ get; set; }
	public string express_type{ get; set; }
	public string express_date{ get; set; }
	public string express_time{ get; set; }
	public string shopid{ get; set; }
	public string coupon{ get; set; }
	public string invoice_use{ get; set; }
	public string invoice_type{ get; set; }
	public string invoice_title_type{ get; set; }
	public string invoice_title{ get; set; }
	public string invoice_send_type{ get; set; }
	public string invoice_express_contact{ get; set; }
	public string invoice_express_tel{ get; set; }
	public string invoice_express_address{ get; set; }
	public string invoice_express_mobile{ get; set; }
	public string invoice_express_email{ get; set; }
	public string invoice_content_type{ get; set; }

	public static Order_UserLastInfo Create(List<string> strList)
	{
		// A null list, or one with 18 or fewer elements, logs an error and returns null.
		if (strList == null || strList.Count <= 18)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		Order_UserLastInfo model = new Order_UserLastInfo();

		//数据开始部
		int i = 0;

		// Trim strips surrounding whitespace, so " 12 " becomes "12". A null element, such as a
		// JSON null in the row, makes Trim throw NullReferenceException rather than Create
		// returning null.
		model.userid = strList[i++].Trim();
		model.dzid = strList[i++].Trim();
		model.pay_type = strList[i++].Trim();
		model.express_type = strList[i++].Trim();
		model.express_date = strList[i++].Trim();
		model.express_time = strList[i++].Trim();
		model.shopid = strList[i++].Trim();
		model.coupon = strList[i++].Trim();
		model.invoice_use = strList[i++].Trim();
		model.invoice_type = strList[i++].Trim();
		model.invoice_title_type = strList[i++].Trim();
		model.invoice_title = strList[i++].Trim();
		model.invoice_send_type = strList[i++].Trim();
		model.invoice_express_contact = strList[i++].Trim();
		model.invoice_express_tel = strList[i++].Trim();
		model.invoice_express_address = strList[i++].Trim();
		model.invoice_express_mobile = strList[i++].Trim();
		model.invoice_express_email = strList[i++].Trim();
		// invoice_content_type, at index 18, is the last element read, which is why the length
		// check needs more than 18 elements.
		model.invoice_content_type = strList[i++].Trim();

		return model;
	}
}
