/*
 * Builds a request that asks the server to run "HT_hdzqb_GetList". It carries five string [type,
 * value] pairs, and the constructor fills each value by its slot position.
 */
using Newtonsoft.Json.Linq;

public class ActivityAreaPackage : NetPackage
{
	public ActivityAreaPackage(int pageindex,string pagewhere):base(18)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "HT_hdzqb_GetList";

		JArray param = new JArray();
		for (int i = 0; i < 5; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}

		this.JsonData["Param"] = param;
		// The slots exist only after the loop has built them, and an index past the fifth pair
		// would throw.
		this.JsonData["Param"][0][1] = pageindex.ToString();
		this.JsonData["Param"][1][1] = "10";
		this.JsonData["Param"][2][1] = pagewhere;
		this.JsonData["Param"][3][1] = " ";
		this.JsonData["Param"][4][1] = "";
	}
}
