/*
 * Collects five free-text entries and submits them through AskMgr.Add behind a loading dialog. The
 * request is refused with a toast when items 1, 2 and 5 are all blank. On result 0 the screen sets
 * Result.Ok and finishes, which the list screen uses to trigger a refresh. On any other result it
 * shows the code and makes the button visible again.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Util;
using Android.Graphics.Drawables;
using Com.Dranerel.Pulltorefresh.Library;
using Com.Dranerel.Pulltorefresh.Library.Demo;
using alsavex.common;
using Java.Lang;
using alsavex.bll;
using alsavex.model;

namespace alsavex
{
    [Activity(Label = "AskActivity", Theme = "@style/activity_base_style_no_title_black")]
    public class AskActivity : BaseActivity
    {
        private EditText et_item1;
        private EditText et_item2;
        private EditText et_item3;
        private EditText et_item4;
        private EditText et_item5;
        private Button btn_ask;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_ask);

            setupBackView();

            setupView();
            setControl();
        }

        private void setupView()
        {
            TextView tv_top_title = FindViewById<TextView>(Resource.Id.top_title);
            tv_top_title.Text = "我想要";

            et_item1 = FindViewById<EditText>(Resource.Id.et_item1);

            et_item2 = FindViewById<EditText>(Resource.Id.et_item2);
            et_item3 = FindViewById<EditText>(Resource.Id.et_item3);
            et_item4 = FindViewById<EditText>(Resource.Id.et_item4);
            et_item5 = FindViewById<EditText>(Resource.Id.et_item5);
            btn_ask = FindViewById<Button>(Resource.Id.btn_ok);
        }

        private void setControl()
        {

            this.btn_ask.Click += (sender, param) =>
            {
                // Items 3 and 4 are not checked, so text only in those still counts as an empty
                // request. Whitespace-only input counts as blank.
                if (string.IsNullOrWhiteSpace(et_item1.Text)
                    && string.IsNullOrWhiteSpace(et_item2.Text)
                    && string.IsNullOrWhiteSpace(et_item5.Text))
                {
                    myToast.Show(this, "请先输入需求", ToastLength.Long);
                    return;

                }

                // Hidden before the request so it cannot be tapped again while it runs. Only the
                // failure branch makes it visible again.
                btn_ask.Visibility = Android.Views.ViewStates.Invisible;

                new alsavex.LoadingDialogRun(this)
                .Show("提示", "请稍后...")
                .Run(() =>
                {
                    // All five values go in as typed, blanks included. AskMgr passes each one
                    // through NetExecute.CheckParam before sending.
                    int result = new AskMgr().Add(et_item1.Text, et_item2.Text, et_item3.Text, et_item4.Text,
                        et_item5.Text);

                    if (result == 0)
                    {
                        // Result.Ok is what AskListActivity checks, with its request code 100,
                        // before reloading the list.
                        SetResult(Result.Ok);

                        myToast.Show(this, "提交成功!", ToastLength.Long);
                        Finish();
                    }
                    else
                    {
                        btn_ask.Visibility = Android.Views.ViewStates.Visible;
                        // The raw numeric code is appended, for example "提交失败 -1" for a result of
                        // -1.
                        myToast.Show(this, "提交失败 " + result, ToastLength.Long);
                    }
                });
            };
        }

    }
}
