// Stand-in for the Java side of the pull-to-refresh widget that 002 binds (com.dranerel.pulltorefresh.library): it keeps the mode,
// the state and the listeners, and calls the listeners back through JNIEnv as Java would. 002's C# classes reach it by JNI names.
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace JavaSide.Pulltorefresh
{
    /// <summary>A constant of a Java enum.</summary>
    public abstract class JavaEnum
    {
        readonly string name;
        protected JavaEnum(string name) { this.name = name; }
        public override string ToString() => name;
    }

    [JavaClass("com/dranerel/pulltorefresh/library/PullToRefreshBase$Mode")]
    public sealed class Mode : JavaEnum
    {
        internal readonly bool Start, End;   // the edges a pull may start from
        Mode(string name, bool start, bool end) : base(name) { Start = start; End = end; }
        public static readonly Mode DISABLED = new Mode("DISABLED", false, false);
        public static readonly Mode PULL_FROM_START = new Mode("PULL_FROM_START", true, false);
        public static readonly Mode PULL_FROM_END = new Mode("PULL_FROM_END", false, true);
        public static readonly Mode BOTH = new Mode("BOTH", true, true);
        public static readonly Mode MANUAL_REFRESH_ONLY = new Mode("MANUAL_REFRESH_ONLY", false, false);
        public static readonly Mode GOOGLE_STYLE = new Mode("GOOGLE_STYLE", true, false);
        public static readonly Mode PULL_DOWN_TO_REFRESH = PULL_FROM_START;
        public static readonly Mode PULL_UP_TO_REFRESH = PULL_FROM_END;

        /// <summary>The layout attribute ptrMode, with the values the app's Resource.Id lists for it.</summary>
        internal static Mode Parse(string value) => value switch
        {
            "disabled" => DISABLED,
            "pullFromStart" or "pullDownFromTop" => PULL_FROM_START,
            "pullFromEnd" or "pullUpFromBottom" => PULL_FROM_END,
            "both" => BOTH,
            "manualOnly" => MANUAL_REFRESH_ONLY,
            "google" => GOOGLE_STYLE,
            _ => throw new System.ArgumentException("ptrMode " + value),
        };
    }

    [JavaClass("com/dranerel/pulltorefresh/library/PullToRefreshBase$State")]
    public sealed class State : JavaEnum
    {
        State(string name) : base(name) { }
        public static readonly State RESET = new State("RESET"), PULL_TO_REFRESH = new State("PULL_TO_REFRESH"),
            RELEASE_TO_REFRESH = new State("RELEASE_TO_REFRESH"), REFRESHING = new State("REFRESHING"),
            MANUAL_REFRESHING = new State("MANUAL_REFRESHING"), OVERSCROLLING = new State("OVERSCROLLING");
    }

    [JavaClass("com/dranerel/pulltorefresh/library/PullToRefreshBase$Orientation")]
    public sealed class Orientation : JavaEnum
    {
        Orientation(string name) : base(name) { }
        public static readonly Orientation VERTICAL = new Orientation("VERTICAL"), HORIZONTAL = new Orientation("HORIZONTAL");
    }

    /// <summary>The widget: a LinearLayout (its C# peer) holding the refreshable view; a refresh runs from a pull or from the code.</summary>
    [JavaClass("com/dranerel/pulltorefresh/library/PullToRefreshBase")]
    public abstract class PullToRefreshBase
    {
        const string OnRefreshListener = "com/dranerel/pulltorefresh/library/PullToRefreshBase$OnRefreshListener";
        const string OnRefreshSig = "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;)V";
        const string OnPullEventSig = "(Lcom/dranerel/pulltorefresh/library/PullToRefreshBase;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$State;Lcom/dranerel/pulltorefresh/library/PullToRefreshBase$Mode;)V";

        Mode mode = Mode.PULL_FROM_START, currentMode = Mode.PULL_FROM_START;
        State state = State.RESET;
        object refreshListener, pullEventListener;   // Java objects of the app: JNIEnv calls them back
        View refreshableView;

        /// <summary>The widget's C# peer, which shares this object's handle.</summary>
        ViewGroup Widget => (ViewGroup)Java.Lang.Object.GetPeer(JNIEnv.HandleOf(this));

        protected abstract View createRefreshableView(Context context, IAttributeSet attrs);

        public void _init(Context context) => _init(context, (IAttributeSet)null);
        public void _init(Context context, Mode mode) { _init(context); this.mode = mode; }
        public void _init(Context context, Mode mode, object animationStyle) => _init(context, mode);
        public void _init(Context context, IAttributeSet attrs)
        {
            Widget.JavaInit(context, attrs);
            if (attrs?.GetAttributeValue(null, "ptrMode") is string m) mode = Mode.Parse(m);
            refreshableView = createRefreshableView(context, attrs);
            Widget.AddView(refreshableView);
        }

        /// <summary>The children that layout inflation gave the widget belong in its refreshable view.</summary>
        public void onFinishInflate()
        {
            var widget = Widget;
            if (refreshableView is ViewGroup holder)
                foreach (var child in Enumerable.Range(0, widget.ChildCount).Select(widget.GetChildAt).Where(c => c != refreshableView).ToList())
                    holder.AddView(child);
        }

        public Mode getMode() => mode;
        public void setMode(Mode mode) => this.mode = mode;
        public Mode getCurrentMode() => currentMode;
        public State getState() => state;
        public bool isRefreshing() => state == State.REFRESHING || state == State.MANUAL_REFRESHING;
        public bool isPullToRefreshEnabled() => mode.Start || mode.End;
        public View getRefreshableView() => refreshableView;
        public void setOnRefreshListener(object listener) => refreshListener = listener;
        public void setOnPullEventListener(object listener) => pullEventListener = listener;

        /// <summary>Whether a refresh asked by the code can start now: not while one runs.</summary>
        public bool canAutoFresh() => !isRefreshing();

        /// <summary>A refresh asked by the code: the start edge's listener runs, as for a pull down.</summary>
        public void setRefreshing() { if (!isRefreshing()) Refresh(Mode.PULL_FROM_START, State.MANUAL_REFRESHING); }
        public void onRefreshComplete() { if (isRefreshing()) SetState(State.RESET); }

        /// <summary>A pull by the user to its end: refused while refreshing or when the mode does not allow that edge.</summary>
        internal bool Pull(bool down)
        {
            if (isRefreshing() || !(down ? mode.Start : mode.End)) return false;
            currentMode = down ? Mode.PULL_FROM_START : Mode.PULL_FROM_END;
            SetState(State.PULL_TO_REFRESH);
            SetState(State.RELEASE_TO_REFRESH);
            Refresh(currentMode, State.REFRESHING);
            return true;
        }

        void Refresh(Mode edge, State refreshing)
        {
            currentMode = edge;
            SetState(refreshing);
            if (refreshListener == null) return;
            if (JNIEnv.IsA(refreshListener, OnRefreshListener)) JNIEnv.Invoke(refreshListener, "onRefresh", OnRefreshSig, this);
            else JNIEnv.Invoke(refreshListener, edge == Mode.PULL_FROM_END ? "onPullUpToRefresh" : "onPullDownToRefresh", OnRefreshSig, this);
        }

        void SetState(State s)
        {
            state = s;
            if (pullEventListener != null) JNIEnv.Invoke(pullEventListener, "onPullEvent", OnPullEventSig, this, s, currentMode);
        }
    }

    /// <summary>The widget whose refreshable view is a ScrollView.</summary>
    [JavaClass("com/dranerel/pulltorefresh/library/PullToRefreshScrollView")]
    public class PullToRefreshScrollView : PullToRefreshBase
    {
        protected override View createRefreshableView(Context context, IAttributeSet attrs) => new ScrollView(context);
        public Orientation getPullToRefreshScrollDirection() => Orientation.VERTICAL;
        // The device keeps no scroll positions: a pull command is taken as made at the edge.
        public bool isReadyForPullStart() => true;
        public bool isReadyForPullEnd() => true;
    }

    public static class PullDriver
    {
        /// <summary>
        /// The device's `pull ID down|up`: the pull-to-refresh widget that is the view or holds it is pulled from its start (down)
        /// or end (up) edge, on the calling (UI) thread. False when there is no such widget or it refused the pull.
        /// </summary>
        public static bool Pull(View view, bool down)
        {
            for (var v = view; v != null; v = v.Parent as View)
                if (JNIEnv.JavaObject(v.Handle) is PullToRefreshBase widget) return widget.Pull(down);
            return false;
        }
    }
}
