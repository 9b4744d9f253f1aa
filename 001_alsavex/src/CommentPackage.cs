/*
 * Builds an "HT_spplb_GetList" request with four string pairs followed by one pair typed as Int,
 * so the Param array has five entries and index 4 is the Int one.
 */
using Newtonsoft.Json.Linq;

public class CommentPackage : NetPackage
{
	public CommentPackage(int pageindex,string pagewhere):base(11)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "HT_spplb_GetList";
		this.JsonData["recNum"] = 0;//起始位置
		this.JsonData["cursRec"] = 10;//查询的记录数

		JArray param = new JArray();
		for (int i = 0; i < 4; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}

		// This pair is appended after the loop so that it lands at index 4. Adding it before the
		// loop would shift every slot assigned below.
		JArray temp_tt = new JArray();
		temp_tt.Add(new JValue(ParamValueType.paramValue_Int));
		temp_tt.Add(new JValue(""));
		param.Add(temp_tt);

		this.JsonData["Param"] = param;
		this.JsonData["Param"][0][1] = pageindex.ToString();
		this.JsonData["Param"][1][1] = "10";
		this.JsonData["Param"][2][1] = pagewhere;
		this.JsonData["Param"][3][1] = "";
		this.JsonData["Param"][4][1] = " ";
	}
}
