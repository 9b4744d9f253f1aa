/*
 * Builds a QT_Get_My_Concern_Info request with two slots, userid first and then gzlb, both placed
 * unchanged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class MyConcernPackage : NetPackage
{
    public MyConcernPackage(string userid, string gzlb)
        : base(25)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "QT_Get_My_Concern_Info";
        JArray Param = new JArray();
        // Two slots are created to match the two values assigned below.
        for (int i = 0; i < 2; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        JsonData["Param"][0][1] = userid;
        JsonData["Param"][1][1] = gzlb;
    }
}
