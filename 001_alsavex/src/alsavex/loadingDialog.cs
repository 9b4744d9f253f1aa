/*
 * Two ways to show an Android progress dialog while work runs. loadingDialog keeps one dialog and
 * its activity in static fields shared by the whole process. Its Show creates or reuses that
 * dialog on the UI thread, the Message, Progress and Icon setters post updates to it, and Cancel
 * closes it and clears both fields. LoadingDialogRun owns one dialog per instance: Show opens it
 * and starts a watchdog thread, Run executes work on a pool task and then calls Close, and the
 * watchdog dismisses the dialog if nothing has closed it after about 35 seconds.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace alsavex
{
    public class loadingDialog
    {
        /// <summary>
        /// Set by Show and cleared by Cancel. The setters and Cancel do nothing while it is null,
        /// because every UI change is posted through this activity.
        /// </summary>
        static Activity context;
        static ProgressDialog progressDialog;

        /// <summary>
        /// Returns at once, and the dialog is created or updated later on the UI thread, so
        /// IsShowing may still be false right after the call. While a dialog exists, a second Show
        /// reuses it and only replaces its title, message, cancelable flag and style.
        /// </summary>
        public static void Show(Activity cxt, string title = "提示", string message = "请稍后...", bool cancel = true, ProgressDialogStyle style = ProgressDialogStyle.Spinner)
        {
            context = cxt;
            context.RunOnUiThread(() =>
            {
                if (progressDialog == null)
                {
                    CreateDialog(title, message, cancel, style);
                }
                else
                {
                    progressDialog.SetTitle(title);
                    progressDialog.SetMessage(message);
                    progressDialog.SetCancelable(cancel);
                    progressDialog.SetProgressStyle(style);
                }
                progressDialog.Show();
                progressDialog.CancelEvent += (sender, e) =>
                {
                };
            });
        }

        static Action OnCancel;
        /// <summary>
        /// False before the first Show and after Cancel, because both leave the dialog field null.
        /// </summary>
        public static bool IsShowing
        {
            get
            {
                if (progressDialog == null)
                {
                    return false;
                }
                return progressDialog.IsShowing;
            }
        }

        /// <summary>
        /// Does nothing before the first Show. Clearing the fields makes the next Show build a new
        /// dialog on the activity it is given, and Message, Progress and Icon are ignored until then.
        /// </summary>
        public static void Cancel()
        {
            if (context == null)
                return;

            context.RunOnUiThread(() =>
            {
                if (progressDialog != null)
                {
                    if (progressDialog.IsShowing)
                    {
                        progressDialog.Cancel();
                    }
                    progressDialog = null;
                    context = null;
                }
            });
        }

        public static string Message
        {
            set
            {
                if (context == null)
                    return;

                // The null-conditional call matters because Cancel may clear the dialog between
                // posting this action and running it.
                context.RunOnUiThread(() => { progressDialog?.SetMessage(value); });
            }
        }

        public static int Progress
        {
            get { return progressDialog.Progress; }
            set
            {
                if (context == null)
                    return;

                // Checked again inside the posted action for the same reason as Message.
                context.RunOnUiThread(() => { if (progressDialog != null) progressDialog.Progress = value; });
            }
        }

        public static int Icon
        {
            set
            {
                if (context == null)
                    return;

                context.RunOnUiThread(() => { progressDialog?.SetIcon(value); });
            }
        }
        /// <summary>
        /// Needs context to be set already, so only Show calls it. A touch outside the dialog never
        /// cancels it, and the cancel argument only governs the back key.
        /// </summary>
        static void CreateDialog(string title, string message, bool cancel, ProgressDialogStyle style)
        {
            progressDialog = new ProgressDialog(context);
            progressDialog.SetProgressStyle(style);
            progressDialog.SetTitle("");
            progressDialog.SetMessage(message);
            progressDialog.Indeterminate = false;
            progressDialog.SetCancelable(cancel);
            progressDialog.SetCanceledOnTouchOutside(false);
        }

    }

    /// <summary>
    /// Holds one dialog for one piece of background work. The dialog is not cancelable by the user,
    /// so it closes only through Close or the watchdog.
    /// </summary>
    public class LoadingDialogRun
    {
        Activity context;
        ProgressDialog progressDialog;
        System.Threading.Thread dialogThread;
        /// <summary>
        /// Milliseconds the watchdog counts down after its first 5 second wait. 30 * 1000 gives 30
        /// one-second steps.
        /// </summary>
        private int outTime;
        private bool isRuning;

        public LoadingDialogRun(Activity cxt)
        {
            this.context = cxt;
            outTime = 30 * 1000;
        }
        /// <summary>
        /// Returns this so calls can chain, e.g. new LoadingDialogRun(a).Show().Run(work). If a
        /// dialog exists but is hidden, it is shown again with the new text. If it is already
        /// showing, nothing changes. Only the branch that creates the dialog starts a watchdog
        /// thread.
        /// </summary>
        public LoadingDialogRun Show(string title = "提示", string message = "请稍后...")
        {
                if (progressDialog != null)
                {
                    if (!progressDialog.IsShowing)
                    {
                        progressDialog.Show();
                        progressDialog.SetTitle(title);
                        progressDialog.SetMessage(message);
                    }
                }
                else
                {
                    CreateDialog(title, message);
                    progressDialog.Show();

                    dialogThread = new System.Threading.Thread(new System.Threading.ThreadStart(dialogAutoClose));
                    dialogThread.Start();
                }
            return this;
        }

        /// <summary>
        /// The work runs on a thread-pool task, and Close follows it on that task. A null action
        /// closes at once on the calling thread. The lock only guards the scheduling, not the work
        /// itself.
        /// </summary>
        public void Run(Action run)
        {
            lock(this)
            {

                    if (run != null && !isRuning)
                    {
                        Action r = () =>
                        {
                            run();
                            Close();
                        };

                        System.Threading.Tasks.Task.Run(r);
                    }
                    else
                    {
                        Close();
                    }
            }


        }

        /// <summary>
        /// Works like the public Run, except that exceptions from the work are logged instead of
        /// escaping. comp runs after the work and before Close, on the same pool task.
        /// </summary>
        private void Run(Action run, Action comp)
        {
            lock (this)
            {
                if (run != null)
                {


                    Action r = () =>
                                {
                                    Log.Debug("loading...", "begin run ");
                                    try
                                    {
                                        run();
                                    }
                                    catch(Exception ex)
                                    {
                                        Log.Debug("loading...", "-----------------------------------------------------------------------------------" + ex.ToString());
                                    }
                                    Log.Debug("loading...", "end run ");

                                    if (comp != null)
                                    {
                                        Log.Debug("loading...", "begin comp ");
                                        Log.Debug("loading...", "end comp ");
                                        comp();

                                    }
                                    
                                    Close();
                                };

                    System.Threading.Tasks.Task.Run(r);
                }
                else
                {
                    Close();
                }
            }

        }

        /// <summary>
        /// The order matters. CloseDialog nulls the dialog first, so both watchdog loops see
        /// IsClose and end within one sleep step, which keeps CloseThread's wait short. In the
        /// reverse order, CloseThread could block for up to about 35 seconds.
        /// </summary>
        public void Close()
        {
            CloseDialog();
            CloseThread();
            this.isRuning = false;
        }

        private void CloseDialog()
        {
            Log.Debug("loading...", "begin CloseDialog ");
            if (progressDialog != null)
            {
                progressDialog.Dismiss();

                progressDialog = null;
            }
            Log.Debug("loading...", "end CloseDialog ");
        }


        private void CloseThread()
        {
            Log.Debug("loading...", "begin CloseThread ");
            if (dialogThread != null)
            {
                // Polls every 100 ms and blocks the caller until the watchdog thread has ended.
                while (dialogThread.IsAlive)
                {
                    System.Threading.Thread.Sleep(100);
                }

                dialogThread = null;
            }
            Log.Debug("loading...", "end CloseThread ");
        }

        public bool IsClose
        {
            // True before Show, after Close, and after the watchdog times out. The watchdog itself
            // polls this value.
            get { return progressDialog == null; }
        }

        /// <summary>
        /// Overwrites the dialog field without dismissing a previous dialog. Show only calls it
        /// when the field is null.
        /// </summary>
        public void CreateDialog(string title, string message)
        {
            progressDialog = new ProgressDialog((Activity)context);
            progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            progressDialog.SetTitle("");
            progressDialog.SetMessage(message);
            progressDialog.Indeterminate = false;
            progressDialog.SetCancelable(false);
            progressDialog.SetCanceledOnTouchOutside(false);
        }

        /// <summary>
        /// Timeline: up to 50 sleeps of 100 ms (5 s), then one 1 s step per loop while outTime is
        /// positive (30000 to 0 in 30 steps). An open dialog is therefore dismissed about 35 s
        /// after Show. Either loop exits early once IsClose is true, and the final CloseDialog then
        /// does nothing.
        /// </summary>
        private void dialogAutoClose()
        {
            for (int i = 0; i < 50 && !IsClose; i++)
            {
                System.Threading.Thread.Sleep(100);
            }

            while (outTime > 0 && !IsClose)
            {

                Log.Debug("loading...", "dialogAutoClose " + outTime);
                outTime = outTime - 1000;
                System.Threading.Thread.Sleep(1000);

            }

            CloseDialog();
        }


    }
}
