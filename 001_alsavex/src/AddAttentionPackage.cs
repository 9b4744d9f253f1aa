/*
 * Builds an "HT_WDGZB_ADD" execution request with eight string [type, value] pairs that carry the
 * five arguments and fixed fillers in set slots.
 */
using Newtonsoft.Json.Linq;

public class AddAttentionPackage : NetPackage
{
	public AddAttentionPackage(string HYBID,string GZLB,string SPBID,string GZJG,string JJTZ):base(9)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "HT_WDGZB_ADD";

		JArray param = new JArray();
		for (int i = 0; i < 8; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}
		this.JsonData["Param"] = param;
		// Calling ToString on a null string throws here, so all five arguments must be non-null.
		this.JsonData["Param"][0][1] = HYBID.ToString();
		this.JsonData["Param"][1][1] = GZLB.ToString();
		this.JsonData["Param"][2][1] = SPBID.ToString();
		// Slots 3 and 4 always get a single space and slot 5 always gets "0". The caller cannot
		// change them.
		this.JsonData["Param"][3][1] = " ";
		this.JsonData["Param"][4][1] = " ";
		this.JsonData["Param"][5][1]= "0";
		this.JsonData["Param"][6][1] = GZJG.ToString();
		this.JsonData["Param"][7][1] = JJTZ.ToString();
	}
}
