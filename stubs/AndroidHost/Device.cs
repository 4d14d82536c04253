// Stand-in for the Android device: the app runs on the stand-in's UI loop; each command is one
// user action (or a look at the screen), after which the loop runs until the app is idle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using AndroidX.ViewPager.Widget;

namespace AndroidHost
{
    public sealed class Device : IDisposable
    {
        public const string Help = "commands: screen | type <id> <text> | tap <id> | check <id> | select <id> <n> | item <list-id> <n> [<id>] | file <path> | back | quit";

        private readonly TimeSpan timeout;
        private int toastsSeen;
        private int intentsSeen;
        private int unreachedSeen;

        public Device(TimeSpan? timeout = null) => this.timeout = timeout ?? TimeSpan.FromSeconds(30);

        public Activity Activity => ActivityThread.Current;
        public bool Closed => Activity == null;

        /// <summary>The destination the nav host shows ("publicHomeFragment"), or null.</summary>
        public string Destination => NavController?.CurrentDestination?.Name;

        public NavController NavController =>
            Activity?.ContentView?.Descendants().Select(v => v.Tag).OfType<NavController>().FirstOrDefault();

        /// <summary>Starts the app (its launcher activity) and returns the first screen.</summary>
        public string Start()
        {
            Looper.MainLooper.Post(() => ActivityThread.Launch(Assembly.Load("BradeLia.Droid")));
            return Idle();
        }

        /// <summary>Runs one command line and returns the screen after it.</summary>
        public string Execute(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string message = null;
            Looper.MainLooper.Post(() =>
            {
                try { message = Run(words); }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException || e is IndexOutOfRangeException)
                {
                    message = e.Message;
                }
            });
            var screen = Idle();
            return message == null ? screen : "! " + message + "\n" + screen;
        }

