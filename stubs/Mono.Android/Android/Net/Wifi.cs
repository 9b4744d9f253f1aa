// Stand-in for Android.Net.Wifi: the device's Wi-Fi connection, with this machine's first IPv4 address and MAC.
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        public WifiInfo ConnectionInfo => new WifiInfo();
    }

    public class WifiInfo : Java.Lang.Object
    {
        static NetworkInterface Adapter => NetworkInterface.GetAllNetworkInterfaces()
            .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                                 && n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));

        /// <summary>The IPv4 address with its first octet in the lowest byte, as Android gives it; 0 with no connection.</summary>
        public int IpAddress
        {
            get
            {
                var a = Adapter?.GetIPProperties().UnicastAddresses.First(u => u.Address.AddressFamily == AddressFamily.InterNetwork).Address.GetAddressBytes();
                return a == null ? 0 : a[0] | a[1] << 8 | a[2] << 16 | a[3] << 24;
            }
        }

        public string MacAddress
        {
            get
            {
                var b = Adapter?.GetPhysicalAddress().GetAddressBytes();
                return b == null || b.Length == 0 ? null : string.Join(":", b.Select(x => x.ToString("x2")));
            }
        }
    }
}
