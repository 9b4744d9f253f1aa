// Stand-in for Android.Content.Res: the app's strings, arrays and colours from Resources/values.
namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        public string GetString(int id) => Device.Resources.String(id);
        public Android.Graphics.Color GetColor(int id) => Android.Graphics.Color.ParseColor(Device.Resources.Color(id));
        /// <summary>The id of a resource by its name and kind ("drawable", "string"...), 0 when the app has none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) =>
            string.IsNullOrEmpty(defType) ? 0 : Device.Resources.Find(char.ToUpperInvariant(defType[0]) + defType.Substring(1), name);
        /// <summary>A drawable: its image when the app ships one (with the image's size), else a plain drawable.</summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) =>
            Android.Graphics.BitmapFactory.DecodeResource(this, id) is Android.Graphics.Bitmap b ? new Android.Graphics.Drawables.BitmapDrawable(this, b) : new Android.Graphics.Drawables.Drawable();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; private set; } = new Configuration();
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics) { if (config != null) Configuration = config; }
        /// <summary>The colours of a selector resource; the device draws nothing, so it keeps none.</summary>
        public ColorStateList GetColorStateList(int id) => new ColorStateList();
    }

    public class Configuration : Java.Lang.Object
    {
        public float FontScale { get; set; } = 1;
        public void SetToDefaults() => FontScale = 1;
    }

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
