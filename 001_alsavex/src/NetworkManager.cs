/*
 * Static client layer that turns app requests into packets for a remote server over one shared
 * NetworkProxy, and turns the replies back into model objects. Most methods follow the same path:
 * connect lazily if no proxy exists, build a package, and send it synchronously. They then read
 * e.count rows from e.datalist, where each row is a JSON array of strings that a model's Create
 * factory converts, and store the results in the static lists here or in a list passed by ref.
 * Login_Sys logs into a base server, learns the business server's address, writes it to
 * Defines.serverip and Defines.port, and reconnects, so a proxy opened before it points wherever
 * Defines held at that time. UserLogin and UserReg store the session identity (UserId, AreaID and
 * related properties) that the cart, order and shop requests then read. Int methods mostly return
 * 0 on success and -1 or -2 on failure, and string methods return "" on success or a message text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using CFDL;
using Android.Util;
using ZZDLL;
using alsavex;
using System.Threading;

public class NetworkManager
{
    /// <summary>
    /// The one shared connection. Null means not connected; nearly every public method recreates it
    /// on demand from Defines.serverip and Defines.port, and DisConnect destroys it and sets it
    /// back to null.
    /// </summary>
    private static NetworkProxy WLYNetworkProxy;
    //加入跨线程锁
    private static object lockObj = new object();
    //base64编码的机器码
    private static string machineid = "";

    /// <summary>
    /// Filled by ConstantDataAsk: the key is the integer in column 1 of each reply row, the value
    /// is the text in column 2. It is cleared and refilled on every call.
    /// </summary>
    public static Dictionary<int, string> ConstStrings = new Dictionary<int, string>();
    public static List<Const> ConstList = new List<Const>();
    /// <summary>
    /// Each static list from here down holds the latest result of one request method (for example
    /// HomePageImageListAsk, Comment or GeographicalArea). That method clears its list before
    /// looking at the reply, so readers see only the last page fetched, and a request that returns
    /// no rows leaves the list empty.
    /// </summary>
    public static List<HomePageImageInfo> HomePageImageList = new List<HomePageImageInfo>();
    public static List<HomePageSalesImageInfo> HomePageSalesImageList = new List<HomePageSalesImageInfo>();
    public static List<ProductCategoryInfo> ProductCategoryList = new List<ProductCategoryInfo>();
    public static List<ProductInfo> ProductListForCategory = new List<ProductInfo>();
    public static List<CommentInfo> CommentList = new List<CommentInfo>();
    public static List<OtherChoicesInfo> OtherChoicesList = new List<OtherChoicesInfo>();
    public static List<GeographicalAreaInfo> GeographicalAreaList = new List<GeographicalAreaInfo>();
    public static List<ProductClassifyInfo> ProductClassifyList = new List<ProductClassifyInfo>();
    public static List<ActivityAreaInfo> ActivityAreaList = new List<ActivityAreaInfo>();
    public static List<UserInfo> UserInfoList = new List<UserInfo>();
    public static List<UserMsgInfo> UserMsgList = new List<UserMsgInfo>();
    public static List<AddressInfo> AddressList = new List<AddressInfo>();
    public static List<ReceiveOrdersInfo> ReceiveOrdersList = new List<ReceiveOrdersInfo>();
    public static List<MyConcernInfo> MyConcernList = new List<MyConcernInfo>();
   
    /// <summary>
    /// Reads the first cell of row 0 as the comment count. If that cell is non-empty it is parsed
    /// into count and the server's ercode is returned. With no rows or an empty cell, count keeps
    /// its old value and -1 is returned. A non-numeric cell makes int.Parse throw. Example: reply
    /// row ["12"] sets count to 12.
    /// </summary>
    public static int GetProductCommentCountAsk(string spid, ref int count)
    {
        // Lazy connect: the first request after start-up or after DisConnect runs DataEntity.Init
        // and opens a proxy to Defines.serverip/port. The same block opens the request methods
        // below.
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);

        }
        ProductCommentCountPackage package = new ProductCommentCountPackage(spid);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {       
            // Row 0 is decoded as a JSON string array; only its first cell is used.
            List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);

            if (list[0].Length>0)
            {
                count = int.Parse(list[0]);
                return e.ercode;
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns the server's ercode unchanged, so any nonzero value, not only -1, means failure. No
    /// reply data is read.
    /// </summary>
    public static int OrderCommentSubmitAsk(string orderid, string spid,string userid,string anonymity,string content, string score)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OrderCommentSubmitPackage package = new OrderCommentSubmitPackage(orderid, spid, userid,anonymity, content, score);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        return e.ercode;
    }

    /// <summary>
    /// Appends to the caller's list without clearing it, so calling with successive pageindex
    /// values accumulates pages. Rows are read even when ercode is nonzero, and rows for which
    /// Comment_info.Create returns null are dropped. The result is 0 for ercode 0 and -1 otherwise.
    /// </summary>
    public static int GetCommentListAsk(string spid,  int pageindex, ref List<Comment_info> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        CommentListPackage package = new CommentListPackage("0", spid,"0", pageindex);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            // Rows are read from index 0 up to e.count, not up to datalist.Length. Each datalist
            // entry is one row encoded as a JSON string array.
            for (int i = 0; i < e.count ; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                Comment_info info = Comment_info.Create(l);

                if (info != null)
                {
                    list.Add(info);

                }

            }
        }

        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }

    /// <summary>
    /// Prepares DataEntity before any proxy is created. The two Debug lines bracket the call with
    /// millisecond timestamps, and the trailing "!" marks completion.
    /// </summary>
    public static void Init()
    {
        Log.Debug("network",  System.DateTime.Now.ToString("HH:mm:ss.fff")+"->Init->");
        DataEntity.Init();
        Log.Debug("network", System.DateTime.Now.ToString("HH:mm:ss.fff") + "->Init->!");
    }

    /// <summary>
    /// Replaces the shared proxy with a new one for the given host and port. It does not call
    /// Destroy on a proxy already held; DisConnect is the method that does that. Both the lazy path
    /// and Login_Sys use this when switching servers.
    /// </summary>
    public static void Connect(string ip, int port)
    {
        Log.Debug("network", System.DateTime.Now.ToString("HH:mm:ss.fff") + "->Connect->");
        NetworkManager.WLYNetworkProxy = new NetworkProxy(ip, port);
        Log.Debug("network", System.DateTime.Now.ToString("HH:mm:ss.fff") + "->Connect->!");
    }
    /// <summary>
    /// Destroys and clears the proxy so the next request reconnects, reading Defines.serverip/port
    /// again at that moment. Does nothing when no proxy exists.
    /// </summary>
    public static void DisConnect()
    {
        if (WLYNetworkProxy != null)
        {
            Log.Debug("network", System.DateTime.Now.ToString("HH:mm:ss.fff") + "->DisConnect->");
            WLYNetworkProxy.Destroy();
            WLYNetworkProxy = null;
            Log.Debug("network", System.DateTime.Now.ToString("HH:mm:ss.fff") + "->DisConnect->!");
        }
    }
    /// <summary>
    /// Returns the current proxy without creating one, so the result is null before the first
    /// request and after DisConnect.
    /// </summary>
    public static NetworkProxy Get()
    {
        return NetworkManager.WLYNetworkProxy;
    }
    
    /// <summary>
    /// 全局唯一变量
    /// </summary>
    public static string UserId{ get; set; }
    /// <summary>
    /// Set to the login name by UserLogin and UserReg and cleared by Logout; only this class can
    /// assign it.
    /// </summary>
    public static string UserNumber { get; private set; }
    /// <summary>
    /// Set only by UserLogin, from column 2 of its reply row.
    /// </summary>
    public static string UserName { get; private set; }
    /// <summary>
    /// UserLogin sets it from column 1 of the reply; UserReg and Logout set it to "".
    /// BuyOrAddShoppingCart sends it with each request.
    /// </summary>
    public static string AreaID { get; set; }//仅当主动设置时值有效
    /// <summary>
    /// Fetched once through CommonFun.mNetGetDeviceId and cached in machineid. A null, empty or
    /// whitespace result is replaced by the fixed fallback "88888888". That fallback is cached too,
    /// so the device lookup is not retried afterwards.
    /// </summary>
    public static string MachineID
    {
        get {
            if (string.IsNullOrEmpty(machineid))
            {
                new CommonFun().mNetGetDeviceId(ref machineid);
            }
            if (string.IsNullOrWhiteSpace(machineid))
            {
                machineid = "88888888";
            }
            return machineid;
            }
    }

    /// <summary>
    /// Sends a LOGON_TYPE_COMMAND login. Success is recognised only when the reply has no data rows
    /// and ercode is 0, which returns "". Every other outcome returns the fixed Chinese "check the
    /// network" message.
    /// </summary>
    static public string Login(string name, string password)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        LoginPackage package = new LoginPackage(name, password, Defines.LOGON_TYPE_COMMAND);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist == null && e.ercode == 0)
        {
            return "";
        }
        return "请检查网络";
    }
    //退出登录
    static public void Logout()
    {
        UserId = "";
        UserNumber = "";
        AreaID = "";
    }


    /// <summary> 
    /// 外部传此方法内部用协议标识区分请求类型 
    /// </summary> 
    /// <param name="pack">请求包</param>   
    /// <returns>返回的数据包</returns> 
    static public CFDL.DataEventArgs SendPacket(NetPackage pack)
    { 
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        return NetworkManager.WLYNetworkProxy.SendPacket(pack);
    }
    /// <summary>
    /// 链接服务器;
    /// </summary>
    /// <param name="user"></param>
    /// <param name="pwd"></param>
    /// <param name="key">如果不为空,验证其正确性</param>
    /// <param name="isNotice">是否公告，标识是否需要立即断开连接</param>
    /// <returns></returns>
    /// 不同线程同时先后调动来链接阻止的时候,只执行加一次锁,连接还没有成功的是时候不能断开并重连.
    static public int Login_Sys(string user = "admin", string pwd = "admin", string key = "", bool isNotice = false)
    {
        // Concurrent first callers create only one proxy to the base server. If a proxy already
        // exists, whichever server it points at receives the login packet.
        lock (lockObj)
        {  
            if (NetworkManager.WLYNetworkProxy == null)
            {
                Init();
                Connect(Defines.serverip_base, Defines.port_base);
            }
        }
        LoginSysPackage package = new LoginSysPackage(user,pwd,key, Defines.LOGON_TYPE_COMMAND);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        // On failure the base server address is refreshed over HTTP from Defines.serverip_url. The
        // response body is used as the new host with port_base, and the same package is resent
        // once. A failed or empty HTTP result returns -1; a second login failure returns that
        // ercode.
        if (e.ercode !=0)
        {
            Log.Debug("network", "Login_Sys error:"+e.ercode);
            HttpClient http = new HttpClient(Defines.serverip_url, null);
            if (http.Get()&& !string.IsNullOrEmpty(http.resultData))
            {
                Connect(http.resultData, Defines.port_base);
                e = WLYNetworkProxy.SendPacket(package);
                if (e.ercode != 0)
                {
                    return e.ercode;

                }
            }
            else
            { 
                return -1;
            }
        }
        {
            // Reached when the first or the retried login returned ercode 0. Row 0 must be [host,
            // port, key]; fewer than three cells or an empty host returns -1, and a non-numeric
            // port makes int.Parse throw. Example: ["h","9000","k1"] sets Defines.serverip to "h"
            // and Defines.port to 9000.
            List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            if (list.Count < 3)
            {
                return -1;
            }
            string ip = list[0];
            int port = int.Parse(list[1]);
            string key_auth = list[2];
            if (string.IsNullOrEmpty(ip))
            {
                return -1;
            }
            // Stored in Defines so that every later lazy connect in this class goes to the
            // business server.
            Defines.serverip = ip;
            Defines.port = port;
            // With isNotice the method stops here and returns 0. It keeps the current connection
            // and leaves Defines.net_key unchanged.
            if (isNotice)
            {
                return e.ercode;
            }
            // Switching servers: drop the base-server proxy, pause 100 ms, run Init again and
            // connect to the new address. It then logs in with the fixed admin pair and the key
            // from the reply, whatever user and pwd were passed in.
            NetworkManager.DisConnect();
            Thread.Sleep(100);
            Init();
            NetworkManager.Connect(Defines.serverip, Defines.port);
            LoginSysPackage package1 = new LoginSysPackage("admin", "admin", key_auth, Defines.LOGON_TYPE_COMMAND);
            DataEventArgs e1 = NetworkManager.WLYNetworkProxy.SendPacket(package1);
            // net_key is stored after the second login whatever that login's ercode is, and that
            // ercode is the method's result.
            Defines.net_key = key_auth;
            return e1.ercode;
        }
    }
    /// <summary>
    /// Uses PKT_CMD_EXEC, unlike Login. The reply row is [user id, area id, user name, error text],
    /// so it needs at least four cells or list[3] throws. Non-empty error text is returned and
    /// nothing is stored. Otherwise the session properties are set and "" is returned. No rows
    /// gives "neterror".
    /// </summary>
    static public string UserLogin(string name, string password)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);            
        }
        UserLoginPackage package = new UserLoginPackage(name, password, Defines.PKT_CMD_EXEC);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            if (list[3].Length > 0)
            {
                return list[3];
            }
            UserId = list[0];
            AreaID = list[1];
            UserName = list[2];
            UserNumber = name;
            return "";
        }
        Log.Debug("neterror", "neterror");
        return "neterror";
    }

    /// <summary>
    /// The password goes through CFDL.CommonFun.mEncrypt, which returns its result by ref into
    /// passwordmd5 (initially the plain text), and only that value is sent. The reply row is [user
    /// id, error text]. On success UserId and UserNumber are stored, AreaID is set to "", UserName
    /// is not touched, and "" is returned. No rows returns the registration-failed message.
    /// </summary>
    static public string UserReg(string name, string code, string password, string email, string phone)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        string passwordmd5 = password;
        CFDL.CommonFun.mEncrypt(password, ref passwordmd5);
       
        UserRegPackage package = new UserRegPackage(name, code, passwordmd5, email, phone);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            if (list[1].Length > 0)
            {
                return list[1];
            }
            UserId = list[0];
            AreaID ="";
            UserNumber = name;
            return "";
        }
        return "注册失败，请检查网络！";
    }

    /// <summary>
    /// The reply row holds one message cell: non-empty text is returned as the error, "" means
    /// success, and no rows returns the password-recovery-failed message.
    /// </summary>
    static public string ResetPassword_SendEmail(string email)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ResetPasswordPackage package = new ResetPasswordPackage(email);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            if (list[0].Length > 0)
            {
                return list[0];
            }
            return "";
        }
        return "找回密码失败，请检查网络！";
    }
    //加载除品牌外的常量数据
    static public int ConstantDataAsk()
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ConstantPackage package = new ConstantPackage();
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        ConstStrings.Clear();
        ConstList.Clear();
        for (int i = 1; i < e.count; i++)
        {
            List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
            ConstStrings.Add(int.Parse(list[1]), list[2]);
            Const cnst = Const.Create(list);
            if (cnst != null)
            {
                ConstList.Add(cnst);
            }
        }        
        return e.ercode;
    }
    //加载首页广告图片数据
    static public int HomePageImageListAsk()
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        HomePageImagePackage package = new HomePageImagePackage();
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        HomePageImageList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                HomePageImageInfo image = HomePageImageInfo.Create(list);
                if (image != null)
                {
                    HomePageImageList.Add(image);
                }
            }
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }
        return -1;
    }
    //加载首页特惠数据
    static public int HomePageSalesImageInfoAsk()
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        HomePageSalesImagePackage package = new HomePageSalesImagePackage();
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        HomePageSalesImageList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                HomePageSalesImageInfo info = HomePageSalesImageInfo.Create(list);
                if (info != null)
                {
                    HomePageSalesImageList.Add(info);
                }
            }
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }
        return -1;
    }

    /// <summary>
    /// Uses the proxy's dedicated image-download call instead of SendPacket. A null or empty path
    /// returns "" without sending, after the lazy connect has already run. The first data entry is
    /// returned as delivered, with no JSON decoding; a null reply or no data gives "".
    /// </summary>
    static public string DownImageAsk(string imagePath)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        if (string.IsNullOrEmpty(imagePath))
        {
            return "";
        }
        DataEventArgs e = WLYNetworkProxy.SendPacket_Image_Download(imagePath);
        if (e != null && e.datalist != null)
        {
            return e.datalist[0];
        }
        return "";
    }
    /// <summary>
    /// With ercode 0, the upload counts as successful only if the first data entry equals "OK"
    /// ignoring case; any other text returns -1. Ercode 0 with no data returns 0, and a nonzero
    /// ercode is returned as is.
    /// </summary>
    static public int UploadImageAsk(string imagecmd)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        DataEventArgs e = WLYNetworkProxy.SendPacket_Image_Upload(imagecmd);
        if (e.ercode == 0 && e.datalist != null && e.datalist[0].ToUpper() != "OK")
        {
            return -1;
        }
        return e.ercode;
    }
  
    //加载三级类别数据
    static public int ProductCategoryListAsk()
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        PProductCategoryPackage package = new PProductCategoryPackage();
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        ProductCategoryList.Clear();
        if (e.datalist != null)
        {
            for (int i = 1; i < e.count; i++)
            {
                List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                ProductCategoryInfo info = ProductCategoryInfo.Create(list);
                if (info != null)
                {
                    ProductCategoryList.Add(info);
                }
            }
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }
        return -1;
    }
    //加载三级类别数据-自定义-精确加载全部三级分类
    static public int AllProductCategoryListAsk(ref List<ProductCategoryInfo> list_)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        AllProductCategoryPackage package = new AllProductCategoryPackage();
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        list_.Clear();
        if (e.datalist != null)
        {
            for (int i = 1; i < e.count; i++)
            {
                List<string> list = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                ProductCategoryInfo info = ProductCategoryInfo.Create(list);
                if (info != null)
                {
                    list_.Add(info);
                }
            }
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }
        return -1;
    }
    //加载产品数据
    static public int ProductListAsk(int pageindex, string wherestr, ref List<ProductInfo> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ProductPackage package = new ProductPackage(pageindex, wherestr, " ");
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        list.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                ProductInfo info = ProductInfo.Create(l);
                if (info != null)
                {
                    list.Add(info);
                }
            }
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }
        return -1;
    }
    //加载类别产品数据
    static public int ProductListForCategoryAsk(int pageindex, string flag, string orderbyflag, int orderby)
    {

        if (NetworkManager.WLYNetworkProxy == null)
        {

            Init();

            Connect(Defines.serverip, Defines.port);
        }
        ProductForCategoryPackage package = new ProductForCategoryPackage(pageindex, flag, orderbyflag, orderby);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        ProductListForCategory.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {

                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                ProductInfo info = ProductInfo.Create(l);

                if (info != null)
                {
                    ProductListForCategory.Add(info);

                }

            }
        }
        if (e.datalist != null)
        {

            return e.ercode;
        }

        return -1;
    }

    /// <summary>
    /// Every filter is passed to the package as text. Results are appended to the caller's list
    /// without clearing it, so the caller must clear the list before starting a new search.
    /// </summary>
    static public int FindProductForConditionAsk_(int pageindex, string categorylist, string brandlist, string pricelist, string pricefrom, string priceto, string degreelist, string speclist, string flavorlist, string placelist, ref List<ProductInfo> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        FindProductForConditionPackage_ package = new FindProductForConditionPackage_(pageindex, categorylist, brandlist, pricelist, pricefrom, priceto, degreelist, speclist, flavorlist, placelist);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {

                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                ProductInfo info = ProductInfo.Create(l);

                if (info != null)
                {
                    list.Add(info);

                }

            }
        }
        if (e.datalist != null)
        {

            return e.ercode;
        }


        return -1;
    }
    /// <summary>
    /// Like FindProductForConditionAsk_, results are appended to the caller's list without
    /// clearing; the filter is a single where string plus ordering arguments.
    /// </summary>
    static public int FindProductForConditionAsk(int pageindex, string wherestr, string orderbyflag, int orderby, ref List<ProductInfo> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        FindProductForConditionPackage package = new FindProductForConditionPackage(pageindex, wherestr, orderbyflag, orderby);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {

                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                ProductInfo info = ProductInfo.Create(l);

                if (info != null)
                {
                    list.Add(info);

                }

            }
        }
        if (e.datalist != null)
        {

            return e.ercode;
        }
        

        return -1;
    }

    /// <summary>
    /// All cart fields are supplied by the caller. Any nonzero server code collapses to -1.
    /// </summary>
    static public int BuyOrAddShoppingCart_(string SPBID, string HYBID, string JG, string SL, string HJJE, string SFCJYH, string ORDERID)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        BuyOrAddShoppingCartPackage_ package = new BuyOrAddShoppingCartPackage_(SPBID, HYBID, JG, SL, HJJE, SFCJYH, ORDERID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.ercode == 0)
        {
            return 0;
        }

        return -1;
    }

    //购买或加入购物车
    static public int BuyOrAddShoppingCart(string spbid, string sl)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        BuyOrAddShoppingCartPackage package = new BuyOrAddShoppingCartPackage(AreaID, UserId, spbid, sl);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.ercode == 0)
        {
            return 0;
        }

        return -1;
    }

    /// <summary>
    /// Builds filter text for rows with this product and member, scbz=0 and an empty orderid, then
    /// reads a count from the first cell of row 0. Returns 0 when the count is above 0 (already in
    /// the cart), -1 when it is 0, and -2 when there are no rows. Example: reply ["2"] gives 0. The
    /// meaning of 0 is the reverse of CheckAttention.
    /// </summary>
    static public int CheckShoppingCart(string SPBID, string HYBID, string SL)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        CheckShoppingCartPackage package = new CheckShoppingCartPackage("and SPBID=" + SPBID + " and HYBID=" + HYBID + " and scbz=0 and isnull(orderid,'')=''");

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);           

            int num = int.Parse(l[0]);
            if (num > 0)
            {
                //商品如果已经在购物车里面了，那就返回0;                
                return 0;
            }
            return -1;
        }

        return -2;
    }

    //收藏商品
    static public int AddAttention(string HYBID, string GZLB, string SPBID, string GZJG, string JJTZ)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        AddAttentionPackage package = new AddAttentionPackage( HYBID,  GZLB,  SPBID,  GZJG,  JJTZ);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    /// <summary>
    /// Reads a count from the first cell of row 0. Returns -1 when the count is above 0 (already
    /// followed), 0 when it is 0, and -2 when there are no rows. Example: reply ["0"] gives 0,
    /// meaning the follow may be added.
    /// </summary>
    static public int CheckAttention(int pageindex, string HYBID, string GZLB, string SPBID)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        CheckAttentionPackage package = new CheckAttentionPackage(pageindex, "and HYBID=" + HYBID + " and GZLB=" + GZLB + " and SPBID=" + SPBID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);

            int num = int.Parse(l[0]);
            if (num > 0)
            {
                //商品已经收藏                
                return -1;
            }
           return 0;
        }

        return -2;
    }

    //商品评论
    static public int Comment(int pageindex,int SPBID)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        CommentPackage package = new CommentPackage(pageindex, "and SPID="+SPBID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        CommentList.Clear();
        if (e.datalist != null)
        {
            for (int i = 1; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                CommentInfo info = CommentInfo.Create(l);

                if (info != null)
                {
                    CommentList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //猜你喜欢
    static public int OtherChoices(int pageindex, int SPBID)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OtherChoicesPackage package = new OtherChoicesPackage(pageindex, "and SPID=" + SPBID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        OtherChoicesList.Clear();
        if (e.datalist != null)
        {
            for (int i = 1; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                OtherChoicesInfo info = OtherChoicesInfo.Create(l);

                if (info != null)
                {
                    OtherChoicesList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //新建订单
    static public int CreateOrder(
        int HYBID_in,
        string SHY_in,//收货人
        string XXDZ_in,//详细地址
        string LCFS_in,//物流方式
        string YB_in,//邮编
        string JD_in,//经度
        string WD_in,//维度
        string JQZ_in,//经纬误差
        string SFSYJQ_in,//是否使用券
        string ZFFS_in,//支付方式
        string SFKP_in,//是否开票
        string FPTT_in,//发票抬头
        string HJJE_in,//合计金额
        string YHJE_in,//优惠金额
        string ZFJE_in,//支付金额
        string DDLY_in,//订单来源
        string SFYLP_in,//是否有赠品
        string IPDZ_in,//IP地址
        string DLQY1,//地理区域-省
        string DLQY2,//地理区域-市
        string DLQY3//地理区域-区
        )
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        CreateOrderPackage package = new CreateOrderPackage(HYBID_in, SHY_in, XXDZ_in, LCFS_in, YB_in, JD_in, WD_in, JQZ_in, SFSYJQ_in, ZFFS_in, SFKP_in, FPTT_in, HJJE_in, YHJE_in, ZFJE_in, DDLY_in, SFYLP_in, IPDZ_in, DLQY1, DLQY2, DLQY3);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //地理区域
    static public int GeographicalArea(int pageindex, string wherestr)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        GeographicalAreaPackage package = new GeographicalAreaPackage(pageindex, wherestr);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        GeographicalAreaList.Clear();
        if (e.datalist != null)
        {
            for (int i = 1; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                GeographicalAreaInfo info = GeographicalAreaInfo.Create(l);

                if (info != null)
                {
                    GeographicalAreaList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }

    //商品分类
    static public int ProductClassifyListAsk(int pageindex, string wherestr, string orderstr)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ProductClassifyPackage package = new ProductClassifyPackage(pageindex, wherestr, orderstr);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        ProductClassifyList.Clear();
        if (e.datalist != null)
        {
            for (int i = 1; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                ProductClassifyInfo info = ProductClassifyInfo.Create(l);

                if (info != null)
                {
                    ProductClassifyList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //活动专区
    static public int ActivityAreaListAsk(int pageindex, string wherestr)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ActivityAreaPackage package = new ActivityAreaPackage(pageindex, wherestr);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        ActivityAreaList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                ActivityAreaInfo info = ActivityAreaInfo.Create(l);

                if (info != null)
                {
                    ActivityAreaList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //连接服务器
    static public void ConnectLogin()
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        LoginPackage package = new LoginPackage("", "", Defines.LOGON_TYPE_COMMAND);
        NetworkManager.WLYNetworkProxy.SendPacket(package);
    }  

    //用户数据
    static public int UserInfoListAsk(string userid)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        UserInfoListPackage package = new UserInfoListPackage(userid);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        UserInfoList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                UserInfo info = UserInfo.Create(l);

                if (info != null)
                {
                    UserInfoList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //修改用户信息
    static public int ModifyUserInfo(string id, string XM, string SJH, string DZYX, string XB, string AreaID,ref string ErrMsg)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ModifyUserInfoPackage package = new ModifyUserInfoPackage(id, XM, SJH, DZYX, XB, AreaID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            if (e.datalist != null && e.datalist.Length >= 1)
            {
                 ErrMsg = JsonConvert.DeserializeObject<List<string>>(e.datalist[0])[0];
            }
            return e.ercode;
        }
        return -1;
    }

    //用户消息
    static public int UserMsgListAsk(string userid)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        UserMsgListPackage package = new UserMsgListPackage(userid);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        UserMsgList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                UserMsgInfo info = UserMsgInfo.Create(l);

                if (info != null)
                {
                    UserMsgList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //用户地址
    static public int AddressListAsk(string userid,int pageindex)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        string wherestr = " and HYID=" + userid;
        AddressPackage package = new AddressPackage(pageindex,wherestr);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        AddressList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                AddressInfo info = AddressInfo.Create(l);

                if (info != null)
                {
                    AddressList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //取用户默认地址(为空)
    static public int GetDefaultAddress(string hyid, ref AddressInfo addressinfo)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        GetDefaultAddressPackage package = new GetDefaultAddressPackage(hyid);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null && e.datalist.Length > 0)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            addressinfo = AddressInfo.Create(l);
        }

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //用户地址模型
    static public int GetAddressModel(string id, ref AddressInfo addressinfo)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        GetAddressModelPackage package = new GetAddressModelPackage(id);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null && e.datalist.Length > 0)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            addressinfo = AddressInfo.Create(l);
        }

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }

    //新增地址信息
    static public int AddUserAddressInfo(string ID, string HYID, string SHRDH, string SHRDH2, string SHRDZ, string SHRMC, string SHRYB, string SHRDQ, string SHRYX, string DLQY1, string DLQY2, string DLQY3)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        AddUserAddressInfoPackage package = new AddUserAddressInfoPackage(ID, HYID, SHRDH, SHRDH2, SHRDZ, SHRMC, SHRYB, SHRDQ, SHRYX, DLQY1, DLQY2, DLQY3);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //修改地址信息
    static public int ModifyUserAddressInfo(string ID, string HYID, string SHRDH, string SHRDH2, string SHRDZ, string SHRMC, string SHRYB, string SHRDQ, string SHRYX, string DLQY1, string DLQY2, string DLQY3)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ModifyUserAddressInfoPackage package = new ModifyUserAddressInfoPackage(ID, HYID, SHRDH, SHRDH2, SHRDZ, SHRMC, SHRYB, SHRDQ, SHRYX, DLQY1, DLQY2, DLQY3);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }

    //删除地址信息
    static public int DelUserAddressInfo(string ID)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        DelUserAddressInfoPackage package = new DelUserAddressInfoPackage(ID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //购物车
    static public int ShoppingCartListAsk(string pagewhere, ref List<ShoppingCartInfo> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ShoppingCartPackage package = new ShoppingCartPackage(pagewhere);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        list.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                ShoppingCartInfo info = ShoppingCartInfo.Create(l);

                if (info != null)
                {
                    list.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //删除购物车
    static public int DelShoppingCartInfo(string ID)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        DelShoppingCartInfoPackage package = new DelShoppingCartInfoPackage(ID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }

    //地区邮政编码
    static public int GetDlqyb(string pagewhere, ref List<Dlqyb> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        DlqybPackage package = new DlqybPackage(pagewhere);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                Dlqyb info = Dlqyb.Create(l);

                if (info != null)
                {
                    list.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //取上次下单用户信息
    static public int GetOrder_UserLastInfo(ref Order_UserLastInfo list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        Order_UseLastInfoPackage package = new Order_UseLastInfoPackage(UserId);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                list = Order_UserLastInfo.Create(l);

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }

        return -1;
    }
    //修改上次下单用户信息
    static public int EditOrder_UserLastInfo(Order_UserLastInfo info)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        EditOrder_UseLastInfoPackage package = new EditOrder_UseLastInfoPackage(info);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }

    //店铺信息
    static public int GetShops(string jd, string wd, ref List<Shop> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ShopPackage package = new ShopPackage(NetworkManager.UserId, jd, wd);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                Shop info = Shop.Create(l);
                if (info != null)
                {
                    list.Add(info);
                }
            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    /// <summary>
    /// Unlike GetShops, sends only the coordinates. Results are still appended without clearing.
    /// </summary>
    static public int GetNearShops(string jd, string wd, ref List<Shop> list)
    {
        
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ShopNearPackage package = new ShopNearPackage( jd, wd);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                Shop info = Shop.Create(l);
                if (info != null)
                {
                    list.Add(info);
                }
            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
       
    }

    //提交结算信息
    static public int OrderRefresh(string ids, string nums)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OrderRefreshPackage package = new OrderRefreshPackage(NetworkManager.UserId, ids, nums);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //提交产品仓储登记
    static public int SphgbWaitStatic(string spid,string num)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        SphgbWaitStaticPackage package = new SphgbWaitStaticPackage(NetworkManager.UserId, spid, num);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //取消产品仓储登记
    static public int SphgbCancelWaitStatic()
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        SphgbCancelWaitStaticPackage package = new SphgbCancelWaitStaticPackage(NetworkManager.UserId);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //订单处理
    static public int OrderProcessing(decimal couponMoney_in,  int addressID_in, int payType_in, int invoice_use_in, int invoice_type_in, int invoice_title_type_in, string invoice_title_in, int invoice_send_type_in, string invoice_express_contact_in, string invoice_express_tel_in, string invoice_express_address_in, string invoice_express_mobile_in, string invoice_express_email_in, string invoice_content_type_in, int orderSource,ref int sendorderID,ref string errMsg_out)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OrderProcessingPackage package = new OrderProcessingPackage(NetworkManager.UserId, couponMoney_in,  addressID_in,  payType_in,  invoice_use_in,  invoice_type_in,  invoice_title_type_in,  invoice_title_in,  invoice_send_type_in,  invoice_express_contact_in,  invoice_express_tel_in,  invoice_express_address_in,  invoice_express_mobile_in,  invoice_express_email_in,  invoice_content_type_in.ToString(),  orderSource);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null && e.datalist.Length > 0)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            sendorderID = int.Parse(l[0]);
            errMsg_out = l[1];
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }

    //订单收货列表
    static public int ReceiveOrdersListAsk(string pagewhere)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ReceiveOrdersPackage package = new ReceiveOrdersPackage(pagewhere);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        ReceiveOrdersList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                ReceiveOrdersInfo info = ReceiveOrdersInfo.Create(l);

                if (info != null)
                {
                    ReceiveOrdersList.Add(info);

                }

            }
        }
        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //确认收货和评论
    static public int ConfirmReceiptAndComments(string DDID, string HYBID, string PLNR)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ConfirmReceiptAndCommentsPackage package = new ConfirmReceiptAndCommentsPackage(DDID, HYBID, PLNR);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }
    //我的关注列表
    static public int MyConcernListAsk(string userid, int gzlb)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        MyConcernPackage package = new MyConcernPackage(userid, gzlb.ToString());

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        MyConcernList.Clear();
        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                MyConcernInfo info = MyConcernInfo.Create(l);

                if (info != null)
                {
                    MyConcernList.Add(info);

                }

            }
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }

        return -1;
    }
    //我的订单列表
    static public int OrderQueryAsk(int pageindex, int ordertype,string wherestr, string orderstr, ref List<OrderReport> list)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OrderQueryPackage package = new OrderQueryPackage(NetworkManager.UserId,ordertype, wherestr,
            orderstr, pageindex);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null)
        {
            for (int i = 0; i < e.count; i++)
            {
                List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);

                OrderReport info = OrderReport.Create(l);

                if (info != null)
                {
                    list.Add(info);

                }

            }
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }

        return -1;
    }
    //订单统计
    static public int OrderQueryCountAsk(ref int waitpay, ref int waitsend, ref int waitrece, ref int waitself)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OrderQueryCountPackage package = new OrderQueryCountPackage(NetworkManager.UserId);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null && e.count >= 1)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            waitpay = Convert.ToInt32(l[0]);
            waitsend = Convert.ToInt32(l[1]);
            waitrece = Convert.ToInt32(l[2]);
            waitself = Convert.ToInt32(l[3]);
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }

        return -1;
    }
    //取消订单
    static public int OrderCancelAsk(string orderid, ref string msg)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OrderCancelPackage package = new OrderCancelPackage(NetworkManager.UserId, orderid);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null && e.count >= 1)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            msg = l[0];
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }

        return -1;
    }
    //订单收货
    static public int OrderReceAsk(string orderid, ref string msg)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        OrderRecePackage package = new OrderRecePackage(NetworkManager.UserId, orderid);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null && e.count >= 1)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            msg = l[0];
        }
        if (e.datalist != null)
        {
            return e.ercode;
        }

        return -1;
    }
    /// <summary>
    /// Returns a new empty SendOrder when there are no rows, and the result of SendOrder.Create for
    /// row 0 otherwise. ercode is never checked, so callers can only judge failure from the
    /// returned object.
    /// </summary>
    static public SendOrder GetSendOrderAsk(string id)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        SendOrder order = new SendOrder();
        SendOrderPackage package = new SendOrderPackage(id);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.datalist != null && e.count >= 1)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            order = SendOrder.Create(l);
        }
        return order;
    }
    //删除关注信息
    static public int DelMyConcernInfo(string ID)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        DelMyConcernInfoPackage package = new DelMyConcernInfoPackage(ID);

        DataEventArgs e = WLYNetworkProxy.SendPacket(package);

        if (e.ercode == 0)
        {
            return e.ercode;
        }
        return -1;
    }

    //修改密码
    static public string ModifyPassword(string oldpwd,string newPwd)
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        ModifyPasswordPackage package = new ModifyPasswordPackage(oldpwd, newPwd);
        DataEventArgs e = WLYNetworkProxy.SendPacket(package);
        if (e.datalist != null)
        {
            List<string> l = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
            if (l[0].Length > 0)
            {
                return l[0];
            }
            return "";
        }
        return "登陆失败，请检查网络！";
    }
    /// <summary>
    /// Connects if needed and returns the proxy's WebKey; no packet is sent here.
    /// </summary>
    static public string GetWebKey()
    {
        if (NetworkManager.WLYNetworkProxy == null)
        {
            Init();
            Connect(Defines.serverip, Defines.port);
        }
        return NetworkManager.WLYNetworkProxy.WebKey;
    }
    /// <summary>
    /// Backing store for SPOutArg; null until SPOutArg is first read.
    /// </summary>
    static private Dictionary<string,int> SPOutArg_=  null;

    /// <summary>
    /// Built on first access. It maps upper-cased function names to the exact number of output
    /// values their single reply row must carry; for example "QT_ORDERS_GETCOUNT" maps to 4.
    /// Upper-casing the keys lets OutParaCountValid match names in any letter case.
    /// </summary>
    static private Dictionary<string, int> SPOutArg
    {
        get {
            if (SPOutArg_ == null)
            {
                SPOutArg_ = new Dictionary<string, int>();
                SPOutArg_.Add("HT_JSD_ZT".ToUpper(), 2);
                SPOutArg_.Add("HT_Order_Refresh".ToUpper(), 1);
                SPOutArg_.Add("HT_orders_FH".ToUpper(), 2);
                SPOutArg_.Add("HT_SendOrder_GetModel2_v1".ToUpper(), 5);
                SPOutArg_.Add("jxs_getinfo".ToUpper(), 4);
                SPOutArg_.Add("KF_GETKFZH_v2".ToUpper(), 3);
                SPOutArg_.Add("KF_GetNewMessageCount".ToUpper(), 1);
                SPOutArg_.Add("MobileVerifyCode_Get".ToUpper(), 2);
                SPOutArg_.Add("Product_Activity_Valid".ToUpper(), 1);
                SPOutArg_.Add("Product_CheckStock_v1".ToUpper(), 1);
                SPOutArg_.Add("Product_Get_Stock_v1".ToUpper(), 1);
                SPOutArg_.Add("QT_CarCheck".ToUpper(), 1);
                SPOutArg_.Add("QT_Get_Shopping_Cart_Count".ToUpper(), 1);
                SPOutArg_.Add("QT_Order_Comment".ToUpper(), 1);
                SPOutArg_.Add("QT_Order_Processing".ToUpper(), 2);
                SPOutArg_.Add("QT_Order_Received".ToUpper(), 1);
                SPOutArg_.Add("QT_Orders_Cancel".ToUpper(), 1);
                SPOutArg_.Add("QT_Orders_GetCommentCount".ToUpper(), 1);
                SPOutArg_.Add("QT_Orders_GetCount".ToUpper(), 4);
                SPOutArg_.Add("QT_ResetPassword_SendEmail".ToUpper(), 1);
                SPOutArg_.Add("QT_USER_LOGIN_v1".ToUpper(), 4);
                SPOutArg_.Add("QT_USER_REG".ToUpper(), 2);
                SPOutArg_.Add("SalesArea_GetAreaPerson".ToUpper(), 4);
                SPOutArg_.Add("TextNote_Get".ToUpper(), 1);
                SPOutArg_.Add("User_Activate".ToUpper(), 1);
                SPOutArg_.Add("User_ChangePasswordForVerifyCode".ToUpper(), 1);
                SPOutArg_.Add("User_PhotoUpdate_v1".ToUpper(), 1);
                SPOutArg_.Add("User_PhotoValid".ToUpper(), 1);
                SPOutArg_.Add("zz_hyzx_GetInfo".ToUpper(), 7);
                SPOutArg_.Add("zz_Scan_GetInfo".ToUpper(), 5);
            } 
           return SPOutArg_;
        }
    }
    //检查外参数是否合法
    static public bool OutParaCountValid(NetPackage inPackage, DataEventArgs outArgs)
    {
        //返回的握手包，不需要验证外参数
        if (inPackage == null)
        {
            return true;
        }
        // The name comes from the package's JSON data. It is upper-cased and stripped of square
        // brackets to match the SPOutArg keys; for example "[QT_User_Reg]" becomes "QT_USER_REG".
        string fun = inPackage.JsonData["FunName"].ToString();
        fun = fun.ToUpper().Replace("[", "").Replace("]", "");
        // Functions missing from the table are not checked and always pass.
        if (!SPOutArg.ContainsKey(fun))
        {
            return true;
        }
        // A listed function must answer with exactly one row; no reply, no rows or several rows
        // fail.
        if (outArgs == null || outArgs.datalist == null || outArgs.datalist.Length != 1)
        {
            return false;
        }
        // Example: QT_ORDERS_GETCOUNT answering ["1","2","0","3"] has 4 values, equal to the
        // table's 4, so it is valid. A 3-value reply would be logged under its name and rejected.
        int out_count = JsonConvert.DeserializeObject<List<string>>(outArgs.datalist[0]).Count;
        bool valid = out_count == SPOutArg[fun];
        if (!valid)
        {
            Log.Debug("OutParaCountValid", fun);

        }
        return valid;
    }
}
