// Stand-in for Android.Views.LayoutInflater: builds a view tree from the app's Resources/layout/<name>.axml.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        public LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var doc = Device.Resources.Layout(resource);
            View top;
            // A merge layout is added to root whatever attachToRoot says; Android's LayoutInflater
            // throws InflateException unless root is given and attachToRoot is true.
            if (doc.Root.Name.LocalName == "merge")
            {
                foreach (var child in doc.Root.Elements()) AddChild(root, child);
                return root;
            }
            top = Build(doc.Root);
            if (root != null) top.LayoutParameters = root.GenerateLayoutParams(top.Attributes); // the root gives the top view its layout parameters
            if (root != null && attachToRoot) { root.AddView(top); return root; }
            return top;
        }

        void AddChild(ViewGroup parent, XElement e)
        {
            var child = Build(e);
            child.LayoutParameters = parent.GenerateLayoutParams(child.Attributes);
            parent.AddView(child);
        }

        View Build(XElement e)
        {
            var attrs = new LayoutAttributes();
            foreach (var a in e.Attributes())
                if (!a.IsNamespaceDeclaration) attrs.Values[a.Name.LocalName] = a.Value;
            if (e.Name.LocalName == "include")
            {
                var layout = attrs["layout"];
                // Layout sizes set on the include tag are not applied; on Android they replace
                // those of the included layout's root.
                var included = Inflate(Device.Resources.Find("Layout", layout.Substring(layout.IndexOf('/') + 1)), null, false);
                if (attrs["id"] != null) included.Id = Device.Resources.IdOf(attrs["id"]);
                if (attrs["visibility"] == "gone") included.Visibility = ViewStates.Gone;
                return included;
            }
            var type = Device.Resources.ViewType(e.Name.LocalName == "view" ? attrs["class"] : e.Name.LocalName);
            var view = (View)Device.Resources.Create(type, context, attrs);
            if (attrs["id"] != null) view.Id = Device.Resources.IdOf(attrs["id"]);
            if (view is ViewGroup group)
                foreach (var child in e.Elements()) AddChild(group, child);
            else if (e.Elements().Any())
                throw new InvalidOperationException($"{e.Name.LocalName} holds children but is no ViewGroup");
            Device.Resources.Finished(view);
            view.FinishInflate();
            return view;
        }
    }
}
