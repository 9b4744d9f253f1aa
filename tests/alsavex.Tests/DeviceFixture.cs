using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace alsavex.Tests
{
    /// <summary>One shop server and one device for the whole run; each test starts the app anew.</summary>
    public sealed class DeviceFixture : IDisposable
    {
        public readonly DeviceProgram.ShopRunner Shop = new DeviceProgram.ShopRunner();

        public DeviceFixture()
        {
            Device.Phone.DataFolder = Path.Combine(Path.GetTempPath(), "alsavex-tests-" + Guid.NewGuid().ToString("N"));
            Shop.Up();
        }

        /// <summary>Starts the app from its launcher, as the device does, and returns the screen.</summary>
        public string StartApp(bool serverUp = true)
        {
            if (serverUp) Shop.Up(); else Shop.Down();
            Device.Phone.Start(typeof(FlashActivity2).Assembly);
            return Device.Phone.Run("screen");
        }

        /// <summary>Runs the commands in turn and returns the screen after the last.</summary>
        public string Run(params string[] commands) { string s = null; foreach (var c in commands) s = Device.Phone.Run(c); return s; }

        /// <summary>The screen once it shows the text, looked at every 100 ms, at most the given number of times.</summary>
        public string WaitFor(string text, int tries = 300)
        {
            var screen = Run("screen");
            for (int i = 0; i < tries && !screen.Contains(text); i++) screen = Run("wait 100");
            return screen;
        }

        /// <summary>A fresh shop server at the next start (as data.sql holds it), no remembered login and no message marked
        /// read on the device.</summary>
        public void Forget()
        {
            Shop.Down();
            new bll.UserMgr().SetAutoLogin("", "");
            new LocalStorage.UserMessage(); // makes its table
            Database.database.DeleteAll<LocalStorage.UserMessage>();
        }

        /// <summary>Types the user and password (key by key on the password pad) on the login screen that is open.</summary>
        public string SignIn(string user = "13800000001", string password = "123456")
        {
            Run("type edit_username " + user, "click edit_password");
            Run(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(password, c => "key keyboardView " + c)));
            return Run("click command_add");
        }

        /// <summary>From the app's start: the dashboard's shop button, then the login; returns the shop's first screen.</summary>
        public string StartAndSignIn(string user = "13800000001", string password = "123456")
        {
            StartApp();
            Run("click id_1_2");
            return SignIn(user, password);
        }

        public void Dispose() => Shop.Dispose();
    }

    /// <summary>A test class whose tests each start on a fresh shop server with no remembered login, and leave it so.</summary>
    public abstract class FreshShopTests : IDisposable
    {
        protected readonly DeviceFixture device;
        protected FreshShopTests(DeviceFixture device) { this.device = device; device.Forget(); }
        public void Dispose() => device.Forget();
    }

    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture> { }
}
