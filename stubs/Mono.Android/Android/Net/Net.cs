// Stand-in for Android.Net: URIs as plain strings.
namespace Android.Net
{
    public enum WifiState { Enabled = 3 }

    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string value;
        Uri(string value) { this.value = value; }
        public static Uri Parse(string s) => new Uri(s);
        public static Uri FromFile(Java.IO.File f) => new Uri("file://" + f.AbsolutePath);
        public string Path => value.StartsWith("file://") ? value.Substring(7) : new System.Uri(value, System.UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new System.Uri(value).AbsolutePath : value;
        /// <summary>
        /// Here EncodedPath always equals Path; on Android, Path decodes escapes and EncodedPath
        /// keeps them.
        /// </summary>
        public string EncodedPath => value.StartsWith("file://") ? value.Substring(7) : Path;
        public static string Decode(string s) => s == null ? null : System.Uri.UnescapeDataString(s);
        public string Scheme => value.Contains(':') ? value.Substring(0, value.IndexOf(':')) : null;
        public override string ToString() => value;
    }
}
