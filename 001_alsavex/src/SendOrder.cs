/*
 * SendOrder.Create maps a row of at least five strings, from index 0, onto OrderID through
 * PayType. SendOrderPackage builds a request for HT_SendOrder_GetModel2_V1 with a single id
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Android.Util;
using Newtonsoft.Json.Linq;

public class SendOrder
{
	public string OrderID { get; set; }
	public string OrderNumber { get; set; }
	public string OrderName { get; set; }
	public string OrderMoney { get; set; }
	public string PayType { get; set; }

	public static SendOrder Create(List<string> strList)
	{
		// Null or four or fewer elements: logs an error and returns null.
		if (strList == null || strList.Count <= 4)
		{
			Log.Error("crate data array error", "");
			return null;
		}

		SendOrder model = new SendOrder();

		//数据开始部
		int i = 0;

		model.OrderID = strList[i++];
		model.OrderNumber = strList[i++];
		model.OrderName = strList[i++];
		model.OrderMoney = strList[i++];
		model.PayType = strList[i++];

		return model;
	}

}

public class SendOrderPackage : NetPackage
{
    /// <summary>
    /// id is stored unchanged, without CheckParam.
    /// </summary>
    public SendOrderPackage(string id)
        : base(19)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
		JsonData["FunName"] = "HT_SendOrder_GetModel2_V1";

        JArray newArray = new JArray();
        // The loop runs once, giving Param a single slot whose value becomes id.
        for (int i = 0; i < 1; i++)
        {
            JArray Param = new JArray();
            Param.Add(new JValue(5)); //0 string 1 int 2 decimal 3 bool 4 datetime
            Param.Add(new JValue("")); //param
            newArray.Add(Param);
        }

        JsonData["Param"] = newArray;
        JsonData["Param"][0][1] = id;
    }
}
