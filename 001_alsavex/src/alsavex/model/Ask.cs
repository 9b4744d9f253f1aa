/*
 * Holds one question with up to five item texts and its reply, built from JSON string arrays whose
 * fields come in a fixed order. Create parses each JSON string into a list and maps positions 0 to
 * 10 onto the properties. ToString joins the items into a short one-line preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alsavex.model
{
    public class Ask : Java.Lang.Object
    {
        public string ID { get; set; }
        public string ASKTIME { get; set; }
        public string ASKITEM1 { get; set; }
        public string ASKITEM2 { get; set; }
        public string ASKITEM3 { get; set; }
        public string ASKITEM4 { get; set; }
        public string ASKITEM5 { get; set; }
        public string REPLYTIME { get; set; }
        public string REPLYCONTENT { get; set; }
        public string REPLYED { get; set; }
        public string REPLAYREADED { get; set; }

        public override string ToString()
        {
            // The five items are joined with single spaces, so null items leave extra spaces. Text
            // longer than 20 characters is cut to 20 and given "...", so 25 characters become 23.
            string str = ASKITEM1 + " " + ASKITEM2 + " " + ASKITEM3 + " " + ASKITEM4 + " " + ASKITEM5;
            if (str.Length > 20)
            {
                str = str.Substring(0, 20) + "...";
            }
            return str;
        }
        public static Ask Create(List<string> strList)
        {
            // Needs at least 11 entries, one for each property in order; a shorter or null list is
            // logged and yields null. Entries after the eleventh are ignored.
            if (strList == null || strList.Count <= 10)
            {
                Android.Util.Log.Error("crate data array error", "");
                return null;
            }
            Ask mdata = new Ask();
            int index = 0;
            mdata.ID = strList[index++];
            mdata.ASKTIME = strList[index++];
            mdata.ASKITEM1 = strList[index++];
            mdata.ASKITEM2 = strList[index++];
            mdata.ASKITEM3 = strList[index++];
            mdata.ASKITEM4 = strList[index++];
            mdata.ASKITEM5 = strList[index++];
            mdata.REPLYTIME = strList[index++];
            mdata.REPLYCONTENT = strList[index++];
            mdata.REPLYED = strList[index++];
            mdata.REPLAYREADED = strList[index++];
            return mdata;
        }
        public static List<Ask> Create(string[] strs, int datalist_begin_index = 0)
        {
            List<Ask> mlist = new List<Ask>();
            if (strs == null)
            {
                return mlist;
            }
            // Entries before datalist_begin_index are skipped. Each remaining entry must be a JSON
            // array of strings, and rows that Create rejects are left out rather than added as
            // null.
            for (int i = datalist_begin_index; i < strs.Length; i++)
            {
                Ask info = Ask.Create(Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (info != null)
                {
                    mlist.Add(info);
                }
            }
            return mlist;
        }
    }
}
