using Xunit;

namespace alsavex.Tests
{
    /// <summary>The splash logs in, upgrades the local tables and opens the dashboard.</summary>
    [Collection("device")]
    public class StartTests : FreshShopTests
    {
        public StartTests(DeviceFixture device) : base(device) { }

        [Fact]
        public void StartOpensDashboardWithServerProducts()
        {
            var screen = device.StartApp();
            Assert.StartsWith("alsavex.zzActivityMain", screen);
            Assert.DoesNotContain("[crash]", screen);
            Assert.Contains("ListView#listview", screen);
            Assert.Contains("[0]", screen);
            // Each record whole: its name, its four prices and their changes, as the server's price index holds them.
            Assert.Contains(string.Join("\n      ", "TextView#tv_spname \"华远陈酿白酒 500ml\"",
                "TextView#tv_jg1 \"128.00\"", "TextView#tv_jgzd1 \"+2.00\"", "TextView#tv_jg3 \"110.00\"", "TextView#tv_jgzd3 \"0.00\"",
                "TextView#tv_jg2 \"118.00\"", "TextView#tv_jgzd2 \"+1.50\"", "TextView#tv_jg4 \"105.00\"", "TextView#tv_jgzd4 \"-1.00\""), screen);
            // The upgrade filled the local tables from the server's.
            Assert.NotEmpty(new LocalStorage.clb().GetData());
            Assert.NotEqual(System.DateTime.Parse("1900/1/1"), LocalStorage.dlqyb.GetLastUpdateTime());
        }

        [Fact]
        public void ServerDownShowsReloadThenReloadOpensDashboard()
        {
            var screen = device.StartApp(serverUp: false);
            Assert.StartsWith("alsavex.FlashActivity2", screen);
            Assert.Contains("[toast] 登陆失败", screen);
            Assert.Contains("#layout_reload", screen);
            device.Shop.Up();
            screen = device.Run("click layout_reload");
            Assert.StartsWith("alsavex.zzActivityMain", screen);
        }
    }
}
