/*
 * Shows the about screen: it binds four note rows and a version row from the about layout and
 * shows the app version name. Tapping a note row fetches that note's HTML text by key through a
 * TextNoteMgr behind a loading dialog, then opens HtmlViewActivity with the title and text. The
 * version row opens About_VersionInfo instead. OnCreate must inflate the layout before setupView
 * looks up the controls, and setupView must run before setControl wires their clicks.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using alsavex.bll;

namespace alsavex
{
    /// <summary>
    /// 关于i批
    /// </summary>
    [Activity(Label = "AbortActivity", WindowSoftInputMode = SoftInput.StateHidden, ScreenOrientation = ScreenOrientation.Portrait,
     Theme = "@style/activity_base_style_no_title_black")]
    public class AboutActivity : BaseActivity
    {
        View layout_note1;
        View layout_note2;
        View layout_note3;
        View layout_note4;
        View layout_version;
        TextView tv_version;
        /// <summary>
        /// One instance serves every note lookup made from this screen.
        /// </summary>
        TextNoteMgr textNoteMgr = new TextNoteMgr();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.about);

            setupBackView();
            setupView();
            setControl();
        }

        // 初始化界面控件
        private void setupView()
        {
            TextView TitleTv = this.FindViewById<TextView>(Resource.Id.tv_sphz_key);
            TitleTv.Text = "关于e批";
            layout_note1 = this.FindViewById<View>(Resource.Id.layout_note1);
            layout_note2 = this.FindViewById<View>(Resource.Id.layout_note2);
            layout_note3 = this.FindViewById<View>(Resource.Id.layout_note3);
            layout_note4 = this.FindViewById<View>(Resource.Id.layout_note4);
            layout_version = this.FindViewById<View>(Resource.Id.layout_version);
            tv_version = this.FindViewById<TextView>(Resource.Id.tv_version);
        }

        // 给界面控件设置属性
        private void setControl()
        {
            string versionname = Common.GetAppVersionName(this);
            // The version name is shown with a v prefix, so a version name of 2.1 is displayed as
            // v2.1.
            tv_version.Text = "v" + versionname;

            //配送说明
            layout_note1.Click += (sender, e) =>
            {
                showNote("配送说明", TextNoteMgr.About_pssm);
            };

            //售后服务
            layout_note2.Click += (sender, e) =>
            {
                showNote("售后服务", TextNoteMgr.About_shfw);
            };
            //支付方式介绍
            layout_note3.Click += (sender, e) =>
            {
                showNote("支付方式介绍", TextNoteMgr.About_zffs);
            };
            //发票说明
            layout_note4.Click += (sender, e) =>
            {
                showNote("发票说明", TextNoteMgr.About_fpsm);
            };
            //当前版本
            layout_version.Click += (sender, e) =>
            {
                StartActivity(typeof(About_VersionInfo));
            };
        }

        /// <summary>
        /// Looks up the note text for key and opens the HTML viewer only when GetText returns 0.
        /// Any other result ends with no screen and no message shown here. The title argument only
        /// labels the viewer.
        /// </summary>
        void showNote(string title, string key)
        {
            new LoadingDialogRun(this).Show("提示", "请稍后...")
                .Run(() =>
                {
                    string text = "";
                    int res = textNoteMgr.GetText(key, ref text);
                    if (res == 0)
                    {
                        // Navigation is handed to the UI thread from inside the loading-dialog
                        // callback.
                        RunOnUiThread(() =>
                        {
                            Intent intent = new Intent(this, typeof(HtmlViewActivity));
                            intent.PutExtra("title", title);
                            intent.PutExtra("html", text);
                            StartActivity(intent);
                        });
                    }
                });
        }
    }
}
