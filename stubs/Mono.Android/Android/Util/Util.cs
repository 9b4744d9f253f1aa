// Stand-in for Android.Util: the log and the attribute set that layout inflation hands to views.
using System;
using System.Collections.Generic;

namespace Android.Util
{
    public static class Log
    {
        public static bool Verbose = Environment.GetEnvironmentVariable("DEVICE_LOG") == "1";
        /// <summary>
        /// Prints to standard error only when DEVICE_LOG is 1, unlike Android's Log, which always
        /// writes to logcat.
        /// </summary>
        static int Write(string level, string tag, string msg) { if (Verbose) Console.Error.WriteLine($"{level}/{tag}: {msg}"); return 0; }
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Error(string tag, string format, params object[] args) => Write("E", tag, string.Format(format, args));
    }

    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        string GetAttributeValue(string ns, string name);
    }

    /// <summary>The attributes of one layout element, by local name.</summary>
    public sealed class LayoutAttributes : Java.Lang.Object, IAttributeSet
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public string GetAttributeValue(string ns, string name) => Values.TryGetValue(name, out var v) ? v : null;
        public string this[string name] => Values.TryGetValue(name, out var v) ? v : null;
    }
}
