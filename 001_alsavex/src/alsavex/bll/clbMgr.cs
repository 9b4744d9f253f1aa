/*
 * Keeps the product category list in NetworkManager.ConstList. GetList rebuilds it from the local
 * clb table sorted by PX and asks the server only when the table yields nothing. Update fetches
 * rows changed since clb.GetLastUpdateTime and writes each into the local table inside one
 * database transaction, reporting progress as a percentage. GetList returns 0 whatever the remote
 * call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alsavex.LocalStorage;
using alsavex.common;
using CFDL;
using Newtonsoft.Json;

namespace alsavex.bll {
    /// <summary>
    /// 产品分类管理
    /// </summary>
    public class clbMgr {

        private clb ls_clb;

        #region GetList

        /// <summary>
        /// 根据本地和服务器获取列表
        /// </summary>
        public int GetList() {
            // Clearing first means the list holds only this call's data. A non-empty local table
            // stops the remote request.
            NetworkManager.ConstList.Clear();
            this.GetList_Local();
            if (NetworkManager.ConstList.Count == 0) {
                this.GetList_Remote();
            }
            return 0;
        }

        /// <summary>
        /// 获取服务器数据
        /// </summary>
        private int GetList_Remote() {
            return NetworkManager.ConstantDataAsk();
        }

        /// <summary>
        /// 获取更新数据
        /// </summary>
        private int GetList_Update(ref List<Const> lists, DateTime lastUpdateTime) {
            string proc = "HT_clb_GetUpdate";
            List<object> objs = new List<object>();
            objs.Add(lastUpdateTime);
            objs.Add("1");
            objs.Add("1000000");
            objs.Add(NetExecute.CheckParam(""));
            objs.Add(NetExecute.CheckParam(""));
            objs.Add(NetExecute.Output);
            DataEventArgs res = new NetExecute().Execute(proc, objs, 1, 1, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                lists = Const.Create(res.datalist, 1);
            }

            return res.ercode;
        }

        /// <summary>
        /// 获取本地数据
        /// </summary>
        private int GetList_Local() {
            if (ls_clb == null) {
                ls_clb = new clb();
            }
            // PX is sorted as a number, with null or empty treated as 0. A PX that is not a valid
            // short makes Convert.ToInt16 throw.
            List<clb> lsList = ls_clb.GetData().OrderBy(p => Convert.ToInt16(string.IsNullOrEmpty(p.PX) ? "0" : p.PX)).ToList();
            foreach (clb item in lsList) {
                NetworkManager.ConstList.Add(new Const() {
                    ID = item.ID,
                    PARENTID = item.PARENTID,
                    SHOWNAME = item.SHOWNAME,
                    SPLBBID = item.SPLBBID,
                    TITLE = item.TITLE,
                });
            }

            return 0;
        }

        #endregion

        #region update

        public bool Update(Action<int> action) {
            bool retval = true;

            List<Const> lists = new List<Const>();
            int ret = this.GetList_Update(ref lists, clb.GetLastUpdateTime());
            if (ret != 0) {
                return false;
            }
            // No changed rows counts as success: nothing is written and no transaction is opened.
            if (lists.Count == 0) {
                return retval;
            }

            try {
                Database.database.BeginTransaction();

                // One clb instance is reused for every row, and its fields are overwritten before
                // each Update.
                clb ls_clb = new clb();

                decimal i = 1.0M;
                decimal count = lists.Count;

                foreach (Const info in lists) {
                    ls_clb.ID = info.ID;
                    ls_clb.PARENTID = info.PARENTID;
                    ls_clb.SHOWNAME = info.SHOWNAME;
                    ls_clb.SPLBBID = info.SPLBBID;
                    ls_clb.TITLE = info.TITLE;
                    ls_clb.SCBZ = info.SCBZ;
                    ls_clb.ZHXGSJ = info.ZHXGSJ;
                    ls_clb.PX = info.PX;
                    ls_clb.Update();

                    if (action != null) {
                        // Progress is i / count * 100, computed in decimal and then converted.
                        // With 3 rows the callback gets 33, 67 and 100.
                        action(Convert.ToInt16(i / count * 100));
                    }
                    i++;
                }
            } catch (Exception) {
                retval = false;
            } finally {
                // Commit runs only when every row was written. Any exception rolls back the whole
                // batch, and Update returns false.
                if (retval) Database.database.Commit();
                else Database.database.Rollback();
            }

            return retval;
        }

        #endregion

    }   //cass
}   //namespace
