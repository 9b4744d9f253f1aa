/*
 * Builds a QT_Shops_getnear request with jd in slot 0 and wd in slot 1, both sent as the strings
 * given.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ShopNearPackage : NetPackage
{
    public ShopNearPackage(string jd, string wd) : base(35)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "QT_Shops_getnear";
        JArray Param = new JArray();
        // Two slots are created, matching the two assignments below.
        for (int i = 0; i < 2; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        JsonData["Param"][0][1] = jd;
        JsonData["Param"][1][1] = wd;
    }
}
