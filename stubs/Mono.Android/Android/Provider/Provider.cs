// Stand-in for Android.Provider: the media store's names and the system settings the app reads.
namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
        public static class Images
        {
            public static class ImageColumns
            {
                public const string Data = "_data";
            }
        }
    }

    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";
        }

        public static class System
        {
            /// <summary>A setting of the device by name (the android_id is the device's own id), null when it has none.</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name) =>
                name == Secure.AndroidId ? Android.Telephony.TelephonyManager.Identity(16) : null;
        }
    }
}
