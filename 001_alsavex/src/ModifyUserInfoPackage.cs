/*
 * Builds an "HT_HYB_Update_v2" request with seven string pairs. Slot 0 holds the id, slots 1 to 5
 * hold five values each routed through CheckParam, and the final slot is empty.
 */
using Newtonsoft.Json.Linq;

public class ModifyUserInfoPackage : NetPackage
{
	public ModifyUserInfoPackage(string id,string XM,string SJH,string DZYX,string XB,string AreaID):base(20)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "HT_HYB_Update_v2";

		JArray param = new JArray();
		for (int i = 0; i < 7; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}
		
		this.JsonData["Param"] = param;
		// Only id skips CheckParam and is stored exactly as passed.
		this.JsonData["Param"][0][1] = id;
		this.JsonData["Param"][1][1] =CheckParam( XM);
		this.JsonData["Param"][2][1] = CheckParam(SJH);
		this.JsonData["Param"][3][1] = CheckParam(DZYX);
		this.JsonData["Param"][4][1] = CheckParam(XB);
		this.JsonData["Param"][5][1] = CheckParam(AreaID);
		this.JsonData["Param"][6][1] = "";
	}
}
