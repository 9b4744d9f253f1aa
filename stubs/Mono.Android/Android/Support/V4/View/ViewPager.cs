// Stand-in for Android.Support.V4.View.ViewPager and PagerAdapter: pages from an adapter, one shown at a time.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method destroyItem was not overridden");
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual void StartUpdate(Android.Views.View container) { }
        public virtual void FinishUpdate(Android.Views.View container) { }
        public virtual void RestoreState(IParcelable state, Java.Lang.ClassLoader loader) { }
        public virtual string GetPageTitle(int position) => null;
    }

    /// <summary>Keeps the current page and its neighbours instantiated; the device prints and searches the current one.</summary>
    public class ViewPager : ViewGroup
    {
        public interface IOnPageChangeListener : Android.Runtime.IJavaObject
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        /// <summary>The device's command "page ID N": shows page N of the pager ID.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterCommand()
        {
            Device.Phone.Commands["page"] = (w, line) =>
            {
                if (w.Length < 3 || !int.TryParse(w[2], out int n)) return "page ID N";
                if (Device.Phone.Find(w[1]) is not ViewPager pager) return w[1] + " is no pager";
                if (pager.adapter == null || n < 0 || n >= pager.adapter.Count) return w[1] + " has no page " + n;
                pager.SetCurrentItem(n, true);
                return null;
            };
        }

        readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();
        PagerAdapter adapter;
        IOnPageChangeListener listener;
        int current;
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.StartUpdate(this);
                    foreach (var kv in items) adapter.DestroyItem(this, kv.Key, kv.Value);
                    adapter.FinishUpdate(this);
                    items.Clear();
                }
                adapter = value;
                current = 0;
                Populate();
            }
        }

        public int CurrentItem { get => current; set => SetCurrentItem(value, false); }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // smoothScroll is ignored and the page changes at once, where Android's ViewPager
            // animates the scroll when it is true.
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Clamp(item, 0, adapter.Count - 1);
            if (item == current && items.Count > 0) return;
            current = item;
            Populate();
            listener?.OnPageSelected(item);
            listener?.OnPageScrolled(item, 0, 0);
        }

        public void SetOnPageChangeListener(IOnPageChangeListener l) => listener = l;

        /// <summary>Instantiates the pages next to the current one, destroys the others and tells the adapter which is primary.</summary>
        void Populate()
        {
            if (adapter == null) return;
            int count = adapter.Count;
            adapter.StartUpdate(this);
            foreach (var p in new List<int>(items.Keys))
                if (p < current - 1 || p > current + 1 || p >= count) { adapter.DestroyItem(this, p, items[p]); items.Remove(p); }
            // One page on each side of the current one stays instantiated, fixed here; in
            // Android's ViewPager that is only the default of OffscreenPageLimit, which can be
            // raised.
            for (int p = Math.Max(0, current - 1); p <= Math.Min(count - 1, current + 1); p++)
                if (!items.ContainsKey(p)) items[p] = adapter.InstantiateItem(this, p);
            if (items.TryGetValue(current, out var key)) adapter.SetPrimaryItem(this, current, key);
            adapter.FinishUpdate(this);
        }

        Android.Views.View Page
        {
            get
            {
                if (adapter == null || !items.TryGetValue(current, out var key) || key == null) return null;
                for (int i = 0; i < ChildCount; i++) if (adapter.IsViewFromObject(GetChildAt(i), key)) return GetChildAt(i);
                return null;
            }
        }

        public override IEnumerable<Android.Views.View> VisibleChildren => Page is Android.Views.View v ? new[] { v } : Array.Empty<Android.Views.View>();

        /// <summary>Looks in the shown page first, so that an id repeated on every page means the one on screen.</summary>
        public override Android.Views.View FindViewById(int id) => Id == id ? this : Page?.FindViewById(id) ?? base.FindViewById(id);
    }
}
