/*
 * Reads sales and points data for the current user through remote stored procedures. GetSellList
 * fetches a page of rows as MySupport_Sell objects. GetIntegralInfo unpacks one row of twenty-two
 * values into ref parameters. GetIntegral calls GetIntegralInfo and derives a single points figure
 * from three of those values. Each method returns the server's ercode, so 0 means success;
 * GetIntegralInfo returns -2 instead when the row does not parse.
 */
using System.Collections.Generic;
using alsavex.model;
using alsavex.LocalStorage;
using CFDL;
using alsavex.common;

namespace alsavex.bll {
    /// <summary>
    /// 积分计算，取数等
    /// </summary>
    public class MySupportMgr {

        private NetExecute netExecute;

        public MySupportMgr() {
            this.netExecute = new NetExecute();
        }

        /// <summary>
        /// 获取销售总览
        /// </summary>
        public int GetSellList(int pageindex, ref List<MySupport_Sell> lists) {
            string proc = "SCZC_GetList";

            List<object> objs = new List<object>();
            // Arguments are positional: the user id, the requested page, the page size from
            // Defines.Page_Count, two empty strings passed through CheckParam, and an output slot.
            objs.Add(NetworkManager.UserId);
            objs.Add(pageindex);
            objs.Add(Defines.Page_Count);
            objs.Add(NetExecute.CheckParam(""));
            objs.Add(NetExecute.CheckParam(""));
            objs.Add(NetExecute.Output);
            DataEventArgs res = this.netExecute.Execute(proc, objs, 1, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                // lists is replaced rather than appended to. On a non-zero ercode or a null
                // datalist, the caller's list is left untouched.
                lists = MySupport_Sell.Create(res.datalist);
            }

            return res.ercode;
        }

        /// <summary>
        /// 获取累计积分情况
        /// </summary>
        public int GetIntegralInfo(
            ref decimal Money_Count,
            ref decimal Money_Count_Last,
            ref decimal Integral_Count,
            ref decimal Integral_Count_Last,
            ref decimal Money_Integral_Use,
            ref decimal Money_Integral_Use_Last,
            ref decimal Money_Integral, 
            ref decimal Money_Integral_Last, 
            ref int Has_Integral_Use,
            ref string Integral_Use_Note,
            ref decimal Rate,
            ref decimal StartNum,
            ref decimal EndNum,
            ref decimal Rate_Next,
            ref decimal StartNum_Next,
            ref decimal EndNum_Next,
            ref decimal Rate_Next_2,
            ref decimal StartNum_Next_2,
            ref decimal EndNum_Next_2,
            ref decimal Rate_Next_3,
            ref decimal StartNum_Next_3,
            ref decimal EndNum_Next_3) {

            string proc = "SCZC_GetInfo";

            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            // There is one Output slot per returned value, twenty-two in all. They match the
            // twenty-two ref parameters filled below in the same order.
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0 && res.datalist != null) {
                try {
                    
                    // Only the first row is read. Its JSON array is consumed left to right by
                    // index, so the order of the assignments must match the column order the
                    // procedure returns.
                    List<string> jsonDate = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(res.datalist[0]);
                    int index = 0;
                    // A missing column, non-numeric text or a null string makes Parse throw, and
                    // the catch returns -2. Values assigned before the failure stay in the
                    // caller's variables.
                    Money_Count = decimal.Parse(jsonDate[index++]);
                    Money_Count_Last = decimal.Parse(jsonDate[index++]);
                    Integral_Count = decimal.Parse(jsonDate[index++]);
                    Integral_Count_Last = decimal.Parse(jsonDate[index++]);
                    Money_Integral_Use = decimal.Parse(jsonDate[index++]);
                    Money_Integral_Use_Last = decimal.Parse(jsonDate[index++]);
                    Money_Integral = decimal.Parse(jsonDate[index++]);
                    Money_Integral_Last = decimal.Parse(jsonDate[index++]);
                    Has_Integral_Use = int.Parse(jsonDate[index++]);
                    Integral_Use_Note = jsonDate[index++];
                    Rate = decimal.Parse(jsonDate[index++]);
                    StartNum = decimal.Parse(jsonDate[index++]);
                    EndNum = decimal.Parse(jsonDate[index++]);
                    Rate_Next = decimal.Parse(jsonDate[index++]);
                    StartNum_Next = decimal.Parse(jsonDate[index++]);
                    EndNum_Next = decimal.Parse(jsonDate[index++]);
                    Rate_Next_2 = decimal.Parse(jsonDate[index++]);
                    StartNum_Next_2 = decimal.Parse(jsonDate[index++]);
                    EndNum_Next_2 = decimal.Parse(jsonDate[index++]);
                    Rate_Next_3 = decimal.Parse(jsonDate[index++]);
                    StartNum_Next_3 = decimal.Parse(jsonDate[index++]);
                    EndNum_Next_3 = decimal.Parse(jsonDate[index++]);
                } catch {
                    return -2;
                }
            }

            // When ercode is non-zero or datalist is null, every ref parameter keeps the value the
            // caller passed in.
            return res.ercode;
        }


        /// <summary>
        /// 积分计算
        /// </summary>
        public int GetIntegral(ref decimal integral) {
            
            // The locals start at zero so they are defined even when GetIntegralInfo fails. Only
            // three of them feed the result.
            decimal Money_Count = 0;
            decimal Money_Count_Last = 0;
            decimal Integral_Count = 0;
            decimal Integral_Count_Last = 0;
            decimal Money_Integral_Use = 0;
            decimal Money_Integral_Use_Last = 0;

            decimal Money_Integral = 0;
            decimal Money_Integral_Last = 0;
            int Has_Integral_Use = 0;
            string Integral_Use_Note = "";
            decimal Rate = 0;
            decimal StartNum = 0;
            decimal EndNum = 0;
            decimal Rate_Next = 0;
            decimal StartNum_Next = 0;
            decimal EndNum_Next = 0;
            decimal Rate_Next_2 = 0;
            decimal StartNum_Next_2 = 0;
            decimal EndNum_Next_2 = 0;
            decimal Rate_Next_3 = 0;
            decimal StartNum_Next_3 = 0;
            decimal EndNum_Next_3 = 0;
            int ret = this.GetIntegralInfo(ref Money_Count, ref Money_Count_Last, ref Integral_Count, ref Integral_Count_Last, ref Money_Integral_Use, ref Money_Integral_Use_Last, ref Money_Integral, ref Money_Integral_Last, ref Has_Integral_Use, ref Integral_Use_Note, ref Rate, ref StartNum, ref EndNum, ref Rate_Next, ref StartNum_Next, ref EndNum_Next,
                ref Rate_Next_2, ref StartNum_Next_2, ref EndNum_Next_2, ref Rate_Next_3, ref StartNum_Next_3, ref EndNum_Next_3);

            if (ret == 0) {
                if (Has_Integral_Use == 1) {
                    // Example: Money_Integral_Last 500, Money_Integral_Use_Last 200 and
                    // Integral_Count_Last 30 give 500 - 200 + 30 = 330. When Has_Integral_Use is
                    // anything but 1, the result is 0.
                    integral = Money_Integral_Last - Money_Integral_Use_Last + Integral_Count_Last;
                } else {
                    integral = 0;
                }
            }

            // integral keeps the caller's value whenever ret is non-zero, including the -2 parse
            // failure.
            return ret;
        }

    }   //class
}   //namespace
