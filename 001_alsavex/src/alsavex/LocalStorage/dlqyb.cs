/*
 * Maps a table of map regions keyed by ID, where SJID holds the parent region's ID and SCBZ "0"
 * marks a row as not deleted. Update saves the object as a new row or over an existing one. The
 * two query methods return a region's non-deleted children or one region by ID, and
 * GetLastUpdateTime reports the newest modification time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;

namespace alsavex.LocalStorage
{
    /// <summary>
    /// 地图区域表
    /// </summary>
    public class dlqyb : Tables
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public dlqyb()
            : base("ID")
        {
        }
        /// <summary>
        /// uuid 自动增长
        /// </summary>
        [SQLite.PrimaryKey]
        public string ID { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string MC { get; set; }

        /// <summary>
        /// 父ID
        /// </summary>
        public string SJID { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public string HDFK { get; set; }
        /// <summary>
        /// 删除标识
        /// </summary>
        public string SCBZ { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string ZHXGSJ { get; set; }

        /// <summary>
        /// 本地保存
        /// </summary>
        public void Update()
        {
            // Inserts when no row has this ID; otherwise overwrites it.
            if (this.Get<dlqyb>(this.ID) == null)
            {
                this.Add(this);
            }
            else
            {
                this.Edit(this);
            }
        }


        /// <summary>
        /// 获得下级列表
        /// </summary>
        /// <param name="sjid"></param>
        /// <returns></returns>
        public List<dlqyb> GetData(int sjid)
        {
            // IDs are stored as strings, so the int is compared through ToString; a stored SJID of
            // "05" never matches 5.
            return this.GetItems<dlqyb>().Where(p => p.SJID == sjid.ToString() && p.SCBZ == "0").ToList();
        }

        /// <summary>
        /// 获得指定ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<dlqyb> GetDataForID(int id)
        {
            // ID is the primary key, so the list holds at most one region, or none if it is
            // missing or deleted.
            return this.GetItems<dlqyb>().Where(p => p.ID == id.ToString() && p.SCBZ == "0").ToList();
        }

        /// <summary>
        /// 获得最后修改时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetLastUpdateTime()
        {
            DateTime time;
            string temp = "";
            // Unlike clb, ZHXGSJ is ordered here as a plain string, which matches time order only
            // when all values share one zero-padded format; otherwise a value starting with 9
            // sorts above one starting with 10.
            var item = new dlqyb().GetItems<dlqyb>().OrderByDescending(p => p.ZHXGSJ).FirstOrDefault();
            if (item != null)
            {
                temp = item.ZHXGSJ;
            }
            // With no rows, or a newest value that does not parse, the fixed fallback time is
            // returned.
            if (!DateTime.TryParse(temp, out time))
            {
                time = DateTime.Parse("1900/1/1");
            }
            return time;
        }
    }
}
