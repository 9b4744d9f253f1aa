/*
 * Wraps three server commands about requests: paged listing, adding, and marking a reply read.
 * Each method builds an ordered parameter list, hands it to NetExecute.Execute with
 * Defines.PKT_CMD_EXEC, and returns the server's ercode. Zero means success throughout. Calls
 * block until the server answers, so callers run them off the UI thread.
 */
using System.Collections.Generic;
using alsavex.common;
using alsavex.model;

namespace alsavex.bll
{
    public class AskMgr
    {
        private NetExecute netExecute;

        public AskMgr()
        {
            this.netExecute = new NetExecute();
        }


        /// <summary>
        /// The parameters are, in order: user id, page index, page size, two blank filters and an
        /// output marker. Their order must match what "Ask_GetList" expects.
        /// </summary>
        public int GetAskList(int pageindex,ref List<Ask> lists)
        {
            string strSql = "Ask_GetList";
            List<object> list = new List<object>();
            list.Add(NetworkManager.UserId);
            list.Add(pageindex);
            list.Add(Defines.Page_Count);
            list.Add(NetExecute.CheckParam(""));
            list.Add(NetExecute.CheckParam(""));


            // NetExecute.Output is appended last, as the placeholder for the command's output
            // value.
            list.Add(NetExecute.Output);

            var result = netExecute.Execute(strSql, list, 
                0, 1, 2, Defines.PKT_CMD_EXEC);

            // On error, or when datalist is null, the caller's list is left as passed in, so
            // callers should not read it unless 0 is returned.
            if (result.ercode == 0 && result.datalist != null)
            {
                lists = Ask.Create(result.datalist);
            }

            return result.ercode;
        }



        public int Add(string item1, string item2, string item3, string item4, string item5)
        {
            string strSql = "Ask_Add";
            List<object> list = new List<object>();
            list.Add(NetworkManager.UserId);
            // Each item goes through CheckParam, while the user id is added as is.
            list.Add(NetExecute.CheckParam(item1));
            list.Add(NetExecute.CheckParam(item2));
            list.Add(NetExecute.CheckParam(item3));
            list.Add(NetExecute.CheckParam(item4));
            list.Add(NetExecute.CheckParam(item5));



            var result = netExecute.Execute(strSql, list, 0, 0, 2, Defines.PKT_CMD_EXEC);
            return result.ercode;
        }


        public int ReplyReaded(string id)
        {
            string strSql = "Ask_ReplyReaded";
            List<object> list = new List<object>();
            // The id is passed without CheckParam, exactly as the caller gave it.
            list.Add(id);

            var result = netExecute.Execute(strSql, list, 0, 0, 2, Defines.PKT_CMD_EXEC);
            return result.ercode;
        }
    }
}
