/*
 * Builds an HT_order_userlastinfo_GetModel request keyed by userid in its one parameter slot.
 * EditOrder_UseLastInfoPackage builds the matching edit request.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class Order_UseLastInfoPackage : NetPackage
{
    public Order_UseLastInfoPackage(string userid) : base(14)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_order_userlastinfo_GetModel";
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
