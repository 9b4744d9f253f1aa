// Stand-in for the Android types that only the pull-to-refresh binding (002) names in its signatures: nothing calls into them.
namespace Android.Content.Res
{
    public class TypedArray : Java.Lang.Object { }
}
