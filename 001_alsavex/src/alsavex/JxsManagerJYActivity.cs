/*
 * Shows three figures from JxsMgr.GetJYInfo for a chosen date range: two are formatted with
 * Utilitys.FormatMoney and one is shown as is. The range starts as the first of the current month
 * through today. Two DatePickerDialogs hold the picked dates, and setDate copies them back into
 * date1, date2 and the two labels. setData formats the range into query strings and writes the
 * results to the views on the UI thread. It runs once in the background at startup, and again
 * behind a loading dialog whenever the confirm button is pressed.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Threading.Tasks;
using alsavex.bll;
using alsavex.model;


namespace alsavex
{
    [Activity(Label = "JxsManagerHYJYActivity", Theme = "@style/activity_base_style_no_title_black",
    ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class JxsManagerJYActivity : BaseActivity
    {
        View layout_date1;
        View layout_date2;

        TextView tv_date1;
        TextView tv_date2;

        DatePickerDialog dateDialog1;
        DatePickerDialog dateDialog2;

        DateTime date1;
        DateTime date2;

        TextView tv_money_count;
        TextView tv_customer_count;
        TextView tv_money1_count;

        Button btn_ok;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_jxsmanager_jy);
            // Time of day is dropped here; setData adds its own start and end times when it
            // formats the range.
            date1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            date2 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            setupBackView();
            setupView();
            setControl();
            // setDate reads the pickers of the dialogs built in setControl, so it has to come
            // after that call.
            setDate();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_title).Text = "经营概况";

            FindViewById<TextView>(Resource.Id.tv_jxs_name).Text = Intent.GetStringExtra("jxs_name");

            layout_date1 = FindViewById<View>(Resource.Id.layout_date1);
            layout_date2 = FindViewById<View>(Resource.Id.layout_date2);

            tv_date1 = FindViewById<TextView>(Resource.Id.tv_date1);
            tv_date2 = FindViewById<TextView>(Resource.Id.tv_date2);

            tv_money_count = FindViewById<TextView>(Resource.Id.tv_money_count);
            tv_customer_count = FindViewById<TextView>(Resource.Id.tv_customer_count);
            tv_money1_count = FindViewById<TextView>(Resource.Id.tv_money1_count);

            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
        }

        private void setControl()
        {
            // DatePickerDialog takes a zero-based month, hence Month - 1; for example month 3 is
            // passed as 2. These first dialogs exist so that setDate has pickers to read before
            // either date row is tapped.
            dateDialog1 = new DatePickerDialog(this, new dateSetListener(this, ""), date1.Year, date1.Month - 1, date1.Day);
            dateDialog2 = new DatePickerDialog(this, new dateSetListener(this, ""), date2.Year, date2.Month - 1, date2.Day);
            layout_date1.Click += (sender, e) =>
            {
                // The dialog is rebuilt on each tap so it opens on the date last confirmed. Its
                // confirm button gets a listener whose OnClick calls setDate. Because setDate
                // reads both pickers, the dialog that was not opened still yields its stored date.
                dateDialog1 = new DatePickerDialog(this, new dateSetListener(this, ""), date1.Year, date1.Month - 1, date1.Day);
                dateDialog1.SetButton("确定", new dateSetListener(this, "sele_date1"));
                dateDialog1.Show();
            };
            layout_date2.Click += (sender, e) =>
            {
                dateDialog2 = new DatePickerDialog(this, new dateSetListener(this, ""), date2.Year, date2.Month - 1, date2.Day);
                dateDialog2.SetButton("确定", new dateSetListener(this, "sele_date2"));
                dateDialog2.Show();
            };
            btn_ok.Click += (sender, e) =>
            {
                new LoadingDialogRun(this).Show("提示", "请稍后...")
               .Run(() =>
               {
                   setData();
               });
            };
            // The first load uses the initial range set in OnCreate, before any date is picked.
            Task.Run(() =>
            {
                setData();
            });
        }

        private class dateSetListener : Java.Lang.Object, IDialogInterfaceOnClickListener, DatePickerDialog.IOnDateSetListener
        {
            JxsManagerJYActivity activity;
            string flag;

            public dateSetListener(JxsManagerJYActivity aty, string f)
            {
                activity = aty;
                flag = f;
            }

            public void OnClick(IDialogInterface dialog, int which)
            {
                activity.setDate();
            }

            public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
            {
               
            }
        }

        private void setDate()
        {
            date1 = dateDialog1.DatePicker.DateTime;
            date2 = dateDialog2.DatePicker.DateTime;

            tv_date1.Text = date1.ToString("yyyy-M-d");
            tv_date2.Text = date2.ToString("yyyy-M-d");
        }

        private void setData()
        {
            model.jxs_jy jyinfo = new model.jxs_jy();

            // The range runs from date1 at 00:00:01 through date2 at 23:59:59. A return of 0 means
            // jyinfo was filled; any other code is turned into a message by myToast.GetNetError.
            int nret = new bll.JxsMgr().GetJYInfo(date1.ToString("yyyy-M-d 00:00:01"), date2.ToString("yyyy-M-d 23:59:59"), ref jyinfo);
            if (nret == 0)
            {
                RunOnUiThread(() =>
                {
                    tv_money_count.Text = Utilitys.FormatMoney(jyinfo.m_下单金额);
                    tv_money1_count.Text = Utilitys.FormatMoney(jyinfo.m_其他下单金额);
                    tv_customer_count.Text = jyinfo.m_下单客户数;
                });
            }
            else
            {
                myToast.Show(this, myToast.GetNetError(nret));
            }
        }

    }
}
