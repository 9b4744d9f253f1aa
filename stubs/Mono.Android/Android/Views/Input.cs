// Stand-in for Android.Views input types: keys, touches, the soft input modes and the window.
using System;

namespace Android.Views
{
    public enum Keycode { Back = 4, Enter = 66, Del = 67 }
    public enum KeyEventActions { Down = 0, Up = 1 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }

    [Flags]
    public enum SoftInput { StateHidden = 2, StateAlwaysHidden = 3, AdjustResize = 16, AdjustPan = 32 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class MotionEvent : Java.Lang.Object
    {
        /// <summary>
        /// RawX and RawY equal X and Y here; on Android the raw values are screen coordinates,
        /// while X and Y are relative to the view.
        /// </summary>
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; RawX = X = x; RawY = Y = y; }
        public MotionEventActions Action { get; }
        public float X { get; }
        public float Y { get; }
        public float RawX { get; }
        public float RawY { get; }
        public float GetX() => X;
        public float GetY() => Y;
        public float GetX(int pointerIndex) => pointerIndex < PointerCount ? X : throw new ArgumentException("pointerIndex out of range");
        public float GetY(int pointerIndex) => pointerIndex < PointerCount ? Y : throw new ArgumentException("pointerIndex out of range");
        /// <summary>
        /// Always one pointer here; Android counts each finger on the screen.
        /// </summary>
        public int PointerCount => 1;
    }

    public class Window : Java.Lang.Object
    {
        public View DecorView { get; internal set; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(-1, -1) { }
        public float Alpha = 1;
    }

    [Flags]
    public enum GravityFlags { Bottom = 80, CenterHorizontal = 1 }
}

namespace Android.Views
{
    /// <summary>The device's one screen: its size is that of the default DisplayMetrics.</summary>
    public class Display : Java.Lang.Object
    {
        static readonly Android.Util.DisplayMetrics screen = new Android.Util.DisplayMetrics();
        public int Width => screen.WidthPixels;
        public int Height => screen.HeightPixels;
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = screen.WidthPixels; outMetrics.HeightPixels = screen.HeightPixels;
            outMetrics.Density = screen.Density; outMetrics.ScaledDensity = screen.ScaledDensity; outMetrics.DensityDpi = screen.DensityDpi;
        }
    }

    public interface IWindowManager : Android.Runtime.IJavaObject { Display DefaultDisplay { get; } }

    /// <summary>The window service (Context.WindowService; Activity.WindowManager).</summary>
    internal sealed class DeviceWindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            var wm = new DeviceWindowManager();
            Device.Phone.RegisterSystemService(Android.Content.Context.WindowService, _ => wm);
        }
    }
}
