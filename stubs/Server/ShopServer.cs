// Stands in for the shop server that the app's CFDL library talks to: it logs devices in (packet 300), runs the named
// procedures (302) on an in-memory SQLite shop made from schema.sql and data.sql, and sends and takes images (306, 307);
// the shop's back office acts on the same shop through office/*.sql (Office).
// Wire: one JSON line a request {"cmd":N,"body":"..."} and one a reply {"ercode":N,"datalist":[...]|null,"key":"..."};
// a line {"push":"..."} is a notice sent on its own to a connection logged in as a listener (logonType 5).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShopServer
{
    public sealed partial class ShopServer : IDisposable
    {
        const int ErrRefused = 1, ErrNotLoggedIn = 2, ErrFailed = 3, ParamSlots = 32;
        // A 64x64 light grey PNG, sent for any image path the server was never given.
        static readonly byte[] Placeholder = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAEAAAABACAIAAAAlC+aJAAAATElEQVR42u3PMQ0AAAwDoPr3WC+VsHsJOCB9LgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgIClwHG2HJobrTcqgAAAABJRU5ErkJggg==");

        readonly TcpListener listener;
        readonly SqliteConnection db;
        readonly object dbLock = new object();
        readonly Dictionary<string, string> procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> office = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentDictionary<string, bool> keys = new ConcurrentDictionary<string, bool>();
        readonly ConcurrentDictionary<string, byte[]> images = new ConcurrentDictionary<string, byte[]>();
        readonly ConcurrentDictionary<Session, bool> sessions = new ConcurrentDictionary<Session, bool>();
        readonly List<string> log = new List<string>();
        volatile bool stopped;

        public int Port { get; }
        /// <summary>Where each log line (keys, verify codes, e-mails, errors) is also written, e.g. Console.Out.</summary>
        public TextWriter LogWriter { get; set; }
        /// <summary>Every log line so far.</summary>
        public string[] Log { get { lock (log) return log.ToArray(); } }

        public static ShopServer Start(int port = 0) { return new ShopServer(port); }

        ShopServer(int port)
        {
            db = new SqliteConnection("Data Source=:memory:");
            db.Open();
            db.CreateFunction("md5", (string s) => Hash(s));
            db.CreateFunction("log", (string s) => { Write(s); return s; });
            db.CreateFunction("dt", (string s) => ParseDate(s));
            db.CreateFunction("wv", (string where, string key) => WhereValue(where, key, "="));
            db.CreateFunction("wv", (string where, string key, string op) => WhereValue(where, key, op));
            db.CreateFunction("wall", (string where, string key) => string.Join(",", WhereValues(where, key, "=")));
            db.CreateFunction("kv", (string text, string key) => KeyValue(text, key));
            db.CreateFunction("has", (string list, string item) => HasItem(list, item));
            var asm = typeof(ShopServer).Assembly;
            foreach (string name in asm.GetManifestResourceNames())
                if (name.StartsWith("procedures/")) procedures[Path.GetFileNameWithoutExtension(name)] = Resource(name);
                else if (name.StartsWith("office/")) office[Path.GetFileNameWithoutExtension(name)] = Resource(name);
            Exec(Resource("schema.sql"));
            Exec(Resource("data.sql"));
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "ShopServer" }.Start();
            StartWeb();
        }

        public void Dispose()
        {
            if (stopped) return;
            stopped = true;
            listener.Stop();
            StopWeb();
            foreach (var s in sessions.Keys) s.Client.Dispose();
            lock (dbLock) db.Dispose();
        }

        void Write(string line)
        {
            lock (log) log.Add(line);
            var w = LogWriter;
            if (w != null) lock (w) w.WriteLine("[server] " + line);
        }

        static string Resource(string name)
        {
            using (var s = typeof(ShopServer).Assembly.GetManifestResourceStream(name))
            using (var r = new StreamReader(s)) return r.ReadToEnd();
        }

        void Exec(string sql)
        {
            using (var cmd = db.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        sealed class Session
        {
            public TcpClient Client;
            public StreamWriter Writer;
            public bool LoggedIn;
            public string Listener; // the user a notice connection listens for
            public void Send(JObject o) { lock (this) Writer.WriteLine(o.ToString(Formatting.None)); }
        }

        void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); } catch (Exception) { return; }
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient c)
        {
            var stream = c.GetStream();
            var s = new Session { Client = c, Writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" } };
            sessions[s] = true;
            try
            {
                var reader = new StreamReader(stream, Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JObject reply;
                    try
                    {
                        var req = JObject.Parse(line);
                        reply = Handle(s, (int)req["cmd"], (string)req["body"] ?? "");
                    }
                    catch (Exception ex)
                    {
                        Write("error: " + ex.Message);
                        reply = Reply(ErrFailed, null);
                    }
                    s.Send(reply);
                }
            }
            catch (Exception) { }
            finally
            {
                sessions.TryRemove(s, out _);
                c.Dispose();
            }
        }

        static JObject Reply(int ercode, IEnumerable<string> datalist, string key = null)
        {
            var o = new JObject { ["ercode"] = ercode, ["datalist"] = datalist == null ? null : new JArray(datalist) };
            if (key != null) o["key"] = key;
            return o;
        }

        JObject Handle(Session s, int cmd, string body)
        {
            if (cmd == 300)
            {
                var login = Login(s, JObject.Parse(body));
                if (s.Listener != null) PushNotices(); // what was queued while nobody listened
                return login;
            }
            if (!s.LoggedIn) return Reply(ErrNotLoggedIn, null);
            switch (cmd)
            {
                case 302: return Run(JObject.Parse(body));
                case 306:
                    if (string.IsNullOrWhiteSpace(body)) return Reply(ErrFailed, null);
                    // Uploads land in the file root's userphoto folder, which downloads of members' files name.
                    byte[] img;
                    bool found = images.TryGetValue(ImageKey(body), out img) || images.TryGetValue(Regex.Replace(ImageKey(body), "^userphoto/", ""), out img);
                    return Reply(0, new[] { Convert.ToBase64String(found ? img : Placeholder) });
                case 307:
                    var up = JObject.Parse(body);
                    images[ImageKey((string)up["path"])] = Convert.FromBase64String((string)up["data"]);
                    Write("image stored: " + (string)up["path"]);
                    return Reply(0, new[] { "OK" });
            }
            return Reply(ErrFailed, null);
        }

        static string ImageKey(string path) { return path.Trim().Replace('\\', '/').TrimStart('/').ToLowerInvariant(); }

        static string[] Params(JObject packet)
        {
            var list = packet["Param"] as JArray;
            if (list == null) return new string[0];
            return list.Select(p => p is JArray a && a.Count > 1 ? (string)a[1] ?? "" : "").ToArray();
        }

        // No key: hand out this server's address and a fresh key. A key this server gave: accepted. Any other: refused.
        JObject Login(Session s, JObject packet)
        {
            string[] p = Params(packet);
            string key = p.Length > 2 ? p[2].Trim() : "";
            if (key.Length == 0)
            {
                key = Guid.NewGuid().ToString("N");
                keys[key] = true;
                Write("key issued: " + key);
                return Reply(0, new[] { JsonConvert.SerializeObject(new[] { ((IPEndPoint)s.Client.Client.LocalEndPoint).Address.ToString(), Port.ToString(), key }) }, key);
            }
            if (!keys.ContainsKey(key))
            {
                Write("login refused: wrong key");
                return Reply(ErrRefused, null);
            }
            s.LoggedIn = true;
            if ((int?)packet["logonType"] == 5) s.Listener = p[0].Trim();
            return Reply(0, null, key);
        }

        // Runs procedures/<FunName>.sql with @p0, @p1... bound to the packet's values, and extra named string fields
        // (such as "ID", "MSG") bound as @ID, @MSG. The rows of its last row-returning statement are the reply.
        JObject Run(JObject packet, Dictionary<string, string> from = null)
        {
            string fun = ((string)packet["FunName"] ?? "").Trim().Trim('[', ']').Trim();
            string sql;
            if (!(from ?? procedures).TryGetValue(fun, out sql))
            {
                Write("unknown procedure: " + fun);
                return Reply(ErrFailed, null);
            }
            string[] values = Params(packet);
            List<string> rows = null;
            lock (dbLock)
            {
                using (var tx = db.BeginTransaction())
                using (var cmd = db.CreateCommand())
                {
                    cmd.Transaction = tx;
                    cmd.CommandText = sql;
                    for (int i = 0; i < Math.Max(values.Length, ParamSlots); i++)
                        cmd.Parameters.AddWithValue("@p" + i, i < values.Length ? (object)values[i] : DBNull.Value);
                    foreach (var prop in packet.Properties())
                        if (prop.Value.Type == JTokenType.String && prop.Name != "FunName" && Regex.IsMatch(prop.Name, "^[A-Za-z]\\w*$"))
                            cmd.Parameters.AddWithValue("@" + prop.Name, (string)prop.Value);
                    try
                    {
                        using (var r = cmd.ExecuteReader())
                        {
                            do
                            {
                                if (r.FieldCount == 0) continue;
                                rows = new List<string>();
                                while (r.Read()) rows.Add(JsonConvert.SerializeObject(Row(r)));
                            } while (r.NextResult());
                        }
                        tx.Commit();
                    }
                    catch (SqliteException ex)
                    {
                        Write("procedure " + fun + " failed: " + ex.Message);
                        return Reply(ErrFailed, null);
                    }
                }
            }
            PushNotices();
            return Reply(0, rows ?? new List<string>());
        }

        // The reader's current row as strings (empty for NULL), in its column order.
        static string[] Row(SqliteDataReader r)
        {
            var row = new string[r.FieldCount];
            for (int i = 0; i < row.Length; i++)
                row[i] = r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture);
            return row;
        }

        /// <summary>Runs office/NAME.sql, the shop's back office, with the values as @p0, @p1...; its rows, or null when it failed.</summary>
        public string[] Office(string name, params string[] values)
        {
            var packet = new JObject { ["FunName"] = name, ["Param"] = new JArray(values.Select(v => new JArray("string", v))) };
            var reply = Run(packet, office);
            return (int)reply["ercode"] == 0 ? reply["datalist"].ToObject<string[]>() : null;
        }

        // Notices that procedures queued in the table `notice` go to the listening connections of their user.
        void PushNotices()
        {
            List<Tuple<long, string, string>> queued = new List<Tuple<long, string, string>>();
            lock (dbLock)
            {
                using (var cmd = db.CreateCommand())
                {
                    cmd.CommandText = "SELECT ID, HYID, DATA FROM notice WHERE SENT=0";
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) queued.Add(Tuple.Create(r.GetInt64(0), r.GetString(1), r.GetString(2)));
                }
                foreach (var n in queued)
                {
                    var targets = sessions.Keys.Where(x => x.Listener == n.Item2).ToList();
                    if (targets.Count == 0) continue;
                    foreach (var t in targets)
                        try { t.Send(new JObject { ["push"] = n.Item3 }); } catch (Exception) { }
                    using (var cmd = db.CreateCommand())
                    {
                        cmd.CommandText = "UPDATE notice SET SENT=1 WHERE ID=@id";
                        cmd.Parameters.AddWithValue("@id", n.Item1);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        // The same hash as the app's CFDL.CommonFun.mEncrypt: MD5 of the UTF-8 text, lower-case hex.
        static string Hash(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s ?? ""))).ToLowerInvariant(); }

        // A date as the app sends it (DateTime.ToString() in the device's culture) in SQLite's form.
        static string ParseDate(string s)
        {
            DateTime d;
            if (!DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) &&
                !DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                d = new DateTime(1900, 1, 1);
            return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        // The value that a where-text the app sends (" and a.HYBID=3 and SPMC like '%x%'") gives to one column, read as a
        // value and never run as SQL. Any table alias before the column matches; op is =, like, >=, <=, > or <.
        static IEnumerable<string> WhereValues(string where, string key, string op)
        {
            string pattern = "(?:^|[\\s(])(?:\\w+\\.)?" + Regex.Escape(key) + "\\s*" + (op == "like" ? "like" : Regex.Escape(op) + "(?![=<>])") + "\\s*('((?:[^']|'')*)'|[^\\s)]+)";
            foreach (Match m in Regex.Matches(where ?? "", pattern, RegexOptions.IgnoreCase))
                yield return m.Groups[2].Success ? m.Groups[2].Value.Replace("''", "'") : m.Groups[1].Value;
        }

        static string WhereValue(string where, string key, string op) { return WhereValues(where, key, op).FirstOrDefault(); }

        // The value of key in the app's "key=a,b,;key2=c;" condition texts.
        static string KeyValue(string text, string key)
        {
            foreach (string part in (text ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Trim(',');
            }
            return null;
        }

        // Whether a comma list ("1,4,7") holds item; an empty list holds everything.
        static long HasItem(string list, string item)
        {
            var items = (list ?? "").Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            return items.Count == 0 || items.Contains((item ?? "").Trim(), StringComparer.OrdinalIgnoreCase) ? 1 : 0;
        }
    }
}
