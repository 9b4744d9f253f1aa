/*
 * Builds an "HT_HYXXB_GetModel_New" request sent with PKT_CMD_EXEC. Its only Param entry is one
 * string pair holding userid exactly as passed.
 */
using Newtonsoft.Json.Linq;

public class UserMsgListPackage : NetPackage
{
	public UserMsgListPackage(string userid):base(21)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "HT_HYXXB_GetModel_New";

		JArray param = new JArray();
		for (int i = 0; i < 1; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}

		this.JsonData["Param"] = param;
		this.JsonData["Param"][0][1] = userid;
	}
}
