// Stand-in for Android.Widget adapter views: the device renders their items through the app's adapter.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();
        public BaseAdapter() { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
        public void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
        public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
    }

    public abstract class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
        }
        public interface IOnItemClickListener : Android.Runtime.IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }

        protected AdapterView(Context context) : base(context) { observer = new Observer(this); }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { observer = new Observer(this); }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public IOnItemClickListener OnItemClickListener { get; set; }

        IAdapter rawAdapter;
        readonly Observer observer;
        List<View> laidOut; // the item views of the last layout pass: Android's child views of an adapter view

        /// <summary>Marks the item views stale when the adapter says its data changed: the next look lays them out again.</summary>
        sealed class Observer : DataSetObserver
        {
            readonly AdapterView owner;
            public Observer(AdapterView owner) { this.owner = owner; }
            public override void OnChanged() => owner.Relayout();
        }

        public IAdapter RawAdapter
        {
            get => rawAdapter;
            protected set
            {
                rawAdapter?.UnregisterDataSetObserver(observer);
                rawAdapter = value;
                rawAdapter?.RegisterDataSetObserver(observer);
                Relayout();
            }
        }

        /// <summary>As on a phone, a layout pass follows on the UI thread: the adapter renders the items then.</summary>
        void Relayout()
        {
            laidOut = null;
            Device.Phone.Looper.Post(() => RenderItems());
        }
        public int Count => RawAdapter?.Count ?? 0;
        public View EmptyView { get; set; }
        public int SelectedItemPosition { get; protected set; } = -1;
        /// <summary>
        /// Gives 0 with no adapter, where Android returns INVALID_ROW_ID, and passes negative
        /// positions on to the adapter, which Android also answers with INVALID_ROW_ID.
        /// </summary>
        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? 0;

        /// <summary>The item views, one for each position: those of the last layout, laid out again from the adapter
        /// when its data changed (or its count, as Android would notice).</summary>
        public virtual List<View> RenderItems()
        {
            if (laidOut != null && laidOut.Count == Count) return laidOut;
            var list = new List<View>();
            for (int i = 0; i < Count; i++)
            {
                // Every position gets a fresh view, with convertView always null, and all items
                // are built at once; Android builds only the rows on screen and passes old rows
                // back for reuse.
                var v = RawAdapter.GetView(i, null, this);
                if (v != null) v.Parent = this;
                list.Add(v);
            }
            return laidOut = list;
        }

        /// <summary>
        /// Counts every adapter item; on Android the child count is only the rows currently on
        /// screen.
        /// </summary>
        public override int ChildCount => Count;
        /// <summary>Every item is laid out, so the first one is always on screen.</summary>
        public int FirstVisiblePosition => 0;
        public override View GetChildAt(int index) => index >= 0 && index < Count ? RenderItems()[index] : null;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            bool handled = false;
            if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            if (OnItemClickListener != null) { OnItemClickListener.OnItemClick(this, view, position, id); handled = true; }
            return handled;
        }

        /// <summary>Scrolls to the item; a list in touch mode selects nothing, so ItemSelected stays quiet (as on a phone).</summary>
        public void SetSelection(int position) => SelectedItemPosition = position;
    }

    public abstract class AdapterView<T> : AdapterView where T : IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public abstract T Adapter { get; set; }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount) { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }
        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
            public AbsListView View { get; }
            public ScrollState ScrollState { get; }
        }
        public interface IOnScrollListener : Android.Runtime.IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }

        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public event EventHandler<ScrollEventArgs> Scroll;
        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;
        IOnScrollListener scrollListener;

        /// <summary>Scrolls to the end of the list, as a finger would, and tells the listeners.</summary>
        public void ScrollToEnd()
        {
            int n = Count;
            Scroll?.Invoke(this, new ScrollEventArgs(this, 0, n, n));
            scrollListener?.OnScroll(this, 0, n, n);
            ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(this, ScrollState.Idle));
            scrollListener?.OnScrollStateChanged(this, ScrollState.Idle);
        }
        /// <summary>
        /// Does nothing here; Android scrolls the list smoothly to the position.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }
    }

    public enum ScrollState { Idle = 0 }

    public class ListView : AbsListView
    {
        readonly List<View> headers = new List<View>();
        readonly List<View> footers = new List<View>();
        IListAdapter adapter;

        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public override IListAdapter Adapter { get => adapter; set { adapter = value; RawAdapter = value; } }
        public override int ChildCount => headers.Count + Count + footers.Count;
        /// <summary>
        /// All headers, items and footers count as children here, not just those on screen as on
        /// Android.
        /// </summary>
        public override View GetChildAt(int index) => headers.Concat(RenderItems()).Concat(footers).ElementAtOrDefault(index);
        public int HeaderViewsCount => headers.Count;
        public IEnumerable<View> Headers => headers;
        public IEnumerable<View> Footers => footers;

        public override View FindViewById(int id)
        {
            var found = base.FindViewById(id);
            if (found != null) return found;
            foreach (var v in headers) if ((found = v.FindViewById(id)) != null) return found;
            foreach (var v in footers) if ((found = v.FindViewById(id)) != null) return found;
            return null;
        }
    }

    public class GridView : AbsListView
    {
        IListAdapter adapter;
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public GridView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public override IListAdapter Adapter { get => adapter; set { adapter = value; RawAdapter = value; } }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
    }
}

namespace Android.Widget
{
    /// <summary>Keeps one of its radio buttons checked and tells its listeners.</summary>
    public class RadioGroup : LinearLayout
    {
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
        public interface IOnCheckedChangeListener : Android.Runtime.IJavaObject { void OnCheckedChanged(RadioGroup group, int checkedId); }

        /// <summary>
        /// Nothing in this stub sets this field, so it stays null and only the CheckedChange event
        /// is raised; Android sets it through setOnCheckedChangeListener.
        /// </summary>
        IOnCheckedChangeListener listener;
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public int CheckedRadioButtonId { get; private set; } = -1;

        /// <summary>A button added checked (android:checked in a layout) is the group's checked one, as Android's addView makes it.</summary>
        public override void AddView(Android.Views.View child, int index)
        {
            base.AddView(child, index);
            if (child is RadioButton r && r.Checked) ChildChecked(r);
        }

        public void Check(int id)
        {
            // An id with no button here, such as -1, only updates CheckedRadioButtonId and the
            // listeners; the button checked before stays checked, whereas Android unchecks it.
            if (FindViewById(id) is CompoundButton b) b.Checked = true;
            else Changed(id);
        }

        internal void ChildChecked(CompoundButton b)
        {
            if (!b.Checked) return;
            for (int i = 0; i < ChildCount; i++) if (GetChildAt(i) is RadioButton r && r != b) r.Checked = false;
            Changed(b.Id);
        }

        void Changed(int id)
        {
            if (CheckedRadioButtonId == id) return;
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
            listener?.OnCheckedChanged(this, id);
        }
    }
}
