/*
 * Builds request packets that each name a remote function in JsonData["FunName"] and pass its
 * arguments in JsonData["Param"], with PacketCommand set to Defines.PKT_CMD_EXEC. Each constructor
 * first fills Param with a fixed number of two-element arrays, a type code 5 and an empty value.
 * It then overwrites element 1 of each slot by position. Some string arguments pass through
 * CheckParam before being stored; others, such as userid, are stored unchanged. The slot count in
 * each loop must cover every index written afterwards.
 */
using Newtonsoft.Json.Linq;

public class CommentListPackage : NetPackage
{
	//创建通用协议
	public CommentListPackage(string orderid,string spid,string userid, int pageindex)
		: base(18)
	{
		PacketCommand = Defines.PKT_CMD_EXEC;

		JsonData["FunName"] = "QT_Orders_GetComment";

		JArray newArray = new JArray();
		// Six slots: orderid, spid, userid, a fixed "10", the page index as text and an empty
		// trailing value.
		for (int i = 0; i < 6; i++)
		{
			JArray Param = new JArray();
			Param.Add(new JValue(5)); //0 string 1 int 2 decimal 3 bool 4 datetime
			Param.Add(new JValue("")); //param
			newArray.Add(Param);
		}

		JsonData["Param"] = newArray;

		// orderid and spid pass through CheckParam, while userid is stored as given.
		JsonData["Param"][0][1] = CheckParam(orderid);

		JsonData["Param"][1][1] = CheckParam(spid);

		JsonData["Param"][2][1] = userid;

		JsonData["Param"][3][1] = "10";

		JsonData["Param"][4][1] = pageindex.ToString();

		JsonData["Param"][5][1] = "";

	}
}

public class OrderProcessingPackage : NetPackage
{
	//创建通用协议
	public OrderProcessingPackage(
		//header
		string userID_in,
		decimal couponMoney_in, //订单中使用的优惠金额
		int addressID_in,
		int payType_in,
		//发票信息
		int invoice_use_in,
		int invoice_type_in,
		int invoice_title_type_in,
		string invoice_title_in,
		int invoice_send_type_in,
		string invoice_express_contact_in,
		string invoice_express_tel_in,
		string invoice_express_address_in,
		string invoice_express_mobile_in,
		string invoice_express_email_in,
		string invoice_content_type_in,
		int orderSource
		)
		: base(13)
	{
		PacketCommand = Defines.PKT_CMD_EXEC;

		JsonData["FunName"] = "QT_Order_Processing";

		JArray newArray = new JArray();
		int i;
		// 18 slots: 16 arguments in parameter order, followed by two empty strings. i ends at 18,
		// which matches the loop bound.
		for (i = 0; i < 18; i++)
		{
			JArray Param = new JArray();
			Param.Add(new JValue(5)); //0 string 1 int 2 decimal 3 bool 4 datetime
			Param.Add(new JValue("")); //param
			newArray.Add(Param);
		}

		// i is reused as a running slot index, so each assignment below takes the next slot.
		// Reordering these lines reorders the arguments sent.
		i = 0;//记录序号
		JsonData["Param"] = newArray;
		JsonData["Param"][i++][1] = userID_in;
		// Decimals go out through ToString with the invariant culture, so 12.5m is always sent as
		// "12.5".
		JsonData["Param"][i++][1] = couponMoney_in.ToString(System.Globalization.CultureInfo.InvariantCulture);
		// Integer arguments are converted with ToString, so an addressID of 42 goes out as "42".
		JsonData["Param"][i++][1] = addressID_in.ToString();
		JsonData["Param"][i++][1] = payType_in.ToString();

		JsonData["Param"][i++][1] = invoice_use_in.ToString();
		JsonData["Param"][i++][1] = invoice_type_in.ToString();
		JsonData["Param"][i++][1] = invoice_title_type_in.ToString();
		JsonData["Param"][i++][1] = CheckParam(invoice_title_in);
		JsonData["Param"][i++][1] = invoice_send_type_in.ToString();
		JsonData["Param"][i++][1] = CheckParam(invoice_express_contact_in);
		JsonData["Param"][i++][1] = CheckParam(invoice_express_tel_in);
		JsonData["Param"][i++][1] = CheckParam(invoice_express_address_in);
		JsonData["Param"][i++][1] = CheckParam(invoice_express_mobile_in);
		JsonData["Param"][i++][1] = CheckParam(invoice_express_email_in);
		JsonData["Param"][i++][1] = CheckParam(invoice_content_type_in);

		// orderSource fills slot 15, after the 11 invoice-related slots that start at slot 4.
		JsonData["Param"][i++][1] = orderSource.ToString();

		// Slots 16 and 17 are written as empty strings explicitly, the same value the loop already
		// put there.
		JsonData["Param"][i++][1] = "";
		JsonData["Param"][i++][1] = "";
	}
}

