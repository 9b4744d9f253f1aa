using System;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>我的市场支持 of 13800000001, computed by the server from this year's paid orders: 西湖干红 316 and
    /// 华远精酿 99 earn 1% (the 0-5万 step), 西湖纯生 (received) 10 a case.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class MySupportTests : FreshShopTests
    {
        public MySupportTests(DeviceFixture device) : base(device) { }

        [Fact]
        public void SalesAndIntegralComeFromTheOrdersWithTheStepsAndTheInfoShowsTheStep()
        {
            device.StartAndSignIn();
            var screen = device.Run("tab 3", "click p_my_support");
            Assert.Contains("TextView#tv_Integral \"14.15\"", screen);
            Assert.Contains("TextView#tv_note1 \"目前累量积分为 0-5万 级，返利比例1%\"", screen);
            Assert.Contains("TextView#tv_note2 \"累量积分为 5万-10万 级，返利比例2%\"", screen);
            Assert.Contains("TextView#tv_note6 \"累量积分为 30万-100万 级，返利比例5%\"", screen);
            Assert.Contains("TextView#tv_note3 \"本年累量积分返利商品购买量：¥415.00\"", screen);
            Assert.Contains("TextView#tv_note4 \"本年定量积分累计：10.00 分\"", screen);
            // Most money first; cumulative products earn the step's rate, 西湖纯生 its integral a case.
            Assert.Contains("[0]\n        ImageView#iv_image image 32x32\n        TextView#tv_name \"西湖干红葡萄酒 750ml\"\n        TextView#tv_money \"￥316.00\"\n        TextView#tv_integral \"3.16 分\"", screen);
            Assert.Contains("TextView#tv_name \"华远精酿啤酒 330ml*24\"\n        TextView#tv_money \"￥99.00\"\n        TextView#tv_integral \"0.99 分\"", screen);
            Assert.Contains("TextView#tv_name \"西湖纯生啤酒 500ml*12\"\n        TextView#tv_money \"￥66.00\"\n        TextView#tv_integral \"10 分\"", screen);
            Assert.DoesNotContain("华远陈酿", screen); // unpaid, and without a rebate

            screen = device.Run("click btn_ok");
            Assert.StartsWith("alsavex.MySupporInfoActiviy", screen);
            Assert.Contains("TextView#tv_money_current \"目前累量积分为 0-5万 级，返利比例1%\\n累量积分：4.15 分   定量积分：10.00 分\"", screen);
            screen = device.Run("click layout_title1");
            Assert.StartsWith("alsavex.HtmlViewActivity", screen);
            Assert.Contains("TextView#htmlView_title \"积分如何使用\"", screen);
        }
    }
}
