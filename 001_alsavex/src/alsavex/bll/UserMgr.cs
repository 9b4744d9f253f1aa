/*
 * Wraps the server's stored procedures for account tasks. Each public method builds a positional
 * parameter list, passes it to execute and returns the error code. Parameters are the current
 * NetworkManager.UserId, user text wrapped in NetExecute.CheckParam, and one NetExecute.Output
 * placeholder per output value. On code 0 the method reads its outputs from outs by position. The
 * file overload of UploadImage sends a picture and hands back a server path, which callers can
 * then store through the four-string overload.
 */
using System.Collections.Generic;
using CFDL;
using Newtonsoft.Json;
using alsavex.common;
using alsavex.LocalStorage;

namespace alsavex.bll {
    /// <summary>
    /// 用户：激活、手机验证码、重置密码、资料照片、自动登录
    /// </summary>
    public class UserMgr {

        /// <summary>
        /// Created once per UserMgr and used by every execute call.
        /// </summary>
        private NetExecute netExecute;

        public UserMgr() {
            this.netExecute = new NetExecute();
        }

        /// <summary>
        /// 激活 0成功 -2已激活 -3激活码无效
        /// </summary>
        public int Activate(int areaid, string code) {
            // The order of objs is the procedure's parameter order. The trailing Output
            // placeholder is the value later read as outs[0].
            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            objs.Add(areaid);
            objs.Add(NetExecute.CheckParam(code));
            objs.Add(NetExecute.Output);
            List<string> outs;
            int ercode = execute("User_Activate", objs, out outs);
            // The procedure's own result comes back as text in outs[0] and is parsed here. For
            // example, ercode 0 with outs ["-3"] returns -3. A non-zero transport code is returned
            // unchanged, and outs is never touched in that case.
            return ercode == 0 ? int.Parse(outs[0]) : ercode;
        }

        /// <summary>
        /// 获取手机验证码 type:0注册 1重置密码; errmsg不为空时为服务器返回的错误
        /// </summary>
        public int GetMobileVerifyCode(int type, string mobile, out string errmsg) {
            List<object> objs = new List<object>();
            objs.Add(type);
            objs.Add(NetExecute.CheckParam(mobile));
            objs.Add(NetExecute.Output);
            objs.Add(NetExecute.Output);
            List<string> outs;
            int ercode = execute("MobileVerifyCode_Get", objs, out outs);
            // Two output slots are sent but only the first is read. On any error errmsg is empty.
            errmsg = ercode == 0 ? outs[0] : "";
            return ercode;
        }

        /// <summary>
        /// 用验证码重置密码; msg不为空时为服务器返回的错误
        /// </summary>
        public int ChangePasswordForVerifyCode(string mobile, string verifycode, string password, out string msg) {
            // pwd starts as the plain text only because it is a ref argument. Only the value
            // mEncrypt leaves in it is sent.
            string pwd = password;
            CommonFun.mEncrypt(password, ref pwd);
            List<object> objs = new List<object>();
            objs.Add(NetExecute.CheckParam(mobile));
            objs.Add(NetExecute.CheckParam(verifycode));
            objs.Add(pwd);
            objs.Add(NetExecute.Output);
            List<string> outs;
            int ercode = execute("User_ChangePasswordForVerifyCode", objs, out outs);
            msg = ercode == 0 ? outs[0] : "";
            return ercode;
        }

        /// <summary>
        /// 资料照片是否已上传
        /// </summary>
        public int PhotoValid(out bool valid) {
            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            objs.Add(NetExecute.Output);
            List<string> outs;
            int ercode = execute("User_PhotoValid", objs, out outs);
            // valid is true only on success with an output of exactly "1". Any other text, and
            // every failure, gives false.
            valid = ercode == 0 && outs[0] == "1";
            return ercode;
        }

        /// <summary>
        /// 上传一张照片(本地文件或file://地址)，返回服务器路径
        /// </summary>
        public int UploadImage(string file, ref string serverPath) {
            string local = Android.Net.Uri.Parse(file).Path;
            serverPath = string.Format(@"\upload\{0}\{1}", NetworkManager.UserId, System.IO.Path.GetFileName(local));
            // Local and server paths travel as one string joined by '|'.
            return NetworkManager.UploadImageAsk(local + "|" + serverPath);
        }

        /// <summary>
        /// 保存店铺名称和已上传照片的服务器路径
        /// </summary>
        public int UploadImage(string companyname, string path1, string path2, string path3) {
            List<object> objs = new List<object>();
            objs.Add(NetworkManager.UserId);
            objs.Add(NetExecute.CheckParam(companyname));
            objs.Add(path1);
            objs.Add(path2);
            objs.Add(path3);
            objs.Add(NetExecute.Output);
            List<string> outs;
            int ercode = execute("User_PhotoUpdate_v1", objs, out outs);
            // A non-blank output turns a successful call into -1. For example, ercode 0 with
            // outs[0] "x" returns -1, while blank output keeps 0.
            return ercode == 0 && !string.IsNullOrWhiteSpace(outs[0]) ? -1 : ercode;
        }

        /// <summary>
        /// 记住账号和加密后的密码，下次启动自动登录
        /// </summary>
        public void SetAutoLogin(string user, string pwd) {
            // pwd is stored exactly as passed, with no encryption here.
            KeyValues.SetValue(KeyValues.Key_Auto_Login, user + ":" + pwd);
        }

        /// <summary>
        /// Sends the procedure with the fixed arguments 0, 0, 2 and PKT_CMD_EXEC. On code 0 the
        /// first datalist entry is parsed as a JSON array of strings holding the outputs. On any
        /// other code outs stays null, so callers read outs only after checking for 0.
        /// </summary>
        private int execute(string proc, List<object> objs, out List<string> outs) {
            outs = null;
            // 带输出参数的过程：数量不符时 SendPacket 已返回 -2
            DataEventArgs res = this.netExecute.Execute(proc, objs, 0, 0, 2, Defines.PKT_CMD_EXEC);
            if (res.ercode == 0)
                outs = JsonConvert.DeserializeObject<List<string>>(res.datalist[0]);
            return res.ercode;
        }

    }   //class
}   //namespace
