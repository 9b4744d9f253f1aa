// Stand-in for Universal Image Loader (Com.Nostra13.Universalimageloader.Core): the app only imports the namespace
// and calls none of its members, so the loader is just the type.
namespace Com.Nostra13.Universalimageloader.Core
{
    public class ImageLoader : Java.Lang.Object
    {
    }
}
