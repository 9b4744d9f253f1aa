/*
 * Drives the app through the device fixture's text commands, each of which returns a dump of the
 * screen, and checks widget ids and texts in that dump. The tests cover search results, the home
 * buttons' product lists, product details with comments, cart and stock limits, the brand and
 * series screens, and the activity zone. The FreshShopTests base resets the shop server and
 * forgets the login around every test, so each test signs in first and can rely on the seeded
 * products. List rows in a dump are marked [0], [1] and so on, so a row index bounds how many
 * items a list shows.
 */
using System;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>Browsing, searching and a product's details, signed in as 13800000001 on a fresh shop.</summary>
    [Collection("device")]
    public class BrowseTests : FreshShopTests
    {
        public BrowseTests(DeviceFixture device) : base(device) { }

        /// <summary>
        /// Types the word into et_txt and submits with iv_ok, so a screen holding et_txt must
        /// already be open. That is either the search screen opened from layout_search or the same
        /// screen reached again by going back from its results.
        /// </summary>
        string Search(string word) => device.Run("type et_txt " + word, "click iv_ok");

        [Fact]
        public void SearchListsTheMatchingProductsAndTheHomeButtonsTheirOwnLists()
        {
            device.StartAndSignIn();
            device.Run("click layout_search");
            var screen = Search("华远");
            Assert.StartsWith("alsavex.ProductListForFindActivity", screen);
            Assert.Contains("TextView#product_name \"华远桃红\"", screen);
            // Row [5] being present means at least six products matched.
            Assert.Contains("[5]", screen);
            Assert.DoesNotContain("江南春", screen);
            // Going back returns to the search screen, where Search can type again.
            device.Run("back");
            screen = Search("茅台");
            // A word that matches nothing leaves the grid with no rows: the dump ends at the
            // grid's own line and holds no [0].
            Assert.EndsWith("myGridView#gridview_product_list", screen);
            Assert.DoesNotContain("[0]", screen);

            // Two steps back reach home, and iv_but3 opens the list titled 特价, which must hold
            // only that list's products.
            screen = device.Run("back", "back", "click iv_but3");
            Assert.Contains("TextView#headtitle \"特价\"", screen);
            Assert.Contains("TextView#product_name \"西湖干红\"", screen);
            Assert.DoesNotContain("华远陈酿", screen);
        }

        [Fact]
        public void DetailsShowTheCommentCountAndAddToTheCart()
        {
            device.StartAndSignIn();
            device.Run("click layout_search");
            Search("华远陈酿");
            // "click X in list N" clicks the widget X inside row N of the named list.
            var screen = device.Run("click product_info in gridview_product_list 0");
            Assert.Contains("TextView#textview_mc \"华远陈酿白酒 500ml\"", screen);
            Assert.Contains("TextView#tv_comment \"评论(3)\"", screen);
            Assert.Contains("TextView#tv_activity1_remark \"满两瓶送酒杯一只\"", screen);
            Assert.DoesNotContain("layout_nostock", screen);

            screen = device.Run("click layout_comment");
            Assert.Contains("TextView#common_evaluaction_list_item_tv_username \"匿名用户\"", screen);
            Assert.Contains("TextView#common_evaluaction_list_item_tv_content \"口感醇厚，回味悠长\"", screen);
            // Rows [0] to [2] are the three comments that the count 评论(3) on the details promised.
            Assert.Contains("[2]", screen);

            // Back to the details, then one press of iv_add before adding. The cart later shows 2,
            // so the quantity starts at 1.
            Assert.Contains("[toast] 加入购物车成功！", device.Run("back", "click iv_add", "click btn_jrgwc"));
            // Three steps back reach home, and tab 2 is the cart.
            screen = device.Run("back", "back", "back", "tab 2");
            Assert.Contains("TextView#mProduct_name \"华远陈酿\"", screen);
            Assert.Contains("EditText#mEdittext_sl \"2\"", screen);
        }

        [Fact]
        public void NoStockOffersNoBuyingNoCommentsSaySoAndBuyingStopsAtTheStock()
        {
            device.StartAndSignIn();
            device.Run("click layout_search");
            Search("江南春干白");
            var screen = device.Run("click product_info in gridview_product_list 0");
            Assert.Contains("LinearLayout#layout_nostock", screen);
            Assert.DoesNotContain("btn_jrgwc", screen);
            Assert.Contains("TextView#tv_comment \"评论(0)\"", screen);
            screen = device.Run("click layout_comment");
            Assert.Contains("TextView#textview_empty_msg \"暂无评价\"", screen);

            // Buying more than the region's stock (12 here) takes the quantity down to it; then the order opens.
            device.Run("back", "back", "back");
            // After the three backs the search screen is showing again, so Search can be reused.
            Search("西湖干红");
            device.Run("click product_info in gridview_product_list 0", "type edittext_sl 20");
            // The first buy with 20 typed is stopped: the app shows the stock limit and lowers the
            // quantity to it instead of opening the order.
            screen = device.Run("click btn_ljgm");
            Assert.Contains("[toast] 最大购买数量不能超过 12", screen);
            Assert.Contains("EditText#edittext_sl \"12\"", screen);
            // A second buy goes through with the lowered quantity.
            Assert.Contains("TextView#product_num \"x 12\"", device.Run("click btn_ljgm"));
        }
        [Fact]
        public void BrandZoneListsASeriesCategoriesAndTheSeriesScreenFiltersByCategoryAndPrice()
        {
            device.StartAndSignIn();
            // "start" opens the named activity directly, without navigating to it.
            var screen = device.Run("start BrandZoneActivity");
            Assert.Contains("LinearLayout#layout_viewlist\n    TextView \"白酒\"\n    TextView \"浓香白酒\"", screen);
            // "choose" picks the entry with that text from the named container.
            screen = device.Run("click layout_menu_item2", "choose layout_viewlist 红葡萄酒");
            Assert.StartsWith("alsavex.SerchProductActivity", screen);
            Assert.Contains("TextView#product_name \"华远桃红葡萄酒 750ml\"", screen);
            Assert.DoesNotContain("干白", screen);
            // Another search screen on top leaves this one's results as they were.
            Assert.Contains("西湖纯生啤酒", device.Run("start SerchProductActivity SPLBBID=0 NR=啤酒"));
            // Going back pops the search screen started on top, and the earlier results must still
            // show, with no beer from the other search.
            screen = device.Run("back");
            Assert.Contains("TextView#product_name \"华远桃红葡萄酒 750ml\"", screen);
            Assert.DoesNotContain("啤酒", screen);

            // Both filter panels are opened before choosing, first the category and then the price
            // range below.
            device.Run("start SeriesAreaActivity", "click img_ppmc", "click img_jg", "choose tablelayout_ppmc 浓香白酒");
            screen = device.Run("choose tablelayout_jg 100~300");
            Assert.Contains("TextView#product_name \"江南春黄金白酒 500ml\"", screen);
            Assert.DoesNotContain("华远小酒", screen);
            // With no row [2], at most two products passed both filters.
            Assert.DoesNotContain("[2]", screen);
        }
        [Fact]
        public void ASaleSeriesListsItsProductsAndItsSearchPagesToTheLastPage()
        {
            device.StartAndSignIn();
            var screen = device.Run("click main_sale_img3");
            Assert.Contains("TextView#tvBarTitle \"新品上市\"", screen);
            Assert.Contains("TextView#product_name \"江南春黑啤\"", screen);
            Assert.DoesNotContain("华远陈酿", screen);
            // Every product's category names 酒: twelve in all, ten a page.
            screen = device.Run("type et_txt 酒", "enter et_txt");
            // The first page holds rows [0] to [9], ten products.
            Assert.Contains("[9]", screen);
            Assert.DoesNotContain("[10]", screen);
            // One pull loads the last two, rows [10] and [11], and a further pull finds nothing
            // more to load.
            screen = device.Run("pull pullToRefreshScrollView1 up");
            Assert.Contains("[11]", screen);
            Assert.DoesNotContain("[12]", screen);
            Assert.Contains("does not pull up", device.Run("pull pullToRefreshScrollView1 up"));
        }

        [Fact]
        public void TheActivityZoneShowsItsActivitiesAndTheOlderHomeItsSeries()
        {
            device.StartAndSignIn();
            var screen = device.Run("start ActivityAreaActivity");
            Assert.Contains("TextView#mActivity_name \"干红品鉴会\"", screen);
            Assert.DoesNotContain("冬季啤酒节", screen);
            // Row 1 is the second activity; its screen shows the activity's text as web content.
            Assert.Contains("WebView#webview html \"西湖干红买二赠一\"", device.Run("click mActivity_linerlayout in listView1 1"));

            // btn_home leads to the older MainActivity home, whose search buttons open their own
            // product lists.
            screen = device.Run("back", "click btn_home");
            Assert.StartsWith("alsavex.MainActivity", screen);
            Assert.Contains("Button#main_search_btn_dzsp \"特价促销\"", screen);
            screen = device.Run("click main_search_btn_xpss");
            Assert.Contains("TextView#product_name \"江南春干白葡萄酒 750ml\"", screen);
            Assert.DoesNotContain("华远陈酿", screen);
        }
    }
}
