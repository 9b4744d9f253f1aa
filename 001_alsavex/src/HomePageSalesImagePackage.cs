/*
 * Builds an exec request for HT_CXSPLBB_GetList with five [5, value] slots set to "1", "10", a
 * scbz=0 filter fragment, an order-by-PLSX fragment and an empty string. Unlike the home-page
 * image request, it sends no area ID.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



public class HomePageSalesImagePackage : NetPackage
{
    public HomePageSalesImagePackage()
        : base(31)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;

        JsonData["FunName"] = "HT_CXSPLBB_GetList";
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
        JsonData["Param"][2][1] = " and scbz=0  ";
        JsonData["Param"][3][1] = "  order by PLSX ";
        JsonData["Param"][4][1] = "";
    }
}