public class OrderQueryPackage : NetPackage
{
	//创建通用协议
	public OrderQueryPackage(string userid, int ordertype, string wherestr, string orderstr, int pageindex)
		: base(13)
	{
		PacketCommand = Defines.PKT_CMD_EXEC;

		JsonData["FunName"] = "QT_Orders_GetList";


		JArray newArray = new JArray();
		// Seven slots: userid, ordertype, the where and order strings, a fixed "10", the page
		// index and an empty tail.
		for (int i = 0; i < 7; i++)
		{
			JArray Param = new JArray();
			Param.Add(new JValue(5)); //0 string 1 int 2 decimal 3 bool 4 datetime
			Param.Add(new JValue("")); //param
			newArray.Add(Param);
		}

		JsonData["Param"] = newArray;

		JsonData["Param"][0][1] = userid;

		JsonData["Param"][1][1] = ordertype.ToString();

		// wherestr and orderstr go through CheckParam; userid and ordertype do not.
		JsonData["Param"][2][1] = CheckParam(wherestr);

		JsonData["Param"][3][1] = CheckParam(orderstr);

		JsonData["Param"][4][1] = "10";

		JsonData["Param"][5][1] = pageindex.ToString();

		JsonData["Param"][6][1] = "";


	}

}

public class OrderQueryCountPackage : NetPackage
{
	//创建通用协议
	public OrderQueryCountPackage(string userid)
		: base(18)
	{
		PacketCommand = Defines.PKT_CMD_EXEC;

		JsonData["FunName"] = "QT_Orders_GetCount";


		JArray newArray = new JArray();
		// Five slots. Only the first carries a value, the user id; the other four remain empty
		// strings.
		for (int i = 0; i < 5; i++)
		{
			JArray Param = new JArray();
			Param.Add(new JValue(5)); //0 string 1 int 2 decimal 3 bool 4 datetime
			Param.Add(new JValue("")); //param
			newArray.Add(Param);
		}

		JsonData["Param"] = newArray;

		JsonData["Param"][0][1] = userid;

		JsonData["Param"][1][1] = "";

		JsonData["Param"][2][1] = "";

		JsonData["Param"][3][1] = "";

		JsonData["Param"][4][1] = "";

	}

}

public class OrderCancelPackage : NetPackage
{
	//创建通用协议
	public OrderCancelPackage(string userid,string orderid)
		: base(18)
	{
		PacketCommand = Defines.PKT_CMD_EXEC;

		JsonData["FunName"] = "QT_Orders_Cancel";


		JArray newArray = new JArray();
		// Three slots: user id, order id and an empty trailing value. Neither id passes through
		// CheckParam.
		for (int i = 0; i < 3; i++)
		{
			JArray Param = new JArray();
			Param.Add(new JValue(5)); //0 string 1 int 2 decimal 3 bool 4 datetime
			Param.Add(new JValue("")); //param
			newArray.Add(Param);
		}

		JsonData["Param"] = newArray;

		JsonData["Param"][0][1] = userid;

		JsonData["Param"][1][1] = orderid;

		JsonData["Param"][2][1] = "";

	}

}

public class OrderRecePackage : NetPackage
{
	//创建通用协议
	public OrderRecePackage(string userid, string orderid)
		: base(18)
	{
		PacketCommand = Defines.PKT_CMD_EXEC;

		JsonData["FunName"] = "QT_Order_Received";


		JArray newArray = new JArray();
		// Same three-slot layout as OrderCancelPackage; only the FunName differs.
		for (int i = 0; i < 3; i++)
		{
			JArray Param = new JArray();
			Param.Add(new JValue(5)); //0 string 1 int 2 decimal 3 bool 4 datetime
			Param.Add(new JValue("")); //param
			newArray.Add(Param);
		}

		JsonData["Param"] = newArray;

		JsonData["Param"][0][1] = userid;

		JsonData["Param"][1][1] = orderid;

		JsonData["Param"][2][1] = "";

	}

}
