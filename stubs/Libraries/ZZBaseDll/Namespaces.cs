// Stands in for the maker's ZZBaseDll library: the app only imports its namespaces (core, data, dal) and calls nothing in them.
namespace ZZBaseDll.core { internal static class Marker { } }
namespace ZZBaseDll.data { internal static class Marker { } }
namespace ZZBaseDll.dal { internal static class Marker { } }
