/*
 * Keeps one static SQLite connection, shared by every Database instance, to a file in the Personal
 * folder named by the static DB_NAME. The constructor opens it if none is open, drops tables whose
 * dates fail to parse, then records or upgrades the stored schema version.
 */
using System.Linq;
using System;
using System.IO;

using Android.Content;
using Android.Util;

using SQLite;
using Android.OS;
using alsavex.LocalStorage;

public class Database
{
	const int DB_VERSION = 2;

	public class DBVersion
	{
		public DBVersion(){}

		public int Ver { get; set; }
	}

	static string DB_NAME = "zzdata.db3";

	public static SQLiteConnection database { get; private set; }

	private string DatabasePath{
		get{
			var pro = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
			string dbPath = System.IO.Path.Combine (pro, DB_NAME);		
			return dbPath;
		}
	}

	public SQLiteConnection connection
	{
		get{
			return database;
		}
	}
	static readonly object locker = new object();

	public static  object   Locker
	{
		get{
			return locker;
		}
	}

	public void delete(){
		if (File.Exists(DatabasePath))
			File.Delete (DatabasePath);
		Close ();
	}

	public Database (string dbname="")
	{
		if (!string.IsNullOrWhiteSpace (dbname)) {
			// For example, new Database("other.db3") while "zzdata.db3" is open closes that
			// connection first, while repeating the current name keeps it open.
			if (dbname != DB_NAME && database != null) {
				database.Close ();
				database.Dispose ();
				database = null;
			}
			DB_NAME = dbname;
		}
		if (database == null) {
			database = new SQLiteConnection (DatabasePath);
			try{
				DataValid();
				CheckDBVersion ();
			} catch(Exception ex){
				Log.Error ("sqlite", ""+ex);
			}
		}
	}

	public void Close(){
		if (database != null) {
			database.Close ();
			database.Dispose ();
			database = null;
		}
	}

	void CheckDBVersion()
	{
		database.CreateTable<DBVersion>();
		var lst = database.Table<DBVersion> ().ToList ();
		// An empty version table means a fresh file, which is stamped with DB_VERSION directly.
		if (lst.Count == 0) {
			database.Insert (new DBVersion{ Ver = DB_VERSION });
		} else {
			var ver = lst [0].Ver;
			if (DB_VERSION > ver) {
				if (Upgrade (ver)) {
					// Sets Ver on every row, for example from 1 to 2.
					database.Execute ("update DBVersion set Ver=@DB_VERSION", DB_VERSION);
				}			
			}   
		}
	}

	bool Upgrade(int curr_ver)
	{
		const int clb_ver = 1;
		// Only a stored version of 1 drops clb.
		if (curr_ver == clb_ver) {
			database.Execute ("drop table clb", new object[0]);
		}
		return true;
	}

	void DataValid(){
		var one = database.Table<clb>().FirstOrDefault();
		DateTime dt = new DateTime ();
		if (one != null) {
			// A ZHXGSJ that does not parse as a date drops the whole table.
			if(!DateTime.TryParse(one.ZHXGSJ, out dt))
				database.Execute ("drop table clb", new object[0]);
		}

		var one2 = database.Table<dlqyb>().FirstOrDefault();
		if (one2!=null) {
			if(!DateTime.TryParse(one2.ZHXGSJ, out dt))
				database.Execute ("drop table dlqyb", new object[0]);
		}

	}
}
