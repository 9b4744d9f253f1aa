/*
 * Builds an HT_SPHGB_Set_WaitStatus request with userid, spid and num in slots 0 to 2. num is a
 * string, so any numeric value must be converted by the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class SphgbWaitStaticPackage : NetPackage
{
    public SphgbWaitStaticPackage(string userid, string spid, string num) : base(35)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_SPHGB_Set_WaitStatus";
        JArray Param = new JArray();
        for (int i = 0; i < 3; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        JsonData["Param"][0][1] = userid;
        JsonData["Param"][1][1] = spid;
        JsonData["Param"][2][1] = num;
    }
}
