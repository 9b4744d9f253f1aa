/*
 * Drives the app through text commands sent to a shared device fixture and checks the screen dump
 * that comes back, which the asserts expect to start with the current activity's name. The
 * constructor and Dispose both call Forget, so every test runs between two restarts of the shop
 * server and two direct SetAutoLogin calls. Helpers build on each other: SignIn uses Password,
 * Password uses Keys, and each of them ends in Run. Sent reads codes and passwords from the server
 * log instead of the screen.
 */
using System;
using System.Linq;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>Sign in, activation, register, password reset and change, sign out, auto-login.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// Classes in the "device" collection run one after another under xUnit, so they take turns
        /// on this one fixture and its shop server.
        /// </summary>
        readonly DeviceFixture device;

        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor runs before each test
        /// and Dispose after it.
        /// </summary>
        public AccountTests(DeviceFixture device)
        {
            this.device = device;
            // Calling it here as well as in Dispose means an earlier test that stopped before its
            // cleanup cannot leave its server data or login behind.
            Forget();
        }

        public void Dispose() => Forget();

        /// <summary>A fresh shop (passwords, codes and activations as in data.sql) and no remembered login.</summary>
        void Forget()
        {
            // Down comes before Up so the server restarts with its starting data.
            device.Shop.Down();
            device.Shop.Up();
            // Goes to the business layer directly, not through the screens.
            new bll.UserMgr().SetAutoLogin("", "");
        }

        /// <summary>
        /// Sends the commands in one batch and returns the screen as it is after the last one.
        /// </summary>
        string Run(params string[] commands) => device.Run(commands);

        /// <summary>Types the text on an on-screen password pad, key by key.</summary>
        string Keys(string pad, string text) => Run(text.Select(c => $"key {pad} {c}").ToArray());

        /// <summary>Opens a password field, deletes the characters it holds and types the text on its pad.</summary>
        string Password(string field, string pad, string text, int holds = 0)
        {
            Run("click " + field);
            // Each press of the pad's 删除 key deletes one character. With holds 6 the six
            // characters of an earlier "654321" are gone before the new text is typed; the default
            // of 0 repeats nothing.
            Run(Enumerable.Repeat($"key {pad} 删除", holds).ToArray());
            return Keys(pad, text);
        }

        /// <summary>From the dashboard: the shop button, then the login screen with this user and password.</summary>
        string SignIn(string user, string password)
        {
            // With no remembered login, the shop button leads to the login screen, as
            // SignOutForgetsTheLogin checks.
            Run("click id_1_2", "type edit_username " + user);
            Password("edit_password", "keyboardView", password);
            return Run("click command_add");
        }

        /// <summary>The last code or password the server "sent" (its log: "... verify code 123456").</summary>
        string Sent(string what) => device.Shop.ServerLog.Last(l => l.Contains(what)).Split(' ').Last();

        /// <summary>
        /// Picks one entry in each of three successive lists by index; PickRegion(1, 0, 1) gives
        /// the second province, its first city and that city's second district.
        /// </summary>
        string PickRegion(int province, int city, int district) =>
            Run("click activate_tv_address", $"item listview {province}", $"item listview {city}", $"item listview {district}");

        [Fact]
        public void RightPasswordSignsInAndIsRememberedForTheNextStart()
        {
            device.StartApp();
            var screen = SignIn("13800000001", "123456");
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.Contains("[toast] 登录成功", screen);

            // The next start: the shop button signs in with the remembered login and opens the shop.
            device.StartApp();
            // The shop button now skips the login screen and goes straight to the tabs.
            Assert.StartsWith("alsavex.MainTabsActivity", device.Run("click id_1_2"));
        }

        [Fact]
        public void WrongPasswordUnknownUserAndShortPasswordAreRefused()
        {
            device.StartApp();
            var screen = SignIn("13800000001", "654321");
            Assert.StartsWith("alsavex.LoginActivity", screen);
            Assert.Contains("[toast] 登录失败:密码错误", screen);

            // Only the user changes; the field still holds "654321", so the refusal is about the
            // unknown user, not the password.
            Run("type edit_username 13900000000");
            Assert.Contains("[toast] 登录失败:用户不存在", Run("click command_add"));

            Run("type edit_username 13800000001");
            // Six deletions clear "654321", leaving the three characters "123", under the
            // six-character minimum.
            Password("edit_password", "keyboardView", "123", 6);
            Assert.Contains("[toast] 账户和密码长度应该是6~16个字符", Run("click command_add"));
        }

        [Fact]
        public void UserWithoutAreaActivatesWithRegionAndCodeThenIsAskedForPhoto()
        {
            device.StartApp();
            var screen = SignIn("13800000002", "123456");
            Assert.StartsWith("alsavex.ActivateActivity", screen);
            Run("click activate_btn_next0");
            // Moving on before a region is picked is refused.
            Assert.Contains("[toast] 请先选择地区", Run("click activate_btn_next1"));

            // 江苏省 南京市 鼓楼区 has no salesman yet.
            Assert.Contains("TextView#activate_tv_address \"江苏省南京市鼓楼区\"", PickRegion(1, 0, 1));
            Assert.Contains("[toast] 暂未开通此区域", Run("click activate_btn_next1"));

            screen = Run("click activate_tv_address");
            Assert.Contains("TextView#tv_name \"浙江省\"", screen);
            // Index 0 three times picks the first province (浙江省), its first city and its first
            // district, a region that does have a contact.
            Run("item listview 0", "item listview 0", "item listview 0");
            screen = Run("click activate_btn_next1");
            Assert.Contains("TextView#activate_tv_contact \"陈经理\"", screen);
            Assert.Contains("TextView#activate_tv_phone \"0571-88880001\"", screen);

            // "HY01" has four characters and fails the length check. "WRONG123" has eight, passes
            // it and is refused by the server. "HY000001" is accepted.
            Assert.Contains("[toast] 激活码长度无效", Run("type activate_et_activiate HY01", "click activate_btn_next2"));
            Assert.Contains("[toast] 激活失败 该激活码无效", Run("type activate_et_activiate WRONG123", "click activate_btn_next2"));
            Assert.Contains("TextView \"激活成功\"", Run("type activate_et_activiate HY000001", "click activate_btn_next2"));

            // Signed in again, the dashboard finds no photo on file and asks for it first.
            screen = Run("click activate_btn_login");
            Assert.StartsWith("alsavex.zzActivityMain", screen);
            Assert.Contains("[dialog] 提示: 请先上传您的资料信息", screen);
            Assert.StartsWith("alsavex.UploadPhotoActivity", Run("dialog 确认"));
        }

        [Fact]
        public void RegisterWithVerifyCodeThenActivateAndSignIn()
        {
            device.StartApp();
            Run("click id_1_2", "click btn_register", "type login_username 13800000001");
            // The send button checks that the number is new before it sends any code.
            Assert.Contains("[toast] 该手机号已注册", Run("click layout_validcode"));
            Run("type login_username 13900000009");
            Assert.Contains("[toast] 验证码已通过短信发送至您的手机", Run("click layout_validcode"));
            string code = Sent("sms to 13900000009: verify code");

            // The register button checks for a code before anything else.
            Assert.Contains("[toast] 请输入手机验证码", Run("click btn_register"));
            Run("type et_validcode " + code);
            Password("login_password", "keyboardview", "123");
            // The length message comes from clicking the second password field, before the
            // register button is pressed.
            Assert.Contains("[toast] 密码长度应该是6~16个字符", Run("click login_password1"));
            Password("login_password", "keyboardview", "135790");
            Password("login_password1", "keyboardview1", "135791");
            Assert.Contains("[toast] 两次密码不一致！", Run("click btn_register"));
            // The wrong code "000000" is only reported once the two passwords agree.
            Password("login_password1", "keyboardview1", "135790", 6);
            Run("type et_validcode 000000");
            Assert.Contains("[toast] 注册失败:验证码错误", Run("click btn_register"));

            Run("type et_validcode " + code);
            Assert.StartsWith("alsavex.ActivateActivity", Run("click btn_register"));
            Run("click activate_btn_next0");
            // A different district of the first city than the one that has no salesman.
            PickRegion(1, 0, 0);
            Assert.Contains("TextView#activate_tv_contact \"刘经理\"", Run("click activate_btn_next1"));
            Run("type activate_et_activiate HY000002", "click activate_btn_next2");
            // Registered and activated: the app signs the new member in, and the dashboard asks for the photo.
            var screen = Run("click activate_btn_login");
            Assert.StartsWith("alsavex.zzActivityMain", screen);
            Assert.Contains("[toast] 登录成功", screen);
            Assert.Contains("[dialog] 提示: 请先上传您的资料信息", screen);
        }

        [Fact]
        public void ResetByPhoneCodeChangesThePassword()
        {
            device.StartApp();
            Run("click id_1_2", "click btn_resetpassword", "type et_mobile 13800000009");
            // The reverse of the register check: the code is only sent to a number that is already
            // registered.
            Assert.Contains("[toast] 该手机号未注册", Run("click layout_validcode"));
            Run("type et_mobile 13800000003");
            Assert.Contains("[toast] 验证码已通过短信发送至您的手机", Run("click layout_validcode"));
            string code = Sent("sms to 13800000003: verify code");

            Run("type et_validcode 000000");
            Password("et_password", "board_input_area", "111111");
            Password("et_password1", "board_input_area1", "222222");
            // The code is wrong too, but the password mismatch is reported first.
            Assert.Contains("[toast] 两次密码不一致!", Run("click btn_ok"));
            Password("et_password1", "board_input_area1", "111111", 6);
            Assert.Contains("[toast] 验证码错误", Run("click btn_ok"));
            var screen = Run("type et_validcode " + code, "click btn_ok");
            Assert.StartsWith("alsavex.LoginActivity", screen);
            Assert.Contains("[toast] 重置密码成功", screen);

            Run("type edit_username 13800000003");
            // The account's earlier password no longer works; only the new one does.
            Password("edit_password", "keyboardView", "654321");
            Assert.Contains("[toast] 登录失败:密码错误", Run("click command_add"));
            Password("edit_password", "keyboardView", "111111", 6);
            Assert.Contains("[toast] 登录成功", Run("click command_add"));
        }

        [Fact]
        public void ResetByMailSendsANewPassword()
        {
            device.StartApp();
            // The mail reset screen has no button here and is opened by name.
            Run("click id_1_2", "start ResetPasswordActivity", "type et_phone 13800000009");
            Assert.Contains("[dialog] 信息: 该用户不存在", Run("click btn_ok"));
            Run("dialog 确认", "type et_phone 13800000003");
            Assert.Contains("[dialog] 信息: 新密码已发送至您的手机.", Run("click btn_ok"));
            // The new password exists only in the server's mail log, so it is taken from there.
            string password = Sent("mail to 13800000003: your new password is");
            Assert.StartsWith("alsavex.LoginActivity", Run("dialog 确认"));

            Run("type edit_username 13800000003");
            Password("edit_password", "keyboardView", "654321");
            Assert.Contains("[toast] 登录失败:密码错误", Run("click command_add"));
            // Six deletions clear "654321" before the mailed password is typed.
            Password("edit_password", "keyboardView", password, 6);
            Assert.Contains("[toast] 登录成功", Run("click command_add"));
        }

        [Fact]
        public void ModifyPasswordChecksTheOldOneOnTheServer()
        {
            device.StartApp();
            SignIn("13800000001", "123456");
            Run("tab 3");
            Assert.StartsWith("alsavex.ModifyPasswordActivity", Run("click p_fix_password"));
            Password("old_password", "keyboard_old_password", "111111");
            Password("new_password", "keyboard_new_password", "888888");
            Password("comfirm_new_password", "keyboard_comfirm_new_password", "888889");
            // The confirmation is compared on the device first, so the wrong old password is only
            // reported after it.
            Assert.Contains("[toast] 修改失败，原因：新密码二次输入不一致!", Run("click btn_ok"));
            Password("comfirm_new_password", "keyboard_comfirm_new_password", "888888", 6);
            Assert.Contains("[toast] 修改失败，原因：原密码错误", Run("click btn_ok"));
            Password("old_password", "keyboard_old_password", "123456", 6);
            var screen = Run("click btn_ok");
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.Contains("[toast] 修改密码成功！", screen);

            device.StartApp();
            // The same call as in Forget. Made after StartApp, it means SignIn meets the login
            // screen instead of the remembered login.
            new bll.UserMgr().SetAutoLogin("", "");
            Assert.Contains("[toast] 登录失败:密码错误", SignIn("13800000001", "123456"));
            Password("edit_password", "keyboardView", "888888", 6);
            Assert.Contains("[toast] 登录成功", Run("click command_add"));
        }

        [Fact]
        public void SignOutForgetsTheLogin()
        {
            device.StartApp();
            SignIn("13800000001", "123456");
            Run("tab 3");
            // The button named p_my_fans opens the personal info screen, which holds the exit
            // button.
            Assert.StartsWith("alsavex.PersonalInfoActivity", Run("click p_my_fans"));
            Assert.StartsWith("alsavex.zzActivityMain", Run("click btn_exit"));

            device.StartApp();
            // After the exit, the shop button asks for a login again.
            Assert.StartsWith("alsavex.LoginActivity", device.Run("click id_1_2"));
        }
    }
}
