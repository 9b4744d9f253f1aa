// Stand-in for Android.Telephony.TelephonyManager: the device's id, from the setting DEVICE_ID or made from the machine's name.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>The device's IMEI: 15 digits.</summary>
        public string DeviceId => Identity(15);

        /// <summary>Digits that stay the same for this device: DEVICE_ID, or digits of a hash of the machine's name.</summary>
        internal static string Identity(int length)
        {
            string id = Environment.GetEnvironmentVariable("DEVICE_ID");
            if (string.IsNullOrEmpty(id))
            {
                var sb = new StringBuilder();
                foreach (byte b in SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))) sb.Append(b % 10);
                id = sb.ToString();
            }
            return id.Length > length ? id.Substring(0, length) : id;
        }
    }
}
