// Stand-in for java.lang.Class, ClassLoader, Runtime and InterruptedException: a class here is a .NET type.
using System;
using System.Linq;
using System.Reflection;

namespace Java.Lang
{
    public sealed class Class : Object
    {
        Class(System.Type type) { Type = type; }

        /// <summary>The .NET type this class stands for.</summary>
        public System.Type Type { get; }
        public string Name => Type.FullName;
        public override string ToString() => "class " + Name;
        public override bool Equals(object obj) => obj is Class c && c.Type == Type;
        public override int GetHashCode() => Type.GetHashCode();

        public static Class FromType(System.Type type) => type == null ? null : new Class(type);

        /// <summary>The class of that name: a .NET type of that full name, or a bound class whose [Register] names it.</summary>
        public static Class ForName(string className)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                var t = asm.GetType(className);
                if (t != null) return new Class(t);
            }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                System.Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                var t = types.FirstOrDefault(x => x.GetCustomAttribute<Android.Runtime.RegisterAttribute>(false)?.Name.Replace('/', '.') == className);
                if (t != null) return new Class(t);
            }
            throw new ClassNotFoundException(className);
        }
    }

    public class ClassLoader : Object { }

    public class ClassNotFoundException : System.Exception { public ClassNotFoundException(string name) : base(name) { } }

    public class InterruptedException : System.Exception { }

    public sealed class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();
        public static Runtime GetRuntime() => runtime;
        /// <summary>The heap the app may use: what the .NET runtime makes available, capped like a Dalvik heap limit (below 2 GB).</summary>
        public long MaxMemory() => Math.Min(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes, int.MaxValue);
    }
}

namespace Java.Lang.Reflect
{
    // The app imports this namespace (TabViewPager.cs) without naming a type in it.
    internal static class Marker { }
}

namespace Java.Net
{
    // The app imports this namespace (WxPay.cs, About_VersionInfo.cs, HtmlViewActivity.cs) without naming a type in it.
    internal static class Marker { }
}

namespace Java.Interop
{
    /// <summary>Exports a method to Java (here: to page scripts of a web view); it only marks the method.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
    }
}

namespace Java.Lang
{
    /// <summary>The base of bound Java enums: each constant is an object the Java side hands out.</summary>
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
