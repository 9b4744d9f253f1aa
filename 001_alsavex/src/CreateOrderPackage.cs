/*
 * Builds a "QT_Order_Processing" execution request from twenty-one caller values. The Param array
 * is built first, with twenty-one string pairs and then three Int pairs, giving twenty-four slots.
 * The arguments are then written by position into slots 0 to 20, so the order of the constructor
 * parameters must match this slot order exactly.
 */
using Newtonsoft.Json.Linq;

public class CreateOrderPackage : NetPackage
{
	public CreateOrderPackage(int HYBID_in,string SHY_in,string XXDZ_in,string LCFS_in,string YB_in,string JD_in,string WD_in,
		string JQZ_in,string SFSYJQ_in,string ZFFS_in,string SFKP_in,string FPTT_in,string HJJE_in,string YHJE_in,
		string ZFJE_in,string DDLY_in,string SFYLP_in,string IPDZ_in, string DLQY1, string DLQY2, string DLQY3) : base(13)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "QT_Order_Processing";
		this.JsonData["recNum"] = 0;//起始位置
		this.JsonData["cursRec"] = 0;//查询的记录数

		JArray param = new JArray();
		for (int i = 0; i < 21; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}
		// These three Int pairs land at indexes 21 to 23, after all the string pairs.
		for (int i = 0; i < 3; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_Int));
			temp.Add(new JValue(""));
			param.Add(temp);
		}
		this.JsonData["Param"] = param;
		// HYBID_in is the only int argument, and its decimal text is stored; for example, 42
		// becomes "42".
		this.JsonData["Param"][0][1] = HYBID_in.ToString();
		this.JsonData["Param"][1][1] = SHY_in;
		this.JsonData["Param"][2][1] = XXDZ_in;
		this.JsonData["Param"][3][1] = LCFS_in;
		this.JsonData["Param"][4][1] = YB_in;
		this.JsonData["Param"][5][1] = JD_in;
		this.JsonData["Param"][6][1] = WD_in;
		this.JsonData["Param"][7][1] = JQZ_in;
		this.JsonData["Param"][8][1] = SFSYJQ_in;
		this.JsonData["Param"][9][1] = ZFFS_in;
		this.JsonData["Param"][10][1] = SFKP_in;
		this.JsonData["Param"][11][1] = FPTT_in;
		this.JsonData["Param"][12][1] = HJJE_in;
		this.JsonData["Param"][13][1] = YHJE_in;
		this.JsonData["Param"][14][1] = ZFJE_in;
		this.JsonData["Param"][15][1] = DDLY_in;
		this.JsonData["Param"][16][1] = SFYLP_in;
		this.JsonData["Param"][17][1] = IPDZ_in;
		this.JsonData["Param"][18][1] = DLQY1;
		this.JsonData["Param"][19][1] = DLQY2;
		this.JsonData["Param"][20][1] = DLQY3;
		// The three Int slots always receive a single space rather than a caller value.
		this.JsonData["Param"][21][1] = " ";
		this.JsonData["Param"][22][1] = " ";
		this.JsonData["Param"][23][1] = " ";
	}
}
