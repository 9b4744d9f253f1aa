/*
 * Plain data holder pairing an integer broadcast type with a string payload.
 */
using System.Runtime;


namespace alsavex.Notice
{
	public class MessageModel
	{

		public int BrdType { get; set; }

		public string DATA { get; set; }

		public MessageModel ()
		{
		}
	}
}
