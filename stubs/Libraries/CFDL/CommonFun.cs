// Stands in for the maker's CFDL network library: a TCP client to the shop server (one JSON line a request, one a reply), the password hash and the device id.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace CFDL
{
    public class DataEventArgs : EventArgs
    {
        public DataEventArgs(int count) { this.count = count; }
        public int count;
        public int ercode;
        public string[] datalist;
    }

    public static class NetPackageCommand
    {
        public const int NetPackageCommand_DownImage = 306;
        public const int NetPackageCommand_UploadImage = 307;
    }

    public class CommonFun
    {
        const int NoMoreItems = 259, ConnReset = 10054, ReplyTimeoutMs = 30000;
        TcpClient client;
        StreamWriter writer;
        BlockingCollection<string> replies;
        readonly ConcurrentQueue<string> pushed = new ConcurrentQueue<string>();
        string webkey = "";

        public int mNetCreate(string ip, int port)
        {
            mNetClose();
            var c = new TcpClient { NoDelay = true };
            try
            {
                if (!c.ConnectAsync(ip, port).Wait(3000)) throw new TimeoutException();
            }
            catch (Exception)
            {
                c.Dispose();
                return ConnReset;
            }
            var stream = c.GetStream();
            client = c;
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            var q = replies = new BlockingCollection<string>();
            var reader = new StreamReader(stream, Encoding.UTF8);
            new Thread(() => ReadLoop(reader, q)) { IsBackground = true }.Start();
            return 0;
        }

        // Every line from the server is either a reply (handed to mNetExecute) or a push (kept for mNetGetPacket).
        void ReadLoop(StreamReader reader, BlockingCollection<string> q)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var push = JObject.Parse(line)["push"];
                    if (push != null) pushed.Enqueue(push.ToString());
                    else q.Add(line);
                }
            }
            catch (Exception) { }
            q.CompleteAdding();
        }

        public int mNetExecute(int cmd, string json, ref DataEventArgs args)
        {
            args = new DataEventArgs(0) { ercode = -1 };
            var q = replies;
            if (client == null || q == null || q.IsAddingCompleted) return args.ercode;
            try
            {
                string body = json;
                if (cmd == NetPackageCommand.NetPackageCommand_UploadImage)
                {
                    string[] parts = json.Split('|');
                    body = new JObject { ["path"] = parts[1], ["data"] = Convert.ToBase64String(File.ReadAllBytes(parts[0])) }.ToString(Newtonsoft.Json.Formatting.None);
                }
                writer.WriteLine(new JObject { ["cmd"] = cmd, ["body"] = body }.ToString(Newtonsoft.Json.Formatting.None));
                string line;
                if (!q.TryTake(out line, ReplyTimeoutMs)) return args.ercode;
                var reply = JObject.Parse(line);
                args.ercode = (int)reply["ercode"];
                var list = reply["datalist"] as JArray;
                if (list != null)
                {
                    args.datalist = list.ToObject<string[]>();
                    args.count = args.datalist.Length;
                }
                if (reply["key"] != null) webkey = (string)reply["key"];
                if (cmd == NetPackageCommand.NetPackageCommand_DownImage && args.ercode == 0 && args.datalist != null)
                    args.datalist[0] = SaveImage(json, args.datalist[0]);
            }
            catch (Exception)
            {
                args = new DataEventArgs(0) { ercode = -1 };
            }
            return args.ercode;
        }

        static string SaveImage(string serverPath, string base64)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cfdl-images");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, Hex(MD5.HashData(Encoding.UTF8.GetBytes(serverPath))) + Path.GetExtension(serverPath.Replace('\\', '/')));
            File.WriteAllBytes(file, Convert.FromBase64String(base64));
            return file;
        }

        public int mNetCheckSocketAlive()
        {
            return client != null && client.Connected && replies != null && !replies.IsAddingCompleted ? 0 : ConnReset;
        }

        public int mNetGetWebkey(ref string key)
        {
            key = webkey;
            return 0;
        }

        public int mNetGetPacket(ref string packet)
        {
            if (pushed.TryDequeue(out string p))
            {
                packet = p;
                return 0;
            }
            packet = "";
            return mNetCheckSocketAlive() == 0 ? NoMoreItems : ConnReset;
        }

        public int mNetGetDeviceId(ref string id)
        {
            id = Convert.ToBase64String(MD5.HashData(Encoding.UTF8.GetBytes(System.Environment.MachineName)));
            return 0;
        }

        public void mNetClose()
        {
            var c = client;
            client = null;
            writer = null;
            replies = null;
            if (c != null) c.Dispose();
        }

        // The password hash: MD5 of the UTF-8 text, lower-case hex. The shop server keeps passwords hashed the same way.
        public static int mEncrypt(string text, ref string hash)
        {
            hash = Hex(MD5.HashData(Encoding.UTF8.GetBytes(text ?? "")));
            return 0;
        }

        // Some callers pass the result with `out`; the unused last parameter only keeps this overload apart from the `ref` one.
        public static int mEncrypt(string text, out string hash, int unused = 0)
        {
            hash = "";
            return mEncrypt(text, ref hash);
        }

        static string Hex(byte[] b) { return Convert.ToHexString(b).ToLowerInvariant(); }
    }
}
