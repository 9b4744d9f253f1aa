/*
 * Checks whether a newer version exists and drives the download and install from the UI.
 * UpgradeAsync starts AppUpgradeConfigService, waits on its static result and compares it with the
 * package name expected for the installed version. A mismatch shows a dialog whose action runs
 * BeginUpgradeAsync. BeginUpgradeAsync starts AppUpgradeService, mirrors its progress into the
 * shared loadingDialog, and installs the APK once progress reaches 100 without a failure.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using System.Threading;
using Android.Widget;

namespace alsavex
{
    public class Upgrade
    {
        public static bool isUpgrade = false;
        public void start(Activity activity)
        {
            // start does nothing while isUpgrade is true; checkStart skips this test.
            if (!isUpgrade)
            {
                UpgradeAsync one = new UpgradeAsync();
                one.Execute(activity);
            }
        }

        public void checkStart(Activity activity, string msg)
        {
            // Setting checkType and msg makes OnPostExecute show msg when no update is found.
            UpgradeAsync one = new UpgradeAsync() { checkType = true, msg = msg };
            one.Execute(activity);
        }
    }

    class UpgradeAsync : AsyncTask    //检测升级
    {
        Activity activity;

        MessageBox messagebox;
        loadingDialog updateDialog;

        public bool checkType = false;
        public string msg = "";

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            activity = (Activity)@params[0];

            Intent serviceIntent = new Intent(activity, typeof(AppUpgradeConfigService));
            // Cleared before the service starts, so a value left by an earlier check is not taken
            // as this check's result.
            AppUpgradeConfigService.downlaodPath = "";
            activity.StartService(serviceIntent);
            // Polls every 300 ms and returns only once the config text is non-empty.
            while (true)
            {
                if (AppUpgradeConfigService.downlaodPath.Length > 0)
                    return AppUpgradeConfigService.downlaodPath;
                Thread.Sleep(300);
            }
        }
        protected override void OnPostExecute(Java.Lang.Object result)
        {

            if (result != null)
            {
                // Builds the expected config text from the package-name resource, an underscore,
                // the local version code and .apk; with version code 12 it ends in _12.apk. Any
                // other trimmed text counts as an update.
                string serverVerions = activity.GetString(Resource.String.updatepackage_server) + "_" + SystemInfo.GetLoaclVersionCode(activity) + ".apk";
                serverVerions = serverVerions.Trim();
                if (!serverVerions.Equals(result.ToString().Trim()))
                {
                    messagebox = new MessageBox(activity);
                    myToast.Cancel();
                    messagebox.ShowInfoDialog("更新提示", "检测到更新，请先更新后再继续使用", new Action(Download));
                }
                else
                {
                    if (checkType && !string.IsNullOrWhiteSpace(msg))
                    {
                        myToast.Show(activity, msg, ToastLength.Long);
                    }
                }
            }
        }
        private void Download()
        {
            loadingDialog.Show(activity, "更新", "正在下载", false, ProgressDialogStyle.Horizontal);
            // ThreadPoolExecutor lets this task run alongside other AsyncTasks instead of queuing
            // behind them on the serial executor.
            new BeginUpgradeAsync().ExecuteOnExecutor(AsyncTask.ThreadPoolExecutor, activity);
        }
    }
    class BeginUpgradeAsync : AsyncTask
    {
        bool isUpdate = true;
        Activity activity;
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            activity = (Activity)@params[0];
            Intent serviceIntent = new Intent(activity, typeof(AppUpgradeService));
            // Cleared so a failure from an earlier attempt does not end the loop below at once.
            AppUpgradeService.downloadFailed = false;
            activity.StartService(serviceIntent);
            // Copies the service's percentage into the dialog every 300 ms until it reaches 100 or
            // the download fails.
            while (loadingDialog.Progress < 100 && !AppUpgradeService.downloadFailed)
            {
                loadingDialog.Progress = AppUpgradeService._CurrentProgress;
                Thread.Sleep(300);
                PublishProgress(loadingDialog.Progress);
            }
            return null;
        }
        protected override void OnProgressUpdate(params Java.Lang.Object[] values)
        {
            // Each progress tick swaps the dialog icon, alternating between the two drawables.
            if (isUpdate)
            {
                loadingDialog.Icon = Resource.Drawable.login_logo;
                isUpdate = false;
            }
            else
            {
                loadingDialog.Icon = Resource.Drawable.ic_launcher;
                isUpdate = true;
            }
        }
        protected override void OnPostExecute(Java.Lang.Object result)
        {
            loadingDialog.Cancel();
            if (!AppUpgradeService.downloadFailed)
                AppUpgrateLogic.InstallNewApk(activity);

        }
    }
}
