using System;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>13800000001 manages the dealer 张三酒行, which serves 王五 and 赵六 (13800000014): 赵六's order DD20240102
    /// is to send, January 2024 is settled and waits for confirming, December 2023 is paid.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class DealerTests : FreshShopTests
    {
        public DealerTests(DeviceFixture device) : base(device) { }

        string OpenDealer()
        {
            device.StartAndSignIn();
            return device.Run("tab 3", "click iv_user_jxs");
        }

        string PickDates(string from, string to) =>
            device.Run("click layout_date1", "date " + from, "dialog 确定", "click layout_date2", "date " + to, "dialog 确定", "click btn_ok");

        [Fact]
        public void MembersAndTheBusinessOfAChosenRange()
        {
            // 赵六 signs in and out: the sign-in counts among the active members, the sign-out not.
            device.StartAndSignIn("13800000014");
            device.Run("tab 3", "click p_my_fans", "click btn_exit");
            var screen = OpenDealer();
            Assert.Contains("TextView#tv_jxs_name \"张三酒行\"", screen);
            Assert.Contains("TextView#tv_jxs_waitsend_count \"1\"", screen);

            screen = device.Run("click layout_jxs_hy");
            Assert.Contains("TextView#tv_hycount \"2\"", screen);
            Assert.Contains("myListView#lv_body2\n      [0]\n        TextView#tv_username \"13800000003\"\n        TextView#tv_name \"王五\"\n        TextView#tv_num \"3\"\n      [1]\n        TextView#tv_username \"13800000014\"\n        TextView#tv_name \"赵六\"\n        TextView#tv_num \"2\"", screen);
            Assert.Contains("myListView#lv_body3\n      [0]\n        TextView#tv_username \"13800000014\"\n        TextView#tv_name \"赵六\"\n        TextView#tv_money \"￥554.00\"", screen);
            screen = device.Run("click tv_alllist");
            Assert.Contains("TextView#tv_name \"王五\"\n        TextView#tv_saleman \"华远南京经销部\"", screen);
            Assert.Contains("TextView#tv_name \"赵六\"\n        TextView#tv_saleman \"华远浙江经销部\"", screen);

            // This month (from the 1st to today): both members' orders; the other members of the region are 13800000001's.
            screen = device.Run("back", "back", "click layout_jxs_jy");
            Assert.Contains("TextView#tv_money_count \"414.00\"", screen);
            Assert.Contains("TextView#tv_customer_count \"2\"", screen);
            screen = PickDates("2024-1-1", "2024-1-31");
            Assert.Contains("TextView#tv_date1 \"2024-1-1\"", screen);
            Assert.Contains("TextView#tv_money_count \"396.00\"", screen);
            Assert.Contains("TextView#tv_customer_count \"1\"", screen);
            Assert.Contains("TextView#tv_money1_count \"0.00\"", screen);
            // A start after the end: the app sends it as it is, and the range holds nothing.
            screen = PickDates("2024-1-31", "2024-1-1");
            Assert.Contains("TextView#tv_money_count \"0.00\"", screen);
            Assert.Contains("TextView#tv_customer_count \"0\"", screen);
        }

        [Fact]
        public void SettlementsShowTheirDetailsAndConfirmingOneChangesItsState()
        {
            OpenDealer();
            var screen = device.Run("click layout_jxs_js");
            Assert.Contains("TextView#tv_dh \"JSD20240101\"\n        TextView#tv_zt \"待确认\"", screen);
            Assert.Contains("TextView#tv_dh \"JSD20231201\"\n        TextView#tv_zt \"已付款\"", screen);
            Assert.Contains("TextView#tv_je \"￥396.00\"\n        TextView#tv_bqtcys \"￥7.92\"\n        TextView#tv_sjjsje \"￥375.01\"", screen);

            screen = device.Run("click tv_bqtcys in lv_body1 0");
            Assert.StartsWith("alsavex.JxsManagerJSTCDetailActivity", screen);
            Assert.Contains("TextView#tv_je \"198.00\"\n        TextView#tv_tcbl \"2%\"\n        TextView#tv_tcje \"3.96\"", screen);

            screen = device.Run("back", "item lv_body1 0");
            Assert.Contains("TextView#JSDetail_TextView_yfyj \"-19.80\"", screen);
            Assert.Contains("TextView#JSDetail_TextView_zfbsxf \"-1.19\"", screen);
            Assert.Contains("TextView#JSDetail_TextView_jshj \"375.01\"", screen);
            Assert.Contains("TextView#tv_orderno \"DD20240104\"", screen);
            Assert.Contains("TextView#tv_yj \"9.90\"\n        TextView#tv_sjjsje \"188.10\"\n        TextView#tv_date \"2024-01-22 11:30:00\"", screen);
            screen = device.Run("click JSDetail_Button_ok", "dialog YES");
            Assert.StartsWith("alsavex.JxsManagerJSActivity", screen);
            Assert.Contains("[toast] 结算成功", screen);
            Assert.Contains("TextView#tv_dh \"JSD20240101\"\n        TextView#tv_zt \"已确认\"", screen);

            // On the server too: the list fetched anew says so, and a confirmed or paid one has nothing to confirm.
            screen = device.Run("back", "click layout_jxs_js");
            Assert.Contains("TextView#tv_dh \"JSD20240101\"\n        TextView#tv_zt \"已确认\"", screen);
            Assert.DoesNotContain("JSDetail_Button_ok", device.Run("item lv_body1 0"));
            Assert.DoesNotContain("JSDetail_Button_ok", device.Run("back", "item lv_body1 1"));
        }

        [Fact]
        public void SendingAnOrderWithItsExpressMovesItToTheBuyersToReceive()
        {
            OpenDealer();
            device.Run("click layout_jxs_dfh");
            var screen = device.Run("click btn_send in listView 0");
            Assert.Contains("TextView#tv_ordercode \"DD20240102\"", screen);
            Assert.Contains("TextView#tv_rece_name \"赵六\"", screen);
            Assert.Contains("[toast] 请输入物流单号!", device.Run("type et_express_name 顺丰速运", "click btn_ok"));
            screen = device.Run("type et_express_code SF1234567890", "click btn_ok");
            Assert.Contains("[toast] 发货成功", screen);
            Assert.Contains("TextView#tv_ordercode \"DD20240102\"\n        TextView#tv_status \"已发货\"", screen);
            Assert.DoesNotContain("btn_send", screen);
            Assert.Contains("TextView#tv_jxs_waitsend_count \"0\"", device.Run("click layout_back"));

            // The buyer, who manages no dealer, has no dealer entry and finds the order to receive, with its express.
            device.Run("back", "click p_my_fans", "click btn_exit", "click id_1_2");
            device.SignIn("13800000014");
            screen = device.Run("tab 3");
            Assert.Contains("TextView#tv_welcometitle \"浙江省杭州市西湖区:赵六\"", screen);
            Assert.DoesNotContain("iv_user_jxs", screen);
            screen = device.Run("click layout_iv_daishouhuo");
            Assert.Contains("RadioButton#rb_waitrece [x] \"待收货(1)\"", screen);
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240102\"", screen);
            screen = device.Run("item feedback_history 0");
            Assert.Contains("TextView#tv_express_company \"顺丰速运\"", screen);
            Assert.Contains("TextView#tv_express_code \"SF1234567890\"", screen);
        }
    }
}
