// Stand-in for Android.Support.V4.App.FragmentTabHost: a tab host whose tabs are fragments shown in a container view.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;

namespace Android.Support.V4.App
{
    /// <summary>Switching tabs detaches the last tab's fragment and adds (the first time) or re-attaches the new one.</summary>
    public class FragmentTabHost : TabHost, TabHost.IOnTabChangeListener
    {
        sealed class TabInfo
        {
            public string Tag;
            public Java.Lang.Class Class;
            public Bundle Args;
            public Fragment Fragment;
        }

        sealed class DummyTabFactory : Java.Lang.Object, ITabContentFactory
        {
            readonly Context context;
            public DummyTabFactory(Context context) { this.context = context; }
            public Android.Views.View CreateTabContent(string tag) => new Android.Views.View(context);
        }

        readonly List<TabInfo> tabs = new List<TabInfo>();
        Context context;
        FragmentManager manager;
        int containerId;
        TabInfo last;
        IOnTabChangeListener listener;
        public FragmentTabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>Makes the tab widget and the tabcontent frame itself when the layout lacks them.</summary>
        public void Setup(Context context, FragmentManager manager, int containerId)
        {
            if (FindViewById(Android.Resource.Id.Tabs) == null) AddView(new TabWidget(context) { Id = Android.Resource.Id.Tabs });
            if (FindViewById(Android.Resource.Id.TabContent) == null) AddView(new FrameLayout(context) { Id = Android.Resource.Id.TabContent });
            Setup();
            this.context = context;
            this.manager = manager;
            this.containerId = containerId;
            base.SetOnTabChangedListener(this);
        }

        public override void SetOnTabChangedListener(IOnTabChangeListener l) => listener = l;

        public void AddTab(TabSpec tabSpec, Java.Lang.Class clss, Bundle args)
        {
            tabSpec.SetContent(new DummyTabFactory(context));
            tabs.Add(new TabInfo { Tag = tabSpec.Tag, Class = clss, Args = args });
            AddTab(tabSpec);
        }

        void IOnTabChangeListener.OnTabChanged(string tabId)
        {
            var tab = tabs.FirstOrDefault(t => t.Tag == tabId);
            if (tab != last)
            {
                var ft = manager.BeginTransaction();
                if (last?.Fragment != null) ft.Detach(last.Fragment);
                if (tab != null && tab.Fragment == null)
                {
                    tab.Fragment = (Fragment)Activator.CreateInstance(tab.Class.Type);
                    tab.Fragment.Arguments = tab.Args;
                    // The fragment is added without its tab's tag here, unlike Android's
                    // FragmentTabHost, which adds it under the tag so that FindFragmentByTag finds
                    // it.
                    ft.Add(containerId, tab.Fragment);
                }
                else if (tab != null) ft.Attach(tab.Fragment);
                last = tab;
                ft.Commit();
            }
            listener?.OnTabChanged(tabId);
        }
    }
}
