/*
 * Fetches a list of strings from a server procedure that takes no arguments, keeping the first
 * column of each JSON row. The call's ercode is returned. list_ is only appended to, never
 * cleared.
 */
using System.Collections.Generic;
using alsavex.model;
using alsavex.LocalStorage;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    /// <summary>
    /// 图片管理
    /// </summary>
    public class ImagesMgr {

        private NetExecute netExecute;

        public ImagesMgr() {
            this.netExecute = new NetExecute();
        }

        /// <summary>
        /// 获取ImageButton
        /// </summary>
        public int GetImageButton(ref List<string> list_) {
            string proc = "sytpb2_getlist";

            List<object> objs = new List<object>();
            DataEventArgs res = new NetExecute().Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                foreach (string data in res.datalist) {
                    try {
                        // Each row arrives as a JSON array of strings. A malformed or empty row
                        // throws, and the empty catch skips it.
                        List<string> jsonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(data);
                        list_.Add(jsonData[0]);
                    } catch {
                    }
                }
            }

            return res.ercode;
        }

    }   //class
}   //namespace
