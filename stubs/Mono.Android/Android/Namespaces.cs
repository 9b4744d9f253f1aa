// Android namespaces that app files import without naming a type in them (stand-ins for nothing but the names).
namespace Android.Annotation { internal static class Marker { } }            // bll/OrderSubmitAdapter.cs
namespace Android.Database { }              // NoticeService.cs, uiutils/BitmapUtl.cs, MySupportActivity.cs, bll/SalesAreaMgr.cs
namespace Android.Database.Sqlite { internal static class Marker { } }       // ActivateActivity.cs
namespace Android.Graphics.Drawables.Shapes { internal static class Marker { } } // BaseFragmentActivity.cs
namespace Android.Hardware { internal static class Marker { } }              // zzHYZXViewActivity.cs
namespace Android.Locations { internal static class Marker { } }             // BaseFragmentActivity.cs
namespace Android.Preferences { internal static class Marker { } }           // BaseFragmentActivity.cs
namespace Android.Renderscripts { internal static class Marker { } }         // zzHYZXViewActivity.cs
