/*
 * Keeps the message IDs already read in a local table. SetReadFlag adds a row for MessageID only
 * if IsRead, which scans all stored rows, finds none already there.
 */
using System.Linq;

using SQLite;

namespace alsavex.LocalStorage
{
	public class UserMessage : Tables
	{
		public UserMessage() : base("ID")
		{

		}

		[AutoIncrement]
		[PrimaryKey]
		public int ID { get; set; }
		public int MessageID { get; set; }

		public void SetReadFlag()
		{
			if (!IsRead(MessageID))
			{
				Add(this);
			}
		}

        public bool IsRead(int messageid)
        {
            return GetItems<UserMessage>().FirstOrDefault(p => p.MessageID == messageid) != null;
        }
    }
}
