// Stand-in for java.lang as Xamarin binds it: Java.Lang.Object (peer objects with a handle), strings, the system.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        static long nextHandle;
        static readonly ConcurrentDictionary<IntPtr, Object> peers = new ConcurrentDictionary<IntPtr, Object>();
        IntPtr handle;
        bool bound;

        public Object() { }
        /// <summary>Bound code passes IntPtr.Zero and then makes its Java object itself: the handle stays zero until SetHandle.</summary>
        public Object(IntPtr handle, JniHandleOwnership transfer) { if (handle != IntPtr.Zero) SetHandle(handle, transfer); else bound = true; }

        /// <summary>The handle of this peer: a number the JNI stand-in maps back to the object.</summary>
        public IntPtr Handle
        {
            get
            {
                // An object made by the default constructor gets its handle, the next counter
                // value, on first read and is entered in peers then. In Xamarin, construction
                // creates the Java instance.
                if (handle == IntPtr.Zero && !bound) SetHandle(new IntPtr(Interlocked.Increment(ref nextHandle)), JniHandleOwnership.DoNotTransfer);
                return handle;
            }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            peers[value] = this;
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero) return null;
            peers.TryGetValue(handle, out var o);
            return o != null ? o as T : Android.Runtime.JNIEnv.CreatePeer(handle, typeof(T)) as T;
        }

        /// <summary>The form the callbacks of bound code use (the JNI environment comes first).</summary>
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);

        public static Object GetPeer(IntPtr handle) => GetObject<Object>(handle, JniHandleOwnership.DoNotTransfer);

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        public void Dispose() { Dispose(true); }
        /// <summary>
        /// Disposing releases no reference and leaves the object in peers, unlike Xamarin, where
        /// Dispose deletes the Java reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }
        /// <summary>The Java class of this object: its .NET type.</summary>
        public Class Class => Class.FromType(GetType());

        public static implicit operator Object(string s) => s == null ? null : new String(s);
        public static explicit operator string(Object o) => o?.ToString();
        public static implicit operator Object(int i) => new Integer(i);
    }

    public interface ICharSequence : IJavaObject, System.Collections.Generic.IEnumerable<char>
    {
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is String s ? s.value == value : obj is string t && t == value;
        public override int GetHashCode() => value.GetHashCode();
        public System.Collections.Generic.IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
    }

    public sealed class Integer : Object, IConvertible
    {
        public int Value { get; }
        public Integer(int v) { Value = v; }
        IConvertible Inner => Value;
        public TypeCode GetTypeCode() => TypeCode.Int32;
        public bool ToBoolean(IFormatProvider p) => Inner.ToBoolean(p);
        public byte ToByte(IFormatProvider p) => Inner.ToByte(p);
        public char ToChar(IFormatProvider p) => Inner.ToChar(p);
        public DateTime ToDateTime(IFormatProvider p) => Inner.ToDateTime(p);
        public decimal ToDecimal(IFormatProvider p) => Inner.ToDecimal(p);
        public double ToDouble(IFormatProvider p) => Inner.ToDouble(p);
        public short ToInt16(IFormatProvider p) => Inner.ToInt16(p);
        public int ToInt32(IFormatProvider p) => Value;
        public long ToInt64(IFormatProvider p) => Value;
        public sbyte ToSByte(IFormatProvider p) => Inner.ToSByte(p);
        public float ToSingle(IFormatProvider p) => Inner.ToSingle(p);
        public string ToString(IFormatProvider p) => Inner.ToString(p);
        public object ToType(Type t, IFormatProvider p) => Inner.ToType(t, p);
        public ushort ToUInt16(IFormatProvider p) => Inner.ToUInt16(p);
        public uint ToUInt32(IFormatProvider p) => Inner.ToUInt32(p);
        public ulong ToUInt64(IFormatProvider p) => Inner.ToUInt64(p);
        public override string ToString() => Value.ToString();
        public override bool Equals(object obj) => obj is Integer i && i.Value == Value;
        public override int GetHashCode() => Value;
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        /// <summary>Ends the app on the device: its activities are gone and the device reports it.</summary>
        public static void Exit(int status) => Device.Phone.ExitApp(status);
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action action) { this.action = action; }
        public void Run() => action?.Invoke();
    }
}

namespace Java.Lang
{
    public class Thread : Object
    {
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }
}
