/*
 * Drives the cart tab, the older cart screen, the order screen and the pay window against the
 * shop's starting data, and checks the totals worked out from one line at ￥25.00 each. Submit is
 * shared by the payment tests: it signs in, opens the order screen for the checked cart lines,
 * runs the commands it is given and submits. The tests then answer the pay window in each way
 * offered and check that the order stays waiting for its money.
 * StockAndIntegralAreCheckedBeforeTheOrder and PickUpNeedsAShopOfTheServerAndATime check the
 * refusals before an order is made.
 */
using System;
using System.Linq;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>The cart of 13800000001 (华远小酒, 2 x ￥25.00), the order made from it and its payment.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class CartOrderTests : FreshShopTests
    {
        public CartOrderTests(DeviceFixture device) : base(device) { }

        [Fact]
        public void QuantityChangesTheLineTheTotalsAndTheServersCart()
        {
            device.StartAndSignIn();
            device.Run("tab 2");
            // Quantity 2 becomes 3. The line is 3 × 25 = ￥75.00, and the total is the same because
            // it is the only line.
            var screen = device.Run("click mButton_add in mListView 0");
            Assert.Contains("EditText#mEdittext_sl \"3\"", screen);
            Assert.Contains("TextView#mProduct_price_hj \"￥75.00\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥75.00\"", screen);
            // The tab reads the cart from the server again.
            Assert.Contains("EditText#mEdittext_sl \"3\"", device.Run("tab 0", "tab 2"));
            // Typing a quantity works like the buttons: 6 × 25 = ￥150.00.
            screen = device.Run("type mEdittext_sl in mListView 0 6");
            Assert.Contains("TextView#mTview_allprice \"￥150.00\"", screen);
            // 6 − 1 = 5, read back from the server: 5 × 25 = ￥125.00.
            screen = device.Run("click mButton_dec in mListView 0", "tab 0", "tab 2");
            Assert.Contains("EditText#mEdittext_sl \"5\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥125.00\"", screen);
            // Never below one.
            device.Run("type mEdittext_sl in mListView 0 1");
            Assert.Contains("EditText#mEdittext_sl \"1\"", device.Run("click mButton_dec in mListView 0"));
        }

        [Fact]
        public void OlderCartScreenListsTheCartAndTotalsTheCheckedLines()
        {
            device.StartAndSignIn();
            // The older screen is opened by name. It shows totals without decimals ("￥25"), unlike
            // the tab's "￥25.00".
            var screen = device.Run("start ShoppingCartActivity");
            Assert.Contains("TextView#mProduct_name \"华远小酒 125ml\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥25\"", device.Run("check mCbox_all"));
            Assert.Contains("TextView#mTview_allprice \"￥0\"", device.Run("check mCbox_all"));
            Assert.Contains("TextView#mTview_allprice \"￥25\"", device.Run("click mCbox_selected in mListView 0"));
            Assert.Contains("TextView#mTview_allprice \"￥50\"", device.Run("click mButton_add in mListView 0"));
        }

        [Fact]
        public void ChecksChangeTheTotalsAndDeleteAsksFirst()
        {
            device.StartAndSignIn();
            device.Run("tab 2");
            // Unchecking the line's box clears the all box and brings the total to ￥0.00, so the
            // line starts out checked.
            var screen = device.Run("click mCbox_selected in mListView 0");
            Assert.Contains("CheckBox#mCbox_all [ ] \"全选\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥0.00\"", screen);
            // Delete needs at least one checked line.
            Assert.Contains("[toast] 请选择要删除的商品", device.Run("click mBtn_delete"));
            screen = device.Run("check mCbox_all");
            Assert.Contains("TextView#mTview_allprice \"￥50.00\"", screen);
            // The button counts checked lines, not units: one line of two gives (1).
            Assert.Contains("Button#mBtn_ok \"确认订单(1)\"", screen);
            Assert.Contains("[dialog] ", device.Run("click mBtn_delete"));
            // Declining the question keeps the line; it is still there when the tab reloads.
            device.Run("dialog NO");
            Assert.Contains("TextView#mProduct_name \"华远小酒\"", device.Run("tab 0", "tab 2"));
        }
    
        /// <summary>From the cart tab: the order screen for the checked lines, then its submit; returns the screen with the pay window.</summary>
        string Submit(params string[] onTheOrderScreen)
        {
            // Submit signs in itself, so it must be the first thing a test does.
            device.StartAndSignIn();
            // The line is checked from the start, so the order button opens the order screen for
            // it.
            device.Run("tab 2", "click mBtn_ok");
            device.Run(onTheOrderScreen);
            return device.Run("click btn_ok");
        }

        [Fact]
        public void SubmittedOrderWaitsForItsMoneyWhenWeChatPayIsCancelled()
        {
            var screen = Submit("click layout_invoice", "check rb_invoice_use", "check rb_invoice_title_company", "type et_invoice_title 杭州华远商贸",
                "click btn_ok", "click layout_pay", "click layout_wxpay");
            Assert.Contains("TextView#tv_pay_type \"微信支付\"", screen);
            Assert.Contains("TextView#tv_invoice_title \"杭州华远商贸\"", screen);
            Assert.Contains("[popup] SelectPayPopupWindow", screen);
            Assert.Contains("TextView#tv_money \"50.00\"", screen);
            // "Layout_wxpay", with a capital L, is in the pay window; the lower-case
            // "layout_wxpay" is on the order screen.
            screen = device.Run("click Layout_wxpay");
            Assert.Contains("[toast] 取消支付", screen);
            Assert.StartsWith("alsavex.MyOrdersActivity", screen);
            Assert.Contains("RadioButton#rb_waitpay [ ] \"待付款(2)\"", screen);
            // Under the first list entry, two lines down, comes an order code of "DD" and eight
            // digits, and under it the state 待付款.
            Assert.Matches("\\[0\\]\n.*\n.*\n *TextView#listitem_myorder_ordercode \"DD\\d{8}\"\n *TextView#listitem_myorder_orderstatus \"待付款\"", screen);
            // The ordered line has left the cart (the login is remembered).
            device.StartApp();
            // StartApp alone signs in nothing; the shop button uses the remembered login.
            Assert.DoesNotContain("华远小酒", device.Run("click id_1_2", "tab 2"));
            // The next order starts from this one's choices (HT_order_userlastinfo).
            screen = device.Run("start OrderSubmitAcitvity", "click layout_invoice", "check rb_invoice_use");
            Assert.Contains("RadioButton#rb_invoice_title_company [x]", screen);
            Assert.Contains("EditText#et_invoice_title \"杭州华远商贸\"", screen);
        }

        [Fact]
        public void StockAndIntegralAreCheckedBeforeTheOrder()
        {
            device.StartAndSignIn();
            // 201 is one above the 200 in stock. The check comes on the order button, and the app
            // stays on the tabs.
            device.Run("tab 2", "type mEdittext_sl in mListView 0 201");
            var screen = device.Run("click mBtn_ok");
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.Contains("[toast] 华远小酒 125ml 库存不足，剩余200", screen);
            device.Run("type mEdittext_sl in mListView 0 2", "click mBtn_ok", "click layout_integral", "check rb_use");
            // 11 is above the 10 points allowed, so the field does not keep it.
            screen = device.Run("type et_integral_count 11");
            Assert.Contains("[toast] 注:最多可用积分 10", screen);
            Assert.DoesNotContain("EditText#et_integral_count \"11\"", screen);
            // 5 points take ￥5.00 off: 50 − 5 = ￥45.00 to pay.
            screen = device.Run("type et_integral_count 5", "click btn_ok");
            Assert.Contains("TextView#tv_money_coupon \"￥5.00\"", screen);
            Assert.Contains("TextView#tv_money_pay \"￥45.00\"", screen);
            Assert.Contains("TextView#tv_money \"45.00\"", device.Run("click btn_ok"));
        }

        [Theory]
        [InlineData("click Layout_alipay", "[toast] 用户取消支付")]
        [InlineData("click Layout_unpay", "[toast] 用户取消了支付")]
        public void AlipayAndUnionPayAnswersLeaveTheOrderToPay(string pay, string answer)
        {
            // No commands are run on the order screen, so the order keeps the screen's own
            // choices.
            Submit();
            var screen = device.Run(pay);
            Assert.Contains(answer, screen);
            Assert.StartsWith("alsavex.MyOrdersActivity", screen);
            Assert.Contains("RadioButton#rb_waitpay [ ] \"待付款(2)\"", screen);
        }

        [Fact]
        public void TransferKeepsTheOrderWaitingForTheMoneyWithTheNote()
        {
            Submit();
            var screen = device.Run("click Layout_transfer");
            Assert.StartsWith("alsavex.MyOrdersTransferActiity", screen);
            Assert.Contains("TextView#tv_paymoney \"￥50.00\"", screen);
            // The note is kept with the order; the order stays waiting for the money, now as a
            // bank transfer.
            screen = device.Run("type et_text 工行6222 张三", "click btn_ok");
            Assert.StartsWith("alsavex.MyOrdersActivity", screen);
            Assert.Contains("TextView#listitem_myorder_orderstatus \"等待汇款确认\"", screen);
            Assert.Contains("TextView#tv_paytype \"银行转账\"", screen);
            Assert.Contains("RadioButton#rb_waitpay [ ] \"待付款(2)\"", screen);
        }

        [Fact]
        public void CardPayChecksTheCardTheHolderAndTheSmsCodeAndTheBankLeavesTheOrderUnpaid()
        {
            Submit();
            var screen = device.Run("click Layout_clipay");
            Assert.Contains("TextView#et_companyname \"华远酒业\"", screen);
            // An "x" among the digits fails the card check.
            Assert.Contains("[toast] E0004:卡号不正确", device.Run("type et_cardno 62290812345678x0123", "click btn_ok"));
            screen = device.Run("type et_cardno 6229081234567890123", "click btn_ok");
            // The card is shown with its first four and last four digits.
            Assert.Contains("TextView#tv_bankinfo \"兴业银行 6229****0123\"", screen);
            Assert.Contains("[toast] 证件号不正确", device.Run("type et_username 张三", "type et_certno 3301", "click btn_ok"));
            screen = device.Run("type et_certno 330106199001011234", "type et_cardphone 13800000001", "click btn_ok");
            Assert.StartsWith("alsavex.Pay.CIBPay.CIBPaySMSCheckAndPayActivity", screen);
            // Takes the text after the first ": " in the last matching log line: "cib sms to
            // 13800000001: 123456" gives "123456".
            string sms = device.Shop.ServerLog.Last(l => l.Contains("cib sms to 13800000001")).Split(": ")[1];
            // Picks a code that surely differs from the one sent: "654321" if the real code is
            // "123456", otherwise "123456".
            Assert.Contains("[toast] E0006:短信验证码错误", device.Run("type et_smscode " + (sms == "123456" ? "654321" : "123456"), "click btn_ok"));
            // A right code reaches the bank, which answers with E9001, and the order stays unpaid.
            Assert.Contains("[toast] E9001:银行未扣款，订单未支付", device.Run("type et_smscode " + sms, "click btn_ok"));
            device.Run("back", "back", "back");
            // Still 2 waiting orders, the same count as after the other ways of paying.
            Assert.Contains("RadioButton#rb_waitpay [ ] \"待付款(2)\"", device.Run("start MyOrdersActivity"));
        }

        [Fact]
        public void PickUpNeedsAShopOfTheServerAndATime()
        {
            device.StartAndSignIn();
            // Opened by name, with a region passed as ADDRESS; the shop shown for that region is
            // 华远西湖门店.
            var screen = device.Run("start OrderSubmit_PayAndExpressSeleActivity ADDRESS={\"DLQY1\":\"1\",\"DLQY2\":\"11\",\"DLQY3\":\"111\"}");
            Assert.Contains("TextView#tv_order_express_shopname \"华远西湖门店\"", screen);
            screen = device.Run("check rb_order_express_self", "click button1");
            Assert.StartsWith("alsavex.OrderSubmit_PayAndExpress_SelfActivity", screen);
            Assert.Contains("[toast] 请选择自提点", screen);
            // The shop list opens with 华远滨江门店 and no error message.
            screen = device.Run("click layout_shop");
            Assert.Contains("TextView#tv_shopname \"华远滨江门店\"", screen);
            Assert.DoesNotContain("[toast]", screen);
            Assert.Contains("[toast] 请选择提货时间", device.Run("click layout_shopItem in lv_items 1", "click button1"));
            device.Run("click layout_date", "date datepicker1 2030-1-5", "check rb_time_pm", "click btn_Yes");
            screen = device.Run("click button1");
            Assert.Contains("TextView#tv_order_self_shopname \"华远滨江门店\"", screen);
            // The date picked as "2030-1-5" is shown zero-padded, with "PM" for the afternoon
            // button.
            Assert.Contains("TextView#tv_order_self_date \"2030-01-05 PM\"", screen);
        }
    }
}
