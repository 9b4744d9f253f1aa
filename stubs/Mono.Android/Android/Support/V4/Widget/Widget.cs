// Stand-in for the Android.Support.V4.Widget namespace, which the app names in a using but takes no type from.
namespace Android.Support.V4.Widget
{
    static class NamespaceMarker { }
}
