// Stand-in for Android.Util.SparseArray: values by int key.
using System.Collections.Generic;

namespace Android.Util
{
    public class SparseArray<E> : Java.Lang.Object
    {
        readonly SortedDictionary<int, E> map = new SortedDictionary<int, E>();
        public SparseArray(int initialCapacity) { }
        public E Get(int key) => map.TryGetValue(key, out var v) ? v : default;
        public void Put(int key, E value) => map[key] = value;
    }
}
