/*
 * Builds an HT_dlqyb_GetList request using the same five-slot layout as the address list request,
 * but with the page fixed at "1".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class DlqybPackage : NetPackage
{
    public DlqybPackage(string pagewhere) : base(14)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_dlqyb_GetList";
        JArray Param = new JArray();
        for (int i = 0; i < 5; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        JsonData["Param"][0][1] = "1";
        // Page "1" with a size of "10000" asks for a single large page. Slot 3 holds one space and
        // slot 4 holds an empty string.
        JsonData["Param"][1][1] = "10000";
        JsonData["Param"][2][1] = pagewhere;
        JsonData["Param"][3][1] = " ";
        JsonData["Param"][4][1] = "";
    }
}
