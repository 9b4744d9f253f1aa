/*
 * Builds an HT_order_userlastinfo_Edit request that copies nineteen fields of an
 * Order_UserLastInfo into positional parameter slots. The base constructor gets 14, the same value
 * passed by Order_UseLastInfoPackage, which reads this data, and by DlqybPackage.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class EditOrder_UseLastInfoPackage : NetPackage
{
    /// <summary>
    /// info must not be null, because each of its fields is read directly, and doing so on a null
    /// reference throws.
    /// </summary>
    public EditOrder_UseLastInfoPackage(Order_UserLastInfo info) : base(14)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_order_userlastinfo_Edit";
        JArray Param = new JArray();
        for (int i = 0; i < 19; i++)
        {
            JArray arrCursor = new JArray();
            arrCursor.Add(new JValue((long)5));
            arrCursor.Add(new JValue(""));
            Param.Add(arrCursor);
        }
        // Slot positions are fixed. Reordering these assignments changes which value lands in
        // which parameter position.
        JsonData["Param"] = Param;

        // userid is sent as given, while the remaining eighteen fields, from dzid to
        // invoice_content_type, pass through CheckParam.
        JsonData["Param"][0][1] = info.userid;
        JsonData["Param"][1][1] = CheckParam(info.dzid);
        JsonData["Param"][2][1] = CheckParam(info.pay_type);
        JsonData["Param"][3][1] = CheckParam(info.express_type);
        JsonData["Param"][4][1] = CheckParam(info.express_date);
        JsonData["Param"][5][1] = CheckParam(info.express_time);
        JsonData["Param"][6][1] = CheckParam(info.shopid);
        JsonData["Param"][7][1] = CheckParam(info.coupon);
        JsonData["Param"][8][1] = CheckParam(info.invoice_use);
        JsonData["Param"][9][1] = CheckParam(info.invoice_type);
        JsonData["Param"][10][1] = CheckParam(info.invoice_title_type);
        JsonData["Param"][11][1] = CheckParam(info.invoice_title);
        JsonData["Param"][12][1] = CheckParam(info.invoice_send_type);
        JsonData["Param"][13][1] = CheckParam(info.invoice_express_contact);
        JsonData["Param"][14][1] = CheckParam(info.invoice_express_tel);
        JsonData["Param"][15][1] = CheckParam(info.invoice_express_address);
        JsonData["Param"][16][1] = CheckParam(info.invoice_express_mobile);
        JsonData["Param"][17][1] = CheckParam(info.invoice_express_email);
        JsonData["Param"][18][1] = CheckParam(info.invoice_content_type);
    }
}
