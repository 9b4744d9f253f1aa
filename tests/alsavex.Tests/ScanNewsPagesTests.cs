/*
 * Exercises the scanner on the dashboard, the industry news list, the about notes, sharing and the
 * location service, and checks the screen each step leads to. Scan starts the app without signing
 * in, opens the scanner and feeds it text. A known bar code leads to a product price list, an http
 * address to a web page, and anything else to a screen that only shows the text. The location test
 * sets DEVICE_LOCATION for the device and registers a listener whose task completes on the first
 * report. It then asks NetworkManager for the nearest shops at that point and at a second fixed
 * point.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Com.Baidu.Location;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>Scan, member news, pages, share and location.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class ScanNewsPagesTests : FreshShopTests
    {
        public ScanNewsPagesTests(DeviceFixture device) : base(device) { }

        /// <summary>From the dashboard's 扫码查价, the screen after the scanner reads the text.</summary>
        string Scan(string text)
        {
            // StartApp also brings the shop server up, so the scan can ask it about the text.
            device.StartApp();
            device.Run("click id_1_3");
            return device.Run("scan " + text);
        }

        [Fact]
        public void KnownBarCodeShowsTheProductAndItsPricesCheapestFirstTenAPage()
        {
            // This code is in the server's product data, so the scan opens the price list for that
            // product.
            var screen = Scan("6901234567892");
            Assert.StartsWith("alsavex.zzScanPriceListActivity", screen);
            Assert.Contains("TextView#tv_spmc \"名称：华远陈酿白酒\"", screen);
            Assert.Contains("TextView#tv_spds \"度数：52度\"", screen);
            Assert.Contains("TextView#tv_spgg \"规格：500ml\"", screen);
            Assert.Contains("TextView#tv_cj \"厂商：杭州华远酒业有限公司\"", screen);
            Assert.Contains("ImageView#iv_image image", screen);
            // The regex matches row [0], skips the next line, then expects the company and price:
            // the cheapest price, 126.00, comes first.
            Assert.Matches("\\[0\\]\n.*\n *TextView#tv_company \"酒仙网\"\n *TextView#tv_price \"￥126.00\"", screen);
            // A page holds ten prices, rows [0] to [9].
            Assert.DoesNotContain("[10]", screen);
            // Pulling up loads the second page, whose first row [10] is the reference price
            // 168.00.
            screen = device.Run("pull pullToRefresh up");
            Assert.Matches("\\[10\\]\n.*\n *TextView#tv_company \"参考价\"\n *TextView#tv_price \"￥168.00\"", screen);
            // Back from the price list returns to the scanner, and layout_scan_back returns to the
            // dashboard.
            Assert.StartsWith("alsavex.zzScanActivity", device.Run("back"));
            Assert.StartsWith("alsavex.zzActivityMain", device.Run("click layout_scan_back"));
        }

        [Fact]
        public void WebAddressOpensThePageAndOtherTextIsShownAsIs()
        {
            // An http address opens a web view whose title is the address itself.
            var screen = Scan("http://example.com/wine?id=7");
            Assert.StartsWith("alsavex.WebViewActivity", screen);
            Assert.Contains("TextView#tvTitle \"http://example.com/wine?id=7\"", screen);
            Assert.Contains("WebView#webview url http://example.com/wine?id=7", screen);
            // A WeChat address, a code the shop does not know and plain text are only shown.
            device.Run("back");
            // A WeChat address, an unknown 13-digit code and plain text each open the content
            // screen with no toast; back returns to the scanner for the next scan.
            foreach (var text in new[] { "https://weixin.qq.com/r/abc", "6900000000000", "华远 hello" })
            {
                screen = device.Run("scan " + text);
                Assert.StartsWith("alsavex.zzScanContentActivity", screen);
                Assert.Contains($"TextView#tv_content \"{text}\"", screen);
                Assert.DoesNotContain("[toast]", screen);
                device.Run("back");
            }
            // No scan made the server log an unknown procedure.
            Assert.DoesNotContain("unknown procedure", string.Join("\n", device.Shop.ServerLog));
        }

        [Fact]
        public void ScanWithTheServerDownSaysSoAndShowsTheText()
        {
            device.StartApp();
            device.Run("click id_1_3");
            // The server is stopped after the scanner opens, so only the scan's own request fails:
            // a toast is shown and the text is still displayed.
            device.Shop.Down();
            var screen = device.Run("scan 6901234567892");
            Assert.StartsWith("alsavex.zzScanContentActivity", screen);
            Assert.Contains("TextView#tv_content \"6901234567892\"", screen);
            Assert.Contains("[toast] 访问网络失败", screen);
        }

        [Fact]
        public void AboutNoteShowsTheServersText()
        {
            device.StartAndSignIn();
            device.Run("tab 3", "click relativeLayout_aboutUs");
            // Each about note is fetched from the server and shown in HtmlViewActivity under its
            // own title.
            var screen = device.Run("click layout_note1");
            Assert.StartsWith("alsavex.HtmlViewActivity", screen);
            Assert.Contains("TextView#htmlView_title \"配送说明\"", screen);
            Assert.Contains("WebView#webView html \"杭州市区订单当天发货", screen);
            screen = device.Run("back", "click layout_note4");
            Assert.Contains("TextView#htmlView_title \"发票说明\"", screen);
            Assert.Contains("WebView#webView html \"订单可开增值税普通发票", screen);
        }

        [Fact]
        public void NewsComeTenAPageAndAnArticleOpensLosesItsDotAndSharesEndCancelled()
        {
            device.StartApp();
            var screen = device.Run("click id_1_4");
            Assert.Contains("TextView#id_topview_title \"行业营销\"", screen);
            // Row [0] is the newest article; three lines below the row marker comes a blank
            // BadgeView, the dot marking an unread article.
            Assert.Matches("\\[0\\](\n.*){3}\n *BadgeView \" \"\n *TextView#hyzx_title \"酒类流通新规解读\"", screen);
            Assert.DoesNotContain("[10]", screen);
            // Pulling up loads the second page; there are no more than twelve rows, and the
            // withdrawn article is never listed.
            screen = device.Run("pull pullToRefresh up");
            Assert.Contains("TextView#hyzx_title \"白酒市场春节回顾\"", screen);
            Assert.DoesNotContain("[12]", screen);
            Assert.DoesNotContain("已撤下的资讯", screen);

            // Opens the article in row 1, which marks it read.
            screen = device.Run("click item_hyzx in listview 1");
            Assert.StartsWith("alsavex.zzHYZXViewActivity", screen);
            Assert.Contains("TextView#htmlView_title \"行业资讯\"", screen);
            Assert.Contains("WebView#webView html \"华远珍藏十年上市。\"", screen);
            Assert.Contains("[popup] SelectSharePopupWindow", device.Run("click iv_right_button"));
            // Cancelling the WeChat share and cancelling the QQ share show different toasts; after
            // QQ the popup is gone and the article stays open.
            Assert.Contains("[toast] 取消分享", device.Run("click layout_Weixin"));
            device.Run("click iv_right_button");
            screen = device.Run("click layout_qq");
            Assert.StartsWith("alsavex.zzHYZXViewActivity", screen);
            Assert.Contains("[toast] 分享取消", screen);
            Assert.DoesNotContain("[popup]", screen);
            // The list marks the article read.
            Assert.Matches("\\[1\\](\n.*){3}\n *TextView#hyzx_title \"华远酒业新品发布\"", device.Run("back"));
        }

        /// <summary>Hears the location the app's LocationService reports.</summary>
        class Heard : Java.Lang.Object, IBDLocationListener
        {
            /// <summary>
            /// TaskCompletionSource lets the test wait for the first report; TrySetResult lets
            /// later reports pass without throwing.
            /// </summary>
            public readonly TaskCompletionSource<BDLocation> At = new TaskCompletionSource<BDLocation>();
            public void OnReceiveLocation(BDLocation p0) => At.TrySetResult(p0);
        }

        [Fact]
        public void TheDevicesLocationGivesTheNearestShopsNearestFirst()
        {
            // The variable is cleared in the finally block so that other tests do not get this
            // location.
            Environment.SetEnvironmentVariable("DEVICE_LOCATION", "30.215,120.205,杭州市滨江区");
            try
            {
                device.StartApp();
                var service = new Location.LocationService(Device.Phone.Top);
                var heard = new Heard();
                // Both the test's listener and the app's own LocationListener must register before
                // the service starts.
                Assert.True(service.RegisterListener(heard));
                Assert.True(service.RegisterListener(new Location.LocationListener()));
                service.Start();
                // Waits at most 5000 ms for the first location report.
                Assert.True(heard.At.Task.Wait(5000));
                var at = heard.At.Task.Result;

                var shops = new List<Shop>();
                // GetNearShops takes longitude then latitude as strings, fills the list through
                // ref and returns 0 when it succeeds.
                Assert.Equal(0, NetworkManager.GetNearShops(at.Longitude.ToString(), at.Latitude.ToString(), ref shops));
                // Shops come nearest first; the first is 0.8 away, as the server reports it in JL.
                Assert.Equal(new[] { "华远滨江门店", "华远西湖门店" }, shops.ConvertAll(x => x.SNAME));
                Assert.Equal("0.8", shops[0].JL);
                shops.Clear();
                // From a second point the order changes, so the list is sorted for each request.
                Assert.Equal(0, NetworkManager.GetNearShops("120.13", "30.28", ref shops));
                Assert.Equal("华远西湖门店", shops[0].SNAME);
            }
            finally { Environment.SetEnvironmentVariable("DEVICE_LOCATION", null); }
        }
    }
}