        private string Run(string[] words)
        {
            if (Closed) return "the app is closed";
            switch (words.ElementAtOrDefault(0))
            {
                case "screen":
                    return null;
                case "tap":
                    return Find(words[1]).PerformClick() ? null : words[1] + " does nothing";
                case "check":
                    return Find(words[1]) is CompoundButton box ? (box.PerformClick() ? null : words[1] + " is not enabled") : words[1] + " is not a check box";
                case "type":
                    if (Find(words[1]) is not TextView field || !field.Enabled) return words[1] + " takes no text";
                    field.RequestFocus();
                    field.Text = words.Length > 2 ? words[2] : "";
                    return null;
                case "select":
                    if (Find(words[1]) is ViewPager pager) pager.SetCurrentItem(int.Parse(words[2]), true);
                    else if (Find(words[1]) is AutoCompleteTextView choices && choices.Adapter != null)
                    {
                        choices.ListSelection = int.Parse(words[2]);
                        choices.PerformCompletion();
                    }
                    else if (Find(words[1]) is Spinner spinner && spinner.Enabled) spinner.SetSelection(int.Parse(words[2]));
                    else return words[1] + " has no choices";
                    return null;
                case "item":
                    var parts = words.Skip(2).SelectMany(w => w.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
                    var item = (Find(words[1]) as ViewGroup)?.ShownChildren.ElementAtOrDefault(int.Parse(parts[0]))
                               ?? throw new ArgumentException(words[1] + " has no item " + parts[0]);
                    var target = parts.Length > 1 ? Find(parts[1], item) : item;
                    return target.PerformClick() ? null : "the item does nothing";
                case "file":
                    // The file the user chooses in the next file picker.
                    Xamarin.Essentials.FilePicker.NextFiles.Add(words.Length > 2 ? words[1] + " " + words[2] : words[1]);
                    return null;
                case "back":
                    Back();
                    return null;
                default:
                    return Help;
            }
        }

        /// <summary>The back key: an open dialog takes it; else the focused view, then the activity.</summary>
        private void Back()
        {
            var dialog = ActivityThread.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                dialog.OnBackPressed();
                return;
            }
            var focused = View.FocusedView;
            bool down = focused?.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back)) == true;
            bool up = focused?.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back)) == true;
            if (!down && !up) Activity.OnBackPressed();
        }

        /// <summary>A shown view by its id name, in the open dialog if there is one.</summary>
        private View Find(string name, View root = null)
        {
            var id = ResourceTable.IdOf("Id", name);
            root ??= ActivityThread.Dialogs.LastOrDefault()?.ContentView ?? Activity.ContentView;
            return Shown(root).FirstOrDefault(v => v.Id == id && id != 0) ?? throw new ArgumentException("no view " + name + " on the screen");
        }

        private static IEnumerable<View> Shown(View view)
        {
            if (view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            if (view is ViewGroup group)
                foreach (var child in group.ShownChildren)
                    foreach (var v in Shown(child)) yield return v;
        }

        private string Idle()
        {
            if (!Looper.MainLooper.RunUntilIdle(timeout)) Console.Error.WriteLine("(the app is still busy)");
            return Screen();
        }

        /// <summary>The screen: destination, dialogs, new toasts and intents, then each shown view.</summary>
        public string Screen()
        {
            var sb = new StringBuilder();
            if (Closed) return "(app closed)";
            sb.AppendLine("== " + Activity.GetType().Name + (Destination != null ? " / " + Destination : "") + " ==");
            foreach (var toast in ActivityThread.Toasts.Skip(toastsSeen)) sb.AppendLine("toast: " + toast);
            foreach (var intent in ActivityThread.StartedIntents.Skip(intentsSeen)) sb.AppendLine("intent: " + intent);
            foreach (var id in NavController?.Unreached.Skip(unreachedSeen) ?? Enumerable.Empty<string>()) sb.AppendLine("no destination: " + id);
            toastsSeen = ActivityThread.Toasts.Count;
            intentsSeen = ActivityThread.StartedIntents.Count;
            unreachedSeen = NavController?.Unreached.Count ?? 0;
            Print(Activity.ContentView, 0, sb);
            foreach (var dialog in ActivityThread.Dialogs)
            {
                sb.AppendLine("-- dialog --");
                Print(dialog.ContentView, 0, sb);
            }
            return sb.ToString().TrimEnd();
        }

        private static void Print(View view, int depth, StringBuilder sb)
        {
            if (view == null || view.Visibility != ViewStates.Visible) return;
            var line = Describe(view);
            if (line != null) sb.Append(' ', depth * 2).AppendLine(line);
            if (view is ViewGroup group)
                foreach (var child in group.ShownChildren) Print(child, line != null ? depth + 1 : depth, sb);
        }

        /// <summary>"Button #startButton "Começar" [disabled]"; null for an unnamed view with nothing to read.</summary>
        private static string Describe(View view)
        {
            var name = ResourceTable.NameOf("Id", view.Id);
            var text = (view as TextView)?.Text;
            var state = new List<string>();
            if (!view.Enabled) state.Add("disabled");
            if (view is CompoundButton box) state.Add(box.Checked ? "checked" : "unchecked");
            if (view is TextView field && string.IsNullOrEmpty(text) && field.Hint != null) state.Add("hint: " + field.Hint);
            if (view is ImageView image && image.Drawable != null) state.Add("image: " + image.Drawable.Name);
            if (view is Spinner choice && choice.SelectedItem != null) state.Add("selected: " + choice.SelectedItem);
            if (view is ViewPager pager && pager.Adapter != null) state.Add("page " + (pager.CurrentItem + 1) + "/" + pager.Adapter.Count);
            if (view is AutoCompleteTextView list && list.Adapter != null)
                state.Add("choices: " + string.Join(" | ", Enumerable.Range(0, list.Adapter.Count).Select(i => i + " " + list.Adapter.ItemText(i))));
            if (view is Google.Android.Material.TextField.TextInputLayout input)
            {
                if (input.Hint != null) state.Add("hint: " + input.Hint);
                if (input.Error != null) state.Add("error: " + input.Error);
            }
            if (view.LayoutParameters.Behavior is Google.Android.Material.BottomSheet.BottomSheetBehavior sheet)
                state.Add(sheet.State == Google.Android.Material.BottomSheet.BottomSheetBehavior.StateExpanded ? "expanded" : "collapsed");
            if (name == null && string.IsNullOrEmpty(text) && state.Count == 0) return null;
            return view.GetType().Name + (name != null ? " #" + name : "") + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", " ") + "\"")
                   + (state.Count > 0 ? " [" + string.Join(", ", state) + "]" : "");
        }

        /// <summary>Closes what the app left open.</summary>
        public void Dispose()
        {
            Looper.MainLooper.Post(() => ActivityThread.Activities.Where(a => !a.IsFinishing).ToList().ForEach(a => a.Finish()));
            Looper.MainLooper.RunUntilIdle(timeout);
        }
    }
}
