/*
 * Holds one chat message: its type, time, message type, text and length. The parameterised
 * constructor sets ChatType to 0 and stamps Time with the current local time.
 */
using Android.Graphics;
using System;

namespace alsavex.model
{

    public class Chat_ : Java.Lang.Object
    {
        public int ChatType { get; set; }

        public DateTime Time { get; set; }
        public int MsgType { get; set; }
        public string Msg { get; set; }
        public int Length { get; set; }

        public Chat_() { }

        public Chat_(string msg, int msgtype = 0, int length = 0)
        {
            ChatType = 0;
            Time = DateTime.Now;
            MsgType = msgtype;
            Msg = msg;
            Length = length;
        }
    }
}
