// The shop's own web side that the app reaches over HTTP (pay handlers, upgrade config, pages), on one loopback port
// (WebPort) beside the socket server. Each page is a method of this class marked [Page("/path")]; it gets the request
// and answers the body; a path ending in / serves each file of that folder that no page of its own names. Any port
// the app names for these addresses reaches this one through the setting ALSAVEX_WEB_PORT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace ShopServer
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class PageAttribute : Attribute
    {
        public readonly string Path;
        public PageAttribute(string path) { Path = path; }
    }

    public sealed partial class ShopServer
    {
        HttpListener web;

        public int WebPort { get; private set; }

        void StartWeb()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            WebPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            web = new HttpListener();
            web.Prefixes.Add("http://127.0.0.1:" + WebPort + "/");
            web.Start();
            new Thread(WebLoop) { IsBackground = true, Name = "ShopServer.Web" }.Start();
        }

        void StopWeb() { try { web?.Close(); } catch (Exception) { } }

        void WebLoop()
        {
            var pages = GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .SelectMany(m => m.GetCustomAttributes<PageAttribute>().Select(a => new { a.Path, Method = m }))
                .ToDictionary(p => p.Path, p => p.Method, StringComparer.OrdinalIgnoreCase);
            while (!stopped)
            {
                HttpListenerContext c;
                try { c = web.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    byte[] body;
                    MethodInfo page;
                    try
                    {
                        string path = c.Request.Url.AbsolutePath;
                        if (pages.TryGetValue(path, out page) || pages.TryGetValue(path.Substring(0, path.LastIndexOf('/') + 1), out page))
                        {
                            object o = page.Invoke(this, new object[] { c.Request });
                            body = o as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(o) ?? "");
                        }
                        else
                        {
                            Write("unknown page: " + c.Request.Url.AbsolutePath);
                            c.Response.StatusCode = 404;
                            body = new byte[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        Write("page " + c.Request.Url.AbsolutePath + " failed: " + (ex.InnerException ?? ex).Message);
                        c.Response.StatusCode = 500;
                        body = new byte[0];
                    }
                    try { c.Response.OutputStream.Write(body, 0, body.Length); c.Response.Close(); } catch (Exception) { }
                });
            }
        }

        /// <summary>A request's form (POST body) and query values together.</summary>
        static Dictionary<string, string> Form(HttpListenerRequest r)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string text = r.Url.Query.TrimStart('?');
            if (r.HasEntityBody) using (var sr = new StreamReader(r.InputStream, Encoding.UTF8)) text += "&" + sr.ReadToEnd();
            foreach (string part in text.Split('&'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) d[WebUtility.UrlDecode(part.Substring(0, eq))] = WebUtility.UrlDecode(part.Substring(eq + 1));
            }
            return d;
        }

        /// <summary>The rows of a query on the shop's tables, values bound as @p0, @p1...</summary>
        List<string[]> Query(string sql, params object[] values)
        {
            var rows = new List<string[]>();
            lock (dbLock)
                using (var cmd = db.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) rows.Add(Row(r));
                }
            return rows;
        }
    }
}
