/*
 * Defines the numeric request types and a registry that maps each one to a static handler, then
 * sends requests over a CFDL.CommonFun socket and returns its DataEventArgs results.
 * DataEntity.Init finds every IDataEntry type by reflection and calls its static Initialize, which
 * calls NetworkProxy.RegisterProtocol to fill a static array indexed by request type. Each
 * NetworkProxy send records the packet's type in NetRequestType under a shared lock, so
 * OnHandleMessageEvent picks the handler of the most recent send. Handlers such as those in
 * OtherData deserialize the first result row as a JSON string list and raise static events.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using Android.Util;
using Newtonsoft.Json;

using Org.Json;
using CFDL;
namespace alsavex
{
    //network protocol type
    public class NetPackageType
    {
        /// <summary>
        /// Values here are used directly as indexes into NetworkProxy.protocolHandle_, so each must
        /// stay below NetPackageType_Count.
        /// </summary>
        public const int NetPackageType_Boardcast = 0;
        public const int NetPackageType_Login = 1;

        /// <summary>
        /// Constant and Default both equal 2, so a handler registered for one is also the handler
        /// for the other.
        /// </summary>
        public const int NetPackageType_Constant = 2;

        public const int NetPackageType_Default = 2;
        public const int NetPackageType_SYTPBList = 3;

        //download image
        public const int NetPackageType_DownImage = 4;

        public const int NetPackageType_SPLBBList = 5;

        //products list
        public const int NetPackageType_ProductList = 6;

        // add product to shopping cart
        public const int NetPackageType_AddShoppingCart = 7;

        //check product in shopping cart
        public const int NetPackageType_CheckShoppingCart = 8;

        // add product to my attention
        public const int NetPackageType_AddAttention = 9;
		
        //check product in my attention
        public const int NetPackageType_CheckAttention = 10;

        // message board
        public const int NetPackageType_Comment = 11;

        //other choices
        public const int NetPackageType_OtherChoices = 12;

        //create order
        public const int NetPackageType_CreateOrder = 13;

        //GeographicalArea
        public const int NetPackageType_GeographicalArea = 14;

        // user login
        public const int NetPackageType_UserLogin = 15;
        //user reg
        public const int NetPackageType_UserReg = 16;

        public const int NetPackageType_ProductClassifyList = 17;

        public const int NetPackageType_ActivityAreaList = 18;

		public const int NetPackageType_UserInfoList = 19;
		public const int NetPackageType_ModifyUserInfo = 20;
		public const int NetPackageType_UserMsgList = 21;
		public const int NetPackageType_HT_shdzb_GetList = 22;
		public const int NetPackageType_ModifyUserAddressInfo = 23;
		public const int NetPackageType_DelUserAddressInfo = 24;
		public const int NetPackageType_My_ConcernInfo = 25;
        public const int NetPackageType_DelMy_ConcernInfo = 26;
        public const int NetPackageType_ShoppingCartInfo = 27;
        public const int NetPackageType_ReceiveOrderInfo = 28;
        public const int NetPackageType_ConfirmReceiptAndCommentsInfo = 29;
        public const int NetPackageType_DelShoppingCartInfo = 30;
        public const int NetPackageType_CXSPLBBList = 31;
        public const int NetPackageType_ProductListForCategory = 32;
        public const int NetPackageType_AddUserAddressInfo = 33;
        public const int NetPackageType_DefaultAddressInfo = 34;
        /// <summary>
        /// Shop and OrderRefresh both equal 35 and share one handler slot.
        /// </summary>
        public const int NetPackageType_Shop = 35;
        public const int NetPackageType_OrderRefresh = 35;
        public const int NetPackageType_XiaoXiList = 48;
        public const int NetPackageType_ModifyPassword = 49;
        /// <summary>
        /// Sets the length of the handler array, so any value of 100 or more passed to
        /// RegisterProtocol throws IndexOutOfRangeException.
        /// </summary>
        public const int NetPackageType_Count = 100;
    }
    /// <summary>
    /// Request of type 0 that reuses the login command with the notify logon type in its JSON body.
    /// </summary>
    public class BroadcastPackage : NetPackage
    {
        public BroadcastPackage()
            : base(NetPackageType.NetPackageType_Boardcast)
        {
            PacketCommand = Defines.PKT_CMD_LOGIN;
            JsonData["logonType"] = Defines.LOGON_TYPE_NOTIFY;
        }
    }
    /// <summary>
    /// Startup hook that must run before any response is dispatched, because the handler array is
    /// empty until each Initialize has been called.
    /// </summary>
    public class DataEntity
    {
        //register the deal event functions of every IDataEntry type
        public static void Init()
        {
            // Only types in the assembly that declares IDataEntry are scanned, so implementations
            // in other assemblies are not registered.
            foreach (Type type in Assembly.GetAssembly(typeof(IDataEntry)).GetTypes())
            {
                // The interface is matched by its simple name.
                if (type.GetInterface("IDataEntry") != null)
                {
                    // GetMethod finds only a public Initialize, and Invoke passes a null target
                    // and no arguments, so the method must be static and parameterless; a type
                    // without one is skipped silently.
                    MethodInfo method = type.GetMethod("Initialize");
                    if (method != null)
                        method.Invoke(null, null);
                }
            }
        }

    }
    /// <summary>
    /// Product record filled from one positional row of strings; most setters are private, so
    /// values come from Create, while CD, IMGPATH and the PRICE fields can be changed afterwards.
    /// </summary>
    public class ProductInfo : Java.Lang.Object
    {
        public string ID                        { get; private set; }
        public string SPBH                      { get; private set; }
        public string SPMC                      { get; private set; }
        public string SPBZ                      { get; private set; }
        public string MCJX                      { get; private set; }
        public string SCJ { get; private set; }
        public string CXJ { get; private set; }
        public string JZL { get; private set; }
        public string CD                        { get; set; }
        public string JC                        { get; private set; }
        public string SL                        { get; private set; }
        public string JXRY                      { get; private set; }
        public string JJD                       { get; private set; }
        public string LZGY                      { get; private set; }
        public string CCTJ                      { get; private set; }
        public string YL                        { get; private set; }
        public string XX                        { get; private set; }
        public string GG                        { get; private set; }
        public string RL                        { get; private set; }
        public string CXSPLBBID                 { get; private set; }
        public string CPSM                      { get; private set; }
        public string SPLBBID                   { get; private set; }
        public string DW { get; private set; }
        public string LPBID                     { get; private set; }
        public string JF                        { get; private set; }
        public string JFSM                      { get; private set; }
        public string YWSTD                     { get; private set; }
        public string YWWH                      { get; private set; }
        public string SCZC                      { get; private set; }
        public string URL                       { get; private set; }
        public string IMGPATH                   { get; set; }
        public string PRICE                     { get; set; }
        public string PRICE1 { get; set; }
        public string PRICE2 { get; set; }
        public string PRICE3 { get; set; }
        public string PRICE4 { get; set; }
        /// <summary>
        /// Reads indexes 1 to 35 in declaration order and skips index 0, so callers must keep the
        /// row's column order exactly.
        /// </summary>
        public static ProductInfo Create(List<string> strList)
        {
            // At least 36 entries are needed: index 0 plus 35 fields. A shorter or null row
            // returns null rather than a partial object.
            if (strList == null || strList.Count <= 35)
            {
                Log.Error("crate data array error", "");
                return null;
            }

            ProductInfo pInfo = new ProductInfo();
            // Starts at 1. ID is taken from index 1 and SCZC from index 29.
            int i = 1;
            pInfo.ID = strList[i++];
            pInfo.SPBH = strList[i++];
            pInfo.SPMC = strList[i++];
            pInfo.SPBZ = strList[i++];
            pInfo.MCJX = strList[i++];
            pInfo.SCJ = strList[i++];
            pInfo.CXJ = strList[i++];
            pInfo.JZL = strList[i++];
            pInfo.CD = strList[i++];
            pInfo.JC = strList[i++];
            pInfo.SL = strList[i++];
            pInfo.JXRY = strList[i++];
            pInfo.JJD = strList[i++];
            pInfo.LZGY = strList[i++];
            pInfo.CCTJ = strList[i++];
            pInfo.YL = strList[i++];
            pInfo.XX = strList[i++];
            pInfo.GG = strList[i++];
            pInfo.RL = strList[i++];
            pInfo.CXSPLBBID = strList[i++];
            pInfo.CPSM = strList[i++];
            pInfo.SPLBBID = strList[i++];
            pInfo.DW = strList[i++];
            pInfo.LPBID = strList[i++];
            pInfo.JF = strList[i++];
            pInfo.JFSM = strList[i++];
            pInfo.YWSTD = strList[i++];
            pInfo.YWWH = strList[i++];
            pInfo.SCZC = strList[i++];
            // A blank MCJX, including one that is only whitespace, falls back to SPMC.
            if (string.IsNullOrWhiteSpace(pInfo.MCJX))
                pInfo.MCJX = pInfo.SPMC;
            try
            {
                // URL is index 30; PRICE through PRICE4 then take indexes 31 to 35.
                pInfo.URL = strList[i++];
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            
            pInfo.PRICE = strList[i++];
            pInfo.PRICE1 = strList[i++];
            pInfo.PRICE2 = strList[i++];
            pInfo.PRICE3 = strList[i++];
            pInfo.PRICE4 = strList[i++];
            return pInfo;
        }
    }
    /// <summary>
    /// Static handlers for the password change, login and constant-table responses, each exposed as
    /// events that UI code can subscribe to.
    /// </summary>
    public class OtherData : IDataEntry
    {
        //ModifyPassword
        private static System.Action OnModifyPasswordSuccessAction;
        /// <summary>
        /// The add and remove accessors retry a compare-and-swap until no other thread has replaced
        /// the delegate between the read and the write, so subscribing from several threads loses
        /// no handler.
        /// </summary>
        public static event System.Action OnModifyPasswordSuccess
        {
            add
            {
                Action origin = OnModifyPasswordSuccessAction;
                Action comparand;
                do
                {
                    comparand = origin;
                    Action value2 = (Action)Delegate.Combine(comparand, value);
                    origin = System.Threading.Interlocked.CompareExchange(ref OnModifyPasswordSuccessAction, value2, comparand);
                }
                while (origin != comparand);
            }
            remove
            {
                Action origin = OnModifyPasswordSuccessAction;
                Action comparand;
                do
                {
                    comparand = origin;
                    Action value2 = (Action)Delegate.Remove(comparand, value);
                    origin = System.Threading.Interlocked.CompareExchange(ref OnModifyPasswordSuccessAction, value2, comparand);
                }
                while (origin != comparand);
            }
        }
        private static System.Action<string> OnModifyPasswordFailedAction;
        public static event System.Action<string> OnModifyPasswordFailed
        {
            add
            {
                Action<string> origin = OnModifyPasswordFailedAction;
                Action<string> comparand;
                do
                {
                    comparand = origin;
                    Action<string> value2 = (Action<string>)Delegate.Combine(comparand, value);
                    origin = System.Threading.Interlocked.CompareExchange(ref OnModifyPasswordFailedAction, value2, comparand);
                }
                while (origin != comparand);
            }
            remove
            {
                Action<string> origin = OnModifyPasswordFailedAction;
                Action<string> comparand;
                do
                {
                    comparand = origin;
                    Action<string> value2 = (Action<string>)Delegate.Remove(comparand, value);
                    origin = System.Threading.Interlocked.CompareExchange(ref OnModifyPasswordFailedAction, value2, comparand);
                }
                while (origin != comparand);
            }
        }
        /// <summary>
        /// Reads only the first row as a JSON string list. An empty list fails with a fixed
        /// message. Otherwise an empty last element means success and a non-empty one is passed on
        /// as the failure text; for example ["1",""] succeeds and ["1","x"] fails with "x".
        /// </summary>
        private static void OnHandleModifyPassword(DataEventArgs data)
        {
            List<string> result = JsonConvert.DeserializeObject<List<string>>(data.datalist[0]);
            if (result.Count == 0)
            {
                // Handlers are checked for null because no subscriber may be attached.
                if(OnModifyPasswordFailedAction != null) OnModifyPasswordFailedAction("登陆失败");
            }
            else if (result.Count > 0)
            {
                String resBool = result[result.Count - 1].ToString();
                if (resBool.Length==0)
                {
                    if(OnModifyPasswordSuccessAction != null) OnModifyPasswordSuccessAction();
                }
                else
                {
                    if(OnModifyPasswordFailedAction != null) OnModifyPasswordFailedAction(resBool);
                }
            }
        }

        //login
        public static string UserId { get; private set; }
        private static System.Action OnLoginSuccessAction;
        public static event System.Action OnLoginSuccess
        {
			add
			{
				Action origin = OnLoginSuccessAction;
				Action comparand;
				do
				{
					comparand = origin;
					Action value2 = (Action)Delegate.Combine(comparand, value);
					origin = System.Threading.Interlocked.CompareExchange(ref OnLoginSuccessAction, value2, comparand);
				}
				while (origin != comparand);
			}
			remove
			{
				Action origin = OnLoginSuccessAction;
				Action comparand;
				do
				{
					comparand = origin;
					Action value2 = (Action)Delegate.Remove(comparand, value);
					origin = System.Threading.Interlocked.CompareExchange(ref OnLoginSuccessAction, value2, comparand);
				}
				while (origin != comparand);
			}
        }
        private static System.Action<string> OnLoginFailedAction;
        public static event System.Action<string> OnLoginFailed
        {
			add
			{
				Action<string> origin = OnLoginFailedAction;
				Action<string> comparand;
				do
				{
					comparand = origin;
					Action<string> value2 = (Action<string>)Delegate.Combine(comparand, value);
					origin = System.Threading.Interlocked.CompareExchange(ref OnLoginFailedAction, value2, comparand);
				}
				while (origin != comparand);
			}
			remove
			{
				Action<string> origin = OnLoginFailedAction;
				Action<string> comparand;
				do
				{
					comparand = origin;
					Action<string> value2 = (Action<string>)Delegate.Remove(comparand, value);
					origin = System.Threading.Interlocked.CompareExchange(ref OnLoginFailedAction, value2, comparand);
				}
				while (origin != comparand);
			}
        }

        /// <summary>
        /// Public so it can also be called directly; it uses the same last-element rule as the
        /// password handler.
        /// </summary>
        public static void OnHandleLogin(DataEventArgs data)
        {
            // A response without rows counts as success, but UserId is left unchanged.
            if (data.datalist == null)
            {
                if(OnLoginSuccessAction != null) OnLoginSuccessAction();
                return;
            }
            List<string> result = JsonConvert.DeserializeObject<List<string>>(data.datalist[0]);
            if (result.Count == 0)
            {
                if(OnLoginFailedAction != null) OnLoginFailedAction("登陆失败");
            }
            else if (result.Count > 0)
            {
                String resBool = result[result.Count - 1].ToString();
                if (resBool.Length == 0)
                {
                    // On success the first element becomes UserId; for ["42",""], UserId is "42".
                    UserId = result[0];
                    if(OnLoginSuccessAction != null) OnLoginSuccessAction();
                }
                else
                {
                    if(OnLoginFailedAction != null) OnLoginFailedAction(resBool);
                }
            }
        }

        //const
        private static void OnHandleContant(DataEventArgs data)
        {
            // The table is cleared before it is refilled. If a row fails to parse, the exception
            // leaves only the rows read so far.
            ConstStrings.Clear();
            for (int i = 0; i < data.count; i++)
            {
                List<string> result = JsonConvert.DeserializeObject<List<string>>(data.datalist[i]);
                // Each row gives element 0 as an int key and element 2 as the text. A non-numeric
                // key throws FormatException, and a repeated key throws ArgumentException from
                // Dictionary.Add.
                ConstStrings.Add(int.Parse(result[0]), result[2]);
            }
            // Loading the constants raises the login success event, so subscribers to
            // OnLoginSuccess also run after this response.
            if(OnLoginSuccessAction != null) OnLoginSuccessAction();
        }
        /// <summary>
        /// TryGetValue sets ret to null on a miss, overwriting the empty-string start value, so an
        /// unknown id returns null.
        /// </summary>
        public static string GetConstString(int id)
        {
            string ret = "";
            ConstStrings.TryGetValue(id, out ret);
            return ret;
        }
        /// <summary>
        /// Shared by all callers and replaced as a whole on each constant response.
        /// </summary>
        public static Dictionary<int, string> ConstStrings = new Dictionary<int, string>();

        /// <summary>
        /// Called through reflection by DataEntity.Init. Registering again for the same type
        /// replaces the earlier handler.
        /// </summary>
        public static void Initialize()
        {
            NetworkProxy.RegisterProtocol(NetPackageType.NetPackageType_ModifyPassword, OnHandleModifyPassword);
            NetworkProxy.RegisterProtocol(NetPackageType.NetPackageType_Login, OnHandleLogin);
            NetworkProxy.RegisterProtocol(NetPackageType.NetPackageType_Constant, OnHandleContant);
        }
    }
    //class data request response
    public class NetworkProxy
    {
        // class data definition start
        CFDL.CommonFun ResponseSocket;
        /// <summary>
        /// Created in the constructor, but mNetCreate is called only for ResponseSocket.
        /// </summary>
        CFDL.CommonFun broadcastSocket;
        /// <summary>
        /// Holds the type of the most recent send, and OnHandleMessageEvent uses it to choose the
        /// handler.
        /// </summary>
        int NetRequestType = NetPackageType.NetPackageType_Boardcast;
        /// <summary>
        /// Set to true only by a successful UserLogin response in OnHandleMessageEvent, and never
        /// reset here.
        /// </summary>
        bool IsLogin = false;
        string CurrentIp;
        int CurrentPort;
        Thread ListenTrhread;
        bool IsListening = false;
        /// <summary>
        /// Filled from the socket only when a UserLogin response is handled.
        /// </summary>
        public string WebKey { get; private set; }

        /// <summary>
        /// Writes into the static array, so a registration applies to every NetworkProxy instance
        /// and the last one made for a type wins.
        /// </summary>
        public static void RegisterProtocol(int protocol, Action<DataEventArgs> handle)
        {
            protocolHandle_[protocol] = handle;
        }

        // class data definition finish


        //class method definition start ************************************
        public NetworkProxy(string ip, int port)
        {
            Log.Debug("network", ip + ":" + port);
            CurrentIp = ip;
            CurrentPort = port;
            ResponseSocket = new CFDL.CommonFun();
            broadcastSocket = new CFDL.CommonFun();

            // Only the response socket is opened with the address given to the constructor.
            ResponseSocket.mNetCreate(ip, port);	//create net socket
        }
        /// <summary>
        /// Sets IsListening and starts ListenTrhread only when a thread has been assigned.
        /// </summary>
        void StartListen()
        {
            IsListening = true;
            if (ListenTrhread != null)
            {
                ListenTrhread.Start();
            }
        }

        /// <summary>
        /// Returns the socket library's status value unchanged.
        /// </summary>
        public int NetCheckSocketAlive()
        {
            int jindex = ResponseSocket.mNetCheckSocketAlive();  //Online real-time detection socket is still alive, to solve the mobile network or WIFI access to the switch lead failure
            return jindex;
        }

        /// <summary>
        /// Routes a response by NetRequestType rather than by any field of the event, so it must
        /// match the packet sent last.
        /// </summary>
        void OnHandleMessageEvent(object sender, DataEventArgs e)
        {
            if (NetRequestType == NetPackageType.NetPackageType_UserLogin)
            {
                string wtemp = "";

                // For a UserLogin response, the web key is read from the socket before the result
                // is checked, so WebKey is replaced even when the login fails.
                ResponseSocket.mNetGetWebkey(ref wtemp);
                WebKey = wtemp;

                if (e.datalist != null)
                {
                    List<string> result = JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
                    if (result.Count > 0)
                    {
                        // Uses the same rule as the OtherData handlers: an empty last element
                        // means success.
                        String resBool = result[result.Count - 1].ToString();
                        if (resBool.Length == 0)
                        {
                            IsLogin = true;
                        }
                    }
                }

            }
            // Types with no registered handler are ignored.
            if (protocolHandle_[NetRequestType] != null)
            {
                protocolHandle_[NetRequestType](e);
            }
            
        }
        // destroy
        public void Destroy()
        {
            //end listen
            IsListening = false;
            // Clears the sockets and the thread. A later SendPacket then fails inside its try
            // block and returns ercode -1.
            ListenTrhread = null;	//THREAD = null note the cleanup, otherwise supposedly will not be reusable, and the generation of a new thread may result in the original

            ResponseSocket = null;
            broadcastSocket = null;
        }
        /// <summary>
        /// Static and sized by NetPackageType_Count, so every instance shares one handler table of
        /// 100 slots.
        /// </summary>
        static readonly Action<DataEventArgs>[] protocolHandle_ = new Action<DataEventArgs>[NetPackageType.NetPackageType_Count];
		
		
        //send a packet
        static object objLock = new object();
        /// <summary>
        /// Holds the shared lock so that setting NetRequestType and running the request stay paired
        /// when several threads send. It never returns null: a missing result or an exception gives
        /// ercode -1, and a failed output-count check gives ercode -2.
        /// </summary>
        public DataEventArgs SendPacket(NetPackage pck)
        {
            lock (objLock)
            {
                Log.Debug("network", DateTime.Now.ToString("HH:mm:ss.fff") + "->SendPacket->" + pck.PacketJsonString);
                NetRequestType = pck.Type;

                DataEventArgs dataArgs = null;
                try
                {
                    // The socket call blocks until it fills dataArgs through the ref parameter.
                    ResponseSocket.mNetExecute(pck.PacketCommand, pck.PacketJsonString, ref dataArgs);
                }
                catch (Exception e)
                {
                    dataArgs = null;
                    Log.Debug("network", DateTime.Now.ToString("HH:mm:ss.fff") + "->SendPacket" + e.ToString());
                }
                
                Log.Debug("network", DateTime.Now.ToString("HH:mm:ss.fff") + "->SendPacket->!");
                if (dataArgs == null)
                {
                    dataArgs = new DataEventArgs(0);
                    dataArgs.datalist = null;
                    dataArgs.ercode = -1;
                }
                else if (!NetworkManager.OutParaCountValid(pck, dataArgs))
                {
                    dataArgs.ercode = -2;
                }

                return dataArgs;
            }
        }

        /// <summary>
        /// Same as SendPacket, but the request runs on a pool thread while the caller blocks on the
        /// result, and the lock is held for the whole call. The handler receives message 10301
        /// before the request and 10302 after it, so they always come as a pair around the call.
        /// </summary>
        DataEventArgs SendPacket_(NetPackage pck)
        {
            Android.Util.Log.Debug("NetworkProxy:", "begin  " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss fff"));
            lock (objLock)
            {
                Android.Util.Log.Debug("NetworkProxy:", "show wait dialog  " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss fff"));
                alsavex.BaseActivity.myHandler.SendEmptyMessage(10301);
                Func<object> run=()=>
                {
                    // Every request sent through this path waits 2000 ms before it is sent.
                    Thread.Sleep(2000);
                    NetRequestType = pck.Type;

                    DataEventArgs dataArgs = null;
                    Android.Util.Log.Debug("NetworkProxy:", "send pack  " + pck.PacketJsonString+" "+DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss fff"));
                    ResponseSocket.mNetExecute(pck.PacketCommand, pck.PacketJsonString, ref dataArgs);

                    // Reads ercode directly, so a null result throws here, and the error reaches
                    // the caller wrapped by Result.
                    Android.Util.Log.Debug("NetworkProxy:", "return code  " + dataArgs.ercode+DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss fff"));
                    return dataArgs;
                };
                // The caller is blocked here; AsyncRun uses ConfigureAwait(false), so its
                // continuation does not need the caller's context.
                var result = (DataEventArgs)AsyncRun(run).Result;

                alsavex.BaseActivity.myHandler.SendEmptyMessage(10302);
                Android.Util.Log.Debug("NetworkProxy:", "end  " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss fff"));
                return result;
            }
        }

        /// <summary>
        /// Runs fun on the thread pool and returns its value boxed as object; callers cast it back.
        /// </summary>
        public async Task<object> AsyncRun(Func<object> fun)
        {
            var rs=await Task.Run(()=> 
            {
                return fun();
            }).ConfigureAwait(false);
            return rs;
        }

        //request an image download from the server
        public DataEventArgs SendPacket_Image_Download(string imgPath)
        {
            // Shares objLock with the other sends, so an image download waits for any request
            // already in progress.
            lock (objLock)
            {
                Log.Debug("network", System.DateTime.Now.ToString("HH:mm:ss.fff") + "->DownImageAsk->" + imgPath);
                // Sets the type to DownImage so that a later message event is routed to that
                // slot's handler.
                NetRequestType = NetPackageType.NetPackageType_DownImage;
                DataEventArgs dataArgs = null;
                
                ResponseSocket.mNetExecute(NetPackageCommand.NetPackageCommand_DownImage, imgPath, ref dataArgs);

                if (dataArgs == null)
                {
                    Log.Debug("network", DateTime.Now.ToString("HH:mm:ss.fff") + "->DownImageAsk->! null");
                }
                else
                {
                    Log.Debug("network", DateTime.Now.ToString("HH:mm:ss.fff") + "->DownImageAsk->! " + dataArgs.ercode);
                }
                // Unlike SendPacket, a missing result is returned as null, so callers must check
                // it themselves.
                return dataArgs;
            }
        }

        /// <summary>
        /// Passes cmd to the upload command under the shared lock. It leaves NetRequestType
        /// unchanged and returns whatever mNetExecute placed in dataArgs, which may be null.
        /// </summary>
        public DataEventArgs SendPacket_Image_Upload(string cmd)
        {
            lock (objLock)
            {
                DataEventArgs dataArgs = null;
                ResponseSocket.mNetExecute(NetPackageCommand.NetPackageCommand_UploadImage, cmd, ref dataArgs);
                return dataArgs;
            }
        }


        void SendBroadcastRequest()
        {
            BroadcastPackage packet = new BroadcastPackage();
        }
        /// <summary>
        /// Logs the error code or the row count, then calls StartListen in either case.
        /// </summary>
        void OnHandleAnnounced(object sender, DataEventArgs e)
        {
            if (e.ercode != 0)
                System.Console.WriteLine("network Announced Error :" + e.ercode);
            else
                System.Console.WriteLine("network Announced data : " + e.count);
            StartListen();
        }
    }

}
