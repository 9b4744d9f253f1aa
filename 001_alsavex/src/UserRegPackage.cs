/*
 * Builds a "QT_USER_REG" request with seven string pairs. Username, code and password are stored
 * as given, email and phone go through CheckParam, and the last two slots stay empty.
 */
using Newtonsoft.Json.Linq;

public class UserRegPackage : NetPackage
{
	public UserRegPackage(string usrname,
		string code,
		string password,
		string email,
		string phone):base(16)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "QT_USER_REG";

		JArray param = new JArray();
		for (int i = 0; i < 7; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}

		this.JsonData["Param"] = param;
		// The password is placed as passed, with no mEncrypt step.
		this.JsonData["Param"][0][1] = usrname;
		this.JsonData["Param"][1][1] = code;
		this.JsonData["Param"][2][1] = password;
		this.JsonData["Param"][3][1] = CheckParam(email);
		this.JsonData["Param"][4][1] = CheckParam(phone);
		this.JsonData["Param"][5][1] = "";
		this.JsonData["Param"][6][1] = "";
	}
}
