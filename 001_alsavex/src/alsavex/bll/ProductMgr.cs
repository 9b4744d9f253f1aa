/*
 * Wraps remote product queries. Most methods build an argument list, call NetExecute.Execute with
 * a procedure name and fixed arguments, and return data.ercode as the status. When ercode is 0 and
 * datalist is present, they fill their ref output from datalist. Otherwise the ref output keeps
 * whatever the caller passed in. GetProductModel instead reuses NetworkManager.ProductListAsk with
 * a filter on the product id.
 */
using System;
using System.Collections.Generic;
using CFDL;
using Newtonsoft.Json;
using alsavex.common;
using alsavex.model;
namespace alsavex.bll
{
    public class ProductMgr
    {
        private NetExecute netExecute;

        public ProductMgr()
        {
            netExecute = new NetExecute();
        }

        /// <summary>
        /// 获取几个大类
        /// </summary>
        public int GetHome_Product_Bar(ref List<ProductBar> list_)
        {
            String procedure = "Product_Get_Bar";
            List<Object> inputlist = new List<Object>();
            inputlist.Add(NetworkManager.AreaID);
            // Uses a new NetExecute instance of its own instead of the netExecute field.
            NetExecute d = new NetExecute();
            DataEventArgs data = d.Execute(procedure, inputlist, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (data.ercode == 0 && data.datalist != null)
            { list_ = ProductBar.Create(data.datalist); }
            return data.ercode;
        }

        /// <summary>
        /// A non-numeric id returns -1 without sending any request, and parsing the id as a long
        /// means only digits are appended to the filter. info is set only when at least one row
        /// comes back, so a result of 0 with no rows leaves info as it was.
        /// </summary>
        public int GetProductModel(string id, ref ProductInfo info)
        {
            long productId;
            if (!long.TryParse(id, out productId))
            {
                return -1;
            }
            List<ProductInfo> list = new List<ProductInfo>();
            int result = NetworkManager.ProductListAsk(1, " and b.id=" + productId, ref list);
            if (list.Count > 0)
            {
                info = list[0];
            }

            return result;
        }

        public int GetSalesActivitys(string id, ref List<SalesActivitys> lists)
        {
            String procedure = "Product_Get_Activity";
            List<Object> inputlist = new List<Object>();
            inputlist.Add(NetworkManager.AreaID);
            inputlist.Add(id);
            DataEventArgs data = netExecute.Execute(procedure, inputlist, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (data.ercode == 0 && data.datalist != null)
            { lists = SalesActivitys.Create(data.datalist); }

            return data.ercode;
        }

        /// <summary>
        /// NetExecute.Output is passed as the last argument, where the stock result is expected.
        /// The first datalist entry is read as a JSON array of strings, and its first element is
        /// parsed into stock. If that element is not an integer, int.TryParse sets stock to 0.
        /// </summary>
        public int GetAreaStock(string spid, ref int stock)
        {
            String procedure = "Product_Get_Stock_v1";
            List<Object> inputlist = new List<Object>();
            inputlist.Add(NetworkManager.UserId);
            inputlist.Add(NetworkManager.AreaID);
            inputlist.Add(spid);
            inputlist.Add(NetExecute.Output);
            DataEventArgs data = netExecute.Execute(procedure, inputlist, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (data.ercode == 0 && data.datalist != null)
            {
                List<string> outstr = JsonConvert.DeserializeObject<List<string>>(data.datalist[0]);
                int.TryParse(outstr[0], out stock);
            }

            return data.ercode;
        }
    }
}
