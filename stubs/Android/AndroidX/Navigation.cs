// Stand-in for AndroidX Navigation: a NavController that follows the app's navigation graph XML
// (destinations, actions, pop-up-to, back stack) and shows each destination's fragment in the nav host; an id the
// graph has not is kept as unreached; NavigationUI ties the bottom navigation's items to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace AndroidX.Navigation
{
    public class NavDestination : Java.Lang.Object
    {
        internal readonly Dictionary<int, NavAction> Actions = new Dictionary<int, NavAction>();

        public int Id { get; internal set; }
        public string Label { get; internal set; }
        public string ClassName { get; internal set; }
        public string Name => ResourceTable.NameOf("Id", Id);

        public override string ToString() => Name ?? Id.ToString();
    }

    public class NavGraph : NavDestination
    {
        internal readonly Dictionary<int, NavDestination> Nodes = new Dictionary<int, NavDestination>();

        public int StartDestination { get; internal set; }

        public NavDestination FindNode(int id) => Nodes.TryGetValue(id, out var node) ? node : null;

        internal static NavGraph Load(int graphId)
        {
            var root = XDocument.Load(ResourceTable.NavigationFile(graphId)).Root;
            var graph = new NavGraph { Id = Ref(root, "id"), StartDestination = Ref(root, "startDestination") };
            foreach (var element in root.Elements())
            {
                if (element.Name.LocalName == "action") { graph.AddAction(element); continue; }
                var node = new NavDestination
                {
                    Id = Ref(element, "id"),
                    ClassName = (string)element.Attribute(ResourceTable.AndroidNs + "name"),
                    Label = (string)element.Attribute(ResourceTable.AndroidNs + "label"),
                };
                foreach (var action in element.Elements().Where(e => e.Name.LocalName == "action")) node.AddAction(action);
                graph.Nodes[node.Id] = node;
            }
            return graph;
        }

        private static int Ref(XElement element, string name) =>
            ResourceTable.Reference(element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value);
    }

    internal static class NavDestinationXml
    {
        public static void AddAction(this NavDestination node, XElement element)
        {
            string Value(string name) => element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;
            var popUpTo = ResourceTable.Reference(Value("popUpTo"));
            node.Actions[ResourceTable.Reference(Value("id"))] = new NavAction
            {
                DestinationId = ResourceTable.Reference(Value("destination")),
                Options = popUpTo == 0 ? null : new NavOptions.Builder().SetPopUpTo(popUpTo, Value("popUpToInclusive") == "true").Build(),
            };
        }
    }

    public class NavAction : Java.Lang.Object
    {
        public int DestinationId { get; internal set; }
        public NavOptions Options { get; internal set; }
    }

    public class NavOptions : Java.Lang.Object
    {
        public int PopUpTo { get; private set; }
        public bool IsPopUpToInclusive { get; private set; }
        public bool ShouldLaunchSingleTop { get; private set; }
        public int EnterAnim { get; private set; }
        public int ExitAnim { get; private set; }
        public int PopEnterAnim { get; private set; }
        public int PopExitAnim { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly NavOptions options = new NavOptions();

            public Builder SetPopUpTo(int destinationId, bool inclusive) { options.PopUpTo = destinationId; options.IsPopUpToInclusive = inclusive; return this; }
            public Builder SetLaunchSingleTop(bool singleTop) { options.ShouldLaunchSingleTop = singleTop; return this; }
            /// <summary>
            /// The animation ids are only stored; Sync shows and hides fragments without any
            /// animation, unlike AndroidX Navigation.
            /// </summary>
            public Builder SetEnterAnim(int enterAnim) { options.EnterAnim = enterAnim; return this; }
            public Builder SetExitAnim(int exitAnim) { options.ExitAnim = exitAnim; return this; }
            public Builder SetPopEnterAnim(int popEnterAnim) { options.PopEnterAnim = popEnterAnim; return this; }
            public Builder SetPopExitAnim(int popExitAnim) { options.PopExitAnim = popExitAnim; return this; }
            public NavOptions Build() => options;
        }
    }

    public class NavBackStackEntry : Java.Lang.Object
    {
        internal NavBackStackEntry(NavDestination destination, Bundle arguments)
        {
            Destination = destination;
            Arguments = arguments;
        }

        public NavDestination Destination { get; }
        public Bundle Arguments { get; }
        internal AndroidX.Fragment.App.Fragment Fragment { get; set; }
    }

    public class NavController : Java.Lang.Object
    {
        private readonly List<NavBackStackEntry> backStack = new List<NavBackStackEntry>();
        private readonly List<NavBackStackEntry> created = new List<NavBackStackEntry>();
        private readonly FragmentManager fragments;
        private readonly ViewGroup container;
        private NavBackStackEntry shown;
        private bool syncPosted;

        internal NavController(FragmentManager fragments, ViewGroup container)
        {
            this.fragments = fragments;
            this.container = container;
        }

        public NavGraph Graph { get; private set; }
        public NavDestination CurrentDestination => backStack.LastOrDefault()?.Destination;

        /// <summary>The ids the app navigated to that the graph does not have (Navigate threw).</summary>
        public List<string> Unreached { get; } = new List<string>();
        public IReadOnlyList<NavBackStackEntry> BackStack => backStack;
        public NavBackStackEntry CurrentBackStackEntry => backStack.LastOrDefault();

        /// <summary>
        /// Calling this again pushes another start entry on top of the old back stack; AndroidX
        /// first pops every entry of the previous graph.
        /// </summary>
        public void SetGraph(int graphResId)
        {
            Graph = NavGraph.Load(graphResId);
            backStack.Add(new NavBackStackEntry(Graph.FindNode(Graph.StartDestination), null));
            PostSync();
        }

        public void Navigate(int resId) => Navigate(resId, null, null);

        public void Navigate(int resId, Bundle args) => Navigate(resId, args, null);

        /// <summary>
        /// An action of the current destination (or of the graph) or a destination id; explicit
        /// options replace the action's. An id that is neither throws, as on Android.
        /// </summary>
        public void Navigate(int resId, Bundle args, NavOptions navOptions)
        {
            var current = CurrentDestination ?? Graph;
            var action = current.Actions.TryGetValue(resId, out var a) ? a : Graph.Actions.TryGetValue(resId, out var g) ? g : null;
            var destination = Graph.FindNode(action?.DestinationId ?? resId);
            if (destination == null)
            {
                // Unlike AndroidX, which only throws, the id's name is first kept in Unreached.
                Unreached.Add(ResourceTable.NameOf("Id", resId) ?? resId.ToString());
                throw new Java.Lang.IllegalArgumentException("Navigation action/destination " + (ResourceTable.NameOf("Id", resId) ?? resId.ToString())
                                                             + " cannot be found from the current destination " + current);
            }
            var options = navOptions ?? action?.Options;
            if (options != null && options.PopUpTo != 0) PopTo(options.PopUpTo, options.IsPopUpToInclusive);
            if (options != null && options.ShouldLaunchSingleTop && CurrentDestination?.Id == destination.Id) return;
            backStack.Add(new NavBackStackEntry(destination, args != null ? new Bundle(args) : null));
            PostSync();
        }

        public bool PopBackStack()
        {
            if (backStack.Count == 0) return false;
            backStack.RemoveAt(backStack.Count - 1);
            PostSync();
            return true;
        }

        public bool PopBackStack(int destinationId, bool inclusive)
        {
            var popped = PopTo(destinationId, inclusive);
            if (popped) PostSync();
            return popped;
        }

        /// <summary>Up from the start destination does nothing.</summary>
        public bool NavigateUp() => backStack.Count > 1 && PopBackStack();

        private bool PopTo(int destinationId, bool inclusive)
        {
            var index = backStack.FindLastIndex(e => e.Destination.Id == destinationId);
            if (index < 0) return false;
            backStack.RemoveRange(inclusive ? index : index + 1, backStack.Count - (inclusive ? index : index + 1));
            return true;
        }

        /// <summary>Fragment transactions run on the next turn of the loop, as a commit does.</summary>
        private void PostSync()
        {
            if (syncPosted) return;
            syncPosted = true;
            Looper.MainLooper.Post(Sync);
        }

        private void Sync()
        {
            syncPosted = false;
            var top = backStack.LastOrDefault();
            if (shown != null && shown != top) fragments.HideView(shown.Fragment);
            foreach (var gone in created.Where(e => !backStack.Contains(e)).ToList())
            {
                fragments.Remove(gone.Fragment);
                created.Remove(gone);
            }
            if (top == null || top == shown) return;
            shown = top;
            if (top.Fragment == null)
            {
                var type = LayoutInflater.ViewType(top.Destination.ClassName);
                top.Fragment = (AndroidX.Fragment.App.Fragment)Activator.CreateInstance(type);
                top.Fragment.Arguments = top.Arguments;
                created.Add(top);
            }
            fragments.Show(top.Fragment, container);
        }
    }

    public static class Navigation
    {
        /// <summary>The NavController of the nav host that holds the view.</summary>
        public static NavController FindNavController(View view)
        {
            for (var v = view; v != null; v = v.Parent as View)
                if (v.Tag is NavController controller) return controller;
            throw new Java.Lang.IllegalStateException("View " + view + " does not have a NavController set");
        }

        public static NavController FindNavController(Android.App.Activity activity, int viewId) =>
            FindNavController(activity.FindViewById(viewId));
    }
}

namespace AndroidX.Navigation.Fragment
{
    public class NavHostFragment : AndroidX.Fragment.App.Fragment
    {
        public NavController NavController { get; private set; }

        /// <summary>Set up by the layout's nav host element: the graph starts at its start destination.</summary>
        internal static void Create(FragmentActivity activity, FragmentContainerView container, int graphId, bool defaultNavHost)
        {
            var host = new NavHostFragment();
            activity.SupportFragmentManager.Attach(host);
            host.View = container;
            container.OwnerFragment = host;
            host.NavController = new NavController(host.ChildFragmentManager, container);
            container.Tag = host.NavController;
            if (defaultNavHost)
                activity.BackPressedHandler = () => host.NavController.BackStack.Count > 1 && host.NavController.PopBackStack();
            host.NavController.SetGraph(graphId);
        }

        /// <summary>
        /// Only the view's parent chain is searched; AndroidX first walks the fragment and its
        /// parent fragments looking for a NavHostFragment.
        /// </summary>
        public static NavController FindNavController(AndroidX.Fragment.App.Fragment fragment) => Navigation.FindNavController(fragment.RequireView());
    }
}
