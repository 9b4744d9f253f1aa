/*
 * Checks the account's orders as the app lists them by state, and what each state allows: details,
 * paying by alipay or bank transfer, cancelling with a confirmation dialog, confirming receipt,
 * and comments with stars. It also covers paging of the lists and the older order screens. Every
 * test works on a server freshly reset by the FreshShopTests base, so the seeded orders and their
 * counts are known. Most tests sign in with the default account through the Orders helper. Two
 * tests sign in with a second account whose orders hold more than one product or fill more than a
 * page. One test stops the shop server in the middle of a step to make a request fail.
 */
using Xunit;

namespace alsavex.Tests
{
    /// <summary>My orders of 13800000001, by state from the personal tab, and what can be done on each.</summary>
    [Collection("device")]
    public class OrdersTests : FreshShopTests
    {
        public OrdersTests(DeviceFixture device) : base(device) { }

        /// <summary>Signs in and opens my orders from the personal tab's entry (p_my_orders or a count).</summary>
        string Orders(string entry)
        {
            // Signs in with the default account, then opens the personal tab (tab 3) and clicks
            // the entry. A count entry opens the list with that state already chosen.
            device.StartAndSignIn();
            return device.Run("tab 3", "click " + entry);
        }

        [Fact]
        public void PendingOrdersListWithTotalsAndAnOrderShowsItsDetails()
        {
            var screen = Orders("layout_iv_daifukuan");
            // [x] marks the chosen radio button, and the number in its label is how many orders
            // are in that state.
            Assert.Contains("RadioButton#rb_waitpay [x] \"待付款(1)\"", screen);
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240001\"", screen);
            Assert.Contains("TextView#listitem_myorder_productname \"华远小酒 125ml\"", screen);
            Assert.Contains("TextView#tv_paymoney \"￥178.00\"", screen);
            Assert.Contains("Button#listitem_myorder_ordercancel", screen);

            // Clicking a row's llt_item opens that order's details in ActivityOrderInfo.
            screen = device.Run("click llt_item in feedback_history 0");
            Assert.StartsWith("alsavex.ActivityOrderInfo", screen);
            Assert.Contains("TextView#tv_status \"待付款\"", screen);
            Assert.Contains("TextView#tv_name \"华远陈酿白酒 500ml\"", screen);
            Assert.Contains("TextView#tv_num \"x 2\"", screen);
            Assert.Contains("TextView#tv_receive_address \"收货地址：杭州市西湖区文三路1号\"", screen);
            Assert.Contains("订单金额：¥178.00", screen);

