using System;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>Jobs 6 and 7: the cart of 13800000001 (华远小酒, 2 x ￥25.00), the order made from it and its payment.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class CartOrderTests : IDisposable
    {
        readonly DeviceFixture device;

        public CartOrderTests(DeviceFixture device)
        {
            this.device = device;
            device.Forget();
        }

        public void Dispose() => device.Forget();

        [Fact]
        public void QuantityChangesTheLineTheTotalsAndTheServersCart()
        {
            device.StartAndSignIn();
            device.Run("tab 2");
            var screen = device.Run("click mButton_add in mListView 0");
            Assert.Contains("EditText#mEdittext_sl \"3\"", screen);
            Assert.Contains("TextView#mProduct_price_hj \"￥75.00\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥75.00\"", screen);
            // The tab reads the cart from the server again.
            Assert.Contains("EditText#mEdittext_sl \"3\"", device.Run("tab 0", "tab 2"));
            screen = device.Run("type mEdittext_sl in mListView 0 6");
            Assert.Contains("TextView#mTview_allprice \"￥150.00\"", screen);
            screen = device.Run("click mButton_dec in mListView 0", "tab 0", "tab 2");
            Assert.Contains("EditText#mEdittext_sl \"5\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥125.00\"", screen);
            // Never below one.
            device.Run("type mEdittext_sl in mListView 0 1");
            Assert.Contains("EditText#mEdittext_sl \"1\"", device.Run("click mButton_dec in mListView 0"));
        }

        [Fact]
        public void ChecksChangeTheTotalsAndDeleteAsksFirst()
        {
            device.StartAndSignIn();
            device.Run("tab 2");
            var screen = device.Run("click mCbox_selected in mListView 0");
            Assert.Contains("CheckBox#mCbox_all [ ] \"全选\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥0.00\"", screen);
            Assert.Contains("[toast] 请选择要删除的商品", device.Run("click mBtn_delete"));
            screen = device.Run("check mCbox_all");
            Assert.Contains("TextView#mTview_allprice \"￥50.00\"", screen);
            Assert.Contains("Button#mBtn_ok \"确认订单(1)\"", screen);
            Assert.Contains("[dialog] ", device.Run("click mBtn_delete"));
            device.Run("dialog NO");
            Assert.Contains("TextView#mProduct_name \"华远小酒\"", device.Run("tab 0", "tab 2"));
        }
    }
}
