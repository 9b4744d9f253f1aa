/*
 * Looks up product data by barcode through two server procedures. GetInfo returns five text fields
 * from one row, and GetPriceList returns a page of Scan_Price rows. Both return the server's
 * ercode. They change the caller's ref values only when the code is 0 and data came back.
 */
using System.Collections.Generic;
using alsavex.model;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    /// <summary>
    /// 扫码查询管理
    /// </summary>
    public class ScanMgr {

        private NetExecute netExecute;

        public ScanMgr() {
            this.netExecute = new NetExecute();
        }

        /// <summary>
        /// 获取ScanInfo
        /// </summary>
        public int GetInfo(string barcode, ref string spmc, ref string tplj, ref string spds, ref string spgg, ref string cj) {
            string proc = "zz_Scan_GetInfo";

            List<object> objs = new List<object>();
            objs.Add(NetExecute.CheckParam(barcode));
            objs.Add(NetExecute.Output);        //spmc
            objs.Add(NetExecute.Output);        //tplj
            objs.Add(NetExecute.Output);        //spds
            objs.Add(NetExecute.Output);        //spgg
            objs.Add(NetExecute.Output);        //cj
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                List<string> jsonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(res.datalist[0]);
                // Columns map by position to the five ref parameters, in the same order as the
                // Output slots above. The first row must therefore have at least five entries.
                spmc = jsonData[0];
                tplj = jsonData[1];
                spds = jsonData[2];
                spgg = jsonData[3];
                cj = jsonData[4];
            }

            return res.ercode;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public int GetPriceList(string barcode, int pageindex, ref List<Scan_Price> lists) {
            string proc = "zz_Scan_GetList";

            List<object> objs = new List<object>();
            objs.Add(pageindex);
            objs.Add(Defines.Page_Count);
            objs.Add(NetExecute.CheckParam(barcode));
            objs.Add(NetExecute.Output);
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                // lists is replaced as a whole. The page size comes from Defines.Page_Count, and
                // pageindex is passed through as given.
                lists = Scan_Price.Create(res.datalist);
            }

            return res.ercode;
        }

    }   //class
}   //namespace
