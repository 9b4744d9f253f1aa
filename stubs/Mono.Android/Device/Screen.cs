// Part of the headless device: the typed commands and the printed screen (DESIGN.md, "What the device prints" and "What it reads").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Device
{
    public static partial class Phone
    {
        /// <summary>Runs one typed command, waits for the app to settle and returns the screen.</summary>
        public static string Run(string command)
        {
            command = command.Trim();
            var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string error = null;
            if (words.Length > 0)
            {
                try { error = Execute(words, command); }
                catch (Exception e) { error = (e.InnerException ?? e).Message; }
            }
            WaitIdle();
            var screen = OnUi(Screen);
            return error == null ? screen : "! " + error + "\n" + screen;
        }

        static string Execute(string[] w, string line)
        {
            string Rest(int from) => string.Join(" ", line.Split(' ', from + 1, StringSplitOptions.RemoveEmptyEntries).Skip(from));
            switch (w[0])
            {
                case "screen": return null;
                case "quit": ExitApp(0); return null;
                case "wait": Thread.Sleep(int.Parse(w[1])); return null;
                case "back": OnUi(Back); return null;
                case "hold": // a finger held on the view for MS milliseconds, then lifted
                    // The held finger sends only Down and, after the sleep, Up, with no Move
                    // events in between. The sleep runs off the UI thread, so the app keeps
                    // running during the hold. The view is looked up again for Up.
                    OnUi(() => Find(w[1]).Finger(MotionEventActions.Down));
                    Thread.Sleep(int.Parse(w[2]));
                    return OnUi(() => { Find(w[1]).Finger(MotionEventActions.Up); return (string)null; });
                case "boot": // the phone has started: BOOT_COMPLETED goes to the app's receivers
                    SendBroadcast(Application, new Android.Content.Intent("android.intent.action.BOOT_COMPLETED"));
                    return null;
                case "click" when w.Length >= 5 && w[2] == "in":
                    return OnUi(() => { var item = Item(w[3], int.Parse(w[4])); var v = Find(item, w[1]); v.Tap(); return (string)null; });
                case "click": return OnUi(() => { Find(w[1]).Tap(); return (string)null; });
                case "type" when w.Length >= 6 && w[2] == "in":
                    return OnUi(() => { ((TextView)Find(Item(w[3], int.Parse(w[4])), w[1])).Type(Rest(5)); return (string)null; });
                case "type":
                    return OnUi(() =>
                    {
                        if (Find(w[1]) is not TextView t) return w[1] + " takes no text";
                        t.Type(w.Length > 2 ? Rest(2) : "");
                        return null;
                    });
                case "enter":
                    return OnUi(() => { if (Find(w[1]) is TextView t) t.PressAction(); else return w[1] + " takes no text"; return null; });
                case "check":
                    return OnUi(() => { if (Find(w[1]) is CompoundButton b) b.PerformClick(); else return w[1] + " is no check box"; return null; });
                case "item":
                    return OnUi(() =>
                    {
                        var list = Find(w[1]) as AdapterView ?? throw new InvalidOperationException(w[1] + " is no list");
                        int n = int.Parse(w[2]);
                        // On a ListView, click positions count the header rows first, while n
                        // counts only adapter rows. With 2 headers, item 0 is clicked at position
                        // 2.
                        int headers = list is ListView lv ? lv.HeaderViewsCount : 0;
                        var view = Item(w[1], n);
                        // A row that listens to its own clicks takes the tap, as on a phone; else the list's item click.
                        if (!view.Tap()) list.PerformItemClick(view, n + headers, list.GetItemIdAtPosition(n));
                        return (string)null;
                    });
                case "start": // as `adb shell am start`: an activity of the app by its class name, over the top one, with KEY=VALUE string extras
                    return OnUi(() =>
                    {
                        var t = w.Length > 1 ? app?.GetType(w[1]) ?? app?.GetType("alsavex." + w[1]) : null;
                        if (t == null || !typeof(Activity).IsAssignableFrom(t)) return "no activity " + (w.Length > 1 ? w[1] : "");
                        Android.Content.Context from = (Android.Content.Context)Top ?? Application;
                        var intent = new Android.Content.Intent(from, t);
                        foreach (var extra in w.Skip(2).Where(x => x.IndexOf('=') > 0)) // string extras, as `am start --es KEY VALUE`
                            intent.PutExtra(extra.Substring(0, extra.IndexOf('=')), extra.Substring(extra.IndexOf('=') + 1));
                        StartActivity(from, intent, -1);
                        return null;
                    });
                case "dialog":
                    return OnUi(() => Windows.LastOrDefault()?.Press(Rest(1)) == true ? null : "no dialog button " + Rest(1));
                case "pull":
                    return OnUi(() =>
                    {
                        bool ok = JavaSide.Pulltorefresh.PullDriver.Pull(Find(w[1]), w.Length < 3 || w[2] == "down");
                        return ok ? null : w[1] + " does not pull " + (w.Length < 3 ? "down" : w[2]);
                    });
                case "scroll":
                    return OnUi(() => { (Find(w[1]) as AbsListView ?? throw new InvalidOperationException(w[1] + " is no list")).ScrollToEnd(); return (string)null; });
                default:
                    return Commands.TryGetValue(w[0], out var f) ? OnUi(() => f(w, line)) : "unknown command " + w[0];
            }
        }

        /// <summary>Commands that one job needs beyond the common ones (registered by other parts of the device).</summary>
        public static readonly Dictionary<string, Func<string[], string, string>> Commands = new Dictionary<string, Func<string[], string, string>>();

        static void Back()
        {
            var win = Windows.LastOrDefault();
            if (win != null) { win.Back(); return; }
            var top = Top;
            if (top == null) return;
            if (!top.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back)))
                top.OnBackPressed();
            top.OnKeyUp(Keycode.Back, new KeyEvent(KeyEventActions.Up, Keycode.Back));
        }

        /// <summary>The view with this Resource.Id name in the topmost window that holds it.</summary>
        public static View Find(string idName)
        {
            int id = Resources.Find("Id", idName);
            if (id == 0) throw new InvalidOperationException("no Resource.Id." + idName);
            foreach (var w in Windows.Reverse())
                if (w.Content?.FindViewById(id) is View v) return v;
            return Top?.FindViewById(id) ?? throw new InvalidOperationException(idName + " is not on the screen");
        }

        static View Find(View root, string idName)
        {
            int id = Resources.Find("Id", idName);
            return root.FindViewById(id) ?? throw new InvalidOperationException(idName + " is not in that item");
        }

        static View Item(string listId, int n)
        {
            var list = Find(listId) as AdapterView ?? throw new InvalidOperationException(listId + " is no list");
            if (n < 0 || n >= list.Count) throw new InvalidOperationException(listId + " has no item " + n);
            return list.RenderItems()[n];
        }

        // ---- printing ----

        static string Screen()
        {
            var sb = new StringBuilder();
            if (Exited || Top == null) sb.AppendLine("(the app is not running)");
            else
            {
                sb.AppendLine(Top.GetType().FullName);
                if (Top.ContentView != null) Print(sb, Top.ContentView, 1);
            }
            foreach (var w in Windows)
            {
                sb.AppendLine(w.Describe());
                if (w.Content != null) Print(sb, w.Content, 1);
            }
            // Toasts and crashes print once and are then dropped. Notifications are not cleared
            // here, so they repeat on every later screen.
            lock (toasts) { foreach (var t in toasts) sb.AppendLine("[toast] " + t); toasts.Clear(); }
            lock (notifications) foreach (var n in notifications) sb.AppendLine("[notification] " + n);
            lock (crashes) { foreach (var c in crashes) sb.AppendLine("[crash] " + c); crashes.Clear(); }
            return sb.ToString().TrimEnd('\n');
        }

        internal static string DescribeTree(View v)
        {
            if (v == null) return "";
            var sb = new StringBuilder();
            Print(sb, v, 0);
            return sb.ToString().Trim().Replace("\n", " ");
        }

        static void Print(StringBuilder sb, View v, int depth)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            // An id that the app's Resource.Id does not name and that lies below 0x7F000000 is
            // looked up among the Android.Resource.Id constants. Other ids print without a name.
            string name = v.Id > 0 ? Resources.NameOf("Id", v.Id) ?? (v.Id < 0x7F000000 ? AndroidIdName(v.Id) : null) : null;
            string text = v.Describe();
            bool shown = name != null || text != null;
            if (shown)
            {
                sb.Append(new string(' ', depth * 2)).Append(v.GetType().Name);
                if (name != null) sb.Append('#').Append(name);
                if (text != null) sb.Append(' ').Append(text);
                sb.AppendLine();
            }
            int inner = shown ? depth + 1 : depth;
            if (v is ListView lv) foreach (var h in lv.Headers) Print(sb, h, inner);
            if (v is AdapterView av && av.RawAdapter != null)
            {
                var items = av.RenderItems();
                for (int i = 0; i < items.Count; i++)
                {
                    sb.Append(new string(' ', inner * 2)).Append('[').Append(i).Append(']').AppendLine();
                    Print(sb, items[i], inner + 1);
                }
                if (items.Count == 0 && av.EmptyView != null) Print(sb, av.EmptyView, inner);
            }
            if (v is ListView lf) foreach (var f in lf.Footers) Print(sb, f, inner);
            // An adapter view's empty view shows in its place, only while it has no items (as AdapterView does).
            if (v is ViewGroup g)
                foreach (var c in g.VisibleChildren)
                    if (!g.VisibleChildren.Any(k => k is AdapterView a && a.EmptyView == c)) Print(sb, c, inner);
        }

        static string AndroidIdName(int id) => typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;
    }
}
