// Stand-in for Universal Image Loader (Com.Nostra13.Universalimageloader.Core): the app only imports the namespace and calls nothing in it, so the loader is just its type.
namespace Com.Nostra13.Universalimageloader.Core
{
    public class ImageLoader : Java.Lang.Object { }
}
