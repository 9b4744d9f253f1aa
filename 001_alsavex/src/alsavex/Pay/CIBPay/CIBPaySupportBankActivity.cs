/*
 * Lists the banks that support CIB card payment. The full SupportBank list is loaded on a
 * loading-dialog background run and bound to the ListView on the UI thread. Every text change in
 * the search box filters the list again and refreshes the adapter.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using alsavex.bll;
using alsavex.widget;
using Android.Text;

namespace alsavex.Pay.CIBPay
{
    [Activity(Label = "CIBPaySupportBankActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class CIBPaySupportBankActivity : BaseActivity
    {
        ListView listView;
        EditText et_backname;
        CibpaySupportBank_Adapter adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Create your application here
            SetContentView(Resource.Layout.Payment_SCJControl_SupportBank);
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_caption).Text = "支持银行";
            listView = FindViewById<ListView>(Resource.Id.listview);
            et_backname = FindViewById<EditText>(Resource.Id.et_backname);
        }

        private void setControl()
        {
            new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
            {
                adapter = new CibpaySupportBank_Adapter(this);
                adapter.lists = new SupportBank().SupportList;
                RunOnUiThread(() =>
                {
                    listView.Adapter = adapter;
                    utilitys.SetListViewHeightBasedOnChildren(listView, 1);
                });
            });
            et_backname.AfterTextChanged += et_backname_AfterTextChanged;
        }

        /// <summary>
        /// Each change builds a new SupportBank list rather than filtering the one already shown.
        /// An empty box restores every bank. Otherwise only banks whose BankName contains the typed
        /// text as a substring remain; for example, a fragment of a name keeps every bank whose
        /// name contains it.
        /// </summary>
        void et_backname_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            String backname = et_backname.Text;
            new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
            {
                if (string.IsNullOrEmpty(backname))
                {
                    adapter.lists = new SupportBank().SupportList;
                }
                else
                {
                    adapter.lists = new SupportBank().SupportList.FindAll(p => p.BankName.IndexOf(backname) >= 0);
                }
                RunOnUiThread(() =>
                {
                    adapter.NotifyDataSetChanged();
                    utilitys.SetListViewHeightBasedOnChildren(listView, 1);
                });
            });
        }
    }
}
