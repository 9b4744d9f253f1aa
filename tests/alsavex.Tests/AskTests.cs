using System;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>The questions of 13800000001 from the home tab's 问答 (one answered and unread, one waiting).
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class AskTests : FreshShopTests
    {
        public AskTests(DeviceFixture device) : base(device) { }

        const string Answered = "TextView#tv_ask \"酱香白酒 华远 53度 500ml 整箱\"";

        [Fact]
        public void AnsweredQuestionIsMarkedUntilItsAnswerIsRead()
        {
            device.StartAndSignIn();
            var screen = device.Run("click iv_but4");
            Assert.Contains("TextView#tv_ask \"干红 西湖 12度 750ml \"\n", screen);
            Assert.Contains(Answered + " bold", screen);
            // Ten a page: a pull brings the two of January and February 2023, and the list then pulls no further.
            Assert.Contains("[9]", screen);
            Assert.DoesNotContain("[10]", screen);
            screen = device.Run("pull pullToRefreshScrollView up");
            Assert.Contains("[11]\n        LinearLayout#layout_item\n          TextView#tv_ask \"啤酒1号 西湖   \"\n          TextView#tv_time \"2023-01-01 10:00:00\"", screen);
            Assert.Contains("! pullToRefreshScrollView does not pull up", device.Run("pull pullToRefreshScrollView up"));

            screen = device.Run("click layout_item in listview 1");
            Assert.StartsWith("alsavex.AskViewActivity", screen);
            Assert.Contains("TextView#tv_replycontent \"华远珍藏白酒 1000ml 已上架，可在找酒中查看\"", screen);
            // Read on the server: the list, fetched anew, no longer marks it.
            screen = device.Run("back", "back", "click iv_but4");
            Assert.Contains(Answered + "\n", screen);
        }

        [Fact]
        public void AskedQuestionIsStoredAndListedAndAnEmptyOneIsRefused()
        {
            device.StartAndSignIn();
            device.Run("click iv_but4", "click btn_ask");
            var screen = device.Run("type et_item3 45度", "click btn_ok");
            Assert.StartsWith("alsavex.AskActivity", screen);
            Assert.Contains("[toast] 请先输入需求", screen);

            screen = device.Run("type et_item1 黄酒", "type et_item5 十年陈", "click btn_ok");
            Assert.StartsWith("alsavex.AskListActivity", screen);
            Assert.Contains("[toast] 提交成功!", screen);
            Assert.Contains("[0]\n        LinearLayout#layout_item\n          TextView#tv_ask \"黄酒  45度  十年陈\"", screen);
            screen = device.Run("back", "click iv_but4", "click layout_item in listview 0");
            Assert.Contains("EditText#et_item5 \"十年陈\"", screen);
            Assert.Contains("TextView#tv_replycontent \"暂无回复\"", screen);
        }
    }
}
