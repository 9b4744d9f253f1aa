// Stand-in for Android.Support.V4.Util.LruCache: a cache bounded by the summed SizeOf of its entries that drops the least recently used.
using System;
using System.Collections.Generic;

namespace Android.Support.V4.Util
{
    public class LruCache : Java.Lang.Object
    {
        readonly Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>> map = new Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>>();
        readonly LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> order = new LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>();
        readonly int maxSize;
        int size;

        public LruCache(int maxSize)
        {
            if (maxSize <= 0) throw new ArgumentException("maxSize <= 0");
            this.maxSize = maxSize;
        }

        /// <summary>
        /// Results of SizeOf are never checked here; Android's LruCache throws
        /// IllegalStateException for a negative size, and when eviction empties the cache with some
        /// size left over.
        /// </summary>
        protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => 1;

        public Java.Lang.Object Get(Java.Lang.Object key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            lock (map)
            {
                if (!map.TryGetValue(key, out var node)) return null;
                order.Remove(node);
                order.AddLast(node);
                return node.Value.Value;
            }
        }

        public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
        {
            if (key == null || value == null) throw new ArgumentNullException(key == null ? nameof(key) : nameof(value));
            lock (map)
            {
                Java.Lang.Object previous = null;
                if (map.Remove(key, out var old)) { previous = old.Value.Value; order.Remove(old); size -= SizeOf(key, previous); }
                map[key] = order.AddLast(new KeyValuePair<Java.Lang.Object, Java.Lang.Object>(key, value));
                size += SizeOf(key, value);
                while (size > maxSize && order.First != null)
                {
                    var eldest = order.First.Value;
                    order.RemoveFirst();
                    map.Remove(eldest.Key);
                    size -= SizeOf(eldest.Key, eldest.Value);
                }
                return previous;
            }
        }

        public int Size() { lock (map) return size; }
        public int MaxSize() => maxSize;
    }
}
