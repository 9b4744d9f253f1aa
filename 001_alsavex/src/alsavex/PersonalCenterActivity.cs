/*
 * Shows the personal center menu: five rows, each of which opens another activity when tapped.
 * OnCreate loads the layout and sets up the back and menu views through BaseActivity. It then
 * looks up the rows, attaches the click handlers and records this class name in
 * BaseActivity.ClassName. setupView must run before setControl, because the handlers are attached
 * to the fields it fills.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.App;
using System.Timers;
using Android.Content;

namespace alsavex
{
    [Activity(Label = "个人中心", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PersonalCenterActivity :BaseActivity
    {
        private LinearLayout mPersonal_info;
        private LinearLayout mMy_message;
        private LinearLayout mAddress_manager;
        private LinearLayout mMy_concern;
        private LinearLayout mModify_password;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.personalCenter);
            setupBackView();
            setupMenuView();
            setMenuControl();
            setupView();
            setControl();
            // Written after the menu is set up; BaseActivity.ClassName is a static shared by all
            // activities, so the last activity to set it wins.
            BaseActivity.ClassName = "alsavex.PersonalCenterActivity";
        }

        private void setupView()
        {
            TextView tview_itemTitle = this.FindViewById<TextView>(Resource.Id.tview_itemTitle);
            tview_itemTitle.SetText(Resource.String.personal_center);
            mPersonal_info = FindViewById<LinearLayout>(Resource.Id.personal_info);
            mMy_message = FindViewById<LinearLayout>(Resource.Id.my_message);
            mAddress_manager = FindViewById<LinearLayout>(Resource.Id.address_manager);
            mMy_concern = FindViewById<LinearLayout>(Resource.Id.my_concern);
            mModify_password = FindViewById<LinearLayout>(Resource.Id.modify_password);
        }

        private void setControl()
        {
            // Each handler opens a new activity with StartActivity and leaves this screen on the
            // back stack.
            mPersonal_info.Click += delegate
            {
                StartActivity(typeof(PersonalInfoActivity));
            };
            mMy_message.Click += delegate
            {
                StartActivity(typeof(MyMessageActivity));
            };
            mAddress_manager.Click += delegate
            {
                StartActivity(typeof(AddressManageActivity));
            };
            mMy_concern.Click += delegate
            {
                StartActivity(typeof(MyConcernActivity));
            };
            mModify_password.Click += delegate
            {
                StartActivity(typeof(ModifyPasswordActivity));
            };
        }
    }
}
