/*
 * Fetches a text entry by key through one server procedure; the static strings are keys that
 * callers can pass to GetText. textvalue is set from the first column of the first row only when
 * ercode is 0 and data came back.
 */
using System.Collections.Generic;
using alsavex.model;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    /// <summary>
    /// 关于我们帮助等注释
    /// </summary>
    public class TextNoteMgr {

        private NetExecute netExecute;

        public static string MySupport_1 = "jfsy";
        public static string MySupport_2 = "sczcsm";
        public static string Register = "fwxy";
        public static string About_pssm = "pssm";
        public static string About_shfw = "shfw";
        public static string About_zffs = "zffs";
        public static string About_fpsm = "fpsm";

        public TextNoteMgr() {
            this.netExecute = new NetExecute();
        }

        /// <summary>
        /// 获取文本
        /// </summary>
        public int GetText(string textkey, ref string textvalue) {
            string proc = "TextNote_Get";

            List<object> objs = new List<object>();
            objs.Add(NetExecute.CheckParam(textkey));
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                List<string> jsonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(res.datalist[0]);
                // If the call fails, textvalue keeps whatever the caller passed in.
                textvalue = jsonData[0];
            }

            return res.ercode;
        }

    }   //class
}   //namespace
