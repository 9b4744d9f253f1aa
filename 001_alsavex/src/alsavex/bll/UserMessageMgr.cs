/*
 * Loads one user message by numeric id. The rows go to UserMessage.Create, and the first result,
 * if there is one, replaces message. The server's ercode is returned.
 */
using System.Collections.Generic;
using alsavex.model;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    public class UserMessageMgr {

        private NetExecute netExecute;

        public UserMessageMgr() {
            this.netExecute = new NetExecute();
        }

        #region GetMessageModel

        public int GetMessageModel(int id, ref UserMessage message) {
            string proc = "HT_HYXXB_GetModel";

            List<object> objs = new List<object>();
            objs.Add(id);
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            // The rows are converted without first checking ercode. message is left unchanged when
            // the list is empty.
            List<UserMessage> msList = UserMessage.Create(res.datalist);
            if (msList.Count > 0) {
                message = msList[0];
            }

            return res.ercode;
        }

        #endregion

    }   //class
}   //namespace
