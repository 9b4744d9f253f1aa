/*
 * Builds request packages for product queries and shopping-cart calls; each is an exec package
 * that names a server function in FunName and fills a Param array. Every constructor first builds
 * N slots of the form [5, ""], attaches them as JsonData["Param"], then overwrites the second
 * element of each slot by index, so slot order must match the order the named function expects.
 * Every paged query except ProductPackage ends with the page index, the literal "10" and an empty
 * string; ProductPackage puts its filter and order strings after "10".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



public class ProductPackage : NetPackage
{
    /// <summary>
    /// pagewhere and orderstr go verbatim into slots 3 and 4, and orderstr defaults to a single
    /// space. pageindex is sent as its decimal string, so page 2 becomes "2".
    /// </summary>
    public ProductPackage(int pageindex, string pagewhere, string orderstr = " ")
        : base(6)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "QT_Get_Commodity_Info";
        JsonData["recNum"] = 1;
        JsonData["cursRec"] = 29;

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
        JsonData["Param"][1][1] = pageindex.ToString();
        JsonData["Param"][2][1] = "10";
        JsonData["Param"][3][1] = pagewhere;
        JsonData["Param"][4][1] = orderstr;
        JsonData["Param"][5][1] = "";
    }
}
/// <summary>
/// Sends a sorted category listing to the _v1 function in seven slots: area ID, category flag, sort
/// flag, sort value, page index, "10" and "". Only orderbyflag passes through CheckParam;
/// categoryflag goes in unchanged. For example, pageindex 3 with orderby 1 gives slot 3 "1" and
/// slot 4 "3".
/// </summary>
public class ProductForCategoryPackage : NetPackage
{
    public ProductForCategoryPackage(int pageindex, string categoryflag, string orderbyflag, int orderby)
        : base(32)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "[SJ_Get_Commodity_Info_v1]";
        JArray Params = new JArray();
        for (int i = 0; i < 7; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = NetworkManager.AreaID;
        JsonData["Param"][1][1] = categoryflag;
        JsonData["Param"][2][1] = CheckParam(orderbyflag);
        JsonData["Param"][3][1] = orderby.ToString();
        JsonData["Param"][4][1] = pageindex.ToString();
        JsonData["Param"][5][1] = "10";
        JsonData["Param"][6][1] = "";       
    }
}
/// <summary>
/// Builds the same category query without sort arguments, in five slots, so the page index moves up
/// to slot 2; it shares base(32) with the search packages.
/// </summary>
public class ProductForCategoryPackage_ : NetPackage
{
    public ProductForCategoryPackage_(int pageindex, string categoryflag)
        : base(32)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "[SJ_Get_Commodity_Info]";
        JArray Params = new JArray();
        for (int i = 0; i < 5; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = NetworkManager.AreaID;
        JsonData["Param"][1][1] = categoryflag;
        JsonData["Param"][2][1] = pageindex.ToString();
        JsonData["Param"][3][1] = "10";
        JsonData["Param"][4][1] = "";
    }
}

/// <summary>
/// Builds a condition search with the same seven-slot layout as ProductForCategoryPackage, with
/// wherestr in slot 1 in place of the category flag; orderbyflag again goes through CheckParam.
/// </summary>
public class FindProductForConditionPackage : NetPackage
{
    public FindProductForConditionPackage(int pageindex, string wherestr, string orderbyflag, int orderby)
        : base(32)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "[SJ_Find_Commodity_Info2_v1]";
        JArray Params = new JArray();
        for (int i = 0; i < 7; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = NetworkManager.AreaID;
        JsonData["Param"][1][1] = wherestr;
        JsonData["Param"][2][1] = CheckParam(orderbyflag);
        JsonData["Param"][3][1] = orderby.ToString();
        JsonData["Param"][4][1] = pageindex.ToString();
        JsonData["Param"][5][1] = "10";
        JsonData["Param"][6][1] = "";
    }
}

/// <summary>
/// Builds a five-slot search without sorting; wherestr is inserted exactly as given.
/// </summary>
public class FindProductForConditionPackage__ : NetPackage
{
    public FindProductForConditionPackage__(int pageindex, string wherestr)
        : base(32)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;

        JsonData["FunName"] = "[SJ_Find_Commodity_Info2]";
        JArray Params = new JArray();
        for (int i = 0; i < 5; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = NetworkManager.AreaID;
        JsonData["Param"][1][1] = wherestr;
        JsonData["Param"][2][1] = pageindex.ToString();
        JsonData["Param"][3][1] = "10";
        JsonData["Param"][4][1] = "";
        
    }
}

/// <summary>
/// Builds a faceted search that sends no area ID: slots 0 to 8 take the nine filter strings in
/// parameter order, slot 9 the page index, slot 10 "10" and slot 11 "". Adding a filter means
/// shifting every later index.
/// </summary>
public class FindProductForConditionPackage_ : NetPackage
{
    public FindProductForConditionPackage_(int pageindex, string categorylist, string brandlist, string pricelist,
                                 string pricefrom, string priceto, string degreelist, string speclist, string flavorlist, string placelist)
        : base(32)
    {
        this.PacketCommand = Defines.PKT_CMD_EXEC;
        JsonData["FunName"] = "[SJ_Find_Commodity_Info]";
        JArray Params = new JArray();
        for (int i = 0; i < 12; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = categorylist;
        JsonData["Param"][1][1] = brandlist;
        JsonData["Param"][2][1] = pricelist;
        JsonData["Param"][3][1] = pricefrom;
        JsonData["Param"][4][1] = priceto;
        JsonData["Param"][5][1] = degreelist;
        JsonData["Param"][6][1] = speclist;
        JsonData["Param"][7][1] = flavorlist;
        JsonData["Param"][8][1] = placelist;
        JsonData["Param"][9][1] = pageindex.ToString();
        JsonData["Param"][10][1] = "10";
        JsonData["Param"][11][1] = "";
    }
}

/// <summary>
/// Builds a cart add for HT_SPHGB_ADD in eight slots. Slot 6 is fixed at "0" and has no matching
/// argument, so the seven arguments fill slots 0 to 5 and 7. ToString is called on each argument,
/// so a null argument throws NullReferenceException while the package is built.
/// </summary>
public class BuyOrAddShoppingCartPackage_ : NetPackage
{
    public BuyOrAddShoppingCartPackage_(string SPBID, string HYBID, string JG, string SL, string HJJE, string SFCJYH, string ORDERID)
        : base(7)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;

        JsonData["FunName"] = "HT_SPHGB_ADD";
        JArray Params = new JArray();
        for (int i = 0; i < 8; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = SPBID.ToString();
        JsonData["Param"][1][1] = HYBID.ToString();
        JsonData["Param"][2][1] = JG.ToString();
        JsonData["Param"][3][1] = SL.ToString();
        JsonData["Param"][4][1] = HJJE.ToString();
        JsonData["Param"][5][1] = SFCJYH.ToString();
        JsonData["Param"][6][1] = "0";
        JsonData["Param"][7][1] = ORDERID.ToString();
    }
}

/// <summary>
/// Builds the _v1 cart add, which takes only areaid, hybid, spbid and sl in four slots; as in the
/// older variant, a null argument throws on ToString.
/// </summary>
public class BuyOrAddShoppingCartPackage : NetPackage
{
    public BuyOrAddShoppingCartPackage(string areaid, string hybid, string spbid, string sl)
        : base(7)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;

        JsonData["FunName"] = "HT_SPHGB_ADD_v1";
        JArray Params = new JArray();
        for (int i = 0; i < 4; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = areaid.ToString();
        JsonData["Param"][1][1] = hybid.ToString();
        JsonData["Param"][2][1] = spbid.ToString();
        JsonData["Param"][3][1] = sl.ToString();

    }
}
/// <summary>
/// Only slot 0 is set, to WHERESTR; slot 1 keeps its empty-string placeholder, and recNum is 0
/// where the list queries use 1.
/// </summary>
public class CheckShoppingCartPackage : NetPackage
{
    public CheckShoppingCartPackage(string WHERESTR)
        : base(8)
    {
        PacketCommand = Defines.PKT_CMD_EXEC;

        JsonData["FunName"] = "QT_CarCheck";
        JsonData["recNum"] = 0;
        JsonData["cursRec"] = 1;
        JArray Params = new JArray();
        for (int i = 0; i < 2; i++)
        {
            JArray _Param = new JArray();
            _Param.Add(new JValue(5));
            _Param.Add(new JValue(""));
            Params.Add(_Param);
        }
        JsonData["Param"] = Params;
        JsonData["Param"][0][1] = WHERESTR;
    }
}
