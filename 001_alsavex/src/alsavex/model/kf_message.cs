/*
 * Chat message record filled from server data that arrives in two shapes. Create(List<string>)
 * maps a positional list of at least twelve strings onto the fields in order, and Create(string[])
 * does this for each JSON-array string, skipping short ones. Parse reads a JSON object whose "MSG"
 * value is itself a JSON array string, and picks fields by position according to the type code in
 * the array's first element. XXNR holds comma-separated parts that the computed properties split
 * on each read.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;

namespace alsavex.model
{
    public class kf_message : Java.Lang.Object
    {
        public string ID { get; set; }
        public string HYZH { get; set; }
        public string HYM { get; set; }
        public string KFZH { get; set; }
        public string KFM { get; set; }
        public string SJBS { get; set; }
        public string XXNR { get; set; }
        public string MTYPE { get; set; }
        public string FSFX { get; set; }
        public string YDZT { get; set; }
        public string XXSJ { get; set; }
        public string TOKEN { get; set; }
        public string JXSID { get; set; }
        /// <summary>
        /// Second comma part as a number, so "f,12" gives 12. Convert.ToInt16 throws on text that
        /// is not a number or lies outside -32768..32767.
        /// </summary>
        public int Voice_Length
        {
            get
            {
                if (!string.IsNullOrEmpty(XXNR))
                {
                    if (XXNR.Split(new char[] { ',' }).Length >= 2)
                        return Convert.ToInt16(XXNR.Split(new char[] { ',' })[1]);
                }
                return 0;
            }
        }
        /// <summary>
        /// Needs at least three parts and reads index 1, so "f,640,480" gives 640.
        /// </summary>
        public int Image_Width
        {
            get
            {
                if (!string.IsNullOrEmpty(XXNR))
                {
                    if (XXNR.Split(new char[] { ',' }).Length >= 3)
                        return Convert.ToInt16(XXNR.Split(new char[] { ',' })[1]);
                }
                return 0;
            }
        }
        /// <summary>
        /// Third part, so "f,640,480" gives 480.
        /// </summary>
        public int Image_Height
        {
            get
            {
                if (!string.IsNullOrEmpty(XXNR))
                {
                    if (XXNR.Split(new char[] { ',' }).Length >= 3)
                        return Convert.ToInt16(XXNR.Split(new char[] { ',' })[2]);
                }
                return 0;
            }
        }
        /// <summary>
        /// Text before the first comma, or all of XXNR if it has no comma. It is "" when XXNR is
        /// null or empty.
        /// </summary>
        public string MsgFile
        {
            get
            {
                if (!string.IsNullOrEmpty(XXNR))
                {
                    return XXNR.Split(new char[] { ',' })[0];
                }
                return "";
            }
        }

        /// <summary>
        /// Both factories set -1. A record built directly keeps the int default 0.
        /// </summary>
        public int Send_Status { get; set; }

        public kf_message()
        {
            // Factories never set TOKEN, so it stays "" rather than null.
            TOKEN = "";
        }

        public static kf_message Create(List<string> strList)
        {
            // Indexes 0 through 11 are read, so twelve entries are required and a count of 11 or
            // fewer yields null. Any entries after index 11 are ignored.
            if (strList == null || strList.Count <= 11)
                return null;
            kf_message messgae = new kf_message();
            int i = 0;
            messgae.ID = strList[i++];
            messgae.HYZH = strList[i++];
            messgae.HYM = strList[i++];
            messgae.KFZH = strList[i++];
            messgae.KFM = strList[i++];
            messgae.SJBS = strList[i++];
            messgae.XXNR = strList[i++];
            messgae.MTYPE = strList[i++];
            messgae.FSFX = strList[i++];
            messgae.YDZT = strList[i++];
            messgae.XXSJ = strList[i++];

            messgae.JXSID = strList[i++];
            messgae.Send_Status = -1;
            return messgae;
        }

        public static List<kf_message> Create(string[] strs)
        {
            List<kf_message> list = new List<kf_message>();
            if (strs == null)
                return list;
            for (int i = 0; i < strs.Length; i++)
            {
                // Each element must be a JSON array of strings; DeserializeObject throws on
                // malformed text, which ends the whole call.
                kf_message m = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
                if (m != null)
                    list.Add(m);
            }
            return list;
        }

        public static kf_message Parse(string str)
        {
            kf_message message = null;
            // JObject.Parse throws on text that is not a JSON object rather than returning null.
            JObject jo = JObject.Parse(str);
            if (jo == null || jo["ID"] == null || jo["MSG"] == null)
                return message;

            JValue id = (JValue)jo["ID"];
            // "MSG" holds a string that is itself JSON, so it is parsed a second time into a list.
            string messStr = ((JValue)jo["MSG"]).Value.ToString();
            var jsonList = JsonConvert.DeserializeObject<List<string>>(messStr);

            // Only guards indexes 0 and 1. Types 0 to 2 read up to index 6 and type 6 up to index
            // 4, so shorter arrays make the indexing below throw.
            if (jsonList.Count < 2)
                return message;
            string type = jsonList[0];
            string hyzh = "";
            string kfzh = "";
            string sjbs = "";
            string xxnr = "";
            string jxsid = "";
            //机构代表、机构通知、经销商聊天
            if (type == "0" || type == "1" || type == "2")
            {
                // Index 5 is skipped for these types.
                hyzh = jsonList[1];
                kfzh = jsonList[2];
                sjbs = jsonList[3];
                xxnr = jsonList[4];
                jxsid = jsonList[6];
            }
            else if (type == "6")   //自提提醒
            {
                // Type 6 puts the content first, then the two accounts and the id. Any other type
                // leaves all five values as "".
                xxnr = jsonList[1];
                hyzh = jsonList[2];
                kfzh = jsonList[3];
                jxsid = jsonList[4];
            }

            // XXSJ is the local time of parsing, not a value from the payload. hyzh goes to KFZH
            // and kfzh to KFM, while ID, HYZH and HYM stay null.
            message = new kf_message
            {
                XXSJ = DateTime.Now.ToString(),
                KFZH = hyzh,
                KFM = kfzh,
                FSFX = "1",
                MTYPE = type,
                XXNR = xxnr,
                SJBS = sjbs,
                Send_Status = -1,
                JXSID = jxsid
            };

            return message;
        }
    }
}
