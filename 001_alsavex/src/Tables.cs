/*
 * Base class for types stored as rows in a local SQLite table, where each subclass instance is
 * also that table's row type. The first instance created opens one Database, which a static field
 * shares with every subclass. Each constructor call creates the table for the runtime type. All
 * helpers take Database.Locker, the lock also used when opening, so calls from several threads run
 * one at a time.
 */
using System;
using System.Linq;

using SQLite;

public class Tables
{
	protected static Database database = null;
	private string PrimaryKey = "ID";
	public Tables()
	{
		lock (Database.Locker)
		{
			if (database == null)
			{
				database = new Database("");
			}
			database.connection.CreateTable(this.GetType());
		}
	}

	/// <summary>
	/// Chains to the parameterless constructor first, so the table already exists before the key
	/// property name is replaced.
	/// </summary>
	public Tables(string primaryKey) : this()
	{
		lock (Database.Locker)
		{
			PrimaryKey = primaryKey;
		}
	}

	protected System.Collections.Generic.IEnumerable<T> GetItems<T>() where T : new()
	{
		System.Collections.Generic.IEnumerable<T> items;
		lock (Database.Locker)
		{
			items = from i in database.connection.Table<T>() select i;
		}
		return items;
	}

	protected T Get<T>(object key) where T : new()
	{
		T item;
		lock (Database.Locker)
		{
			item = database.connection.Find<T>(key);
		}
		return item;
	}

	protected int SaveItem(object item)
	{
		object key;
		int rows;
		lock (Database.Locker)
		{
            Android.Util.Log.Debug("sqlite", "begin :  SaveItem");
			key = GetKeyValue(item);
			// A null, blank or zero key inserts; any other key, numeric or not, updates.
			decimal numericKey;
			if (key == null || string.IsNullOrWhiteSpace(key.ToString()) || (decimal.TryParse(key.ToString(), out numericKey) && numericKey == 0))
			{
				rows = database.connection.Insert(item);
			}
			else
			{
				rows = database.connection.Update(item);
			}
		}
		return rows;
	}

	protected bool Add(object item)
    {
        bool ret = false;
        lock (Database.Locker)
		{
			ret = (database.connection.Insert(item) > 0);
		}
		return ret;
	}

	protected bool Edit(object item)
    {
        bool ret = false;
        lock (Database.Locker)
		{
			ret = (database.connection.Update(item) > 0);
		}
		return ret;
	}

	protected int Delete<T>(object key)
	{
		int rows;
		lock (Database.Locker)
		{
			rows = database.connection.Delete<T>(key);
		}
		return rows;
	}

    protected object GetKeyValue(object item)
    {
        // Reads the key by reflection using the property name held in PrimaryKey. If the subclass
        // has no public property with that name, GetProperty returns null and this line throws.
        return item.GetType().GetProperty(PrimaryKey).GetValue(item);
    }
}
