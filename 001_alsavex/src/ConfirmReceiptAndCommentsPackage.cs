/*
 * Builds a QT_Order_Comment request that carries DDID, HYBID and PLNR in the first three of four
 * parameter slots.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ConfirmReceiptAndCommentsPackage : NetPackage
{
    public ConfirmReceiptAndCommentsPackage(string DDID, string HYBID, string PLNR)
        : base(29)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "QT_Order_Comment";
        JArray Param = new JArray();
        for (int i = 0; i < 4; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        JsonData["Param"][0][1] = DDID;
        JsonData["Param"][1][1] = HYBID;
        JsonData["Param"][2][1] = PLNR;
        // The fourth slot is sent as an empty string. The three arguments are placed as given,
        // without CheckParam.
        JsonData["Param"][3][1] = "";
    }
}
