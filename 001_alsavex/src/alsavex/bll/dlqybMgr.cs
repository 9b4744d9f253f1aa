/*
 * Looks up area records by parent id or by their own id, reading the local store first and the
 * remote service only when the local store returns nothing. Lists fetched by parent id are kept in
 * a static dictionary shared by all instances and guarded by a static lock, so repeated lookups
 * for the same parent skip the store. Update pulls the records changed since the local store's
 * last update time and writes them locally inside one database transaction, reporting progress as
 * a percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alsavex.LocalStorage;

namespace alsavex.bll
{
    public class dlqybMgr
    {
        /// <summary>
        /// Local store accessor, created on first use by GetList_Local or GetModel_Local.
        /// </summary>
        private dlqyb ls_area;
        /// <summary>
        /// Static cache keyed by parent id. Only non-empty lists are added, and it is trimmed once
        /// it holds more than ten entries.
        /// </summary>
        private static Dictionary<int, List<Dlqyb>> areaCatch = new Dictionary<int, List<Dlqyb>>();
        private static object lockObj = new object();


        //中国省市县乡-七级列表
        public int GetList(ref List<Dlqyb> lists, int parentid)
        {
            // Stays 0 when the list comes from the cache or the local store; otherwise it carries
            // the result code of the remote call.
            int r = 0;
            lock (lockObj)
            {
                if (areaCatch.ContainsKey(parentid))
                {
                    lists = areaCatch[parentid];
                }
                else
                {
                    lists = GetList_Local(parentid);
                    if (lists.Count == 0)
                        r = GetList_Remote(ref lists, parentid);
                    if (lists.Count > 0)
                    {
                        // Once more than ten parents are cached, the three largest parent ids are
                        // evicted before the new list is added; with eleven entries this leaves
                        // eight plus the new one. Because Count is over 10, there are at least
                        // eleven keys, so each Max call finds one.
                        if (areaCatch.Count > 10)
                        {
                            areaCatch.Remove(areaCatch.Max(p => p.Key));
                            areaCatch.Remove(areaCatch.Max(p => p.Key));
                            areaCatch.Remove(areaCatch.Max(p => p.Key));
                        }
                        // An empty list from both sources is not cached, so the next call for that
                        // parent tries the store and the service again.
                        areaCatch.Add(parentid, lists);
                    }
                }
            }
            return r;
        }

        private void GetList_Catch(ref List<Dlqyb> lists, int parentid)
        {
            //需要缓存是因为第二次在界面里面加载RadioButton
            if (areaCatch.ContainsKey(parentid))
            {
                lists = areaCatch[parentid];
            }
        }

        //中国省市县乡-七级列表
        public int GetModel(ref List<Dlqyb> lists, int id)
        {
            // Returns 0 when the local store has the record; otherwise the remote result code is
            // returned, and lists holds whatever the service filled in.
            lists = GetModel_Local(id);
            if (lists.Count == 0)
                return GetModel_Remote(ref lists, id);
            return 0;
        }



        private int GetList_Remote(ref List<Dlqyb> lists, int parentid = -1)
        {
            string addwhere = " ";
            // A parentid of -1 means no parent filter, so the condition is a single space and the
            // service is asked for every record.
            if (parentid != -1)
                addwhere = " and sjid=" + parentid + " ";
            return NetworkManager.GetDlqyb(addwhere, ref lists);
        }

        private int GetModel_Remote(ref List<Dlqyb> lists, int id)
        {
            // The id is written into the condition as text; for example, id 42 gives " and id=42
            // ".
            string addwhere = " and id=" + id + " ";
            return NetworkManager.GetDlqyb(addwhere, ref lists);
        }

        private int GetList_Update(ref List<Dlqyb> lists, DateTime lastUpdateTime)
        {
            string rsql = "HT_dlqyb_GetUpdate";
            List<object> objlist = new List<object>();
            objlist.Add(lastUpdateTime);
            objlist.Add("1");
            objlist.Add("1000000");
            objlist.Add(common.NetExecute.CheckParam(""));
            objlist.Add(common.NetExecute.CheckParam(""));
            objlist.Add(common.NetExecute.Output);
            CFDL.DataEventArgs rdata = new common.NetExecute().Execute(rsql, objlist, 1, 1, 2, Defines.PKT_CMD_EXEC);
            // lists changes only when ercode is 0 and datalist is not null; parsing starts at
            // datalist index 1.
            if (rdata.ercode == 0)
            {
                if (rdata.datalist != null)
                    lists = Dlqyb.Create(rdata.datalist, 1);
            }
            return rdata.ercode;
        }







        private List<Dlqyb> GetList_Local(int parentid = 0)
        {
            if (ls_area == null)
                ls_area = new dlqyb();
            // Copies only ID, MC and SJID from each local row into a new list.
            List<Dlqyb> alist = new List<Dlqyb>();
            List<alsavex.LocalStorage.dlqyb> llist = ls_area.GetData(parentid);
            foreach (var i in llist)
            {
                alist.Add(new Dlqyb() { ID = i.ID, MC = i.MC, SJID = i.SJID });
            }
            return alist;
        }


        private List<Dlqyb> GetModel_Local(int id)
        {
            // Takes the same lock as GetList, so a single-record read does not overlap a cache
            // fill.
            lock (lockObj)
            {
                if (ls_area == null)
                    ls_area = new dlqyb();
                List<Dlqyb> alist = new List<Dlqyb>();
                List<alsavex.LocalStorage.dlqyb> llist = ls_area.GetDataForID(id);
                foreach (var i in llist)
                {
                    alist.Add(new Dlqyb() { ID = i.ID, MC = i.MC, SJID = i.SJID });
                }
                return alist;
            }
        }

        public bool Update(Action<int> action)
        {
            bool ret = true;

            List<Dlqyb> alist = new List<Dlqyb>();
            int nret = GetList_Update(ref alist, dlqyb.GetLastUpdateTime());
            // A nonzero result from the remote fetch makes Update return false without touching
            // the database; an empty change set returns true.
            if (nret != 0)
                return false;
            if (alist.Count == 0)
                return ret;


            try
            {
                Database.database.BeginTransaction();
                // One local record object is reused for every row: its fields are overwritten and
                // Update is called for each row in turn.
                alsavex.LocalStorage.dlqyb localmodel = new alsavex.LocalStorage.dlqyb();
                decimal j = 1.0M;
                decimal sum = alist.Count;
                foreach (Dlqyb i in alist)
                {
                    localmodel.ID = i.ID;
                    localmodel.MC = i.MC;
                    localmodel.SJID = i.SJID;
                    localmodel.SCBZ = i.SCBZ;
                    localmodel.ZHXGSJ = i.ZHXGSJ;
                    localmodel.Update();

                    if (action != null)
                        action(Convert.ToInt16((j / sum) * 100));
                    j = j + 1;
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            finally
            {
                // The commit happens only when every row was written without an exception; any
                // exception rolls back the whole batch, and Update returns false.
                if (ret)
                    Database.database.Commit();
                else
                    Database.database.Rollback();
            }
            return ret;
        }
    }
}
