// Stand-in for Android.Views input types: keys, touches, the soft input modes and the window.
using System;

namespace Android.Views
{
    public enum Keycode { Unknown = 0, Back = 4, Home = 3, Menu = 82, Enter = 66, Del = 67, Search = 84, VolumeUp = 24, VolumeDown = 25 }
    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }

    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5, AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount => 0;
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; RawX = X = x; RawY = Y = y; }
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);
        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action;
        public float X { get; }
        public float Y { get; }
        public float RawX { get; }
        public float RawY { get; }
        public float GetX() => X;
        public float GetY() => Y;
        public float GetX(int pointerIndex) => pointerIndex < PointerCount ? X : throw new ArgumentException("pointerIndex out of range");
        public float GetY(int pointerIndex) => pointerIndex < PointerCount ? Y : throw new ArgumentException("pointerIndex out of range");
        public int PointerCount => 1;
        public long EventTime => Java.Lang.JavaSystem.CurrentTimeMillis();
        public void Recycle() { }
    }

    public class Window : Java.Lang.Object
    {
        public View DecorView { get; internal set; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public void SetSoftInputMode(SoftInput mode) { }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { }
        public void AddFlags(WindowManagerFlags flags) { }
        public void ClearFlags(WindowManagerFlags flags) { }
        public bool RequestFeature(WindowFeatures feature) => true;
        public void SetBackgroundDrawableResource(int resid) { }
        public void SetGravity(GravityFlags gravity) { }
        public void SetLayout(int width, int height) { }
        public void SetWindowAnimations(int resId) { }
        public void SetContentView(View view) { DecorView = view; }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(-1, -1) { }
        public float Alpha = 1;
        public float DimAmount;
        public GravityFlags Gravity;
        public int X, Y;
    }

    [Flags] public enum WindowManagerFlags { Fullscreen = 1024, KeepScreenOn = 128, ForceNotFullscreen = 2048, TranslucentStatus = 67108864 }
    public enum WindowFeatures { NoTitle = 1, CustomTitle = 7, Progress = 2 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Top = 48, Right = 5, Bottom = 80, Center = 17, CenterHorizontal = 1, CenterVertical = 16, Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119 }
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
