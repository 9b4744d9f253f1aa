/*
 * Wraps a spinner ProgressDialog that the user cannot cancel, shown over an Activity, runs work on
 * a background task while it is visible, and closes it afterwards. Show creates the dialog and
 * starts a watchdog thread that polls the shared progressDialog field every 100 ms and dismisses
 * the dialog after about 35 seconds. A dialog that already exists is only shown again. Run queues
 * the action with Task.Run and calls Close when it returns. Close dismisses the dialog and then
 * waits for the watchdog thread to end, which it does once IsClose turns true.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Android.App;

namespace alsavex
{
    public class LoadingDialog_
    {
        private Activity context;
        private ProgressDialog progressDialog;
        /// <summary>
        /// Watchdog thread running dialogAutoClose; CloseThread waits for it by polling IsAlive.
        /// </summary>
        private Thread dialogThread;

        /// <summary>
        /// Milliseconds the watchdog may still count down; dialogAutoClose takes 100 off per tick,
        /// so 30000 gives 300 ticks.
        /// </summary>
        private int outTime;
        /// <summary>
        /// Checked by Run before it schedules work and reset to false by Close.
        /// </summary>
        private bool isRuning;

        public LoadingDialog_(Activity cxt)
        {  
            context = cxt;
            outTime = 30000;
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        public LoadingDialog_ Show(string title = "提示", string message = "请稍后,努力加载中...")
        {
            //加载进度条
            if (progressDialog == null)
            {
                // The watchdog is started only on this branch, so showing an existing dialog again
                // does not restart the timeout.
                CreateDialog(title, message);
                progressDialog.Show();

                // Resets the countdown so each new dialog gets the full 30000 ms after the 5 s
                // grace loop.
                outTime = 30000;
                dialogThread = new Thread(new ThreadStart(dialogAutoClose));
                dialogThread.Start();
            }
            else if (!progressDialog.IsShowing)
            {
                // A dialog that exists but is hidden is shown again and its texts are refreshed;
                // no second watchdog is started.
                progressDialog.Show();

                //重新设置对话框信息
                progressDialog.SetTitle(title);
                progressDialog.SetMessage(message);
            }

            // Returns the instance so calls can be chained, e.g. new
            // LoadingDialog_(a).Show().Run(work).
            return this;
        }

        public void Run(Action run)
        {
            // The lock covers only the check and the scheduling; the action itself runs later on a
            // pool thread, outside the lock.
            lock (this)
            {
                // A null action, or isRuning being true, closes the dialog at once instead of
                // running anything.
                if (run != null && !isRuning)
                {
                    Task.Run(() =>
                    {
                        Android.Util.Log.Debug("loading...", "begin run ***---------------------------------------");
                        run();
                        Android.Util.Log.Debug("loading...", "end run ---------------------------------------***");
                        // Close is called on the pool thread once run has returned.
                        Close();
                    });
                }
                else
                    Close();
            }
        }

        /// <summary>
        /// Private variant that logs and swallows any exception from run, so comp and Close still
        /// execute afterwards.
        /// </summary>
        void Run(Action run, Action comp)
        {
            lock (this)
            {
                if (run != null)
                {
                    Task.Run(() =>
                    {
                        Android.Util.Log.Debug("loading...", "begin run ");
                        try
                        {
                            run();
                        }
                        catch (Exception ex)
                        {
                            Android.Util.Log.Debug("loading...", "-----------------------------------------------------------------------------------" + ex);
                        }
                        Android.Util.Log.Debug("loading...", "end run ");
                        if (comp != null)
                        {
                            Android.Util.Log.Debug("loading...", "begin comp ");
                            Android.Util.Log.Debug("loading...", "end comp ");
                            // comp runs on the pool thread after run, and before Close.
                            comp();
                        }
                        Close();
                    });
                }
                else
                    Close();
            }
        }


        public void Close()
        {
            // The dialog goes first so IsClose turns true, which lets the watchdog loops exit;
            // CloseThread then waits for that thread.
            CloseDialog();
            CloseThread();
            isRuning = false;
        }

        void CloseDialog()
        {
            Android.Util.Log.Debug("loading...", "begin CloseDialog ");
            if (progressDialog != null)
            {
                progressDialog.Dismiss();
                progressDialog = null;
            }
            Android.Util.Log.Debug("loading...", "end CloseDialog ");
        }

        void CloseThread()
        {
            Android.Util.Log.Debug("loading...", "begin CloseThread ");
            if (dialogThread != null)
            {
                // The watchdog checks IsClose every 100 ms, so this wait normally ends within
                // about one tick.
                while (dialogThread.IsAlive)
                {
                    Thread.Sleep(100);
                }
                dialogThread = null;
            }
            Android.Util.Log.Debug("loading...", "end CloseThread ");
        }

        /// <summary>
        /// 是否已经关闭
        /// </summary>
        public bool IsClose
        {
            get
            {
                // True both before the first Show and after any CloseDialog, since both leave the
                // field null.
                return progressDialog == null;
            }
        }

        //创建进度条
        public void CreateDialog(string title, string message)
        {
            progressDialog = new ProgressDialog(context);
            //设置提示框显示的样式
            progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);

            //标题
            progressDialog.SetTitle("");

            //设置提示框的显示图片
            progressDialog.SetIcon(Resource.Drawable.zz);

            //设置提示框的显示内容
            progressDialog.SetMessage(message);

            //是否确定完成总工作量，true为显示进度百分比，false为显示进度动画
            progressDialog.Indeterminate = false;

            // Neither Back nor a tap outside dismisses it, so only Close or the watchdog removes
            // the dialog.
            progressDialog.SetCancelable(false);
            progressDialog.SetCanceledOnTouchOutside(false);
        }

        //自动关闭
        void dialogAutoClose()
        {
            // Grace phase: up to 50 ticks of 100 ms (5 s) during which outTime is not reduced.
            for (int i = 0; i < 50 && !IsClose; i++)
                Thread.Sleep(100);

            // Timeout phase: 30000 / 100 = 300 more ticks, so a dialog still open is dismissed
            // about 35 s after Show.
            while (outTime > 0 && !IsClose)
            {
                Android.Util.Log.Debug("loading...", "dialogAutoClose " + outTime);

                outTime -= 100;
                Thread.Sleep(100);
            }
            // Reached both on timeout and when the dialog was already closed; CloseDialog does
            // nothing when the field is null.
            CloseDialog();
        }
    }
}
