/*
 * Order and shopping-cart operations. Each method makes one call to a named server procedure, adds
 * its arguments positionally and returns the server's ercode. The read methods decode the JSON
 * rows in res.datalist into OrderInfo, OrderReport, counts or messages only when ercode is 0 and
 * datalist is not null. The other methods only report the code.
 */
using System;
using System.Collections.Generic;
using alsavex.model;
using alsavex.LocalStorage;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    /// <summary>
    /// 订单管理
    /// </summary>
    public class OrderMgr {

        private NetExecute netExecute;

        public OrderMgr() {
            this.netExecute = new NetExecute();
        }

        /// <summary>
        /// 清空购物车活动
        /// </summary>
        public int CancalShoppingCarActivity() {
            string proc = "QT_Shopping_Car_Cancel_Activity";

            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId); 
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);

            return res.ercode;
        }

        public int GetInfo(string id, ref OrderInfo info) {
            string proc = "QT_Orders_GetInfo";

            List<object> objs = new List<object>();
            objs.Add(id);           //id
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                // Only the first OrderInfo built from the rows is kept.
                info = OrderInfo.Create(res.datalist)[0];
            }

            return res.ercode;
        }

        public int GetOrderDetailList(string orderid, ref List<OrderReport> lists) {
            string proc = "QT_Orders_GetDetailList";

            List<object> objs = new List<object>();
            objs.Add(orderid);           //id
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {

                // Loops over res.count rows. Rows for which OrderReport.Create returns null are
                // skipped. lists is appended to, not replaced.
                for (int i = 0; i < res.count; ++i) {
                    List<string> jsonDate = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(res.datalist[i]);
                    OrderReport cp = OrderReport.Create(jsonDate);
                    if (cp != null) {
                        lists.Add(cp);
                    }
                }

            }

            return res.ercode;
        }

        /// <summary>
        /// 检查库存
        /// </summary>
        public int CheckStock(string ids, string nums, out string retmsg) {
            retmsg = "";

            string proc = "Product_CheckStock_v1";

            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            objs.Add(NetworkManager.AreaID);
            objs.Add(NetExecute.CheckParam(ids)); 
            objs.Add(NetExecute.CheckParam(nums)); 
            objs.Add(NetExecute.Output);
            DataEventArgs res = new NetExecute().Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                List<string> jsonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(res.datalist[0]);
                // A first column of "ok" means the stock check passed, and retmsg stays empty. Any
                // other text is handed back as the message, so a caller needs to check retmsg as
                // well as the return code.
                if (jsonData[0] != "ok") {
                    retmsg = jsonData[0];
                }
            }

            return res.ercode;
        }

        /// <summary>
        /// 获得购物车数量
        /// </summary>
        public int GetOrderDetailCount(ref int count) {
            string proc = "QT_Get_Shopping_Cart_Count";

            List<object> objs = new List<object>();
            // The first argument is a condition string with the user id appended. It keeps cart
            // lines with SCBZ 0, itemtype 0, no order id, and this user's HYBID.
            objs.Add("and a.SCBZ=0 and a.itemtype=0 and  isnull(orderid,'')='' and a.HYBID=" + NetworkManager.UserId);
            objs.Add(NetExecute.Output); 
            DataEventArgs res = new NetExecute().Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                // Convert.ToInt16 limits the count to the short range, so a value above 32767
                // throws instead of being returned.
                count = Convert.ToInt16(Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(res.datalist[0])[0]);
            }

            return res.ercode;
        }

        public int Order_Activity_Valid(int orderid, ref bool valid) {
            valid = false;

            string proc = "Product_Activity_Valid";

            List<object> objs = new List<object>();
            objs.Add(NetworkManager.AreaID);
            objs.Add(orderid);
            objs.Add(NetExecute.Output); 
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                List<string> jsonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(res.datalist[0]);
                // valid becomes true only for an exact "ok". It was set to false on entry, so
                // errors and null data leave it false.
                valid = (jsonData[0] == "ok");
            }

            return res.ercode;
        }

        #region 移交 Order_Transfer

        public int Order_Transfer(string orderid, string note) {
            string proc = "QT_Orders_Transfer";

            List<object> objs = new List<object>();
            objs.Add(orderid);
            // note is passed through CheckParam, while orderid is passed as given.
            objs.Add(NetExecute.CheckParam(note)); 
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);

            return res.ercode;
        }

        #endregion

    }   //class
}   //namespace
