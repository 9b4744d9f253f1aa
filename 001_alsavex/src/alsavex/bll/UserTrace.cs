/*
 * Records user activity on the server through a static class. UserLogin logs a login with device
 * details and keeps the returned id in HYBDL_LastID. UserLogout sends that id back with the user
 * id, and ProductClick logs a product click. All calls share one static NetExecute, and UserLogin
 * must succeed before UserLogout for the logout to carry that id instead of 0.
 */
using Android.OS;
using Android.Telephony;
using Android.Util;
using CFDL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alsavex.bll {

    public static class UserTrace {
        public static void UserLogin() {
            string proc = "HYBDL_Add_v1";

            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            objs.Add(0);
            objs.Add(getInfo());
            objs.Add(common.NetExecute.Output);
            DataEventArgs res = netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);

            if (res == null || res.ercode != 0 || res.datalist == null || !res.datalist.Any()) {
                return;
            }
            // The first column of the first row holds the new record's id. It stays in
            // HYBDL_LastID for UserLogout to send.
            HYBDL_LastID = Convert.ToInt32(JsonConvert.DeserializeObject<List<string>>(res.datalist[0])[0]);
        }

        public static void UserLogout() {
            string proc = "HYBDL_Add";

            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            objs.Add(HYBDL_LastID);
            objs.Add(common.NetExecute.Output);
            DataEventArgs res = netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            Log.Debug("UserTrace", "logout:" + res.ercode);
        }

        public static void ProductClick(int productID) {
            string proc = "HYBDJSP_Add";

            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            objs.Add(productID);
            DataEventArgs res = netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            Log.Debug("UserTrace", "product:" + res.ercode);
        }

        /// <summary>
        /// Builds one string of machine id, brand:model, OS release and app version, each followed
        /// by "; ". Any exception replaces the whole string with "error".
        /// </summary>
        private static string getInfo() {
            string info = "";
            try {
                info += (Common.GetMachineID() + "; ");
                info += (Build.Brand + ":" + Build.Model + "; ");
                info += (Build.VERSION.Release + "; ");
                info += (Common.GetAppVersionName(Android.App.Application.Context) + "; ");
            } catch {
                info = "error";
            }

            return info;
        }

        static common.NetExecute netExecute = new common.NetExecute();

        /// <summary>
        /// Stays 0 until a successful UserLogin stores an id.
        /// </summary>
        static int HYBDL_LastID = 0;

    }
}
