/*
 * Fetches the zz_SPB_ZS list in one call. It passes the fixed strings "1" and "1000", two empty
 * CheckParam values and an output slot. lists is replaced only when ercode is 0 and data came
 * back, and the ercode is returned.
 */
using System.Collections.Generic;
using alsavex.model;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    public class zz_HomeMgr {

        private NetExecute netExecute;

        public zz_HomeMgr() {
            this.netExecute = new NetExecute();
        }


        #region SPZS

        /// <summary>
        /// 获取商品指数列表
        /// </summary>
        public int GetSPZSList(ref List<zz_SPB_ZS> lists) {
            string proc = "zz_SPB_ZS_GetList";

            List<object> objs = new List<object>();
            objs.Add("1");
            objs.Add("1000");
            objs.Add(NetExecute.CheckParam(""));
            objs.Add(NetExecute.CheckParam(""));
            objs.Add(NetExecute.Output);
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                lists = zz_SPB_ZS.Create(res.datalist);
            }

            return res.ercode;
        }

        #endregion

    }   //class
}   //namespace
