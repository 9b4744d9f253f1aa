/*
 * Builds a QT_Orders_PayAndExpress_GetShops request with userid, jd and wd in slots 0 to 2 and an
 * empty fourth slot. jd comes before wd, in the same order ShopNearPackage uses.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ShopPackage : NetPackage
{
    public ShopPackage(string userid, string jd, string wd) : base(35)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "QT_Orders_PayAndExpress_GetShops";
        JArray Param = new JArray();
        for (int i = 0; i < 4; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        JsonData["Param"][0][1] = userid;
        JsonData["Param"][1][1] = jd;
        JsonData["Param"][2][1] = wd;
        JsonData["Param"][3][1] = "";
    }
}
