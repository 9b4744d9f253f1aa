/*
 * Builds an exec request for HT_sytpb_getlist with six parameter slots, each a two-element array
 * of the constant 5 and a string. The slots are filled by index with the area ID read at
 * construction, "1", "10", a filter fragment, an order fragment and an empty string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class HomePageImagePackage : NetPackage
{
    public HomePageImagePackage()
        : base(3)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;

        JsonData["FunName"] = "HT_sytpb_getlist";
        JArray Params = new JArray();
        for (int i = 0; i < 6; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = NetworkManager.AreaID;
        JsonData["Param"][1][1] = "1";
        JsonData["Param"][2][1] = "10";
        JsonData["Param"][3][1] = " and scbz=0 and isnull(status,0)=0  ";
        JsonData["Param"][4][1] = "  order by showindex ";
        JsonData["Param"][5][1] = "";
    }
}
