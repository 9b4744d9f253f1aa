// The shop's app packages on its web side, as the app's upgrade (AppUpgradeConfigService, AppUpgradeService) reads
// them: the config at /alsavex/upgrade.txt answers the URL of the newest package, and /alsavex/alsavex_N.apk is
// package version N. A package posted to its URL is published (table appbb).
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace ShopServer
{
    public sealed partial class ShopServer
    {
        [Page("/alsavex/upgrade.txt")]
        string UpgradeConfig(HttpListenerRequest r) =>
            Query("SELECT URL FROM appbb ORDER BY BBH DESC LIMIT 1").Select(row => row[0]).FirstOrDefault() ?? "";

        [Page("/alsavex/")]
        object AppPackage(HttpListenerRequest r)
        {
            var m = Regex.Match(r.Url.AbsolutePath, @"^/alsavex/alsavex_(\d+)\.apk$");
            if (!m.Success) throw new FileNotFoundException(r.Url.AbsolutePath);
            int version = int.Parse(m.Groups[1].Value);
            if (r.HttpMethod == "POST")
            {
                var data = new MemoryStream();
                r.InputStream.CopyTo(data);
                Query("INSERT OR REPLACE INTO appbb (BBH, URL, DATA) VALUES (@p0, @p1, @p2)",
                    version, "http://" + r.Url.Host + r.Url.AbsolutePath, data.ToArray());
                Write("package published: " + r.Url.AbsolutePath);
                return "OK";
            }
            var hex = Query("SELECT hex(DATA) FROM appbb WHERE BBH = @p0", version).Select(row => row[0]).FirstOrDefault();
            return Convert.FromHexString(hex ?? throw new FileNotFoundException(r.Url.AbsolutePath));
        }
    }
}
