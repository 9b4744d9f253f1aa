/*
 * Builds a "QT_ResetPassword_SendEmail" request with three string pairs: the email argument as
 * given, a single space and an empty string.
 */
using Newtonsoft.Json.Linq;

public class ResetPasswordPackage : NetPackage
{
	public ResetPasswordPackage(string email)
		: base(16)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "QT_ResetPassword_SendEmail";

		JArray param = new JArray();
		for (int i = 0; i < 3; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}

		this.JsonData["Param"] = param;
		this.JsonData["Param"][0][1] = email;
		this.JsonData["Param"][1][1] = " ";
		this.JsonData["Param"][2][1] = "";
	}
}
