/*
 * Downloads an upgrade in two stages, each run by its own Android service, and launches the
 * install. AppUpgradeConfigService fetches a text file from the configured server and publishes
 * its contents in the static downlaodPath when they are non-empty. AppUpgradeService then reads
 * that static value as the APK address. It saves the downloaded bytes to external storage, reports
 * progress through the static _CurrentProgress, and sets downloadFailed when saving fails. Both
 * services hand the work to a new thread from OnStartCommand and stop themselves once their
 * download completes. Callers poll these static fields, so the config stage must finish before
 * AppUpgradeService starts, and AppUpgrateLogic then opens the saved APK in the package installer.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System.Threading;
using System.Net;
using System.Text;
using System;
using Android.Content.PM;
using System.IO;

namespace alsavex
{
    [Service]
    class AppUpgradeConfigService : Service
    {
        public static int _CurrentProgress = 0;
        /// <summary>
        /// Holds the text of the downloaded config file. It keeps whatever a caller last set until
        /// a non-empty download replaces it, and AppUpgradeService reads it as the address of the
        /// APK.
        /// </summary>
        public static string downlaodPath = "";

        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Runs the download setup on its own thread, away from the thread that delivers
            // OnStartCommand.
            Thread aa = new Thread(new ThreadStart(DownAPKFile));
            aa.Start();
            return base.OnStartCommand(intent, flags, startId);
        }

        public void DownAPKFile()
        {
            #region 更新配置

            string remoteFileUrl = this.GetString(Resource.String.upgradconfig_server);

            // The config file goes to a fixed path under external storage and is then read back as
            // text, so any earlier file at that path is overwritten.
            string filePath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + this.GetString(Resource.String.store_photo_folder_upgrade);
            WebClient w = new WebClient();
            w.DownloadDataCompleted +=
             delegate(object sender, DownloadDataCompletedEventArgs e)
             {
                 try
                 {
                     // 把下载的数据通过e.Result获取到，它返回的是一个字节数组  
                     byte[] data = e.Result;
                     // e.Result throws if the request failed or was cancelled. A failed download
                     // therefore lands in the catch and stops the service without setting
                     // downlaodPath.
                     System.IO.File.WriteAllBytes(filePath, data);
                     // ReadAllText decodes the saved bytes, honouring a byte order mark and
                     // otherwise using UTF-8.
                     string con = System.IO.File.ReadAllText(filePath);
                     DownLoadedAction(con);
                 }
                 catch (System.Exception ex)
                 {
                     string msg = ex.Message;
                     StopSelf();
                 }
             };
            w.DownloadProgressChanged +=
                delegate(object sender, DownloadProgressChangedEventArgs e)
                {
                    // 从下载进度变更事件的参数中获取下载进度  
                    int progress = e.ProgressPercentage;
                    Thread.Sleep(100);
                    DownLoadingAction(progress); ;
                };
            // 为WebClient设置编码以解决下载txt文件后中文乱码的问题 
            w.Encoding = System.Text.Encoding.UTF8;
            // The resource string passes through Defines.Address before becoming the request Uri.
            // The call returns at once, and the handlers above run when data or progress arrives.
            w.DownloadDataAsync(new Uri(Defines.Address(remoteFileUrl))); // 执行Url异步请求
            #endregion
        }

        public void DownLoadingAction(int m_Progress)
        {
        }

        public void DownLoadedAction(string result)
        {
            // A null or empty result leaves downlaodPath unchanged, so a caller waiting for a
            // non-empty value keeps waiting; the service stops either way.
            if (result != null && result.Length > 0)
                downlaodPath = result;
            StopSelf();
        }
    }

    [Service]
    public class AppUpgradeService : Service
    {
        /// <summary>
        /// Percentage read by BeginUpgradeAsync. It stays at 99 or below during the transfer and
        /// becomes 100 only after the file is saved.
        /// </summary>
        public static int _CurrentProgress = 0;

        public static bool downlaodConfig = false;

        /// <summary>The last download failed: the caller stops waiting for 100.</summary>
        public static bool downloadFailed = false;

        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Thread aa=new Thread(new ThreadStart( DownAPKFile));
            aa.Start();
            return base.OnStartCommand(intent, flags, startId);
        }

        public void DownAPKFile()
        {
            #region APK下载

            string remoteFileUrl ;
            // The APK address is the text the config download left in this static field, so that
            // service must have completed first.
            remoteFileUrl = AppUpgradeConfigService.downlaodPath;
            
                string filePath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + this.GetString(Resource.String.store_photo_folder_apk);
                WebClient w = new WebClient();
                w.DownloadDataCompleted +=
                    delegate(object sender, DownloadDataCompletedEventArgs e)
                    {
                        try
                        {
                            // 把下载的数据通过e.Result获取到，它返回的是一个字节数组  
                            byte[] data = e.Result;
                            // Progress becomes 100 only after the bytes are on disk, so a poller
                            // that sees 100 can install at once.
                            File.WriteAllBytes(filePath, data);
                            DownLoadingAction(100);
                            DownLoadedAction();                    
                        }
                        catch (System.Exception ex)
                        {
                            string msg = ex.Message;
                            // Flags the failure for BeginUpgradeAsync, which would otherwise keep
                            // waiting for 100.
                            downloadFailed = true;
                            DownLoadedAction();
                        }
                    };
                w.DownloadProgressChanged +=
                    delegate(object sender, DownloadProgressChangedEventArgs e)
                    {
                        // 从下载进度变更事件的参数中获取下载进度  
                        int progress = e.ProgressPercentage;
                        Thread.Sleep(100);
                        // Capped at 99 so that 100 always means the file has been saved, not
                        // merely that the transfer reached its end.
                        if (progress > 99)
                            progress = 99;
                        // A progress event may come after the download completed; it must not take back the 100.
                        if (_CurrentProgress < 100)
                            DownLoadingAction(progress);
                    };
                // 为WebClient设置编码以解决下载txt文件后中文乱码的问题 
                w.Encoding = System.Text.Encoding.UTF8;
                w.DownloadDataAsync(new Uri(Defines.Address(remoteFileUrl))); // 执行Url异步请求
            #endregion
            
        }

        public void DownLoadingAction(int m_Progress)
        {
             _CurrentProgress = m_Progress;
        }

        public void DownLoadedAction()
        {
            StopSelf();
        }
    }

    public class AppUpgrateLogic
    {
        /// <summary>
        /// 是否需要更新
        /// </summary>
        /// <param name="m_Contenx"></param>
        public static bool IsNeedUpgrate(Android.Content.Context m_Contenx)
        {
            int version = -1;
            int local = SystemInfo.GetLoaclVersionCode(m_Contenx);
            // The comparison is against a fixed -1, so this returns true for every local version
            // code other than -1.
            if (version != local)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 提示用户安装新的APK
        /// </summary>
        /// <param name="m_Context"></param>
        public static void InstallNewApk(Activity m_Context)
        {
            Intent install = new Intent(Intent.ActionView);
            string filePath=Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + m_Context.Resources.GetString(Resource.String.store_photo_folder_apk);
            Android.Net.Uri uri = Android.Net.Uri.Parse("file://" + filePath);
            install.SetDataAndType(uri, "application/vnd.android.package-archive");
            install.SetFlags(ActivityFlags.NewTask);
            m_Context.StartActivity(install);
        }
    }
}
