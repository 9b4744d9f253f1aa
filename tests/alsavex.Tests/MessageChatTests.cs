/*
 * Drives the app on the shared test device through the user's message list, the back office's
 * notices and the customer service chat, and checks the text the device prints for each screen.
 * Each test signs in first, so it depends on the base class having dropped the remembered login
 * and put the shop server back to its seeded state. The unread badge counts both system messages
 * and the service's unread chat answer, so reading in either place lowers it. Notices arrive on
 * their own after a command to the server, so those steps wait with WaitFor instead of reading the
 * screen at once.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace alsavex.Tests
{
    /// <summary>The messages of 13800000001, the back office's notices and the customer service chat.
    /// Each test starts on a fresh shop server and with no remembered login, and leaves it so.</summary>
    [Collection("device")]
    public class MessageChatTests : FreshShopTests
    {
        public MessageChatTests(DeviceFixture device) : base(device) { }

        /// <summary>
        /// The pattern is a regular expression, so brackets in it would need escaping; the tests
        /// only pass a plain view id, whose matches count the unread flags shown in the list.
        /// </summary>
        static int Count(string screen, string pattern) => Regex.Matches(screen, pattern).Count;

        [Fact]
        public void OpeningAnUnreadMessageShowsItsTextAndTheCountFallsByOne()
        {
            device.StartAndSignIn();
            // The badge sits under rl_userMessage, which is why the expected text includes the
            // newline and indentation: 3 unread is the two system messages plus the service's
            // answer.
            Assert.Contains("View#rl_userMessage\n        BadgeView \"3\"", device.Run("tab 3"));
            var screen = device.Run("click p_message");
            Assert.Contains("TextView#msg_title \"发货通知\"", screen);
            // Only the two system messages show an unread flag in the list; the chat answer is
            // counted on the badge but not listed here.
            Assert.Equal(2, Count(screen, "view_newmessageflag"));
            // Row 1 is the second message; opening it marks it read, so the list then shows 1 flag
            // and the badge drops from 3 to 2.
            screen = device.Run("item listView_message 1");
            Assert.StartsWith("alsavex.MyMessageItemActivity", screen);
            Assert.Contains("WebView#webview html \"欢迎使用华远酒e批\"", screen);
            Assert.Equal(1, Count(device.Run("back"), "view_newmessageflag"));
            Assert.Contains("View#rl_userMessage\n        BadgeView \"2\"", device.Run("back"));
        }

        [Fact]
        public void NoticesOpenTheMessageOrTheChatAndStartTheAppWhenItIsNotRunning()
        {
            device.StartAndSignIn();
            // The office command has the server send the user a notice; the tray entry it raises
            // is tapped with "notification 0".
            device.Run("office message 13800000001 到货通知 华远陈酿已到货");
            // The notice connection comes up a few seconds after the shop opens.
            device.WaitFor("[notification] 到货通知: 华远陈酿已到货");
            var screen = device.Run("notification 0");
            Assert.StartsWith("alsavex.MyMessageItemActivity", screen);
            Assert.Contains("WebView#webview html \"华远陈酿已到货\"", screen);

            // A service reply raises its own notice, and tapping it opens the chat instead of a
            // message page.
            device.Run("office reply 13800000001 明天发货");
            device.WaitFor("[notification] 华远客服: 明天发货");
            screen = device.Run("notification 0");
            Assert.StartsWith("alsavex.ChatActivity", screen);
            Assert.Contains("TextView#tv_content \"明天发货\"", screen);

            // Five backs leave the app, so the third notice must start the app and still land on
            // the message page.
            screen = device.Run("back", "back", "back", "back", "back");
            Assert.StartsWith("(the app is not running)", screen);
            device.Run("office message 13800000001 提货提醒 请到门店提货");
            device.WaitFor("[notification] 提货提醒: 请到门店提货");
            screen = device.Run("notification 0");
            Assert.StartsWith("alsavex.MyMessageItemActivity", screen);
            Assert.Contains("WebView#webview html \"请到门店提货\"", screen);
        }

        [Fact]
        public void ChatSendsATextThatIsStoredAndListedButNoEmptyOne()
        {
            device.StartAndSignIn();
            // Opens the chat and taps iv_msgtype before typing, so the text field and send button
            // are in use.
            device.Run("tab 3", "click layout_chat", "click iv_msgtype");
            // Text made only of spaces shows no send button, and tapping btn_send anyway adds no
            // row: the chat opens with rows 0 to 9, so a new row would be [10].
            Assert.DoesNotContain("Button#btn_send", device.Run("type et_txt   "));
            Assert.DoesNotContain("[10]", device.Run("click btn_send"));
            var screen = device.Run("type et_txt 你好", "click btn_send");
            Assert.Contains("[10]\n        TextView#tv_time", screen);
            Assert.Contains("TextView#tv_content \"你好\"", screen);
            // The service's answer was read in the chat: the messages' count (counted again on 我的消息) falls by one.
            Assert.Contains("View#rl_userMessage\n        BadgeView \"2\"", device.Run("back", "click p_message", "back"));
            // Opening the chat again shows ten rows, the newest ones, and the text just sent is
            // among them.
            screen = device.Run("click layout_chat");
            Assert.Contains("TextView#tv_content \"你好\"", screen);
            Assert.DoesNotContain("[10]", screen);
        }

        [Fact]
        public void PullingShowsOlderMessagesAndStopsAtTheFirst()
        {
            device.StartAndSignIn();
            var screen = device.Run("tab 3", "click layout_chat");
            Assert.Contains("[9]", screen);
            Assert.DoesNotContain("你好，请问华远陈酿有货吗", screen);
            // Pulling down loads older messages: the earliest one becomes row [0] and the list
            // reaches row [12], so 13 messages in all.
            screen = device.Run("pull scrollview down");
            Assert.Contains("[0]\n        TextView#tv_time \"2024-03-01 09:00:00\"\n        LinearLayout#layout_msg\n          TextView#tv_content \"你好，请问华远陈酿有货吗\"", screen);
            Assert.Contains("[12]", screen);
            // A second pull finds nothing older, shows the toast and adds no row.
            screen = device.Run("pull scrollview down");
            Assert.Contains("[toast] 没有更多记录了", screen);
            Assert.DoesNotContain("[13]", screen);
        }

        [Fact]
        public void AReplyAppearsInTheOpenChatAndAPictureAndAVoiceNoteAreSentAndListed()
        {
            device.StartAndSignIn();
            device.Run("tab 3", "click layout_chat");
            // The reply arrives while the chat is open, so it is added to the list and no
            // notification is raised.
            device.Run("office reply 13800000001 请问还需要什么");
            var screen = device.WaitFor("TextView#tv_content \"请问还需要什么\"");
            Assert.Contains("TextView#tv_content \"请问还需要什么\"", screen);
            Assert.DoesNotContain("[notification]", screen);

            // A 30x20 picture chosen from the device's files: sent, listed, and opened full size.
            string picture = System.IO.Path.Combine(Device.Phone.DataDir("files"), "pic.png");
            // The picture is written into the device's files folder so that the pick command can
            // hand it to the app.
            System.IO.File.WriteAllBytes(picture, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAB4AAAAUCAIAAAAVyRqTAAAAIUlEQVR4nGP4z8BAI0Qrc0eNHjV61OhRo0eNHjWapkYDAFSVVcccYVaEAAAAAElFTkSuQmCC"));
            screen = device.Run("click iv_more", "click layout_addmore_img", "pick " + picture);
            Assert.Contains("[11]\n        TextView#tv_time", screen);
            Assert.Contains("CircleImageView#iv_image image 30x20", screen);
            // Tapping the picture in row 11 opens it at its own size, 30x20.
            Assert.Contains("ImageView#imageView_dis image 30x20", device.Run("click iv_image in listview 11"));

            // Holding layout_btn_t for 1800 ms records a voice note, which is listed with a length
            // of 1.
            screen = device.Run("back", "hold layout_btn_t 1800");
            Assert.Contains("TextView#tv_voice_time \"1\"\"", screen);
            // The server logs each stored upload under \chat\ with a 1_ prefix; the picture is
            // stored as .jpg even though a .png was chosen.
            Assert.Contains(device.Shop.ServerLog, l => Regex.IsMatch(l, @"image stored: \\chat\\1_\d+\.jpg"));
            Assert.Contains(device.Shop.ServerLog, l => Regex.IsMatch(l, @"image stored: \\chat\\1_\d+\.amr"));
            // Both are on the server: the chat opened again lists them.
            screen = device.Run("back", "click layout_chat");
            Assert.Contains("CircleImageView#iv_image image 30x20", screen);
            Assert.Contains("TextView#tv_voice_time \"1\"\"", screen);
        }
    }
}
