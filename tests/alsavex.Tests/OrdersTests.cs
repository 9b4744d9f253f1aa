using Xunit;

namespace alsavex.Tests
{
    /// <summary>Job 8: my orders of 13800000001, by state from the personal tab, and what can be done on each.</summary>
    [Collection("device")]
    public class OrdersTests : FreshShopTests
    {
        public OrdersTests(DeviceFixture device) : base(device) { }

        /// <summary>Signs in and opens my orders from the personal tab's entry (p_my_orders or a count).</summary>
        string Orders(string entry)
        {
            device.StartAndSignIn();
            return device.Run("tab 3", "click " + entry);
        }

        [Fact]
        public void PendingOrdersListWithTotalsAndAnOrderShowsItsDetails()
        {
            var screen = Orders("layout_iv_daifukuan");
            Assert.Contains("RadioButton#rb_waitpay [x] \"待付款(1)\"", screen);
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240001\"", screen);
            Assert.Contains("TextView#listitem_myorder_productname \"华远小酒 125ml\"", screen);
            Assert.Contains("TextView#tv_paymoney \"￥178.00\"", screen);
            Assert.Contains("Button#listitem_myorder_ordercancel", screen);

            screen = device.Run("click llt_item in feedback_history 0");
            Assert.StartsWith("alsavex.ActivityOrderInfo", screen);
            Assert.Contains("TextView#tv_status \"待付款\"", screen);
            Assert.Contains("TextView#tv_name \"华远陈酿白酒 500ml\"", screen);
            Assert.Contains("TextView#tv_num \"x 2\"", screen);
            Assert.Contains("TextView#tv_receive_address \"收货地址：杭州市西湖区文三路1号\"", screen);
            Assert.Contains("订单金额：¥178.00", screen);

            screen = device.Run("back", "click rb_waitsend");
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240002\"", screen);
            Assert.DoesNotContain("DD20240001", screen);
        }
    }
}
