// Stand-in for Android.Views.InputMethods: the soft keyboard (the device has none to draw) and the editor actions.
using System.Runtime.CompilerServices;

namespace Android.Views.InputMethods
{
    public enum ImeAction { ImeNull = 0, Unspecified = 0, Search = 3, Done = 6 }
    public enum HideSoftInputFlags { None = 0 }
    public enum ShowFlags { }

    public class InputMethodManager : Java.Lang.Object
    {
        View target; // the view the keyboard types into while it shows

        public bool ShowSoftInput(View view, ShowFlags flags) { target = view; return true; }
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            bool shown = target != null;
            target = null;
            return shown;
        }

        [ModuleInitializer]
        internal static void Register()
        {
            var keyboard = new InputMethodManager();
            Device.Phone.RegisterSystemService(Android.Content.Context.InputMethodService, _ => keyboard);
        }
    }
}
