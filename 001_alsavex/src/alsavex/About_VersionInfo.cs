/*
 * Shows the app name and version on a version screen and lets the user start an update check.
 * OnCreate inflates the layout, then setupView looks up the views, setControl fills them and wires
 * the button, and setupBackView from BaseActivity wires the back area. setControl must run after
 * setupView because it uses the fields that setupView assigns.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Net;
using Java.Net;

using alsavex.bll;
using Android.Support.V4.View;
using Android.Views.Animations;
using Android.Support.V4.App;
using Android.Content.PM;

namespace alsavex
{
    /// <summary>
    /// 关于，版本信息
    /// </summary>
    [Activity(Label = "About_VersionInfo", WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class About_VersionInfo : BaseActivity
    {
        private TextView tv_appname;
        private TextView tv_appversion;
        private Button btn_update;
  
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.About_VersionInfo);
            setupView();
            setControl();
            setupBackView();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.head_tv_title).Text = "版本信息";
            tv_appname = FindViewById<TextView>(Resource.Id.about_tv_appname);
            tv_appversion = FindViewById<TextView>(Resource.Id.about_tv_appversion);
            btn_update = FindViewById<Button>(Resource.Id.about_btn_upadte);
        }


        public void setControl()
        { 
            tv_appname.Text=bll.Common.GetAppAppName(this);
            // The version name is shown with a "v" prefix, so a version name of 1.2.0 is displayed
            // as v1.2.0.
            tv_appversion.Text = "v" + bll.Common.GetAppVersionName(this);

            // Each tap shows a toast first and then starts a new Upgrade check, passing a message
            // string for it to use.
            btn_update.Click+=(object sender, EventArgs e)=>{
                myToast.Show(this,"正在检测更新...",ToastLength.Long);
                new Upgrade().checkStart(this, "当前APP为最新版!");
            };
        }
    }
}
