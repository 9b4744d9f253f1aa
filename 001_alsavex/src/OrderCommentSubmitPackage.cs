/*
 * Builds the request for the server function QT_Orders_AddComment, sent as an exec command with
 * packet type 18. Param holds six [5, value] pairs filled in constructor order (orderid, spid,
 * userid, anonymity, content, score). CheckParam turns a null or empty argument into a single
 * space.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class OrderCommentSubmitPackage : NetPackage
{
    public OrderCommentSubmitPackage(string orderid, string spid, string userid, string anonymity, string content, string score)
        : base(18)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "QT_Orders_AddComment";
        JArray param_array_ = new JArray();
        for (int i = 0; i < 6; i++)
        {
            JArray param_array = new JArray();
            param_array.Add(new JValue(5));
            param_array.Add(new JValue(""));
            param_array_.Add(param_array);
        }
        JsonData["Param"] = param_array_;

        JsonData["Param"][0][1] = CheckParam(orderid);
        JsonData["Param"][1][1] = CheckParam(spid);
        JsonData["Param"][2][1] = CheckParam(userid);
        JsonData["Param"][3][1] = CheckParam(anonymity);
        JsonData["Param"][4][1] = CheckParam(content);
        JsonData["Param"][5][1] = CheckParam(score);
    }
}
