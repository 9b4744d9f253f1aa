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

        public string Run(string command) => Device.Phone.Run(command);

        public void Dispose() => Shop.Dispose();
    }

    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture> { }
}
