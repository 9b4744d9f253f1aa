/*
 * Reads zz_HYZS records from the server. GetList sends the page index and the fixed value "10" as
 * strings and replaces the caller's list. GetInfo fetches by id and keeps only the first record.
 * Both return the server's ercode and leave the ref argument untouched unless the code is 0 and
 * data came back.
 */
using System.Collections.Generic;
using alsavex.model;
using alsavex.LocalStorage;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    public class zz_HYZSMgr {

        private NetExecute netExecute;

        public zz_HYZSMgr() {
            this.netExecute = new NetExecute();
        }


        #region GetList

        /// <summary>
        /// 获取HYXX
        /// </summary>
        public int GetList(int pageIndex, ref List<zz_HYZS> lists) {
            string proc = "zz_hyzx_GetList";

            List<object> objs = new List<object>();
            objs.Add(pageIndex.ToString());
            objs.Add("10");
            objs.Add(NetExecute.Output);
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                lists = zz_HYZS.Create(res.datalist);
            }

            return res.ercode;
        }

        #endregion

        #region GetInfo

        /// <summary>
        /// 获取HYXX
        /// </summary>
        public int GetInfo(string id, ref zz_HYZS info) {
            string proc = "zz_hyzx_GetInfo";

            List<object> objs = new List<object>();
            objs.Add(id);
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                List<zz_HYZS> lists = zz_HYZS.Create(res.datalist);
                if (lists.Count > 0) {
                    // If the rows produce no records, info keeps the caller's value and 0 is still
                    // returned.
                    info = lists[0];
                }
            }

            return res.ercode;
        }

        #endregion

    }   //class
}   //namespace
