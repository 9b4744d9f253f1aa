// Stands in for the maker's ZZDLL library: only the resource ids that the app's Resource.UpdateIdValues sets.
namespace ZZDLL
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
