// Stand-in for Android.Content.PM.PackageManager: the app's package as its manifest (Properties/AndroidManifest.xml) describes it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;

namespace Android.Content.PM
{
    [Flags] public enum PackageInfoFlags { }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        internal string Label;
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public int VersionCode { get; internal set; }
        public string VersionName { get; internal set; }
        public ApplicationInfo ApplicationInfo { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Exception { public NameNotFoundException(string name) : base(name) { } }

        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Any package other than the app's own throws in this stub, and the flags are ignored.
            // Android returns the info of any installed package, system packages included.
            if (packageName != Device.Phone.PackageName) throw new NameNotFoundException(packageName);
            var path = Path.Combine(Device.Resources.Folder, "..", "Properties", "AndroidManifest.xml");
            var m = File.Exists(path) ? XDocument.Load(path).Root : new XElement("manifest");
            return new PackageInfo
            {
                PackageName = packageName,
                VersionCode = int.TryParse((string)m.Attribute(A + "versionCode"), out var c) ? c : 0,
                VersionName = (string)m.Attribute(A + "versionName"),
                ApplicationInfo = new ApplicationInfo { PackageName = packageName, Label = Device.Resources.Text((string)m.Element("application")?.Attribute(A + "label")) },
            };
        }

        public string GetApplicationLabel(ApplicationInfo info) => info?.Label;

        /// <summary>The intent that starts the app's launcher activity (the one marked MainLauncher).</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            if (packageName != Device.Phone.PackageName) return null;
            var launcher = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return launcher == null ? null : new Intent(Device.Phone.Application, launcher).SetAction(Intent.ActionMain);
        }
    }
}
