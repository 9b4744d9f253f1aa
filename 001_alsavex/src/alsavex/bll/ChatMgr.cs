/*
 * Handles the customer-service chat requests and the local files they need. The constructor
 * creates one NetExecute for every server call and makes sure the chat folder in external storage
 * exists. Each server method packs the user id and its arguments into an ordered parameter list,
 * where NetExecute.Output entries reserve output slots. It then calls a named remote procedure,
 * parses the JSON rows when the call succeeds, and returns the error code. Picture and voice files
 * are kept in TmpDirectory under generated names, and their server paths are built from the bare
 * file name.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

using alsavex.common;
using alsavex.model;

using System.IO;
using Android.OS;
namespace alsavex.bll
{
    /// <summary>
    /// 客服处理类
    /// </summary>
    public class ChatMgr
    {
        /// <summary>
        /// One executor per ChatMgr instance, shared by all the request methods below.
        /// </summary>
        NetExecute netExecute;
        public ChatMgr()
        {
            netExecute = new NetExecute();
            // The folder is created here, once per instance, so GetFileName and SaveFile can write
            // into it without checking again.
            CheckDirectory();
        }

        public static string TmpDirectory
        {
            get
            {
                // Computed on each access from the external storage root. It ends with a slash, so
                // a file name can be appended directly.
                return Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/.zz/recvPic/userphoto/chat/";
            }
        }
        private void CheckDirectory()
        {
            if (!Directory.Exists(TmpDirectory))
                Directory.CreateDirectory(TmpDirectory);
        }
        public string GetFileName(string extension = ".jpg")
        {
            // The name is the user id, an underscore, a 17-digit timestamp down to milliseconds,
            // and the extension; for user 42 that is "42_" followed by the digits and then ".jpg".
            string fileName = NetworkManager.UserId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + extension;
            fileName = Path.Combine(TmpDirectory, fileName);
            // Any existing file with the same name is deleted, so the caller always gets a free
            // target path.
            if (File.Exists(fileName))
                File.Delete(fileName);
            return fileName;
        }
        public string GetLocalPath(string path)
        {
            // Only the file-name part of the input is kept and placed in the chat folder. For
            // example, "a/b/x.amr" becomes TmpDirectory plus "x.amr".
            return Path.Combine(TmpDirectory, Path.GetFileName(path));
        }
        public string GetServerDownloadPath(string file, string spea = "\\")
        {
            // The separator fills every {0}. With "/" and "x.jpg" the result is
            // "/userphoto/chat/x.jpg"; with the default backslash it is the same path written with
            // backslashes.
            return string.Format(@"{0}userphoto{0}chat{0}" + Path.GetFileName(file), spea);
        }
        public string GetServerUploadPath(string file, string spea = "\\")
        {
            // Unlike the download path, this one has no userphoto segment: "x.jpg" with "\\" gives
            // "\chat\x.jpg".
            return string.Format(@"{0}chat{0}" + Path.GetFileName(file), spea);
        }
        /// <summary>
        /// Writes the stream to a newly generated file and returns that path, or an empty string if
        /// writing throws. The input stream is closed in the finally block whatever happens.
        /// </summary>
        public string SaveFile(Stream stream)
        {
            StreamWriter streamWriter = null;
            string path = GetFileName();
            try
            {
                streamWriter = new StreamWriter(path);
                // Copies into the writer's underlying stream, so the bytes go to the file
                // unchanged and are not encoded as text.
                stream.CopyTo(streamWriter.BaseStream);
                streamWriter.Flush();
                streamWriter.Close();
            }
            catch
            {
                path = "";
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (streamWriter != null)
                    streamWriter.Close();
            }
            return path;
        }
        /// <summary>
        /// 根据商品ID获取客服账号
        /// </summary>
        public int GetKFZH(string spid, ref string kfzh, ref string kfm, ref string jxsid)
        {
            // kfzh and kfm are cleared first, so a failed request leaves them empty.
            kfzh = "";
            kfm = "";
            string completeNetAddress = "KF_GETKFZH_v2";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);
            methodParameterValueSet.Add(NetworkManager.AreaID);
            methodParameterValueSet.Add(NetExecute.CheckParam(spid));

            // The three output slots match the three values read back from the first result row.
            methodParameterValueSet.Add(NetExecute.Output);
            methodParameterValueSet.Add(NetExecute.Output);
            methodParameterValueSet.Add(NetExecute.Output);

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                // The first row is a JSON string array. Elements 0, 1 and 2 go to kfzh, kfm and
                // jxsid in that order.
                List<string> strs = (List<string>)JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
                kfzh = strs[0];
                kfm = strs[1];
                jxsid = strs[2];
            }
            return e.ercode;
        }

        /// <summary>
        /// 获取聊天列表
        /// </summary>
        public int GetMessageList(int pageindex, string kfzh, ref List<kf_message> lists)
        {
            string completeNetAddress = "KF_GetMessageList_v1";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);
            methodParameterValueSet.Add(NetExecute.CheckParam(kfzh));

            // The page index and the fixed page size Defines.Page_Count control which slice of
            // messages the server returns.
            methodParameterValueSet.Add(pageindex);
            methodParameterValueSet.Add(Defines.Page_Count);

            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.CheckParam(""));
            methodParameterValueSet.Add(NetExecute.Output);


            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                // lists is replaced only on success; on failure the caller's list stays as it was
                // passed.
                lists = kf_message.Create(e.datalist);
            }
            return e.ercode;
        }
        /// <summary>
        /// 获取列表，最近时间
        /// </summary>
        public int GetNewMessageList(int pageindex, ref List<kf_message> lists)
        {
            // Same request shape as GetMessageList, but without the service-account parameter, so
            // the result is not limited to one account.
            string completeNetAddress = "KF_GetNewMessageList_v1";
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
                lists = kf_message.Create(e.datalist);
            }
            return e.ercode;
        }

        public int GetNewMessageCount(ref int count)
        {
            string completeNetAddress = "KF_GetNewMessageCount";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);
            methodParameterValueSet.Add(NetExecute.Output);

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 1, 2, Defines.PKT_CMD_EXEC);
            if (e.ercode == Defines.RequestOK && e.datalist != null)
            {
                List<string> strs = (List<string>)JsonConvert.DeserializeObject<List<string>>(e.datalist[0]);
                // The count is the first string of the first row. It is converted to a 16-bit
                // integer and then widened into count, and it is left unchanged on failure.
                count = Convert.ToInt16(strs[0]);
            }
            return e.ercode;
        }

        /// <summary>
        /// 添加到服务器，包括文字、语音、商品
        /// </summary>
        public int AddMessage(kf_message message)
        {
            string completeNetAddress = "KF_AddMsg";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);
            methodParameterValueSet.Add(NetExecute.CheckParam(message.KFZH));
            methodParameterValueSet.Add(NetExecute.CheckParam(message.SJBS));
            methodParameterValueSet.Add(NetExecute.CheckParam(message.XXNR));

            methodParameterValueSet.Add(NetExecute.CheckParam(message.MTYPE));
            methodParameterValueSet.Add(NetExecute.CheckParam(message.FSFX));
            methodParameterValueSet.Add(NetExecute.CheckParam(message.TOKEN));

            // Besides the procedure parameters, a JSON array is built with type, user number, user
            // name, message id, content and token. This array is passed to Execute together with
            // the recipient account under the "ID" and "MSG" keys.
            List<string> strings = new List<string>();
            strings.Add(message.MTYPE);
            strings.Add(NetworkManager.UserNumber);
            strings.Add(NetworkManager.UserName);
            strings.Add(message.SJBS);
            strings.Add(message.XXNR);
            strings.Add(message.TOKEN);
            string msg_json = JsonConvert.SerializeObject(strings);
            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, 302, "ID", message.KFZH, "MSG", msg_json);
            return e.ercode;
        }
        /// <summary>
        /// Sends the same request as AddMessage, but the MSG payload is a comma-joined string
        /// rather than JSON. It leaves out the user name and ends with a constant "0" field.
        /// </summary>
        public int AddMessage_(kf_message message)
        {
            string completeNetAddress = "KF_AddMsg";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetworkManager.UserId);
            methodParameterValueSet.Add(NetExecute.CheckParam(message.KFZH));
            methodParameterValueSet.Add(NetExecute.CheckParam(message.SJBS));
            // Commas in the content are replaced with full-width commas, here and in the payload,
            // so the comma-separated fields stay aligned; for example "a,b" is sent as "a，b".
            methodParameterValueSet.Add(NetExecute.CheckParam(message.XXNR.Replace(',','，')));

            methodParameterValueSet.Add(NetExecute.CheckParam(message.MTYPE));
            methodParameterValueSet.Add(NetExecute.CheckParam(message.FSFX));
            methodParameterValueSet.Add(NetExecute.CheckParam(message.TOKEN));

            string msg_json = message.MTYPE + ","+NetworkManager.UserNumber+","+ message.SJBS+","+ message.XXNR.Replace(',', '，')+","+ message.TOKEN+",0";
            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, 302, "ID", message.KFZH, "MSG", msg_json);
            return e.ercode;
        }


        /// <summary>
        /// 设置消息已阅读
        /// </summary>
        public int UpdateYDZT(string sjbs)
        {
            // Marks one message as read by its id. UpdateYDZT_KF does the same for every message
            // of one service account.
            string completeNetAddress = "KF_UpdateYDZT";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetExecute.CheckParam(sjbs));

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, Defines.PKT_CMD_EXEC);
            return e.ercode;
        }

        public int UpdateYDZT_KF(string kfzh)
        {
            string completeNetAddress = "KF_UpdateYDZT_kf";
            List<object> methodParameterValueSet = new List<object>();
            methodParameterValueSet.Add(NetExecute.CheckParam(kfzh));

            CFDL.DataEventArgs e = netExecute.Execute(completeNetAddress, methodParameterValueSet, 0, 0, 2, Defines.PKT_CMD_EXEC);
            return e.ercode;
        }
        /// <summary>
        /// 图片、语音上传
        /// </summary>
        public int UploadFile(string file, ref string serverPath)
        {
            try
            {
                // The local file is looked up in the chat folder by name, and the server path uses
                // backslashes. The two are sent together joined by "|", and the method returns -1
                // if anything throws.
                string localFile = GetLocalPath(file);
                serverPath = GetServerUploadPath(file, "\\");
                return NetworkManager.UploadImageAsk(localFile + "|" + serverPath);
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 下载指定文件
        /// </summary>
        /// <param name="file">远程文件</param>
        public string GetVoiceFile(string file)
        {
            // Returns the local copy if it is already cached. Otherwise it asks NetworkManager to
            // download the file from a forward-slash server path built from the file name.
            file = GetLocalPath(file);
            if (File.Exists(file))
                return file;
            return NetworkManager.DownImageAsk(GetServerDownloadPath(file,"/"));
        }
    }
}
