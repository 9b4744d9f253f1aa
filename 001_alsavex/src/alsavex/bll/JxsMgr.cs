/*
 * Runs the server requests behind the jxs account screens: profile, member lists, member
 * consumption and activity, commission account, settlement sheets and their details, settlement
 * requests, generated orders and shipping. Each method builds an ordered parameter list for a
 * named remote procedure and runs it through the instance's single NetExecute. When the call
 * succeeds and returns data, the JSON rows are turned into model objects and handed back through
 * ref. Every method returns the error code, and the ref outputs are written only when that code
 * equals Defines.RequestOK with data present, so on failure they keep the caller's values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

using alsavex.common;
using alsavex.model;

using alsavex;

namespace alsavex.bll
{
    public class JxsMgr
    {
        /// <summary>
        /// Shared by every method of this instance.
        /// </summary>
        NetExecute netExecute;
        public JxsMgr() 
        {
            netExecute = new NetExecute();
        }

        public int GetInfo(string hyid, ref jxs_info info)
        {
            string completeNetAddress = "jxs_getinfo";
            List<object> methodParameterValueSet = new List<object>();
            // The member id is added as given, not wrapped in NetExecute.CheckParam like the
            // string parameters in the other methods.
            methodParameterValueSet.Add(hyid);

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                // Only the first object parsed from the returned rows is kept.
                info = jxs_info.Create(e.datalist, 0)[0];
            }
            return e.ercode;
        }

        /// <summary>
        /// 获得居士列表
        /// </summary>
        public int GetHYList(int pageindex, ref List<jxs_hy_list> lists)
        {
            string completeNetAddress = "jxs_hy_getlist";
            List<object> methodParameterValueSet = new List<object>();
            // The paged list calls send the user id, the page index, the page size
            // Defines.Page_Count, two empty string parameters and one output slot, in that order,
            // which must match what the procedure expects.
            methodParameterValueSet.Add(NetworkManager.UserId);

            methodParameterValueSet.Add(pageindex);
            methodParameterValueSet.Add(Defines.Page_Count);

            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.Output);


            // A successful call replaces lists with a new list built from every returned row.
            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                lists = jxs_hy_list.Create(e.datalist, 0);
            }
            return e.ercode;
        }
        /// <summary>
        /// 获得会员消费
        /// </summary>
        public int GetHYConsume(int  pageindex, ref List<jxs_hy_consume> lists)
        {
            string completeNetAddress = "jxs_hy_getconsume";
            List<object> methodParameterValueSet = new List<object>();
            // Same paging parameters as GetHYList; only the procedure name and the row model
            // differ.
            methodParameterValueSet.Add(NetworkManager.UserId);

            methodParameterValueSet.Add(pageindex);
            methodParameterValueSet.Add(Defines.Page_Count);

            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.Output);


            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                lists = jxs_hy_consume.Create(e.datalist, 0);
            }
            return e.ercode;
        }

        public int GetHYActive(int pageindex, ref List<jxs_hy_active> lists)
        {
            string completeNetAddress = "jxs_hy_getactive";
            List<object> methodParameterValueSet = new List<object>();
            // Same paging parameters again, here read into jxs_hy_active objects.
            methodParameterValueSet.Add(NetworkManager.UserId);

            methodParameterValueSet.Add(pageindex);
            methodParameterValueSet.Add(Defines.Page_Count);

            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.Output);


            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                lists = jxs_hy_active.Create(e.datalist, 0);
            }
            return e.ercode;
        }


        /// <summary>
        /// 获得居士佣金账户信息
        /// </summary>
        public int GetJYInfo(string bdate, string edate, ref jxs_jy jyinfo)
        {
            // The start and end dates are passed as the caller's strings, so their format is
            // whatever the procedure accepts.
            string completeNetAddress = "jxs_jy_getinfo";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);

            methodParameterValueSet.Add(NetExecute.CheckParam(bdate));
            methodParameterValueSet.Add(NetExecute.CheckParam(edate));

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                // Only the first parsed account object is kept.
                jyinfo = jxs_jy.Create(e.datalist, 0)[0];
            }
            return e.ercode;
        }
        /// <summary>
        /// 读取结算单列表
        /// </summary>
        public int GetJSList(int pageindex, ref List<jxs_js_list> lists)
        {
            string completeNetAddress = "jxs_js_getlist";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);

            methodParameterValueSet.Add(pageindex);
            methodParameterValueSet.Add(Defines.Page_Count);

            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.Output);


            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                lists = jxs_js_list.Create(e.datalist, 0);
            }
            return e.ercode;
        }
        /// <summary>
        /// 获取结算单明细
        /// </summary>
        public int GetJSDetail(string jsdid,int pageindex, ref List<jxs_js_detail> lists)
        {
            string completeNetAddress = "jxs_js_getdetail";
            List<object> methodParameterValueSet = new List<object>();
            // The settlement-sheet id is the first parameter here, not the current user id, and it
            // is passed without CheckParam.
            methodParameterValueSet.Add(jsdid);

            methodParameterValueSet.Add(pageindex);
            methodParameterValueSet.Add(Defines.Page_Count);

            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.Output);


            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                lists = jxs_js_detail.Create(e.datalist, 0);
            }
            return e.ercode;
        }

        public int GetJSTCDetail(string jsdid, int pageindex, ref List<jxs_js_tc_detail> lists)
        {
            // Same parameters as GetJSDetail, sent to a different procedure and read into
            // jxs_js_tc_detail rows.
            string completeNetAddress = "jxs_js_tc_getdetail";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(jsdid);

            methodParameterValueSet.Add(pageindex);
            methodParameterValueSet.Add(Defines.Page_Count);

            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.Output);


            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                lists = jxs_js_tc_detail.Create(e.datalist, 0);
            }
            return e.ercode;
        }
        /// <summary>
        /// 结算申请
        /// </summary>
        public int JS(string id, ref string ermsg)
        {
            string completeNetAddress = "HT_JSD_ZT";
            List<object> methodParameterValueSet = new List<object>();
            // Sends the sheet id and the fixed status value "2", and reserves two output slots.
            methodParameterValueSet.Add(NetExecute.CheckParam(id));
            methodParameterValueSet.Add(NetExecute.CheckParam("2"));

            methodParameterValueSet.Add(NetExecute.Output);
            methodParameterValueSet.Add(NetExecute.Output);

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                //id,msga,msg
                List<string> strs = (List<string>)JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
                // ermsg gets the second element of the first returned row.
                ermsg = strs[1];
            }
            return e.ercode;
        }

        /// <summary>
        /// 获取我生成的订单
        /// </summary>
        public int GetOrders(int pageindex, ref List<OrderReport> lists)
        {
            string completeNetAddress = "jxs_orders_getlist";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);

            // The order differs from the other paged calls: the two empty strings come first, then
            // the page size before the page index.
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));

            methodParameterValueSet.Add(Defines.Page_Count);
            methodParameterValueSet.Add(pageindex);

            methodParameterValueSet.Add(NetExecute.Output);

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                // Reads e.count rows, each parsed as a string array, and skips rows for which
                // OrderReport.Create returns null. Models are appended to the caller's list rather
                // than replacing it, so the caller must pass a list, and an empty one for a fresh
                // page.
                for (int i = 0; i < e.count; i++)
                {
                    List<string> item = (List<string>)JsonConvert.DeserializeObject<List<string>>(e.datalist[i]);
                    //id,orderinfo_highprice,orderstatus,paymoney,id
                    OrderReport model = OrderReport.Create(item);
                    if (model != null)
                    {
                        lists.Add(model);
                    }
                }
            }
            return e.ercode;
        }

        //发货
        public int Send(string orderid, string expresscode, string expresscompany, ref string ermsg)
        {
            string completeNetAddress = "HT_orders_FH";
            List<object> methodParameterValueSet = new List<object>();
            // The order id, tracking code and company are sent with two output slots. As in JS,
            // ermsg is filled from the second element of the first row.
            methodParameterValueSet.Add(NetExecute.CheckParam(orderid));
            methodParameterValueSet.Add(NetExecute.CheckParam(expresscode));
            methodParameterValueSet.Add(NetExecute.CheckParam(expresscompany));

            methodParameterValueSet.Add(NetExecute.Output);
            methodParameterValueSet.Add(NetExecute.Output);

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                //id,msga,msg
                List<string> strs = (List<string>)JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
                ermsg = strs[1];
            }
            return e.ercode;
        }
    }
}
