/*
 * Drives the app on a shared device through text commands and checks the screen text each command
 * sequence returns. In that text, the first token names the current activity, views appear as
 * type#id with their text, and toasts and dialogs are tagged in brackets. Within a test, commands
 * act on the same running app in order, so each assertion depends on the steps before it.
 * Addresses and Fill are reused steps: Addresses opens the address list, and Fill completes and
 * saves the address form that is already open.
 */
using System;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>The addresses, followed products, personal info, photo, about and upgrade of 13800000001.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class PersonalTests : FreshShopTests
    {
        /// <summary>
        /// The fixture passed to the base class is the one the tests reach through the device
        /// field.
        /// </summary>
        public PersonalTests(DeviceFixture device) : base(device) { }

        /// <summary>
        /// Returns the screen text the device reports, which the tests read as the state after the
        /// last command.
        /// </summary>
        string Run(params string[] commands) => device.Run(commands);

        /// <summary>Signed in, the address list of the personal tab.</summary>
        string Addresses()
        {
            device.StartAndSignIn();
            // Tab 3 is the personal tab, and p_address_manage opens its address list.
            return Run("tab 3", "click p_address_manage");
        }

        /// <summary>On the address form: name, phone, 浙江省杭州市西湖区 and the street, then save.</summary>
        string Fill(string name, string phone, string street) =>
            Run($"type takeawayEname {name}", $"type takeawayEPhone {phone}", "click takeawayEcity",
                "item listview 0", "item listview 0", "item listview 0", $"type takeawayEAddress {street}", "click btnOk");

        [Fact]
        public void NewAddressIsSavedListedEditedAndDeletedAfterAsking()
        {
            // Besides any address added here, the list already holds the default address 文三路1号,
            // which stays at index 0.
            Addresses();
            Run("click btn_add");
            var screen = Fill("李四", "13900000000", "文二路2号");
            Assert.StartsWith("alsavex.AddressManageActivity", screen);
            Assert.Contains("[toast] 数据保存成功", screen);
            Assert.Contains("TextView#mText_address \"浙江省杭州市西湖区文二路2号\"", screen);

            // Index 1 is the address just added, because the default address occupies index 0.
            screen = Run("click mBtn_edit in listView 1");
            Assert.Contains("TextView#tv_title \"修改地址\"", screen);
            Assert.Contains("EditText#takeawayEname \"李四\"", screen);
            screen = Run("type takeawayEAddress 文二路3号", "click btnOk");
            Assert.Contains("TextView#mText_address \"浙江省杭州市西湖区文二路3号\"", screen);

            Assert.Contains("[dialog] 询问: 确定删除收货地址?", Run("click mBtn_del in listView 1"));
            // Answering NO leaves the address listed, so the next delete prompt is asked again.
            Assert.Contains("文二路3号", Run("dialog NO"));
            Run("click mBtn_del in listView 1");
            screen = Run("dialog YES");
            Assert.Contains("[toast] 删除成功", screen);
            Assert.DoesNotContain("李四", screen);
            Assert.Contains("浙江省杭州市西湖区文三路1号", screen);
        }

        [Fact]
        public void AddressWithoutRegionNameOrMobileNumberIsRefused()
        {
            Addresses();
            Run("click btn_add", "type takeawayEname 李四", "type takeawayEPhone 13900000000");
            // With no region chosen, the app refuses the form itself with a toast.
            Assert.Contains("[toast] 请选择区域", Run("click btnOk"));
            // An empty name gets past the local checks, but the save fails and the app stays on
            // the edit screen with the failure toast.
            var screen = Fill("", "13900000000", "文二路2号");
            Assert.StartsWith("alsavex.AddressEditActivity", screen);
            Assert.Contains("[toast] 访问网络失败 -1", screen);
            // A seven-digit phone number ends the same way.
            Assert.Contains("[toast] 访问网络失败 -1", Fill("李四", "1390000", "文二路2号"));
            // Going back after the failed saves leaves no new address in the list.
            Assert.DoesNotContain("李四", Run("back"));
        }

        [Fact]
        public void OrderOffersTheDefaultAddressAndAnotherOnceItIsDeleted()
        {
            Addresses();
            Run("click btn_add");
            Fill("李四", "13900000000", "文二路2号");
            Run("back", "tab 2");
            // Confirming the cart order on tab 2 offers 张三's default address, not the newer one.
            Assert.Contains("TextView#tv_address_name \"张三\"", Run("click mBtn_ok"));

            // Deleting index 0 removes the default address, so the order falls back to the
            // remaining one.
            Run("back", "tab 3", "click p_address_manage", "click mBtn_del in listView 0", "dialog YES", "back", "tab 2");
            Assert.Contains("TextView#tv_address_name \"李四\"", Run("click mBtn_ok"));
        }

        [Fact]
        public void FollowedProductGoesToTheCartOnceAndIsDeletedAfterAsking()
        {
            device.StartAndSignIn();
            Run("tab 3", "click p_my_concern");
            Assert.Contains("[toast] 加入购物车成功！", Run("click btn_add in listView1 0"));
            // A second add of the same product is turned away as already in the cart.
            Assert.Contains("[toast] 购物车中已经有相关产品！", Run("click btn_add in listView1 0"));
            // The radio1 view lists no followed products, while radio0 lists the one followed.
            Assert.DoesNotContain("tview_title", Run("check radio1"));
            Assert.Contains("江南春黄金白酒 500ml", Run("check radio0"));

            Assert.Contains("[dialog] 询问: 确定删除关注商品?", Run("click btn_delete in listView1 0"));
            var screen = Run("dialog YES");
            Assert.Contains("[toast] 删除成功!", screen);
            Assert.DoesNotContain("江南春黄金白酒 500ml", screen);
            // Reopening the list shows that the deletion was kept.
            Assert.DoesNotContain("江南春", Run("back", "click p_my_concern"));

            // The home's refresh counts the cart anew: two lines now, and the cart tab shows the product.
            screen = Run("back", "tab 0", "pull scrollView down");
            Assert.Contains("View#tipNum\n      BadgeView \"2\"", screen);
            Assert.Contains("TextView#mProduct_name \"江南春黄金\"", Run("tab 2"));
            // Followed again from the cart, it is listed again.
            Assert.Contains("[toast] 加关注成功！", Run("click mLinearlayout_jgz in mListView 0"));
            Assert.Contains("TextView#tview_title \"江南春黄金白酒 500ml\"", Run("tab 3", "click p_my_concern"));
        }

        [Fact]
        public void MoreThanAPageOfFollowedProductsIsListedOnce()
        {
            // 孙七 follows ten products; the reply holds them all.
            device.StartAndSignIn("13800000015");
            var screen = Run("tab 3", "click p_my_concern");
            // Ten followed products give rows [0] to [9], and the named product must appear
            // exactly once.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "\"华远陈酿白酒 500ml\""));
            Assert.Contains("[9]", screen);
            Assert.DoesNotContain("[10]", screen);
        }

        [Fact]
        public void PersonalTabShowsTheSalesmansHotlineAndInfoIsSavedOnTheServer()
        {
            device.StartAndSignIn();
            Assert.Contains("TextView#tv_dateline_phone \"0571-88880001\"", Run("tab 3"));
            var screen = Run("click p_my_fans");
            Assert.Contains("EditText#et_email \"zhangsan@example.com\"", screen);
            // The edited name is saved, and reopening the form shows it.
            Run("type etext_name 张小三", "click btn_ok");
            Assert.Contains("EditText#etext_name \"张小三\"", Run("click p_my_fans"));
            // The older personal center leads to the same screens.
            Assert.Contains("TextView#tview_itemTitle \"个人中心\"", Run("back", "start PersonalCenterActivity"));
            Assert.Contains("EditText#etext_name \"张小三\"", Run("click personal_info"));
            Assert.Contains("浙江省杭州市西湖区文三路1号", Run("back", "click address_manager"));
        }

        [Fact]
        public void PhotosChosenFromTheDeviceAreViewedAndUploadedThenTheShopOpens()
        {
            // The image is written into the phone's data folder so that the pick command can
            // select it.
            string photo = System.IO.Path.Combine(Device.Phone.DataFolder, "photo.png");
            System.IO.File.WriteAllBytes(photo, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
            device.StartAndSignIn("13800000003", "654321");
            // This account is greeted by a dialog after sign-in, and confirming it opens the photo
            // upload screen.
            Assert.StartsWith("alsavex.UploadPhotoActivity", Run("dialog 确认"));
            Run("type et_companyname 王五酒行");
            // Uploading with no photo chosen is refused.
            Assert.Contains("[toast] 请先选择图片", Run("click btn_upload"));
            // Each of the three slots is filled from the album, and its preview then shows the
            // picked image.
            foreach (int n in new[] { 1, 2, 3 })
                Assert.Contains($"ImageView#iv_photo{n} image 1x1", Run($"click layout_photo{n}", "dialog 相册", "pick " + photo));
            var screen = Run("click layout_photo1");
            Assert.Contains("TextView#tvTitle \"营业执照\"", screen);
            Assert.Contains("ImageView#iv_photo image 1x1", screen);
            // Replacing the photo from the viewer returns to the upload screen.
            Assert.StartsWith("alsavex.UploadPhotoActivity", Run("click iv_image_get", "pick " + photo));

            Assert.StartsWith("alsavex.MainTabsActivity", Run("click btn_upload"));
            // The server logs exactly three stored images under the folder for user 3, one per
            // slot, even after the replacement.
            Assert.Equal(3, System.Linq.Enumerable.Count(device.Shop.ServerLog, l => l.StartsWith("image stored: \\upload\\3\\")));
            // After a restart, id_1_2 leads straight to the main tabs.
            device.StartApp();
            Assert.StartsWith("alsavex.MainTabsActivity", Run("click id_1_2"));
        }

        [Fact]
        public void VersionCheckFindsTheAppUpToDateThenDownloadsANewerPackage()
        {
            device.StartApp();
            Assert.Contains("TextView#id_topview_title \"关于示例公司\"", Run("click id_1_1"));
            // Before that, id_1_1 opens the about page.
            Run("back", "click id_1_2");
            device.SignIn();
            Assert.Contains("TextView#tv_version \"v1.0\"", Run("tab 3", "click relativeLayout_aboutUs"));
            Assert.Contains("TextView#about_tv_appname \"华远酒e批\"", Run("click layout_version"));
            // The check polls for the config every 300 ms.
            Assert.Contains("[toast] 当前APP为最新版!", Run("click about_btn_upadte") + Run("wait 700"));

            // The bytes only need to be downloaded and installed; the test never inspects them.
            var package = new byte[] { 0x50, 0x4B, 5, 6, 42 };
            using (var http = new System.Net.Http.HttpClient())
                http.PostAsync($"http://127.0.0.1:{Environment.GetEnvironmentVariable("ALSAVEX_WEB_PORT")}/alsavex/alsavex_2.apk",
                    new System.Net.Http.ByteArrayContent(package)).Result.EnsureSuccessStatusCode();
            // Once the web server on the port from ALSAVEX_WEB_PORT holds the newer package, the
            // same check reports an update.
            Assert.Contains("[dialog] 更新提示: 检测到更新，请先更新后再继续使用", Run("click about_btn_upadte") + Run("wait 700"));
            // Accepted, the package downloads (under a progress dialog) into the device's storage and is installed; once
            // installed, the app's BootReceiver deletes it.
            string apk = System.IO.Path.Combine(Device.Phone.DataFolder, "sdcard", "alsavex.apk");
            Assert.Contains("[toast] (installed file://" + apk + ")", Run("dialog 确认") + Run("wait 1500"));
            // The installed package no longer exists in storage.
            Assert.False(System.IO.File.Exists(apk));

            // A download that fails closes the progress dialog and installs nothing.
            Assert.Contains("[dialog] 更新提示", Run("click about_btn_upadte") + Run("wait 700"));
            // With the shop server down, the confirmed download fails.
            device.Shop.Down();
            Run("dialog 确认");
            var screen = Run("wait 1500");
            // After the failure, neither the progress dialog nor an install toast remains.
            Assert.DoesNotContain("[dialog] 正在下载", screen);
            Assert.DoesNotContain("[toast] (installed", screen);
        }
    }
}