            // Switching to rb_waitsend lists orders waiting to be sent, so the pending order must
            // drop out.
            screen = device.Run("back", "click rb_waitsend");
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240002\"", screen);
            Assert.DoesNotContain("DD20240001", screen);
        }
    

        [Fact]
        public void AllOrdersComeTenOrdersAPageEachOnce()
        {
            Orders("p_my_orders");
            // The list asks for its next page as it draws its last row: the screen once that page, the eleventh order, came.
            var screen = device.WaitFor("\"DD20240001\"", 50);
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240011\"", screen);
            // The eleventh order, the only one of the second page, once; its two lines are the last items.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "\"DD20240001\""));
            // The rows end at index 11: no row [12] follows the last order's lines.
            Assert.Contains("[11]", screen);
            Assert.DoesNotContain("[12]", screen);
        }

        [Fact]
        public void PayingEndsUnpaidAndABankTransferNoteLeavesTheOrderWaitingForTheMoney()
        {
            Orders("layout_iv_daifukuan");
            // The order's pay button is in row 1 of feedback_history; the pay screen shows its
            // amount.
            var screen = device.Run("click btn_pay in feedback_history 1");
            Assert.Contains("TextView#tv_money \"178.00\"", screen);
            // Choosing alipay ends with the user-cancelled toast, and the order stays unpaid in
            // the list.
            screen = device.Run("click Layout_alipay");
            Assert.Contains("[toast] 用户取消支付", screen);
            Assert.Contains("TextView#listitem_myorder_orderstatus \"待付款\"", screen);

            screen = device.Run("click btn_pay in feedback_history 1", "click Layout_transfer");
            Assert.Contains("TextView#tv_ordercode \"DD20240001\"", screen);
            // Submitting a transfer note sets the order waiting for the money to be confirmed,
            // with bank transfer as its pay type. The pay button then disappears.
            screen = device.Run("type et_text 已转账 张三 工行", "click btn_ok");
            Assert.Contains("TextView#listitem_myorder_orderstatus \"等待汇款确认\"", screen);
            Assert.Contains("TextView#tv_paytype \"银行转账\"", screen);
            Assert.DoesNotContain("btn_pay", screen);
        }

        [Fact]
        public void CancellingAsksFirstThenTheOrderLeavesItsStateWhichShowsNoOrders()
        {
            Orders("layout_iv_daifukuan");
            var screen = device.Run("click listitem_myorder_ordercancel in feedback_history 1");
            Assert.Contains("[dialog] 询问: 确定取消该订单?", screen);
            // Answering NO to the confirmation keeps the order in the list.
            Assert.Contains("DD20240001", device.Run("dialog NO"));

            screen = device.Run("click listitem_myorder_ordercancel in feedback_history 1", "dialog YES");
            // After YES the pending count drops to 0 and the list holds no rows. The all-orders
            // tab still shows the order, now as cancelled.
            Assert.Contains("RadioButton#rb_waitpay [x] \"待付款(0)\"", screen);
            Assert.DoesNotContain("[0]", screen);
            Assert.Contains("TextView#listitem_myorder_orderstatus \"已取消\"", device.Run("click rb_all"));
        }

        [Fact]
        public void ACancelThatFailsLeavesTheOrderListed()
        {
            Orders("layout_iv_daifukuan");
            device.Run("click listitem_myorder_ordercancel in feedback_history 1");
            // Stopping the server after the dialog opens makes the cancel request fail. The app
            // then shows its read-failure toast and keeps the order.
            device.Shop.Down();
            var screen = device.Run("dialog YES");
            Assert.Contains("[toast] 读取数据失败！", screen);
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240001\"", screen);
        }

        [Fact]
        public void ConfirmedReceiptMovesTheOrderToWaitingForAComment()
        {
            var screen = Orders("layout_iv_daishouhuo");
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240003\"", screen);
            // Confirming receipt in row 0 moves the order to the comment state, so that count
            // grows to 2 and the receipt count drops to 0.
            screen = device.Run("click listitem_myorder_orderok in feedback_history 0");
            Assert.Contains("\"待收货(0)\"", screen);
            Assert.Contains("\"待评价(2)\"", screen);
            screen = device.Run("click rb_waitself");
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240003\"", screen);
            Assert.Contains("Button#order_comment \"评价\"", screen);
        }

        [Fact]
        public void ACommentWithoutStarsIsRefusedAndOneWithStarsAndTextIsSaved()
        {
            Orders("layout_iv_weipingjia");
            var screen = device.Run("click order_comment in feedback_history 0");
            Assert.Contains("TextView#tv_comment_productname \"西湖纯生啤酒 500ml*12\"", screen);
            Assert.Contains("CheckBox#comments_chk_noopen [ ] \"匿名评价\"", screen);
            // Rating 0 in row 0 of lv_items and submitting is refused: the screen stays on
            // OrderCommentActivity with the failure toast.
            screen = device.Run("rate nfcomments_level_rat in lv_items 0 0", "click button1");
            Assert.StartsWith("alsavex.OrderCommentActivity", screen);
            Assert.Contains("[toast] 保存评价失败！", screen);

            // Four stars with text are accepted, after which nothing waits for a comment and no
            // comment button shows.
            screen = device.Run("rate nfcomments_level_rat in lv_items 0 4", "type et_comment_detail in lv_items 0 口感很好", "click button1");
            Assert.Contains("[toast] 评价成功", screen);
            Assert.Contains("\"待评价(0)\"", screen);
            Assert.DoesNotContain("order_comment", screen);
            // The product's comments, from the order's details, show it under the member's name.
            screen = device.Run("click llt_item in feedback_history 0", "click product_info in listView 0", "click layout_comment");
            Assert.Contains("口感很好", screen);
            Assert.Contains("张三", screen);
        }
    

        [Fact]
        public void ACommentTypedInAnEarlierRowIsSavedAndAPartStarShows()
        {
            // 孙七's received order DD20250021 holds two products; the text goes into the first row, not the last bound.
            device.StartAndSignIn("13800000015");
            // The second account's first order waiting for a comment is the one with two product
            // rows.
            device.Run("tab 3", "click layout_iv_weipingjia", "click order_comment in feedback_history 0");
            // Row 1 takes a rating of 4.5, and the bar shows the half star.
            Assert.Contains("RatingBar#nfcomments_level_rat rating 4.5/5", device.Run("rate nfcomments_level_rat in lv_items 1 4.5"));
            // The text goes into row 0, and it must be saved as that row's comment instead of a
            // default text.
            var screen = device.Run("type et_comment_detail in lv_items 0 入口绵柔", "click button1");
            Assert.Contains("[toast] 评价成功", screen);
            screen = device.Run("click llt_item in feedback_history 0", "click product_info in listView 0", "click layout_comment");
            Assert.Contains("TextView#common_evaluaction_layout_tv_product \"华远二锅头 500ml\"", screen);
            Assert.Contains("入口绵柔", screen);
            Assert.DoesNotContain("默认好评", screen);
        }

        [Fact]
        public void OlderScreensListEveryOrderOnceWhenThereIsMoreThanAPage()
        {
            // 孙七 has ten orders to send and ten sent; the reply holds them all, and a list that asked again would
            // add them again for ever.
            device.StartAndSignIn("13800000015");
            // Each pair names an older screen and the first order code expected in its list.
            foreach (var (screen, first) in new[] { ("AfterReceivingOrdersActivity", "DD20250001"), ("HasReceivedOrdersActivity", "DD20250011") })
            {
                // The screen is started on a worker task so that a list that keeps loading fails
                // after 30 seconds instead of hanging the run.
                var run = System.Threading.Tasks.Task.Run(() => device.Run("start " + screen));
                Assert.True(run.Wait(30000), screen + " kept loading");
                // The first order appears exactly once, and the rows stop at [9], so the ten
                // orders of that state are each listed once.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.Result, "\"" + first + "\""));
                Assert.Contains("[9]", run.Result);
                Assert.DoesNotContain("[10]", run.Result);
            }
        }

        [Fact]
        public void OlderScreensListOrdersByStateAndConfirmReceiptFromTheDetails()
        {
            device.StartAndSignIn();
            // PendingOrdersActivity is only checked for its title.
            Assert.Contains("TextView#tview_itemTitle \"待处理订单\"", device.Run("start PendingOrdersActivity"));
            var screen = device.Run("back", "start AfterReceivingOrdersActivity");
            Assert.Contains("TextView#ordernumber \"DD20240002\"", screen);
            Assert.Contains("TextView#price \"￥：178.00\"", screen);
            Assert.DoesNotContain("DD20240003", screen);
            // Row 0's chakan opens the details, whose status field shows the order still to be
            // sent.
            Assert.Contains("EditText#ddzt \"待发货\"", device.Run("click chakan in listview 0"));

            screen = device.Run("back", "back", "start HasReceivedOrdersActivity");
            Assert.Contains("TextView#tv_ordernumber \"DD20240003\"", screen);
            Assert.DoesNotContain("DD20240002", screen);
            // btn_ok on the details confirms receipt, and the toast text is checked as the app
            // words it.
            screen = device.Run("click btn_details in listMainListView 0", "click btn_ok");
            Assert.Contains("[toast] 发货成功成功！", screen);
            // The personal tab's counts, fetched anew, show the receipt was stored on the server.
            screen = device.Run("back", "tab 3", "click layout_iv_daishouhuo");
            Assert.Contains("\"待收货(0)\"", screen);
            Assert.Contains("\"待评价(2)\"", screen);
        }
    }
}
