/*
 * Loads the signed-in user's profile on a pool thread into editable fields and saves edits through
 * NetworkManager.ModifyUserInfo behind a loading dialog. Only the phone number is validated before
 * saving. Saving and signing out both finish with Result.Ok, and an intent extra tells the caller
 * which one happened.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using alsavex.bll;

namespace alsavex
{
    /// <summary>
    /// 个人信息：修改姓名、手机、邮箱、性别；退出登录。
    /// 返回 Ok 并带 "UserName"(保存后) 或 "Exit"(退出登录)
    /// </summary>
    [Activity(Label = "PersonalInfoActivity", WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PersonalInfoActivity : BaseActivity
    {
        TextView tv_username;
        EditText etext_name, etext_phone, et_email;
        RadioButton sex_man, sex_women;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_personal_info);
            setupBackView();

            tv_username = FindViewById<TextView>(Resource.Id.tv_username);
            etext_name = FindViewById<EditText>(Resource.Id.etext_name);
            etext_phone = FindViewById<EditText>(Resource.Id.etext_phone);
            et_email = FindViewById<EditText>(Resource.Id.et_email);
            sex_man = FindViewById<RadioButton>(Resource.Id.sex_man);
            sex_women = FindViewById<RadioButton>(Resource.Id.sex_women);

            FindViewById<Button>(Resource.Id.btn_ok).Click += (s, e) => save();
            FindViewById<Button>(Resource.Id.btn_exit).Click += (s, e) =>
            {
                // Signing out also stores empty auto-login credentials, so the next start does not
                // log in by itself.
                NetworkManager.Logout();
                new UserMgr().SetAutoLogin("", "");
                var intent = new Intent();
                intent.PutExtra("Exit", true);
                SetResult(Result.Ok, intent);
                Finish();
            };
            load();
        }

        void load()
        {
            Task.Run(() =>
            {
                int ercode = NetworkManager.UserInfoListAsk(NetworkManager.UserId);
                // A failed request or an empty result shows a toast and leaves every field blank;
                // only the first entry is used.
                if (ercode != 0 || NetworkManager.UserInfoList.Count == 0)
                {
                    myToast.Show(this, myToast.GetNetError(ercode));
                    return;
                }
                UserInfo info = NetworkManager.UserInfoList[0];
                RunOnUiThread(() =>
                {
                    tv_username.Text = info.DLZH;
                    etext_name.Text = info.XM;
                    etext_phone.Text = info.SJH;
                    et_email.Text = info.DZYX;
                    // A gender value other than 男 or 女 leaves both radio buttons unchecked.
                    sex_man.Checked = info.XB == "男";
                    sex_women.Checked = info.XB == "女";
                });
            });
        }

        void save()
        {
            // Field values are read here on the UI thread, before the request moves to the
            // background.
            string xm = etext_name.Text, sjh = etext_phone.Text, dzyx = et_email.Text;
            // Gender is sent as an empty string when neither button is checked.
            string xb = sex_man.Checked ? "男" : sex_women.Checked ? "女" : "";
            if (!myRegex.IsMobilePhone(sjh))
            {
                myToast.Show(this, "请输入正确的手机号码");
                return;
            }
            // The area sent is NetworkManager.AreaID, which is not a field on this screen.
            new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
            {
                string err = "";
                int ercode = NetworkManager.ModifyUserInfo(NetworkManager.UserId, xm, sjh, dzyx, xb, NetworkManager.AreaID, ref err);
                // A non-blank err text from the server counts as failure even when ercode is 0, so
                // the activity stays open.
                if (ercode != 0)
                    myToast.Show(this, myToast.GetNetError(ercode));
                else if (!string.IsNullOrWhiteSpace(err))
                    myToast.Show(this, err);
                else
                    RunOnUiThread(() =>
                    {
                        myToast.Show(this, "保存成功");
                        var intent = new Intent();
                        // The caller receives the saved name as UserName.
                        intent.PutExtra("UserName", xm);
                        SetResult(Result.Ok, intent);
                        Finish();
                    });
            });
        }
    }
}
