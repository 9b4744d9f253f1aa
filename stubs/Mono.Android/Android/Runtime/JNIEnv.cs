// Stand-in for Android.Runtime.JNIEnv, JValue and JNINativeWrapper: the JNI calls of bound Java code, served by the C# "Java side" in JavaSide/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    /// <summary>One JNI argument: a primitive, or the handle of an object.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal float f;
        [FieldOffset(0)] internal double d;
        [FieldOffset(0)] internal IntPtr l;
        public JValue(bool value) : this() { z = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>The real one wraps the callback to carry exceptions across JNI; here nothing lies between.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class CharSequence
    {
        public static IntPtr ToLocalJniHandle(Java.Lang.ICharSequence value) => value == null ? IntPtr.Zero : JNIEnv.NewString(value.ToString());
    }

    /// <summary>Marks a C# class of JavaSide/ as the Java class of that JNI name.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>
    /// The JNI of the device. "Java objects" are C# objects of JavaSide/ classes (and strings, arrays, classes), each under a handle
    /// of its own; a handle not among them is a C# peer (Java.Lang.Object). Method and field ids name a member; calls find it by that
    /// name on the Java side object, or, when the object is a C# peer, reach its [Register] callback (a Java callable wrapper).
    /// </summary>
    public static class JNIEnv
    {
        sealed class JClass { public string Name; public Type Type; }

        static readonly object gate = new object();
        static long next = 1L << 40;   // far above the numbers Java.Lang.Object gives its own peers
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass>();
        static readonly List<(string name, string sig)> members = new List<(string, string)>();
        static Dictionary<string, Type> javaSide;

        // ---- handles ----

        internal static IntPtr HandleOf(object o)
        {
            switch (o)
            {
                case null: return IntPtr.Zero;
                case IJavaObject peer: return peer.Handle;
            }
            lock (gate)
            {
                if (handles.TryGetValue(o, out var h)) return h;
                h = new IntPtr(++next);
                objects[h] = o;
                handles[o] = h;
                return h;
            }
        }

        /// <summary>What Java holds under a handle: its Java side object, else the C# peer.</summary>
        internal static object Resolve(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            lock (gate) if (objects.TryGetValue(handle, out var o)) return o;
            return Java.Lang.Object.GetPeer(handle);
        }

        /// <summary>The Java side object behind a peer's handle, if it has one.</summary>
        internal static object JavaObject(IntPtr handle) { lock (gate) return objects.TryGetValue(handle, out var o) ? o : null; }

        public static IntPtr NewString(string s) => s == null ? IntPtr.Zero : HandleOf(s);
        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => Resolve(handle)?.ToString();
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        public static void DeleteLocalRef(IntPtr handle) { }
        public static void DeleteGlobalRef(IntPtr handle) { }

        // ---- classes and members ----

        static Type JavaSideType(string name)
        {
            javaSide ??= typeof(JNIEnv).Assembly.GetTypes().Where(t => t.GetCustomAttribute<JavaClassAttribute>(false) != null)
                .ToDictionary(t => t.GetCustomAttribute<JavaClassAttribute>(false).Name);
            return javaSide.TryGetValue(name, out var t) ? t : null;
        }

        public static IntPtr FindClass(string name)
        {
            JClass c;
            lock (gate) if (!classes.TryGetValue(name, out c)) classes[name] = c = new JClass { Name = name, Type = JavaSideType(name) };
            return HandleOf(c);
        }

        public static IntPtr FindClass(string name, ref IntPtr cached) => cached != IntPtr.Zero ? cached : (cached = FindClass(name));

        static IntPtr Member(string name, string sig)
        {
            lock (gate)
            {
                int k = members.IndexOf((name, sig));
                if (k < 0) { members.Add((name, sig)); k = members.Count - 1; }
                return new IntPtr(k + 1);
            }
        }
        static (string name, string sig) MemberOf(IntPtr id) { lock (gate) return members[(int)id - 1]; }

        public static IntPtr GetMethodID(IntPtr jclass, string name, string sig) => Member(name, sig);
        public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string sig) => Member(name, sig);
        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig) => Member(name, sig);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => Member(name, sig);

        /// <summary>The JNI name of an object's class: the nearest [JavaClass] or [Register] up its C# classes.</summary>
        static string JavaName(object o)
        {
            if (o is JClass) return "java/lang/Class";
            if (o is string) return "java/lang/String";
            return NamesOf(o.GetType(), false).FirstOrDefault() ?? "java/lang/Object";
        }

        static string NameOf(Type type) => NamesOf(type, false).FirstOrDefault() ?? type.FullName;

        static IEnumerable<string> NamesOf(Type type, bool interfaces)
        {
            var types = interfaces ? Bases(type).Concat(type.GetInterfaces()) : Bases(type);
            foreach (var t in types)
            {
                var n = t.GetCustomAttribute<JavaClassAttribute>(false)?.Name ?? t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                if (n != null) yield return n;
            }
        }

        static IEnumerable<Type> Bases(Type t) { for (; t != null; t = t.BaseType) yield return t; }

        public static IntPtr GetObjectClass(IntPtr handle) => FindClass(JavaName(Resolve(handle)));
        public static string GetClassNameFromInstance(IntPtr handle) => JavaName(Resolve(handle)).Replace('/', '.');

        public static bool IsInstanceOf(IntPtr handle, IntPtr jclass)
        {
            var o = Resolve(handle);
            string name = ((JClass)Resolve(jclass)).Name;
            return o != null && (name == "java/lang/Object" || JavaName(o) == name || NamesOf(o.GetType(), true).Contains(name));
        }

        /// <summary>Whether a Java object (a Java side object or a C# peer) is of the Java class or interface of that name.</summary>
        internal static bool IsA(object o, string javaName) => o != null && NamesOf(o.GetType(), true).Contains(javaName);

        // ---- arguments ----

        /// <summary>The parameter types and the return type of a JNI signature, as descriptors ("I", "Ljava/lang/String;", "[I"...).</summary>
        static (List<string> args, string ret) Parse(string sig)
        {
            var list = new List<string>();
            int i = 1;
            while (sig[i] != ')') list.Add(Descriptor(sig, ref i));
            i++;
            return (list, Descriptor(sig, ref i));
        }

        static string Descriptor(string sig, ref int i)
        {
            int start = i;
            while (sig[i] == '[') i++;
            if (sig[i] == 'L') i = sig.IndexOf(';', i);
            i++;
            return sig.Substring(start, i - start);
        }

        static object FromJni(JValue v, string d) => d[0] switch
        {
            'Z' => v.z,
            'B' or 'C' or 'S' or 'I' => v.i,
            'J' => v.j,
            'F' => v.f,
            'D' => v.d,
            _ => Resolve(v.l),
        };

        static object FromJni(object v, string d) => d[0] == 'L' || d[0] == '[' ? Resolve((IntPtr)v) : v;

        static object ToJni(object v, string d) => d[0] == 'V' ? null : d[0] == 'L' || d[0] == '[' ? HandleOf(v) : v;

        static object[] Args(string sig, JValue[] args)
        {
            var ds = Parse(sig).args;
            return ds.Select((d, k) => FromJni(args[k], d)).ToArray();
        }

        static unsafe JValue[] Copy(IntPtr method, JValue* args)
        {
            int n = Parse(MemberOf(method).sig).args.Count;
            var a = new JValue[n];
            for (int k = 0; k < n; k++) a[k] = args[k];
            return a;
        }

        // ---- calls ----

        /// <summary>Java calling a method of a Java object: the Java side class's method of that name, or the C# peer's callback.</summary>
        internal static object Invoke(object target, string name, string sig, params object[] args)
        {
            if (target == null) throw new NullReferenceException($"Java: {name}{sig} called on null");
            if (target is IJavaObject peer) return CallManaged(peer, name, sig, args);
            var type = target as Type ?? target.GetType();
            var method = FindMethod(type, name == "<init>" ? "_init" : name, sig, args, target is Type);
            try { return method.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>The overload whose parameters take these arguments; a parameter of a Java class must be the one the signature names.</summary>
        static MethodInfo FindMethod(Type type, string name, string sig, object[] args, bool isStatic)
        {
            var ds = Parse(sig).args;
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            foreach (var m in type.GetMethods(flags).Where(m => m.Name == name))
            {
                var ps = m.GetParameters();
                if (ps.Length == args.Length && ps.Select((p, k) => Fits(p.ParameterType, args[k], ds[k])).All(ok => ok)) return m;
            }
            throw new MissingMethodException($"the Java side of {NameOf(type)} has no {name}{sig}");
        }

        static bool Fits(Type p, object arg, string d)
        {
            if (arg == null) return !p.IsValueType && (d[0] != 'L' || !NamesOf(p, false).Any() || NamesOf(p, false).Contains(d.Substring(1, d.Length - 2)));
            return p.IsInstanceOfType(arg);
        }

        /// <summary>
        /// Java calling an object of the app (a C# peer that implements a Java interface or overrides a Java method): the [Register]
        /// of that name and signature gives the connector, whose handler is the generated n_ callback, called as Java would.
        /// </summary>
        static object CallManaged(IJavaObject peer, string name, string sig, object[] args)
        {
            var t = peer.GetType();
            var methods = Bases(t).Concat(t.GetInterfaces()).SelectMany(x => x.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            foreach (var m in methods)
            {
                var r = m.GetCustomAttribute<RegisterAttribute>(false);
                if (r == null || r.Name != name || r.Signature != sig || string.IsNullOrEmpty(r.Connector)) continue;
                var parts = r.Connector.Split(':');
                var owner = parts.Length == 1 ? m.DeclaringType
                    : m.DeclaringType.Assembly.GetType(parts[1].Split(',')[0].Trim().Replace('/', '+'), true);
                var handler = (Delegate)owner.GetMethod(parts[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
                var (ds, ret) = Parse(sig);
                var native = new object[] { IntPtr.Zero, peer.Handle }.Concat(args.Select((a, k) => ToJni(a, ds[k]))).ToArray();
                object result;
                try { result = handler.DynamicInvoke(native); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                return ret == "V" ? null : FromJni(result, ret);
            }
            throw new MissingMethodException($"{t.FullName} has no Java callback {name}{sig}");
        }

        static object Call(IntPtr obj, IntPtr method, JValue[] args)
        {
            var (name, sig) = MemberOf(method);
            return ToJni(Invoke(Resolve(obj), name, sig, Args(sig, args)), Parse(sig).ret);
        }

        static object CallStatic(IntPtr jclass, IntPtr method, JValue[] args)
        {
            var (name, sig) = MemberOf(method);
            return ToJni(Invoke(((JClass)Resolve(jclass)).Type, name, sig, Args(sig, args)), Parse(sig).ret);
        }

        public static void CallVoidMethod(IntPtr obj, IntPtr method, params JValue[] args) => Call(obj, method, args);
        public static bool CallBooleanMethod(IntPtr obj, IntPtr method, params JValue[] args) => (bool)Call(obj, method, args);
        public static int CallIntMethod(IntPtr obj, IntPtr method, params JValue[] args) => (int)Call(obj, method, args);
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method, params JValue[] args) => (IntPtr)Call(obj, method, args);
        public static unsafe void CallVoidMethod(IntPtr obj, IntPtr method, JValue* args) => Call(obj, method, Copy(method, args));
        public static unsafe IntPtr CallObjectMethod(IntPtr obj, IntPtr method, JValue* args) => (IntPtr)Call(obj, method, Copy(method, args));

        // A Java side object holds the Java class's own bodies, so a nonvirtual call is the same call.
        public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr jclass, IntPtr method, params JValue[] args) => Call(obj, method, args);
        public static bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr jclass, IntPtr method, params JValue[] args) => (bool)Call(obj, method, args);
        public static int CallNonvirtualIntMethod(IntPtr obj, IntPtr jclass, IntPtr method, params JValue[] args) => (int)Call(obj, method, args);
        public static IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr jclass, IntPtr method, params JValue[] args) => (IntPtr)Call(obj, method, args);

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr method, params JValue[] args) => (IntPtr)CallStatic(jclass, method, args);

        // ---- fields ----

        static object Field(Type type, object target, IntPtr field, bool set = false, object value = null)
        {
            var name = MemberOf(field).name;
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            var f = type.GetField(name, flags) ?? throw new MissingFieldException($"the Java side of {NameOf(type)} has no field {name}");
            if (set) f.SetValue(target, value);
            return f.GetValue(target);
        }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr field) => HandleOf(Field(((JClass)Resolve(jclass)).Type, null, field));
        public static void SetStaticField(IntPtr jclass, IntPtr field, IntPtr value) => Field(((JClass)Resolve(jclass)).Type, null, field, true, Resolve(value));
        public static IntPtr GetObjectField(IntPtr obj, IntPtr field) { var o = Resolve(obj); return HandleOf(Field(o.GetType(), o, field)); }
        public static void SetField(IntPtr obj, IntPtr field, IntPtr value) { var o = Resolve(obj); Field(o.GetType(), o, field, true, Resolve(value)); }

        // ---- objects ----

        /// <summary>Allocates the Java object for a C# peer of that class (or of a subclass of the app): the nearest bound Java class.</summary>
        public static IntPtr StartCreateInstance(Type type, string sig, params JValue[] args)
        {
            foreach (var name in NamesOf(type, false))
                if (JavaSideType(name) is Type impl) return HandleOf(Activator.CreateInstance(impl, true));
            throw new InvalidOperationException($"no Java side for {type.FullName}");
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr ctor, params JValue[] args)
        {
            var c = (JClass)Resolve(jclass);
            return HandleOf(Activator.CreateInstance(c.Type ?? throw new InvalidOperationException($"no Java side for {c.Name}"), true));
        }

        /// <summary>Runs the Java constructor: the Java side class's _init that takes these arguments.</summary>
        public static void FinishCreateInstance(IntPtr handle, string sig, params JValue[] args) => Invoke(Resolve(handle), "<init>", sig, Args(sig, args));
        public static void FinishCreateInstance(IntPtr handle, IntPtr jclass, IntPtr ctor, params JValue[] args) => FinishCreateInstance(handle, MemberOf(ctor).sig, args);

        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType)
        {
            if (!(Resolve(array) is Array items)) return null;
            var getObject = typeof(Java.Lang.Object).GetMethod("GetObject", new[] { typeof(IntPtr), typeof(JniHandleOwnership) }).MakeGenericMethod(elementType);
            var result = Array.CreateInstance(elementType, items.Length);
            for (int k = 0; k < items.Length; k++) result.SetValue(getObject.Invoke(null, new object[] { HandleOf(items.GetValue(k)), JniHandleOwnership.DoNotTransfer }), k);
            return result;
        }

        /// <summary>
        /// The C# peer for a Java object that has none yet (Java.Lang.Object.GetObject asks): the requested class, or for an
        /// interface or abstract class its generated invoker, made through its (IntPtr, JniHandleOwnership) constructor.
        /// </summary>
        internal static IJavaObject CreatePeer(IntPtr handle, Type type)
        {
            var o = JavaObject(handle);
            if (o == null) return null;
            if (o is string s) return new Java.Lang.String(s);
            if (type.IsInterface)
                type = type.Assembly.GetType(type.GetCustomAttribute<RegisterAttribute>(false)?.Connector?.Replace('/', '+') ?? "", true);
            else if (type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker", true);
            return (IJavaObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
        }

        /// <summary>After layout inflation put a view's children in place: the Java object behind it may take them (onFinishInflate).</summary>
        internal static void FinishInflate(Android.Views.View view)
        {
            var o = JavaObject(view.Handle);
            o?.GetType().GetMethod("onFinishInflate", Type.EmptyTypes)?.Invoke(o, null);
        }
    }
}
