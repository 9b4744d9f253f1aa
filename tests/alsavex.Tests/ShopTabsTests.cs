/*
 * Signs in as the seeded user and walks the shop's four tabs (home, find, cart, personal),
 * checking their lists, badges and the screen each entry opens. The tests rely on the shop
 * server's seed data: twelve home products, one cart line, two unread system messages plus one
 * unread service answer, and one order in each state. Badge reads a number from the tab bar only,
 * so badges elsewhere on the screen do not count. Some steps change data on the server, such as
 * emptying the cart or reading messages, and the base class resets the server after each test.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>The shop's tabs (home, find, cart, personal) of 13800000001 and the screens they open.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class ShopTabsTests : FreshShopTests
    {
        public ShopTabsTests(DeviceFixture device) : base(device) { }

        /// <summary>The number on the tab bar's badge that sits on the view anchor (tipNum: the cart, tipNum2: messages).</summary>
        static string Badge(string screen, string anchor)
        {
            // Only the text from the tab bar on is searched, so the rl_userMessage badge above it
            // cannot match. For "View#tipNum\n    BadgeView \"1\"" the group gives "1"; a badge
            // without digits, or no badge, gives null.
            var m = Regex.Match(screen.Substring(screen.IndexOf("TabWidget#Tabs")), "View#" + anchor + "\n *BadgeView \"(\\d+)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        [Fact]
        public void HomeShowsBannersButtonsBarsAndProductsAndEachTapOpensItsScreen()
        {
            // StartAndSignIn returns the first screen after login, which is the home tab.
            var screen = device.StartAndSignIn();
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.Contains("FragmentTabHost#TabHost tab \"首页\"", screen);
            Assert.DoesNotContain("[crash]", screen);
            // Two banners for the user's region (the third is Nanjing's), a dot each; the three bar products.
            Assert.Contains("View#v2", screen);
            // Two banners mean dots v1 and v2; a v3 would show that the Nanjing banner had been
            // let in.
            Assert.DoesNotContain("View#v3", screen);
            Assert.Contains("ImageView#main_product_bar3", screen);
            Assert.Contains("ImageView#main_sale_img3", screen);
            Assert.Contains("TextView#product_name \"华远陈酿\"", screen);

            // Each home button is tapped in turn, and back returns to home before the next tap.
            Assert.Contains("TextView#headtitle \"高盈利\"", device.Run("click iv_but1"));
            Assert.StartsWith("alsavex.AskListActivity", device.Run("back", "click iv_but4"));
            Assert.Contains("TextView#msg_title \"发货通知\"", device.Run("back", "click layout_message"));
            Assert.Contains("Button#btn01 \"白酒\"", device.Run("back", "click layout_search"));
            screen = device.Run("back", "click main_product_bar1");
            Assert.StartsWith("alsavex.ProductDetailsActivity", screen);
            Assert.Contains("TextView#textview_mc \"华远陈酿白酒 500ml\"", screen);
            // The shown banner (they turn every five seconds) links to product 1 or 4.
            screen = device.Run("back", "click mAdvertisingAd_imageView1");
            // The banners turn every five seconds, so either banner's product may be the one
            // shown.
            Assert.Matches("TextView#textview_mc \"(华远陈酿白酒 500ml|西湖干红葡萄酒 750ml)\"", screen);
            Assert.StartsWith("alsavex.MainTabsActivity", device.Run("back"));
        }

        [Fact]
        public void HomeProductsComeTenAPageAndStopAtTheLastPage()
        {
            var screen = device.StartAndSignIn();
            // The first page has ten products, rows [0] to [9].
            Assert.Contains("[9]", screen);
            Assert.DoesNotContain("[10]", screen);
            // The first pull loads the second page, which has the last two products, rows [10] and
            // [11].
            screen = device.Run("pull scrollView up");
            Assert.DoesNotContain("! scrollView does not pull", screen);
            Assert.Contains("TextView#product_name \"西湖白啤\"", screen);
            Assert.Contains("[11]", screen);
            // Twelve products in all: the second page was short, so the list pulls no further.
            screen = device.Run("pull scrollView up");
            Assert.Contains("! scrollView does not pull up", screen);
            Assert.DoesNotContain("[12]", screen);
        }

        [Fact]
        public void FindTabListsCategoriesAndSearchesWithTheChosenConditions()
        {
            device.StartAndSignIn();
            // Tab 1 is the find tab; it opens with the first category's list.
            var screen = device.Run("tab 1");
            Assert.Contains("FragmentTabHost#TabHost tab \"找酒\"", screen);
            Assert.DoesNotContain("[crash]", screen);
            Assert.Contains("TextView#find_category_text \"浓香白酒\"", screen);
            // Choosing category row 1 replaces the list, so the first category's entries are gone.
            screen = device.Run("item layout_find_category_listview 1");
            Assert.Contains("TextView#find_category_text \"红葡萄酒\"", screen);
            Assert.DoesNotContain("浓香白酒", screen);

            // Checking the condition switch shows the condition cards, starting with the 香型 group.
            screen = device.Run("check layout_find_model_condition");
            Assert.Contains("TextView#layout_find_adapter_clb_tv_title \"香型\"", screen);
            // Choosing the 葡萄酒 card ticks it and swaps the groups below it to 类型.
            screen = device.Run("choose layout_find_condition_category_card 葡萄酒");
            Assert.Contains("CheckBox [x] \"葡萄酒\"", screen);
            Assert.Contains("TextView#layout_find_adapter_clb_tv_title \"类型\"", screen);
            // Searching with 干红 finds exactly one product, so no row [1].
            screen = device.Run("choose layout_find_condition_clb 干红", "click layout_find_btn_search");
            Assert.StartsWith("alsavex.ProductListForFindActivity", screen);
            Assert.Contains("TextView#product_name \"西湖干红\"", screen);
            Assert.DoesNotContain("[1]", screen);

            Assert.StartsWith("alsavex.SearchActivity", device.Run("back", "click layout_find_search_button"));
            // A text search for 华远 lists only matching names.
            screen = device.Run("back", "type layout_serch_text_input 华远", "click layout_serch_text_search");
            Assert.StartsWith("alsavex.ProductListForFindActivity", screen);
            Assert.Contains("TextView#product_name \"华远桃红\"", screen);
            Assert.DoesNotContain("江南春", screen);
        }

        [Fact]
        public void CartTabShowsTheCartAndItsTotalAndLeadsToTheOrder()
        {
            device.StartAndSignIn();
            // The cart holds one line of 2 bottles of 华远小酒, 50.00 in total, and the button counts
            // one line.
            var screen = device.Run("tab 2");
            Assert.Contains("TextView#mProduct_name \"华远小酒\"", screen);
            Assert.Contains("TextView#mTview_allprice \"￥50.00\"", screen);
            Assert.Contains("Button#mBtn_ok \"确认订单(1)\"", screen);
            screen = device.Run("click mBtn_ok");
            Assert.StartsWith("alsavex.OrderSubmitAcitvity", screen);
            Assert.Contains("TextView#product_num \"x 2\"", screen);
            Assert.Contains("TextView#tv_money_pay \"￥50.00\"", screen);
            // Back to the cart to change it: the tabs come to the front on the tab the intent names.
            screen = device.Run("click layout_shopingcar");
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.Contains("FragmentTabHost#TabHost tab \"购物车\"", screen);
            Assert.DoesNotContain("[crash]", screen);
        }

        [Fact]
        public void SignedOutTabsOpenTheLoginAndShowTheCartOnceSignedIn()
        {
            device.StartAndSignIn();
            device.Run("tab 3");
            // The fans entry opens the personal info screen, whose exit button signs out and
            // returns to the dashboard.
            Assert.StartsWith("alsavex.PersonalInfoActivity", device.Run("click p_my_fans"));
            Assert.StartsWith("alsavex.zzActivityMain", device.Run("click btn_exit"));

            // Opening the tabs directly while signed out, the cart tab asks for the login; back
            // leaves the tab showing a sign-in prompt.
            Assert.StartsWith("alsavex.LoginActivity", device.Run("start MainTabsActivity", "tab 2"));
            var screen = device.Run("back");
            Assert.Contains("TextView \"您还没有登录，登录后可查看购物车\"", screen);
            Assert.StartsWith("alsavex.LoginActivity", device.Run("click btn_login"));
            // Signing in from there returns to the tabs with the cart shown.
            screen = device.SignIn();
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.Contains("TextView#mProduct_name \"华远小酒\"", screen);
        }

        [Fact]
        public void BadgesCountCartLinesAndUnreadMessagesAndAnEmptyCartHasNothingToOrder()
        {
            var screen = device.StartAndSignIn();
            // tipNum counts cart lines (1); tipNum2 only needs some number, as its value depends
            // on which messages are unread.
            Assert.Equal("1", Badge(screen, "tipNum"));
            Assert.NotNull(Badge(screen, "tipNum2"));

            // Both system messages read: what is left is the service's unread answer, on the tab and on the entry.
            device.Run("tab 3", "click p_message");
            // Rows 0 and 1 are both system messages; after reading them only the service's unread
            // answer is left, which is 1 on the tab and on the entry.
            Assert.StartsWith("alsavex.MyMessageItemActivity", device.Run("item listView_message 0"));
            Assert.StartsWith("alsavex.MyMessageItemActivity", device.Run("back", "item listView_message 1"));
            screen = device.Run("back", "back");
            Assert.Equal("1", Badge(screen, "tipNum2"));
            Assert.Contains("View#rl_userMessage\n        BadgeView \"1\"", screen);

            // Deleting the line and confirming with YES empties the cart: the total is 0.00, the
            // button shows (0), and ordering only raises a toast.
            device.Run("tab 2", "click mBtn_delete");
            screen = device.Run("dialog YES");
            Assert.Contains("ListView#mListView\n", screen);
            Assert.DoesNotContain("华远小酒", screen);
            Assert.Contains("TextView#mTview_allprice \"￥0.00\"", screen);
            Assert.Contains("Button#mBtn_ok \"确认订单(0)\"", screen);
            Assert.Contains("[toast] 未选择商品", device.Run("click mBtn_ok"));

            // The deletion stays on the server, so after a restart with the remembered login the
            // cart badge is gone while the message badge is still 1.
            device.StartApp();
            screen = device.Run("click id_1_2"); // the login is remembered
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.Null(Badge(screen, "tipNum"));
            Assert.Equal("1", Badge(screen, "tipNum2"));
        }

        [Fact]
        public void PersonalTabShowsTheUserAndOrderCountsAndEachEntryOpensItsScreen()
        {
            device.StartAndSignIn();
            var screen = device.Run("tab 3");
            // The welcome line shows the user's region and name, and each of the four order states
            // counts one order.
            Assert.Contains("TextView#tv_welcometitle \"浙江省杭州市西湖区:张三\"", screen);
            foreach (var count in new[] { "daifukuan", "daifahuo", "daishouhuo", "weipingjia" })
                Assert.Contains($"TextView#tv_{count}_count \"1\"", screen);

            // All orders lists DD20240004; the unpaid entry selects rb_waitpay and lists only
            // DD20240001.
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240004\"", device.Run("click p_my_orders"));
            screen = device.Run("back", "click layout_iv_daifukuan");
            Assert.Contains("RadioButton#rb_waitpay [x]", screen);
            Assert.Contains("TextView#listitem_myorder_ordercode \"DD20240001\"", screen);
            Assert.DoesNotContain("DD20240004", screen);
            // Each personal entry opens its own screen, and back returns to the personal tab
            // before the next tap.
            Assert.Contains("TextView#mText_address \"浙江省杭州市西湖区文三路1号\"", device.Run("back", "click p_address_manage"));
            Assert.Contains("TextView#tview_title \"江南春黄金白酒 500ml\"", device.Run("back", "click p_my_concern"));
            Assert.StartsWith("alsavex.MyMessageActivity", device.Run("back", "click p_message"));
            Assert.StartsWith("alsavex.MySupportActivity", device.Run("back", "click p_my_support"));
            Assert.Contains("TextView#tv_header_title \"[华远客服] 为您服务\"", device.Run("back", "click layout_chat"));
            Assert.StartsWith("alsavex.AboutActivity", device.Run("back", "click relativeLayout_aboutUs"));
            Assert.StartsWith("alsavex.ModifyPasswordActivity", device.Run("back", "click p_fix_password"));
            Assert.Contains("TextView#tv_jxs_name \"张三酒行\"", device.Run("back", "click iv_user_jxs"));
            // The final back from the dealer screen must land on the tabs without a crash.
            screen = device.Run("back");
            Assert.StartsWith("alsavex.MainTabsActivity", screen);
            Assert.DoesNotContain("[crash]", screen);
        }
    }
}
