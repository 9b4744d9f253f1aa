/*
 * Stores configuration strings as key/value rows in a local SQLite table keyed by Key, with a
 * static in-memory Hashtable in front of it. GetValue and SetValue share one lazily created
 * KeyValues instance for table access, and they share the same cache, so a value written through
 * SetValue is served from memory afterwards.
 */
using System.Linq;

namespace alsavex.LocalStorage
{
    /// <summary>
    /// 键值对表 系统级配置信息使用
    /// </summary>
    public class KeyValues : Tables
    {
        /// <summary>
        /// 自动登陆用户名
        /// </summary>
        public const string Key_Auto_Login = "Auto_Login";

        /// <summary>
        /// 构造函数
        /// </summary>
        public KeyValues()
            : base("Key")
        {
        }
        /// <summary>
        /// key
        /// </summary>
        [SQLite.PrimaryKey]
        public string Key { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Holds values already read or written; an entry is added only for a key found in storage
        /// or stored successfully.
        /// </summary>
        static private System.Collections.Hashtable hasttable = new System.Collections.Hashtable();
        static private KeyValues Instance = null;

        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="key"></param>
        public static string GetValue(string key, string defaultvalue)
        {
            if (Instance == null)
            {
                Instance = new KeyValues();
            }

            if (hasttable.ContainsKey(key))
            {
                return hasttable[key].ToString();
            }

            // A missing key returns defaultvalue without caching anything, so a value stored later
            // is still picked up from the table.
            KeyValues item = Instance.GetItems<KeyValues>().Where(i => i.Key == key).FirstOrDefault();
            if (item == null)
            {
                return defaultvalue;
            }

            hasttable.Add(key, item.Value);
            return item.Value;



        }

        /// <summary>
        /// 设置值 如果以前存在，则修改值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetValue(string key, string value)
        {
            if (Instance == null)
            {
                Instance = new KeyValues();
            }
            // The existing row is looked up only to choose between Add for a new key and Edit for
            // an existing one.
            KeyValues item = Instance.GetItems<KeyValues>().Where(i => i.Key == key).FirstOrDefault();
            KeyValues s = new KeyValues();
            s.Key = key;
            s.Value = value;

            bool flag = false;
            if (item == null)
            {
                flag = Instance.Add(s);
            }
            else
            {
                flag = Instance.Edit(s);
            }
            // The cache changes only when the storage call reports success, so a failed write
            // leaves the previously cached value in place.
            if (flag)
            {
                if (hasttable.ContainsKey(key))
                {
                    hasttable[key] = value;
                }
                else
                {
                    hasttable.Add(key, value);
                }
            }

        }

    }
}
