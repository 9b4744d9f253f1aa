/*
 * Builds the request for the server function QT_Orders_GetCommentCount, sent as an exec command
 * with packet type 18, with two [5, value] Param pairs: spid as given and an empty string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ProductCommentCountPackage : NetPackage
{
    public ProductCommentCountPackage(string spid)
        : base(18)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "QT_Orders_GetCommentCount";
        JArray param_array_ = new JArray();
        for (int i = 0; i < 2; i++)
        {
            JArray param_array = new JArray();
            param_array.Add(new JValue(5));
            param_array.Add(new JValue(""));
            param_array_.Add(param_array);
        }
        JsonData["Param"] = param_array_;

        JsonData["Param"][0][1] = spid;
        JsonData["Param"][1][1] = "";
    }
}
