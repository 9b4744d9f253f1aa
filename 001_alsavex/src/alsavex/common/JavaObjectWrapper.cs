/*
 * Wraps any managed value in a Java.Lang.Object for APIs that take Java objects.
 */
using System;

namespace alsavex.common
{
    public class JavaObjectWrapper<T> : Java.Lang.Object
    {
        public T Obj { get; set; }
    }
}
