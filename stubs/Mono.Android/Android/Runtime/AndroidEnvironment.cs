// Stand-in for Android.Runtime.AndroidEnvironment (the unhandled-exception event) and the JavaCast extension.
using System;

namespace Android.Runtime
{
    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) { Exception = e; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised on the UI thread when work there throws; a handler that sets Handled keeps the app alive.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>Offers an exception to the handlers; true when one of them handled it.</summary>
        internal static bool Raise(Exception e)
        {
            var handlers = UnhandledExceptionRaiser;
            if (handlers == null) return false;
            var args = new RaiseThrowableEventArgs(e);
            handlers(null, args);
            return args.Handled;
        }
    }

    public static class Extensions
    {
        /// <summary>The object as the Java interface or class asked for (null when it is not one).</summary>
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => instance as T;
    }
}
