// Stand-in for Android's LayoutInflater: builds views from the app's Resources/layout XML.
// An element names its view class (Android short name, Java/AndroidX name or the app's .NET name).
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Parses layout XML at run time and builds each view by reflection.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

        private LayoutInflater(Context context) => Context = context;

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var element = XDocument.Load(ResourceTable.LayoutFile(resource)).Root;
            // Unlike Android, which throws InflateException for a merge without a root and
            // attachToRoot, this adds the children anyway and fails only when root is null.
            if (element.Name.LocalName == "merge")
            {
                foreach (var child in element.Elements()) AddChild(child, root);
                return root;
            }
            var view = Create(element, root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View Create(XElement element, ViewGroup parent)
        {
            if (element.Name.LocalName == "include")
            {
                var included = Inflate(ResourceTable.Reference((string)element.Attribute("layout")), parent, false);
                var id = ResourceTable.Reference((string)element.Attribute(ResourceTable.AndroidNs + "id"));
                if (id != 0) included.Id = id;
                return included;
            }
            var attrs = new XmlAttributes(element);
            var type = ViewType(element.Name.LocalName);
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null
                ? Activator.CreateInstance(type, Context, attrs)
                : Activator.CreateInstance(type, Context));
            var behavior = attrs.GetAttributeValue("layout_behavior");
            if (behavior != null) view.LayoutParameters.Behavior = Activator.CreateInstance(ViewType(behavior));
            if (view is ViewGroup group)
                foreach (var child in element.Elements()) AddChild(child, group);
            if (view is AndroidX.Fragment.App.FragmentContainerView container) container.Inflated(Context, attrs);
            return view;
        }

        private void AddChild(XElement element, ViewGroup parent) => parent.AddView(Create(element, parent));

        /// <summary>Finds the .NET class for a layout element name.</summary>
        public static Type ViewType(string name) => types.GetOrAdd(name, n =>
        {
            // Short names are tried, ignoring case, only in Android.Widget and Android.Views,
            // while Android also tries android.webkit and android.app.
            var candidates = n.Contains('.')
                ? new[] { n, n.StartsWith("com.") ? n.Substring(4) : n }
                : new[] { "Android.Widget." + n, "Android.Views." + n };
            var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
            {
                try { return a.GetTypes(); } catch { return Type.EmptyTypes; }
            });
            return all.FirstOrDefault(t => candidates.Any(c => string.Equals(t.FullName, c, StringComparison.OrdinalIgnoreCase)))
                   ?? throw new Java.Lang.RuntimeException("Binary XML file: Error inflating class " + n);
        });
    }
}
