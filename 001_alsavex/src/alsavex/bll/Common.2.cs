/*
 * Gathers static helpers that an activity calls directly: starting activities for product details,
 * dialing, web links and relaunch; reading device, app, screen and network facts; and driving the
 * clipboard and soft keyboard. The helpers keep no shared state. Those that need a system service
 * fetch it from the context they are given or from the application context. ShowProductDetail
 * loads its record inside a LoadingDialogRun and starts the next screen through RunOnUiThread.
 */
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Telephony;

namespace alsavex.bll
{
    public class Common
    {
        /// <summary>
        /// Shows a waiting dialog and loads the product into info by ref. It then opens
        /// ProductDetailsActivity, passing each field of the record as a separate extra under its
        /// own name.
        /// </summary>
        public static void ShowProductDetail(Activity activity, string id)
        {
            ProductInfo info = new ProductInfo();
            new LoadingDialogRun(activity).Show("提示", "请稍后...").Run(() =>
            {
                Action action = null;
                // A return value of 0 means the load succeeded; any other code, or a record with a
                // blank ID, ends the run without opening a screen.
                if (new ProductMgr().GetProductModel(id, ref info) == 0)
                {
                    if (string.IsNullOrWhiteSpace(info.ID))
                    {
                        return;
                    }
                    // The activity launch goes through RunOnUiThread so it happens on the UI
                    // thread, whatever thread runs this lambda.
                    activity.RunOnUiThread(action = new Action(() =>
                    {
                        Intent intent = new Intent(activity, typeof(ProductDetailsActivity));
                        //暂时不用对象传参数  Serializable对象传参数不知道怎么弄！！
                        //Serializable 传参失败 hh 直接每一项属性传
                        intent.PutExtra("ID", info.ID);
                        intent.PutExtra("SPBH", info.SPBH);
                        intent.PutExtra("SPMC", info.SPMC);
                        intent.PutExtra("SPBZ", info.SPBZ);
                        intent.PutExtra("MCJX", info.MCJX);
                        intent.PutExtra("SCJ", info.SCJ);
                        intent.PutExtra("CXJ", info.CXJ);
                        intent.PutExtra("PRICE", info.PRICE);
                        intent.PutExtra("PRICE1", info.PRICE1);
                        intent.PutExtra("PRICE2", info.PRICE2);
                        intent.PutExtra("PRICE3", info.PRICE3);
                        intent.PutExtra("PRICE4", info.PRICE4);
                        intent.PutExtra("JZL", info.JZL);
                        intent.PutExtra("CD", info.CD);
                        intent.PutExtra("JC", info.JC);
                        intent.PutExtra("SL", info.SL);
                        intent.PutExtra("JXRY", info.JXRY);
                        intent.PutExtra("JJD", info.JJD);
                        intent.PutExtra("LZGY", info.LZGY);
                        intent.PutExtra("CCTJ", info.CCTJ);
                        intent.PutExtra("YL", info.YL);
                        intent.PutExtra("XX", info.XX);
                        intent.PutExtra("GG", info.GG);
                        intent.PutExtra("RL", info.RL);
                        intent.PutExtra("CXSPLBBID", info.CXSPLBBID);
                        intent.PutExtra("CPSM", info.CPSM);
                        intent.PutExtra("SPLBBID", info.SPLBBID);
                        intent.PutExtra("DW", info.DW);
                        intent.PutExtra("LPBID", info.LPBID);
                        intent.PutExtra("JF", info.JF);
                        intent.PutExtra("JFSM", info.JFSM);
                        intent.PutExtra("URL", info.URL);
                        intent.PutExtra("YWSTD", info.YWSTD);
                        intent.PutExtra("YWWH", info.YWWH);
                        intent.PutExtra("SCZC", info.SCZC);
                        activity.StartActivity(intent);
                    }));
                }
            });
        }
        public static void Call(Activity activity, string phonenumber)
        {
            // ActionDial opens the dialer with the number filled in but does not place the call;
            // for example "123" becomes the uri "tel:123".
            Intent call = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + phonenumber));
            // The NewTask flag starts the dialer in a task of its own.
            call.SetFlags(ActivityFlags.NewTask);
            activity.StartActivity(call);
        }
        public static void OpenWeb(Activity activity, string url)
        {
            Intent intent1 = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            // This pins the intent to the stock browser component. On devices where that
            // component is absent, the pin is dropped so any installed browser can open the link.
            intent1.SetClassName("com.android.browser", "com.android.browser.BrowserActivity");
            if (intent1.ResolveActivity(activity.PackageManager) == null) intent1.SetComponent(null);
            activity.StartActivity(intent1);
        }

        /// <summary>
        /// 重启系统
        /// </summary>
        /// <param name="activity"></param>
        public static void ResetApp(Activity activity)
        {
            // This is the launch intent the launcher would use for this package; ClearTop removes
            // the activities above it when it is already in the back stack, returning the app to
            // its entry screen.
            Intent intent = activity.BaseContext.PackageManager.GetLaunchIntentForPackage(activity.PackageName);
            intent.AddFlags(ActivityFlags.ClearTop);
            activity.StartActivity(intent);
        }

        /// <summary>
        /// 判断应用程序是否正在运行
        /// </summary>
        /// <param name="context"></param>
        /// <param name="packageName"></param>
        /// <returns></returns>
        public static bool IsAppAlive(Context context, string packageName)
        {
            // Looks at up to 100 running tasks and reports true when the package is the top or the
            // base activity of any one of them.
            var activityManager = (ActivityManager)context.GetSystemService(Context.ActivityService);

            List<ActivityManager.RunningTaskInfo> listTask = activityManager.GetRunningTasks(100).ToList();
            return listTask.Exists(p =>
                p.TopActivity.PackageName == packageName || p.BaseActivity.PackageName == packageName);
        }

        /// <summary>
        /// 获取屏幕的宽度
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static int GetScreenWidth(Context context)
        {
            IWindowManager wm = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            // The width and height come from the window manager's default display and are measured
            // in pixels.
            return wm.DefaultDisplay.Width;
        }

        /// <summary>  
        /// 获取屏幕的高度  
        /// </summary>  
        /// <param name="context"></param>  
        /// <returns></returns>  
        public static int GetScreenHeight(Context context)
        {
            IWindowManager wm = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            return wm.DefaultDisplay.Height;
        }

        /// <summary>  
        /// 复制文本到剪切板  
        /// </summary>  
        /// <param name="context"></param>  
        /// <param name="text"></param>  
        public static void Copy(Context context, string text)
        {
            Android.Content.ClipboardManager clipboard = (Android.Content.ClipboardManager)context.GetSystemService(Context.ClipboardService);
            // Setting Text replaces whatever the clipboard held before.
            clipboard.Text = text;
        }

        /// <summary>  
        /// 获取手机设备ID，没有Sim卡/wifi则返回ANDROID_ID
        /// </summary>  
        /// <returns></returns>  
        public static string GetMachineID()
        {
            // Tries three sources in turn: the telephony device id, then the Wi-Fi MAC address,
            // then ANDROID_ID. A later source is read only when the earlier one is null or empty.
            Context context = Android.App.Application.Context;
            TelephonyManager tm = (TelephonyManager)context.GetSystemService(Context.TelephonyService);
            string deviceId = tm.DeviceId;
            if (string.IsNullOrEmpty(deviceId))
            {
                WifiManager wifi = (WifiManager)context.GetSystemService(Context.WifiService);
                // When the Wi-Fi service is null, the method returns the empty or null telephony
                // id unchanged, without trying ANDROID_ID.
                if (wifi != null)
                {
                    deviceId = wifi.ConnectionInfo.MacAddress;
                    if (string.IsNullOrEmpty(deviceId))
                    {
                        deviceId = Settings.System.GetString(context.ContentResolver, Settings.Secure.AndroidId);
                    }
                }
            }
            return deviceId;
        }

        /// <summary>  
        /// 获取应用程序版本名称信息  
        /// </summary>  
        /// <param name="context"></param>  
        /// <returns></returns>  
        public static string GetAppVersionName(Context context)
        {
            // Any exception from the package lookup, and a null VersionName, both give an empty
            // string, so callers never get null.
            string versionName = "";
            try
            {
                versionName = context.PackageManager.GetPackageInfo(context.PackageName, (PackageInfoFlags)0).VersionName;
            }
            catch (Exception)
            {
            }
            return (versionName ?? "");
        }


        /// <summary>
        /// 获取应用程序名称
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string GetAppAppName(Context context)
        {
            string appName = "";
            try
            {
                // The label is read from the ApplicationInfo of this package's PackageInfo and
                // cast to string; as with the version name, a failure or a null result gives "".
                appName = (string)context.PackageManager.GetApplicationLabel(context.PackageManager.GetPackageInfo(context.PackageName, (PackageInfoFlags)0).ApplicationInfo);
            }
            catch (Exception)
            {
            }
            return (appName ?? "");
        }


        /// <summary>  
        /// 显示(隐藏)输入法  
        /// </summary>  
        /// <param name="v"></param>  
        /// <param name="show"></param>  
        public static void ShowInput(View v, bool show = true)
        {
            // Showing the keyboard needs the view itself as the focus target, while hiding it
            // works on the window token of the view's window.
            InputMethodManager imm = (InputMethodManager)v.Context.GetSystemService(Context.InputMethodService);
            if (show)
                imm.ShowSoftInput(v, 0);
            else
                imm.HideSoftInputFromWindow(v.WindowToken, 0);
        }


        /// <summary>  
        /// 通过uri获取文件路径  
        /// </summary>  
        /// <param name="uri"></param>  
        public void GetFileByUri(Android.Net.Uri uri)
        {
            string path = "";
            if (uri.Scheme == "file")
            {
                path = uri.EncodedPath;
                if (path != null)
                {
                    path = Android.Net.Uri.Decode(path);
                    ContentResolver cr = Application.Context.ContentResolver;
                    StringBuilder buff = new StringBuilder();
                    buff.Append("(").Append(MediaStore.Images.ImageColumns.Data).Append("=").Append("'" + path + "'").Append(")");
                }
            }
        }

        /// <summary>
        /// 取得本机连接中的IP
        /// </summary>
        /// <returns></returns>
        public static string GetIpAddressForWifi()
        {
            Context context = Application.Context;
            WifiManager wifiManager = (WifiManager)context.GetSystemService(Context.WifiService);
            WifiInfo wifiInfo = wifiManager.ConnectionInfo;
            int ipAddress = wifiInfo.IpAddress;
            return string.Format("{0}.{1}.{2}.{3}", (ipAddress & 0xff), (ipAddress >> 8 & 0xff),
                    (ipAddress >> 16 & 0xff), (ipAddress >> 24 & 0xff));
        }

        /// <summary>
        /// 取得本机随机返回分配到的一个IP/局域网IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIpAddress()
        {
            string address = "";
            IPAddress[] ipHost = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress ipAddress in ipHost)
            {
                if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                {
                    address = address + ipAddress.ToString() + ",";
                }
            }
            return Dns.GetHostName() + ":" + address;
        }
    }
}
