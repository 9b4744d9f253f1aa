/*
 * A non-cancelable date picker dialog with an AM/PM choice, built from the DateDialog layout. Both
 * buttons read the picker's date and the checked radio button and pass them to SelectEvent: Ok for
 * the yes button and Canceled for the no button. The dialog closes only if the handler returns
 * true. Show can preset the picker and the AM/PM choice before showing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;

namespace alsavex.widget
{
    /// <summary>
    /// 自定义日期对话框
    /// </summary>
    public class DateDialog
    {
        Context context;
        AlertDialog.Builder builder;
        Dialog dialog;
        DatePicker datePicker;
        Button btn_Yes;
        Button btn_No;
        RadioGroup rg_time;
        RadioButton rb_time_am, rb_time_pm;

        public DateDialog(Context c, string title)
        {
            context = c;

            builder = new AlertDialog.Builder(context);
            builder.SetCancelable(false);
            // The context must be an Activity for this cast to its LayoutInflater.
            LayoutInflater inflater = ((Activity)context).LayoutInflater;
            View v = inflater.Inflate(Resource.Layout.DateDialog, null);
            btn_Yes = v.FindViewById<Button>(Resource.Id.btn_Yes);
            btn_No = v.FindViewById<Button>(Resource.Id.btn_No);
            datePicker = v.FindViewById<DatePicker>(Resource.Id.datepicker1);
            rg_time = v.FindViewById<RadioGroup>(Resource.Id.rg_am_pm);
            rb_time_am = v.FindViewById<RadioButton>(Resource.Id.rb_time_am);
            rb_time_pm = v.FindViewById<RadioButton>(Resource.Id.rb_time_pm);
            
            builder.SetView(v);
            dialog = builder.Create();
            dialog.SetTitle(title);

            btn_Yes.Click += (sender, e) =>
            {
                // Defaults to PM, so PM is also reported when neither radio button is checked.
                string flag = "PM";
                if (rg_time.CheckedRadioButtonId == Resource.Id.rb_time_am)
                {
                    flag = "AM";
                }
                if (this.OnSelectEvent(Result.Ok, datePicker.DateTime, flag))
                {
                    dialog.Dismiss();
                }
            };

            btn_No.Click += (sender, e) =>
            {
                // Same AM/PM rule as the yes button.
                string flag = "PM";
                if (rg_time.CheckedRadioButtonId == Resource.Id.rb_time_am)
                {
                    flag = "AM";
                }
                if (this.OnSelectEvent(Result.Canceled, datePicker.DateTime, flag))
                {
                    dialog.Dismiss();
                }
            };
        }


        public delegate bool OnSelectDelegate(Result result, DateTime date, string timeflag);
        public event OnSelectDelegate SelectEvent;

        /// <summary>
        /// With no handler it returns true, so both buttons simply close the dialog. With several
        /// handlers, the last one's return value decides.
        /// </summary>
        public bool OnSelectEvent(Result result, DateTime date, string timeflag)
        {
            if (SelectEvent != null)
            {
                return SelectEvent(result, date, timeflag);
            }
            return true;
        }

        public void Show()
        {
            dialog.Show();
        }

        /// <summary>
        /// An empty date or empty flag leaves that part of the dialog as it is. A flag counts as AM
        /// when, once trimmed, it is AM in any letter case or matches the Chinese literal. Any
        /// other non-empty value selects PM.
        /// </summary>
        public void Show(string date, string timeflag)
        {
            if (!string.IsNullOrEmpty(date))
            {
                DateTime dt_date = DateTime.Now;
                DateTime.TryParse(date, out dt_date);
                datePicker.DateTime = dt_date;
            }
            if(!string.IsNullOrEmpty(timeflag))
            {
                if(timeflag.ToUpper().Trim()=="AM" ||timeflag.Trim()=="上午")
                {
                    rb_time_am.Checked = true;
                }
                else
                {
                    rb_time_pm.Checked = true;
                }
            }
            dialog.Show();
        }
    }
}
