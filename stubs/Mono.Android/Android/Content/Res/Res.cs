// Stand-in for Android.Content.Res: the app's strings, arrays and colours from Resources/values.
namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        public string GetString(int id) => Device.Resources.String(id);
        public string[] GetStringArray(int id) => Device.Resources.Array(id);
        public Android.Graphics.Color GetColor(int id) => Android.Graphics.Color.ParseColor(Device.Resources.Color(id));
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();
    }

    public class Configuration : Java.Lang.Object { }

    public class ColorStateList : Java.Lang.Object { }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels = 720;
        public int HeightPixels = 1280;
        public float Density = 2;
        public float ScaledDensity = 2;
        public int DensityDpi = 320;
    }
}
