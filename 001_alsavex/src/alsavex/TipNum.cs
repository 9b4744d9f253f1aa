/*
 * Holds the shopping-cart and unread-message badge views in static fields. It refreshes their
 * numbers from pool threads and posts each badge change to the given activity's UI thread.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using alsavex.bll;

namespace alsavex
{
    /// <summary>
    /// 角标：购物车商品数、未读消息数(系统消息+客服消息)
    /// </summary>
    public static class TipNum
    {
        public static BadgeView bvShoppingCar;
        public static BadgeView bvUserMessage;
        public static BadgeView bvUserMessage_item;
        public static int messageCount;

        /// <summary>
        /// 数量为0时隐藏角标
        /// </summary>
        public static void SetBadgeView(BadgeView bv, string num)
        {
            // A badge field that has not been assigned is null, and the update is skipped.
            if (bv == null)
                return;
            bv.Text = num;
            if (string.IsNullOrEmpty(num) || num == "0")
                bv.hide();
            else
                bv.show();
        }

        public static void Update_ShopingCarCount(Activity activity)
        {
            Task.Run(() =>
            {
                int count = 0;
                // On a failed request the badge keeps its old number.
                if (new OrderMgr().GetOrderDetailCount(ref count) == 0)
                    activity.RunOnUiThread(() => SetBadgeView(bvShoppingCar, count.ToString()));
            });
        }

        public static void Update_UserMessageCount(Activity activity)
        {
            Task.Run(() =>
            {
                int chatCount = 0;
                // Both requests must succeed. If the system-message request fails, the chat count
                // is not fetched and neither badge changes.
                if (NetworkManager.UserMsgListAsk(NetworkManager.UserId) != 0 || new ChatMgr().GetNewMessageCount(ref chatCount) != 0)
                    return;
                var read = new LocalStorage.UserMessage();
                // For example, 2 new chats plus 5 system messages, 3 of them read locally, gives
                // 4.
                messageCount = chatCount + NetworkManager.UserMsgList.Count(p => !read.IsRead(System.Convert.ToInt32(p.ID)));
                activity.RunOnUiThread(() =>
                {
                    SetBadgeView(bvUserMessage, messageCount.ToString());
                    SetBadgeView(bvUserMessage_item, messageCount.ToString());
                });
            });
        }
    }
}
