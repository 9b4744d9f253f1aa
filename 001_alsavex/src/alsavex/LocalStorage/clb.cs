/*
 * Maps a directory table, keyed by ID, of titled entries with a parent ID, a delete flag and a
 * modification time, built on the Tables base class. Update saves the current object as a new row
 * or over an existing one. GetData reads the rows whose delete flag is "0", and GetLastUpdateTime
 * finds the newest modification time across all rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using alsavex.LocalStorage;

namespace alsavex.LocalStorage
{
    /// <summary>
    /// 目录表
    /// </summary>
    public class clb : Tables
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public clb()
            : base("ID")
        {
        }
        /// <summary>
        /// uuid 自动增长
        /// </summary>
        [SQLite.PrimaryKey]
        public string ID { get; set; }

        /// <summary>
        /// 标题显示
        /// </summary>
        public string SHOWNAME { get; set; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        public string PARENTID { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public string SPLBBID { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string TITLE { get; set; }

        /// <summary>
        /// 删除
        /// </summary>
        public string SCBZ { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string ZHXGSJ { get; set; }

        /// <summary>
        /// 目录的序号
        /// </summary>
        public string PX { get; set; }
        /// <summary>
        /// 本地保存
        /// </summary>
        public void Update()
        {
            // Inserts when no row has this ID; otherwise edits the existing row.
            if (this.Get<clb>(this.ID) == null)
            {
                this.Add(this);
            }
            else
            {
                this.Edit(this);
            }
        }

        /// <summary>
        /// 获得未删除的列表
        /// </summary>
        public List<clb> GetData()
        {
            List<clb> lst = null;
            try
            {
                // Only rows with SCBZ exactly "0" count as not deleted. On an exception the error
                // is logged and null is returned, not an empty list, so callers must check for
                // null.
                lst = this.GetItems<clb>().Where(p => p.SCBZ == "0").ToList();
            }
            catch(Exception exp)
            {
                Log.Debug("sqlite", "clb:" + exp);


            }
            return lst;
        }

        /// <summary>
        /// 获得最后修改时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetLastUpdateTime()
        {
            DateTime time;
            string temp = "";
            // Rows are sorted by ZHXGSJ parsed with Convert.ToDateTime, so the order is
            // chronological; a value that cannot be parsed throws here, before the TryParse
            // fallback is reached.
            var item = new clb().GetItems<clb>().OrderByDescending(p => Convert.ToDateTime(p.ZHXGSJ)).FirstOrDefault();
            if (item != null)
            {
                temp = item.ZHXGSJ;
            }
            // An empty table leaves temp empty, TryParse fails, and the fixed fallback time below
            // is returned.
            if (!DateTime.TryParse(temp, out time))
            {
                time = DateTime.Parse("1900/1/1");
            }
            return time;

        }
    }
}
