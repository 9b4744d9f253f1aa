/*
 * Builds an HT_shdzb_Update request with the same twelve-slot layout and argument order as the
 * add-address request, but passes 23 to the base constructor.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ModifyUserAddressInfoPackage : NetPackage
{
    public ModifyUserAddressInfoPackage(string ID, string HYID,
     string SHRDH, string SHRDH2, string SHRDZ, string SHRMC,
     string SHRYB, string SHRDQ, string SHRYX, string DLQY1,
     string DLQY2, string DLQY3)
        : base(23)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_shdzb_Update";
        JArray Param = new JArray();
        // Twelve slots must exist before the indexed assignments below, because each one writes
        // into an existing slot.
        for (int i = 0; i < 12; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        JsonData["Param"] = Param;
        // ID is placed as given, and the other eleven values pass through CheckParam. Slots 1 to
        // 11 line up with HYID through DLQY3.
        JsonData["Param"][0][1] = ID;
        JsonData["Param"][1][1] = CheckParam(HYID);
        JsonData["Param"][2][1] = CheckParam(SHRDH);
        JsonData["Param"][3][1] = CheckParam(SHRDH2);
        JsonData["Param"][4][1] = CheckParam(SHRDZ);
        JsonData["Param"][5][1] = CheckParam(SHRMC);
        JsonData["Param"][6][1] = CheckParam(SHRYB);
        JsonData["Param"][7][1] = CheckParam(SHRDQ);
        JsonData["Param"][8][1] = CheckParam(SHRYX);
        JsonData["Param"][9][1] = CheckParam(DLQY1);
        JsonData["Param"][10][1] = CheckParam(DLQY2);
        JsonData["Param"][11][1] = CheckParam(DLQY3);
    }
}
