/// <summary>
/// Holds the app's shared constants and a few mutable statics: socket error codes, packet command
/// and logon type codes, message ids, image sample sizes, and web and payment endpoints. Address
/// rewrites a URL so its host, and optionally its port, come from the ALSAVEX_HOST and
/// ALSAVEX_WEB_PORT environment variables. serverip_base and port_base read ALSAVEX_HOST and
/// ALSAVEX_PORT only once, when the type is initialized, so later changes to the environment do not
/// reach them.
/// </summary>
public class Defines
{

	//winsock connection reset error
	public const int WSAECONNRESET = 10054;

	// no more files found
	public const int ERROR_NO_MORE_ITEMS = 259;

	// Handle that is not valid
	public const int ERROR_INVALID_HANDLE = 6;

	public const int PKT_CMD_LOGIN = 300;
	public const int PKT_CMD_USER_LOGIN = 301;
	public const int PKT_CMD_EXEC = 302;
	public const int PKT_CMD_GETPIC = 306;
	public const int PKT_CMD_SENDPIC = 307;

	public const int LOGON_VERSION = 538249510;

	public const int LOGON_TYPE_NONE = 0;
	public const int LOGON_TYPE_NOTIFY = 5;
	public const int LOGON_TYPE_COMMAND = 6;
	public const int LOGON_TYPE_SNDNOTIFY = 7;
	public const int LOGON_TYPE_NOTIFY_HQ = 8;
	public const int LOGON_TYPE_KICKOFF = 9;

	public const int BROADCAST_TYPE_MSGOUT = 1;
	public const int BROADCAST_TYPE_KICKOFF = 2;

	public static string serverip = "";
	public static int port = 0;

	public const int SQLT_STR = 5;
	public const int SQLT_RSET = 116;

	public const string PAGE_COUNT = "10";
	public static int Page_Count
	{
		// Parses PAGE_COUNT on every read, giving 10; a non-numeric value there would throw
		// FormatException on first access.
		get { return int.Parse(PAGE_COUNT); }
	}

	public static string serverip_base = System.Environment.GetEnvironmentVariable("ALSAVEX_HOST") ?? "203.0.113.50";
	/// <summary>
	/// int.Parse runs during type initialization, so a non-numeric ALSAVEX_PORT makes the first use
	/// of any non-const static member of Defines throw TypeInitializationException.
	/// </summary>
	public static int port_base = int.Parse(System.Environment.GetEnvironmentVariable("ALSAVEX_PORT") ?? "60000");

	/// <summary>
	/// The setting ALSAVEX_HOST points every address of the app at one host, and ALSAVEX_WEB_PORT at one port of
	/// it (the shop's web side); unset, each keeps its own.
	/// </summary>
	public static string Address(string url)
	{
		string host = System.Environment.GetEnvironmentVariable("ALSAVEX_HOST");
		string webPort = System.Environment.GetEnvironmentVariable("ALSAVEX_WEB_PORT");
		// A null or empty host returns the URL untouched, so ALSAVEX_WEB_PORT on its own has no
		// effect.
		if (string.IsNullOrEmpty(host)) return url;
		var address = new System.UriBuilder(url) { Host = host };
		// int.Parse throws on a non-numeric ALSAVEX_WEB_PORT instead of keeping the URL's own
		// port.
		if (!string.IsNullOrEmpty(webPort)) address.Port = int.Parse(webPort);
		return address.Uri.ToString();
	}
	public static string net_key = "";

	public const string WEB_URL = "http://203.0.113.50:3339/";

	public const string serverip_url = "http://config.example/serverip.txt";

	public const int ListImgInSampleSize =2;

	public const int DetailImgInSampleSize = 1;

	public const string Aliapy_PARTNER = "YOUR_ALIPAY_PARTNER_ID";
	public const string Aliapy_SELLER = "YOUR_ALIPAY_SELLER_ID";

	public const string Aliapy_RSA_PRIVATE = "YOUR_ALIPAY_RSA_PRIVATE_KEY";
	public const string Aliapy_RSA_PUBLIC = "YOUR_ALIPAY_RSA_PUBLIC_KEY";

	public const string Alipay_notify_url = "http://203.0.113.50:9001/Alipay/notify_url";
	public const string Alipay_return_url = "http://203.0.113.50:9001/Alipay/notify_url";

	public const string Unpay_MerID = "YOUR_UNIONPAY_MERCHANT_ID";

	public const string Unpay_Consume = "http://203.0.113.50:9002/play/AppConsume.aspx";

	public const string WX_AppID = "YOUR_WECHAT_APP_ID";
	public const string WX_PayUrl = "http://203.0.113.50:9003/play.ashx";

	public const string cibpay_url = "http://203.0.113.50:9005/Handler1.ashx";

//--------------Msg-------------------
	public const int RequestOK = 0;	//ercode of a reply that went through
	public static bool bDebug = false;
	public const int MsgDef_NetAsk_Succ = 1000;
	public const int MsgDef_NetAsk_Fail = 10001;

	public const int MsgDef_ShowWaitProgress = 10301;
	public const int MsgDef_HideWaitProgress = 10302;

//--------------Const-------------------
	public const int Const_SearchHotWord = 20;

	public static int MSeriesType { get; set; }

}
