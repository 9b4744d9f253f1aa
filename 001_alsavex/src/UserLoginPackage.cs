/*
 * Defines three login-related packages. LoginPackage and LoginSysPackage both use base(1) and
 * PKT_CMD_LOGIN with an empty FunName, and they send version and logonType alongside Param pairs
 * that start as single spaces rather than empty strings. UserLoginPackage instead runs
 * "QT_USER_LOGIN_v1" with six empty-string pairs.
 */
using Newtonsoft.Json.Linq;

//会员登入
public class LoginPackage : NetPackage
{
	public LoginPackage(string usrname, string password,int type = Defines.LOGON_TYPE_COMMAND)
		: base(1)
	{
		this.PacketCommand = Defines.PKT_CMD_LOGIN;
		this.JsonData["FunName"] = "";
		JArray param = new JArray();
		for (int i = 0; i < 5; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(" "));
			param.Add(temp);
		}

		this.JsonData["Param"] = param;

		this.JsonData["version"] = Defines.LOGON_VERSION;
		this.JsonData["logonType"] = type;
		
		this.JsonData["recNum"] = 0;
		this.JsonData["cursRec"] = 0;
		// Only slots 0 and 1 are overwritten, so slots 2 to 4 keep their single-space default.
		this.JsonData["Param"][0][1] = usrname;
		this.JsonData["Param"][1][1] = password;
	}
}

//系统登录
public class LoginSysPackage : NetPackage
{
	public LoginSysPackage(string user = "admin",string pwd = "admin",string key = "",int type = Defines.LOGON_TYPE_COMMAND)
		: base(1)
	{
		this.PacketCommand = Defines.PKT_CMD_LOGIN;
		this.JsonData["FunName"] = "";
		JArray param = new JArray();
		for (int i = 0; i < 12; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(" "));
			param.Add(temp);
		}

		this.JsonData["Param"] = param;

		this.JsonData["version"] = Defines.LOGON_VERSION;
		this.JsonData["logonType"] = type;

		this.JsonData["recNum"] = 0;
		this.JsonData["cursRec"] = 0;
		this.JsonData["Param"][0][1] = user;
		this.JsonData["Param"][1][1] = pwd;
		// Slots 3 to 11 of the twelve keep the single-space default.
		this.JsonData["Param"][2][1] = key;
	}
}

public class UserLoginPackage : NetPackage
{
	public UserLoginPackage(string usrname, string password, int type = Defines.PKT_CMD_EXEC)
		: base(15)
	{
		// Here the type argument sets PacketCommand itself, not logonType. Passing another value
		// therefore changes the packet command while FunName stays the same.
		this.PacketCommand = type;
		this.JsonData["FunName"] = "QT_USER_LOGIN_v1";

		JArray param = new JArray();
		for (int i = 0; i < 6; ++i)
		{
			JArray temp = new JArray();
			temp.Add(new JValue(ParamValueType.paramValue_VarChar));
			temp.Add(new JValue(""));
			param.Add(temp);
		}
		this.JsonData["Param"] = param;
		this.JsonData["Param"][0][1] = usrname;
		this.JsonData["Param"][1][1] = password;
		this.JsonData["Param"][2][1] = "";
		this.JsonData["Param"][3][1] = "";
		this.JsonData["Param"][4][1] = "";
		this.JsonData["Param"][5][1] = "";
	}
}
