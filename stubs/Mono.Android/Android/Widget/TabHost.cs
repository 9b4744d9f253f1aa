// Stand-in for Android.Widget.TabHost and TabWidget: tabs whose indicators sit in the tab widget; one tab's content shows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TabHost : FrameLayout
    {
        public interface IOnTabChangeListener : Android.Runtime.IJavaObject { void OnTabChanged(string tabId); }
        public interface ITabContentFactory : Android.Runtime.IJavaObject { View CreateTabContent(string tag); }

        public class TabSpec : Java.Lang.Object
        {
            internal View indicator, content;
            internal ITabContentFactory factory;
            internal TabSpec(string tag) { Tag = tag; }
            public string Tag { get; }
            public TabSpec SetIndicator(View view) { indicator = view; return this; }
            public TabSpec SetContent(ITabContentFactory contentFactory) { factory = contentFactory; return this; }
        }

        /// <summary>The device's command "tab [ID] N": taps the indicator of tab N of the tab host ID (else of the one shown).</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterCommand()
        {
            Device.Phone.Commands["tab"] = (w, line) =>
            {
                if (w.Length < 2 || !int.TryParse(w[^1], out int n)) return "tab [ID] N";
                var host = w.Length > 2 ? Device.Phone.Find(w[1]) as TabHost : Shown(Device.Phone.Top?.ContentView);
                if (host == null) return "no tab host";
                if (n < 0 || n >= host.tabs.Count) return "no tab " + n;
                host.tabs[n].indicator.PerformClick();
                return null;
            };
        }

        static TabHost Shown(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return null;
            if (v is TabHost h) return h;
            return v is ViewGroup g ? g.VisibleChildren.Select(Shown).FirstOrDefault(x => x != null) : null;
        }

        readonly List<TabSpec> tabs = new List<TabSpec>();
        IOnTabChangeListener listener;
        int current = -1;
        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public TabWidget TabWidget { get; private set; }
        public FrameLayout TabContentView { get; private set; }

        /// <summary>Finds the tab widget (android:id/tabs) and the content frame (android:id/tabcontent) among the children.</summary>
        public void Setup()
        {
            TabWidget = FindViewById(Android.Resource.Id.Tabs) as TabWidget ?? throw new InvalidOperationException("Your TabHost must have a TabWidget whose id attribute is 'android.R.id.tabs'");
            TabContentView = FindViewById(Android.Resource.Id.TabContent) as FrameLayout ?? throw new InvalidOperationException("Your TabHost must have a FrameLayout whose id attribute is 'android.R.id.tabcontent'");
        }

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        public void AddTab(TabSpec tabSpec)
        {
            if (TabWidget == null) throw new InvalidOperationException("you must call setup() before adding tabs");
            if (tabSpec.indicator == null) throw new ArgumentException("you must specify a way to create the tab indicator.");
            // Only a content factory is accepted, since TabSpec here has no other way to give
            // content; Android also lets a tab's content be a view id or an intent.
            if (tabSpec.factory == null) throw new ArgumentException("you must specify a way to create the tab content");
            int index = tabs.Count;
            tabSpec.indicator.Click += (s, e) => CurrentTab = index;
            TabWidget.AddView(tabSpec.indicator);
            tabs.Add(tabSpec);
            if (current == -1) CurrentTab = 0;
        }

        public virtual void SetOnTabChangedListener(IOnTabChangeListener l) => listener = l;

        /// <summary>Shows tab's content (made by its factory the first time), hides the one before and tells the listener.</summary>
        public int CurrentTab
        {
            get => current;
            set
            {
                if (value < 0 || value >= tabs.Count || value == current) return;
                if (current >= 0)
                {
                    tabs[current].indicator.Selected = false;
                    if (tabs[current].content != null) tabs[current].content.Visibility = ViewStates.Gone;
                }
                current = value;
                var tab = tabs[current];
                tab.indicator.Selected = true;
                if (tab.content == null)
                {
                    tab.content = tab.factory.CreateTabContent(tab.Tag);
                    if (tab.content.Parent == null) TabContentView.AddView(tab.content);
                }
                tab.content.Visibility = ViewStates.Visible;
                listener?.OnTabChanged(tab.Tag);
            }
        }

        public string CurrentTabTag => current >= 0 ? tabs[current].Tag : null;

        public void SetCurrentTabByTag(string tag)
        {
            int i = tabs.FindIndex(t => t.Tag == tag);
            if (i >= 0) CurrentTab = i;
        }

        public override string Describe() => current >= 0 ? "tab \"" + CurrentTabTag + "\"" : null;
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
