// Stand-in for Android.Support.V4.App fragments: Fragment, FragmentActivity, FragmentManager and FragmentTransaction on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;
        internal int State, Index = -1, ContainerId;
        internal bool Detached;

        public Fragment() { }

        public FragmentActivity Activity { get; internal set; }
        public Android.Views.View View { get; internal set; }
        public Bundle Arguments { get; set; }
        public Android.Content.Res.Resources Resources => Attached.Resources;

        FragmentActivity Attached => Activity ?? throw new InvalidOperationException("Fragment " + GetType().Name + " not attached to Activity");

        public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        public void StartActivity(Intent intent) => Attached.StartActivity(intent);
        /// <summary>The result comes back to this fragment's OnActivityResult (its index rides in the upper bits of the code).</summary>
        public void StartActivityForResult(Intent intent, int requestCode) => Attached.StartActivityForResult(intent, ((Index + 1) << 16) + (requestCode & 0xffff));
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager manager;
        public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this);

        protected override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); SupportFragmentManager.MoveAll(Fragment.Created); }
        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.ExecutePending();
            SupportFragmentManager.MoveAll(Fragment.Started);
        }
        protected override void OnResume() { base.OnResume(); SupportFragmentManager.MoveAll(Fragment.Resumed); }
        protected override void OnPause() { SupportFragmentManager.MoveAll(Fragment.Started); base.OnPause(); }
        protected override void OnStop() { SupportFragmentManager.MoveAll(Fragment.ActivityCreated); base.OnStop(); }
        protected override void OnDestroy() { SupportFragmentManager.MoveAll(Fragment.Initializing); base.OnDestroy(); }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            int index = (requestCode >> 16) - 1;
            if (index < 0) { base.OnActivityResult(requestCode, resultCode, data); return; }
            SupportFragmentManager.FragmentAt(index)?.OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly List<Fragment> active = new List<Fragment>();
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<List<Action>> pending = new List<List<Action>>();
        int state;

        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal Fragment FragmentAt(int index) => index < active.Count ? active[index] : null;

        internal void Enqueue(List<Action> ops)
        {
            lock (pending) pending.Add(ops);
            Device.Phone.Looper.Post(ExecutePending);
        }

        /// <summary>Runs the committed transactions now (the UI thread does so after a commit, and the activity on start).</summary>
        internal void ExecutePending()
        {
            while (true)
            {
                List<Action> ops;
                lock (pending) { if (pending.Count == 0) return; ops = pending[0]; pending.RemoveAt(0); }
                if (!activity.IsDestroyed) foreach (var op in ops) op();
            }
        }

        internal void Add(Fragment f, int containerId)
        {
            f.ContainerId = containerId;
            f.Index = active.Count;
            active.Add(f);
            added.Add(f);
            MoveTo(f, Target(f));
        }

        internal void Remove(Fragment f)
        {
            if (!added.Remove(f)) return;
            MoveTo(f, Fragment.Initializing);
            active[f.Index] = null;
        }

        internal void Replace(int containerId, Fragment f)
        {
            foreach (var old in added.Where(x => x.ContainerId == containerId).ToList()) Remove(old);
            Add(f, containerId);
        }

        internal void Detach(Fragment f) { f.Detached = true; MoveTo(f, Target(f)); }
        internal void Attach(Fragment f) { f.Detached = false; MoveTo(f, Target(f)); }

        internal void MoveAll(int newState)
        {
            state = newState;
            foreach (var f in added.ToList()) MoveTo(f, Target(f));
        }

        int Target(Fragment f) => Math.Min(state, f.Detached ? Fragment.Created : Fragment.Resumed);

        /// <summary>Runs a fragment's lifecycle up or down to the given state, putting its view into (or out of) its container.</summary>
        void MoveTo(Fragment f, int target)
        {
            if (f.State < Fragment.Created && target >= Fragment.Created)
            {
                f.Activity = activity;
                f.OnAttach(activity);
                // OnCreate always gets null in this stub, while the support library passes the
                // fragment's saved state when the activity is being recreated.
                f.OnCreate(null);
                f.State = Fragment.Created;
            }
            if (f.State < Fragment.ActivityCreated && target >= Fragment.ActivityCreated)
            {
                var container = f.ContainerId == 0 ? null : activity.FindViewById(f.ContainerId) as ViewGroup
                    ?? throw new InvalidOperationException("No view found for id " + f.ContainerId + " for fragment " + f.GetType().Name);
                // OnCreateView and OnActivityCreated always get a null saved state here, unlike
                // the support library, which hands them the saved state on recreation.
                f.View = f.OnCreateView(activity.LayoutInflater, container, null);
                if (f.View != null) container?.AddView(f.View);
                f.OnActivityCreated(null);
                f.State = Fragment.ActivityCreated;
            }
            if (f.State < Fragment.Started && target >= Fragment.Started) { f.OnStart(); f.State = Fragment.Started; }
            if (f.State < Fragment.Resumed && target >= Fragment.Resumed) { f.OnResume(); f.State = Fragment.Resumed; }
            if (f.State > Fragment.Started && target <= Fragment.Started) { f.OnPause(); f.State = Fragment.Started; }
            if (f.State > Fragment.ActivityCreated && target <= Fragment.ActivityCreated) { f.OnStop(); f.State = Fragment.ActivityCreated; }
            if (f.State > Fragment.Created && target <= Fragment.Created)
            {
                f.OnDestroyView();
                if (f.View?.Parent is ViewGroup parent) parent.RemoveView(f.View);
                f.View = null;
                f.State = Fragment.Created;
            }
            if (f.State > Fragment.Initializing && target <= Fragment.Initializing)
            {
                f.OnDestroy();
                f.OnDetach();
                f.State = Fragment.Initializing;
                f.Activity = null;
            }
        }
    }

    /// <summary>Changes to the fragments of an activity; committed, they run on the UI thread.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { ops.Add(() => manager.Replace(containerViewId, fragment)); return this; }
        internal FragmentTransaction Add(int containerViewId, Fragment fragment) { ops.Add(() => manager.Add(fragment, containerViewId)); return this; }
        internal FragmentTransaction Attach(Fragment fragment) { ops.Add(() => manager.Attach(fragment)); return this; }
        internal FragmentTransaction Detach(Fragment fragment) { ops.Add(() => manager.Detach(fragment)); return this; }

        /// <summary>
        /// Commit never checks whether the activity has saved its state. The support library throws
        /// IllegalStateException in that case, which is why it has a separate
        /// CommitAllowingStateLoss; here that method is the same call.
        /// </summary>
        public int Commit() { manager.Enqueue(ops); return -1; }
        public int CommitAllowingStateLoss() => Commit();
    }
}
