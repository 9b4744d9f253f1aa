/*
 * Builds an HT_Order_Refresh request with userid, ids and nums in the first three of four slots
 * and an empty fourth slot.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class OrderRefreshPackage : NetPackage
{
    public OrderRefreshPackage(string userid, string ids, string nums) : base(35)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_Order_Refresh";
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
        // ids and nums are each sent as one string without changes, so any list format inside them
        // is left to the caller.
        JsonData["Param"][1][1] = ids;
        JsonData["Param"][2][1] = nums;
        JsonData["Param"][3][1] = "";
    }
}
