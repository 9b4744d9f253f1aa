// Part of the headless device: finds the app's resources (Resources/layout, Resources/values) and its R ids by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Device
{
    public static class Resources
    {
        static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, XElement> values = new Dictionary<string, XElement>();
        static readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>();
        static Assembly app;

        /// <summary>The folder that holds layout/ and values/ (the app's Resources, copied beside it).</summary>
        public static string Folder { get; private set; }

        public static void Load(Assembly appAssembly)
        {
            app = appAssembly;
            Folder = Path.Combine(Path.GetDirectoryName(appAssembly.Location), "Resources");
            names.Clear(); ids.Clear(); values.Clear();
            var r = appAssembly.GetTypes().First(t => t.Name == "Resource" && !t.IsNested && t.GetNestedType("Layout") != null);
            foreach (var kind in r.GetNestedTypes())
            {
                var byId = names[kind.Name] = new Dictionary<int, string>();
                var byName = ids[kind.Name] = new Dictionary<string, int>();
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int v = (int)f.GetValue(null);
                    byId.TryAdd(v, f.Name);
                    byName[f.Name] = v;
                }
            }
            var dir = Path.Combine(Folder, "values");
            if (Directory.Exists(dir))
                foreach (var file in Directory.GetFiles(dir, "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                        if (e.Attribute("name") != null) values[e.Name.LocalName + "/" + e.Attribute("name").Value] = e;
        }

        public static string NameOf(string kind, int id) => names.TryGetValue(kind, out var m) && m.TryGetValue(id, out var n) ? n : null;
        public static int Find(string kind, string name) => ids.TryGetValue(kind, out var m) && m.TryGetValue(name, out var v) ? v : 0;

        /// <summary>The Resource.Id value of "@+id/x", "@id/x" or "@android:id/x".</summary>
        public static int IdOf(string reference)
        {
            string name = reference.Substring(reference.IndexOf('/') + 1);
            if (reference.StartsWith("@android:")) return Android.Resource.Id.Find(name);
            int v = Find("Id", name);
            if (v == 0) throw new InvalidOperationException("no Resource.Id." + name);
            return v;
        }

        public static XDocument Layout(int id)
        {
            string name = NameOf("Layout", id) ?? throw new InvalidOperationException("no layout with id " + id);
            string path = Path.Combine(Folder, "layout", name + ".axml");
            if (!File.Exists(path)) path = Path.ChangeExtension(path, ".xml");
            return XDocument.Load(path);
        }

        /// <summary>A text attribute: "@string/x" is looked up, anything else is the text itself.</summary>
        public static string Text(string value)
        {
            if (value != null && value.StartsWith("@string/")) return String(value.Substring(8));
            return value;
        }

        public static string String(string name) => values.TryGetValue("string/" + name, out var e) ? Unescape(e.Value) : throw new InvalidOperationException("no string " + name);
        public static string String(int id) => String(NameOf("String", id) ?? throw new InvalidOperationException("no string id " + id));
        public static string Color(int id) => values.TryGetValue("color/" + NameOf("Color", id), out var e) ? e.Value : "#000000";
        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        /// <summary>The class of a layout element: a widget or view of Android, or a class of the app or its libraries.</summary>
        public static Type ViewType(string element)
        {
            lock (viewTypes)
            {
                if (viewTypes.TryGetValue(element, out var t)) return t;
                if (!element.Contains('.'))
                    t = typeof(Android.Views.View).Assembly.GetTypes().FirstOrDefault(x => x.Name == element && x.IsPublic && typeof(Android.Views.View).IsAssignableFrom(x));
                else
                    foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        Type[] types;
                        try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                        t = types.FirstOrDefault(x => typeof(Android.Views.View).IsAssignableFrom(x) && !x.IsAbstract &&
                            (x.FullName == element || string.Equals(x.FullName, element, StringComparison.OrdinalIgnoreCase) ||
                             x.GetCustomAttribute<Android.Runtime.RegisterAttribute>(false)?.Name.Replace('/', '.') == element));
                        if (t != null) break;
                    }
                return viewTypes[element] = t ?? throw new InvalidOperationException("no view class " + element);
            }
        }

        public static object Create(Type type, Context context, IAttributeSet attrs)
        {
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            if (ctor != null) return ctor.Invoke(new object[] { context, attrs });
            return type.GetConstructor(new[] { typeof(Context) }).Invoke(new object[] { context });
        }

        /// <summary>After a view's children are in place: a view may look at them (a radio group at its checked button...).</summary>
        internal static void Finished(Android.Views.View view) => Android.Runtime.JNIEnv.FinishInflate(view);
    }
}

namespace Android
{
    /// <summary>The platform's own resources (android.R).</summary>
    public static class Resource
    {
        /// <summary>
        /// Only these ids are defined, whereas android.R.id has many more. Find throws for any
        /// other android:id name that a layout uses.
        /// </summary>
        public static class Id
        {
            public const int TabHost = 16908306;
            public const int TabContent = 16908305;
            public const int Tabs = 16908307;
            public const int Content = 16908290;
            public const int List = 16908298;
            public const int Empty = 16908292;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
            public const int Title = 16908310;
            public const int Icon = 16908294;
            public const int Home = 16908332;

            public static int Find(string name)
            {
                var f = typeof(Id).GetFields().FirstOrDefault(x => x.Name.Equals(name.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
                return f == null ? throw new InvalidOperationException("no android:id/" + name) : (int)f.GetValue(null);
            }
        }
        public static class Color
        {
            public const int Transparent = 17170445;
        }
    }
}
