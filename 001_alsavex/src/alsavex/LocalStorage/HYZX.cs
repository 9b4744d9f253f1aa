/*
 * Keeps the news IDs already read in a local table. SetReadFlag inserts a row only when IsRead,
 * which scans every stored row, finds no row with the same NewsID.
 */
using System.Linq;

using SQLite;

namespace alsavex.LocalStorage
{
	public class HYZX:Tables
	{
		public HYZX() : base("ID")
		{

		}

		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }

		public int NewsID { get; set; }

		public void SetReadFlag()
		{
			if (!IsRead(NewsID))
			{
				Add(this);
			}
		}

        public bool IsRead(int newsid)
        {
            return GetItems<HYZX>().FirstOrDefault(p => p.NewsID == newsid) != null;
        }
    }
}
