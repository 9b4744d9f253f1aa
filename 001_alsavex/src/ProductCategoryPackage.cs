/*
 * Holds two builders for category-list requests, both exec packages built with base(5) and five
 * [5, value] parameter slots. PProductCategoryPackage calls HT_CXSPLBB_getlist with recNum 1,
 * cursRec 8 and blank filter and order slots. AllProductCategoryPackage calls the bracketed
 * HT_SPLBB_GetList with "1000" in slot 1, a scbz=0 filter and ordering by PLSX, and sets no recNum
 * or cursRec.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Android.Util;




public class PProductCategoryPackage : NetPackage
{
    public PProductCategoryPackage()
        : base(5)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "HT_CXSPLBB_getlist";
        JsonData["recNum"] = 1;
        JsonData["cursRec"] = 8;

        JArray Params = new JArray();
        for (int i = 0; i < 5; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = "1";
        JsonData["Param"][1][1] = "10";
        // Slots 2 and 3 hold a single space, not the empty string kept in slot 4.
        JsonData["Param"][2][1] = " ";
        JsonData["Param"][3][1] = " ";
        JsonData["Param"][4][1] = "";

    }
}
public class AllProductCategoryPackage : NetPackage
{
    public AllProductCategoryPackage()
        : base(5)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;

        JArray Params = new JArray();
        JsonData["FunName"] = "[HT_SPLBB_GetList]";
        for (int i = 0; i < 5; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = "1";
        JsonData["Param"][1][1] = "1000";
        JsonData["Param"][2][1] = "  and scbz=0  ";
        JsonData["Param"][3][1] = " order by PLSX ";
        JsonData["Param"][4][1] = "";
    }
}
