// Stand-in for Android.Views.Animations (view animations): they only change looks, so they store their settings.
namespace Android.Animation
{
    public interface ITimeInterpolator : Android.Runtime.IJavaObject { }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }
    public class LinearInterpolator : Java.Lang.Object, IInterpolator { }

    public enum Dimension { RelativeToSelf = 1 }

    public abstract class Animation : Java.Lang.Object
    {
        public bool FillAfter { get; set; }
        public long Duration { get; set; }
        public int RepeatCount { get; set; }
        public IInterpolator Interpolator { get; set; }
    }

    /// <summary>
    /// Constructors here drop their arguments and nothing moves or turns, unlike Android's
    /// animations.
    /// </summary>
    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
    }

    public class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
    }
}
