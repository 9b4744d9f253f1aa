/*
 * Fetches sales-area contact details through two remote commands sent with NetExecute. Each method
 * builds an argument list and calls Execute. On error code 0 with data present, it decodes the
 * first result into its ref parameters. It returns the error code either way, and on failure the
 * refs keep their incoming values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Database;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using ZXing.Mobile;
using ZXing;

namespace alsavex.bll
{
    public class SalesAreaMgr
    {
        /// <summary>
        /// Created once in the constructor and shared by both lookups.
        /// </summary>
        alsavex.common.NetExecute netExecute;
        public SalesAreaMgr()
        {
            netExecute = new alsavex.common.NetExecute();
        }
        public int GetAreaPersonID(int areaid, ref int salemanid, ref string name, ref string contact, ref string phone)
        {
            string cmdlink = "SalesArea_GetAreaPerson";
            List<Object> list = new List<object>();
            list.Add(areaid);
            // Four output placeholders, matching the four values read back from the result.
            list.Add(alsavex.common.NetExecute.Output);
            list.Add(alsavex.common.NetExecute.Output);
            list.Add(alsavex.common.NetExecute.Output);
            list.Add(alsavex.common.NetExecute.Output);
            CFDL.DataEventArgs e = netExecute.Execute(cmdlink, list, 0, 0, 2, 302, "", "", "", "");
            if (e.ercode == 0 && e.datalist != null)
            {
                // The first data entry is a JSON string array of id, name, contact and phone in
                // that order; int.Parse throws if the id isn't numeric.
                List<string> os = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
                salemanid = int.Parse(os[0]);
                name = os[1];
                contact = os[2];
                phone = os[3];
            }
            return e.ercode;
        }
        public int GetAreaPerson(int salemainid, ref alsavex.model.SalesMan info)
        {
            string cmdlink = "SalesMan_GetModel";
            List<Object> list = new List<object>();
            list.Add(salemainid);
            CFDL.DataEventArgs e = netExecute.Execute(cmdlink, list, 0, 0, 2, 302, "", "", "", "");
            if (e.ercode == 0 && e.datalist != null)
            {
                // Keeps only the first model built from the returned data.
                info = alsavex.model.SalesMan.Create(e.datalist, 0)[0];
            }
            return e.ercode;
        }
    }
}
