// The stand-in device's program: starts the shop server on a free loopback port, points the app's settings at it,
// starts the app's launcher activity as Android would, then reads typed commands (DESIGN.md, "The device").
using System;
using System.IO;
using System.Linq;

namespace DeviceProgram
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool serverUp = Array.IndexOf(args, "--server-down") < 0;
            string script = Array.Find(args, a => !a.StartsWith("--"));
            using var shop = new ShopRunner { LogWriter = Console.Out };
            if (serverUp) shop.Up();
            Device.Phone.Commands["server"] = (w, line) => w.Length > 1 && w[1] == "down" ? shop.Down() : shop.Up();

            Device.Phone.Start(typeof(alsavex.FlashActivity2).Assembly);
            Console.WriteLine(Device.Phone.Run("screen"));
            var input = script == null ? Console.In : new StreamReader(script);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (string.IsNullOrWhiteSpace(line) || line.TrimStart().StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                Console.WriteLine(Device.Phone.Run(line));
                if (line.Trim() == "quit") break; // an app that has ended may start again from a notification
            }
            // The app's own background threads (its notice service) would keep the process alive.
            Environment.Exit(0);
            return 0;
        }
    }

    /// <summary>The shop server on one loopback port, which the app's settings point at; it can go down and come back.</summary>
    public sealed class ShopRunner : IDisposable
    {
        ShopServer.ShopServer server;
        int port;

        public ShopRunner()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("ALSAVEX_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("ALSAVEX_PORT", port.ToString());
            // The shop's back office: `office message USER TITLE TEXT` sends the member a message, `office reply USER TEXT`
            // answers in the member's chat; each is stored and its notice pushed to the member's listening app.
            Device.Phone.Commands["office"] = (w, line) =>
            {
                string[] rows = w.Length < 4 ? null : w[1] == "message" ? Office("Message", w[2], w[3], Rest(line, 4))
                    : w[1] == "reply" ? Office("Reply", w[2], Rest(line, 3)) : null;
                return rows == null ? "office message USER TITLE TEXT | office reply USER TEXT" : rows.Length == 0 ? "no member " + w[2] : null;
            };
        }

        static string Rest(string line, int from) => string.Join(" ", line.Split(' ', from + 1, StringSplitOptions.RemoveEmptyEntries).Skip(from));

        /// <summary>Runs a back-office action of the running server (office/NAME.sql); its rows, or null when it failed.</summary>
        public string[] Office(string name, params string[] values) => server?.Office(name, values);

        /// <summary>Where the server's log lines (verify codes, mails) go as they come, e.g. Console.Out.</summary>
        public TextWriter LogWriter { get; set; }
        /// <summary>The running server's log lines so far (verify codes, mails).</summary>
        public string[] ServerLog => server?.Log ?? new string[0];

        public string Up()
        {
            if (server == null)
            {
                server = ShopServer.ShopServer.Start(port);
                server.LogWriter = LogWriter;
                Environment.SetEnvironmentVariable("ALSAVEX_WEB_PORT", server.WebPort.ToString());
            }
            return null;
        }

        public string Down()
        {
            server?.Dispose();
            server = null;
            return null;
        }

        public void Dispose() => Down();
    }
}
