/*
 * Builds an HT_SPHGB_Cancel_WaitStatus request carrying only userid. It is the counterpart of the
 * set-wait-status request built by SphgbWaitStaticPackage.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class SphgbCancelWaitStaticPackage : NetPackage
{
    public SphgbCancelWaitStaticPackage(string userid) : base(35)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_SPHGB_Cancel_WaitStatus";
        JArray Param = new JArray();
        for (int i = 0; i < 1; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        JsonData["Param"][0][1] = userid;
    }
}
