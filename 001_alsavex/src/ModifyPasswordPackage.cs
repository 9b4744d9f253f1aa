/*
 * Builds an "HT_HYB_UpdateMM" request with four string pairs. They hold NetworkManager.UserId as
 * read at construction, the old and new passwords each passed through CFDL.CommonFun.mEncrypt, and
 * an empty string.
 */
using Newtonsoft.Json.Linq;

public class ModifyPasswordPackage : NetPackage
{
	public ModifyPasswordPackage(string oldpwd,string newpwd):base(49)
	{
		this.PacketCommand = Defines.PKT_CMD_EXEC;
		this.JsonData["FunName"] = "HT_HYB_UpdateMM";

		JArray param = new JArray();
		for (int i = 0; i < 4; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}
		JArray temp_tt = new JArray();
		this.JsonData["Param"] = param;
		this.JsonData["Param"][0][1] = NetworkManager.UserId;
		string md5 = "";
		CFDL.CommonFun.mEncrypt(oldpwd, out md5);
		this.JsonData["Param"][1][1] = md5;
		// The md5 variable is reused, so slot 1 must be written before this call overwrites it.
		CFDL.CommonFun.mEncrypt(newpwd, out md5);
		this.JsonData["Param"][2][1] = md5;
		this.JsonData["Param"][3][1] = "";
	}
}
