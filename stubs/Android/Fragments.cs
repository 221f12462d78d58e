// Stand-in for AndroidX.Fragment.App and AndroidX.Activity: fragments go through their
// lifecycle under a FragmentManager with transactions and a back stack; their views are placed
// in the container with the given id in the host's view tree.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.App
{
    [Flags]
    public enum PopBackStackFlags
    {
        None = 0,
        Inclusive = 1
    }
}

namespace AndroidX.Activity
{
    public abstract class OnBackPressedCallback : Java.Lang.Object
    {
        protected OnBackPressedCallback(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; set; }

        public abstract void HandleOnBackPressed();
    }

    public class OnBackPressedDispatcher : Java.Lang.Object
    {
        /// <summary>
        /// Nothing in this stub adds to this list, because it has no AddCallback, so back always
        /// goes to the fallback. AndroidX's dispatcher takes callbacks registered through
        /// AddCallback, and the last enabled one handles back.
        /// </summary>
        private readonly List<OnBackPressedCallback> _callbacks = new List<OnBackPressedCallback>();
        private readonly Action _fallback;

        public OnBackPressedDispatcher(Action fallback)
        {
            _fallback = fallback;
        }

        public bool HasEnabledCallbacks => _callbacks.Any(c => c.Enabled);

        /// <summary>
        /// The last enabled callback handles back; with none the fallback runs.
        /// </summary>
        public void OnBackPressed()
        {
            var callback = _callbacks.LastOrDefault(c => c.Enabled);
            if (callback != null)
            {
                callback.HandleOnBackPressed();
                return;
            }

            _fallback?.Invoke();
        }
    }

    public class ComponentActivity : Android.App.Activity
    {
        private OnBackPressedDispatcher _dispatcher;

        public ComponentActivity()
        {
        }

        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public OnBackPressedDispatcher OnBackPressedDispatcher => _dispatcher ??= new OnBackPressedDispatcher(DefaultBack);

        internal virtual void DefaultBack() => Finish();

        /// <summary>
        /// Back goes to the dispatcher's callbacks first.
        /// </summary>
        public override void OnBackPressed()
        {
            var callbacks = _dispatcher;
            if (callbacks != null && callbacks.HasEnabledCallbacks)
            {
                callbacks.OnBackPressed();
                return;
            }

            DefaultBack();
        }
    }
}

namespace AndroidX.Fragment.App
{
    internal enum FragmentState
    {
        Initializing = 0,
        Attached = 1,
        Created = 2,
        ViewCreated = 3,
        Started = 4,
        Resumed = 5
    }

    /// <summary>
    /// A fragment: the manager moves it through its lifecycle; its view goes in its container.
    /// </summary>
    [Register("androidx/fragment/app/Fragment")]
    public partial class Fragment : Java.Lang.Object, IComponentCallbacks
    {
        private FragmentManager _childManager;
        private bool _created;

        public Fragment()
        {
        }

        public Fragment(int contentLayoutId)
        {
            ContentLayoutId = contentLayoutId;
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal int ContentLayoutId { get; }

        internal FragmentState State { get; set; }

        internal int ContainerId { get; set; }

        internal bool RemovedToBackStack { get; set; }

        public FragmentActivity Activity => Manager?.Activity;

        public Context Context => Activity;

        public Bundle Arguments { get; set; }

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public bool IsAdded => Manager != null && Manager.IsAddedFragment(this);

        public bool IsDetached { get; internal set; }

        public bool IsRemoving { get; internal set; }

        public bool IsHidden { get; internal set; }

        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

        public bool HasOptionsMenu { get; set; }

        /// <summary>
        /// In this stub this is always true, because nothing can set it. AndroidX lets
        /// SetMenuVisibility change it, and a fragment whose menu visibility is off adds no options
        /// menu.
        /// </summary>
        public bool MenuVisibility { get; private set; } = true;

        public Java.Lang.Object SharedElementEnterTransition { get; set; }

        internal FragmentManager Manager { get; set; }

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ChildFragmentManager => _childManager ??= new FragmentManager(this);

        public Fragment ParentFragment => Manager?.ParentFragment;

        public Resources Resources => RequireContext().Resources;

        public LayoutInflater LayoutInflater => OnGetLayoutInflater(null);

        /// <summary>
        /// This Lifecycle has no current state and takes no observers. AndroidX gives each fragment
        /// a lifecycle whose state follows the fragment's own state and notifies registered
        /// observers.
        /// </summary>
        public Android.Arch.Lifecycle.Lifecycle Lifecycle { get; } = new Android.Arch.Lifecycle.Lifecycle();

        public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.");

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnAttachFragment(Fragment childFragment)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState) => LayoutInflater.From(RequireContext());

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => ContentLayoutId != 0 ? inflater.Inflate(ContentLayoutId, container, false) : null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnLowMemory()
        {
        }

        internal bool CreatedOnce
        {
            get => _created;
            set => _created = value;
        }

        internal FragmentManager ChildManagerIfAny => _childManager;

        /// <summary>
        /// Hooks for DialogFragment.
        /// </summary>
        internal virtual LayoutInflater PerformGetLayoutInflater() => OnGetLayoutInflater(null);

        internal virtual void AfterViewCreated(View view)
        {
        }

        internal virtual void AfterStart()
        {
        }

        internal virtual void BeforeStop()
        {
        }

        internal virtual void BeforeDestroyView()
        {
        }

        public override string ToString() => GetType().Name + "{" + (Tag != null ? "tag=" + Tag + " " : string.Empty) + (ContainerId != 0 ? "id=" + AndroidStub.ResourceTable.IdName(ContainerId) : string.Empty) + "}";
    }

    public interface IComponentCallbacks : IJavaObject
    {
    }

    public interface IBackStackEntry : IJavaObject
    {
        int Id { get; }

        string Name { get; }
    }

    public class FragmentFactory : Java.Lang.Object
    {
        /// <summary>
        /// Creates a fragment by class name (Java.Lang.Class.Name, [Register] name or .NET full
        /// name) through its parameterless constructor.
        /// </summary>
        public virtual Fragment Instantiate(Java.Lang.ClassLoader classLoader, string className)
        {
            // The class loader argument is ignored here and the type is looked up by name alone.
            // AndroidX loads the class through the given class loader.
            var type = Java.Lang.Class.TypeOf(className) ?? throw new Fragment.InstantiationException("Unable to instantiate fragment " + className + ": class not found");
            return (Fragment)Activator.CreateInstance(type, true);
        }
    }

    public abstract class FragmentLifecycleCallbacks : Java.Lang.Object
    {
        public virtual void OnFragmentAttached(FragmentManager fm, Fragment f, Context context)
        {
        }

        public virtual void OnFragmentCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState)
        {
        }

        public virtual void OnFragmentViewCreated(FragmentManager fm, Fragment f, View v, Bundle savedInstanceState)
        {
        }

        public virtual void OnFragmentStarted(FragmentManager fm, Fragment f)
        {
        }

        public virtual void OnFragmentResumed(FragmentManager fm, Fragment f)
        {
        }

        public virtual void OnFragmentPaused(FragmentManager fm, Fragment f)
        {
        }

        public virtual void OnFragmentStopped(FragmentManager fm, Fragment f)
        {
        }

        public virtual void OnFragmentViewDestroyed(FragmentManager fm, Fragment f)
        {
        }

        public virtual void OnFragmentDestroyed(FragmentManager fm, Fragment f)
        {
        }

        public virtual void OnFragmentDetached(FragmentManager fm, Fragment f)
        {
        }
    }

    /// <summary>
    /// Keeps the added fragments and the back stack of one host (activity or parent fragment).
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        private readonly List<Fragment> _added = new List<Fragment>();
        private readonly List<Fragment> _active = new List<Fragment>();
        private readonly List<BackStackRecord> _backStack = new List<BackStackRecord>();
        private readonly List<BackStackRecord> _pending = new List<BackStackRecord>();
        private readonly List<IOnBackStackChangedListener> _listeners = new List<IOnBackStackChangedListener>();
        private readonly List<FragmentLifecycleCallbacks> _callbacks = new List<FragmentLifecycleCallbacks>();
        private bool _executing;
        private bool _pendingPosted;
        private FragmentState _hostState;
        private int _nextRecordId;

        internal FragmentManager(FragmentActivity activity)
        {
            HostActivity = activity;
        }

        internal FragmentManager(Fragment parent)
        {
            ParentFragment = parent;
        }

        internal FragmentActivity HostActivity { get; }

        public Fragment ParentFragment { get; }

        internal FragmentActivity Activity => HostActivity ?? ParentFragment?.Activity;

        public FragmentFactory FragmentFactory { get; set; } = new FragmentFactory();

        public IList<Fragment> Fragments => _added.ToList();

        public int BackStackEntryCount => _backStack.Count;

        public bool IsDestroyed { get; private set; }

        public event EventHandler BackStackChanged;

        internal bool IsAddedFragment(Fragment fragment) => _added.Contains(fragment);

        internal IEnumerable<Fragment> Added => _added;

        public FragmentTransaction BeginTransaction() => new BackStackRecord(this);

        public IBackStackEntry GetBackStackEntryAt(int index) => _backStack[index];

        public Fragment FindFragmentById(int id)
        {
            var found = _added.LastOrDefault(f => f.Id == id || f.ContainerId == id);
            return found ?? _active.LastOrDefault(f => f.Id == id || f.ContainerId == id);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            if (tag == null)
            {
                return null;
            }

            return _added.LastOrDefault(f => f.Tag == tag) ?? _active.LastOrDefault(f => f.Tag == tag);
        }

        internal void Enqueue(BackStackRecord record)
        {
            _pending.Add(record);
            if (!_pendingPosted)
            {
                _pendingPosted = true;
                AndroidStub.Device.MainLoop.Post(() =>
                {
                    _pendingPosted = false;
                    ExecutePendingTransactions();
                });
            }
        }

        internal int NextRecordId() => _nextRecordId++;

        /// <summary>
        /// Runs the committed transactions now.
        /// </summary>
        public bool ExecutePendingTransactions()
        {
            // A nested call while a transaction is running just returns false in this stub.
            // AndroidX throws IllegalStateException, because the FragmentManager is already
            // executing transactions.
            if (_executing)
            {
                return false;
            }

            var any = false;
            while (_pending.Count > 0)
            {
                var record = _pending[0];
                _pending.RemoveAt(0);
                Execute(record);
                any = true;
            }

            return any;
        }

        internal void ExecuteNow(BackStackRecord record)
        {
            ExecutePendingTransactions();
            Execute(record);
        }

        private void Execute(BackStackRecord record)
        {
            _executing = true;
            try
            {
                record.Run(this);
                if (record.AddedToBackStack)
                {
                    _backStack.Add(record);
                    RaiseBackStackChanged();
                }
            }
            finally
            {
                _executing = false;
            }

            Activity?.InvalidateOptionsMenu();
        }

        private void RaiseBackStackChanged()
        {
            foreach (var listener in _listeners.ToList())
            {
                listener.OnBackStackChanged();
            }

            BackStackChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool PopBackStackImmediate() => Pop(null, -1, 0, true);

        public bool PopBackStackImmediate(string name, int flags) => Pop(name, -1, flags, false);

        private bool Pop(string name, int id, int flags, bool topOnly)
        {
            ExecutePendingTransactions();
            if (_backStack.Count == 0)
            {
                return false;
            }

            var inclusive = (flags & PopBackStackInclusive) != 0;
            int index;
            if (topOnly || (name == null && id < 0 && !inclusive))
            {
                index = _backStack.Count - 1;
            }
            else if (name == null && id < 0)
            {
                index = 0;
            }
            else
            {
                index = _backStack.FindLastIndex(r => name != null ? r.Name == name : r.Id == id);
                if (index < 0)
                {
                    return false;
                }

                if (inclusive)
                {
                    while (index > 0 && (name != null ? _backStack[index - 1].Name == name : _backStack[index - 1].Id == id))
                    {
                        index--;
                    }
                }
                else
                {
                    index++;
                }
            }

            if (index >= _backStack.Count)
            {
                return false;
            }

            _executing = true;
            try
            {
                for (var i = _backStack.Count - 1; i >= index; i--)
                {
                    var record = _backStack[i];
                    _backStack.RemoveAt(i);
                    record.Reverse(this);
                }
            }
            finally
            {
                _executing = false;
            }

            RaiseBackStackChanged();
            Activity?.InvalidateOptionsMenu();
            return true;
        }

        internal void AddFragment(Fragment fragment, bool moveToHostState = true)
        {
            if (_added.Contains(fragment))
            {
                throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment);
            }

            if (!_active.Contains(fragment))
            {
                _active.Add(fragment);
            }

            _added.Add(fragment);
            fragment.IsRemoving = false;
            fragment.IsDetached = false;
            fragment.RemovedToBackStack = false;
            if (moveToHostState)
            {
                MoveTo(fragment, _hostState);
            }
        }

        internal void RemoveFragment(Fragment fragment, bool keepInstance)
        {
            _added.Remove(fragment);
            fragment.IsRemoving = true;
            fragment.RemovedToBackStack = keepInstance;
            MoveTo(fragment, keepInstance ? FragmentState.Created : FragmentState.Initializing);
            if (!keepInstance)
            {
                _active.Remove(fragment);
            }
        }

        internal void DetachFragment(Fragment fragment)
        {
            _added.Remove(fragment);
            fragment.IsDetached = true;
            MoveTo(fragment, FragmentState.Created);
        }

        internal void AttachFragment(Fragment fragment)
        {
            fragment.IsDetached = false;
            if (!_added.Contains(fragment))
            {
                _added.Add(fragment);
            }

            MoveTo(fragment, _hostState);
        }

        internal void SetHidden(Fragment fragment, bool hidden)
        {
            if (fragment.IsHidden == hidden)
            {
                return;
            }

            fragment.IsHidden = hidden;
            if (fragment.View != null)
            {
                fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            }

            fragment.OnHiddenChanged(hidden);
        }

        /// <summary>
        /// Moves every added fragment to the host's state (activity or parent fragment).
        /// </summary>
        internal void DispatchState(FragmentState state)
        {
            _hostState = state;
            if (state == FragmentState.Initializing)
            {
                IsDestroyed = true;
            }
            else
            {
                IsDestroyed = false;
            }

            var fragments = state >= _lastState ? _added.ToList() : _added.AsEnumerable().Reverse().ToList();
            _lastState = state;
            foreach (var fragment in fragments)
            {
                MoveTo(fragment, state);
            }

            if (state == FragmentState.Initializing)
            {
                foreach (var fragment in _active.ToList())
                {
                    MoveTo(fragment, FragmentState.Initializing);
                }

                _active.Clear();
                _added.Clear();
                _backStack.Clear();
            }
        }

        private FragmentState _lastState;

        internal ViewGroup FindContainer(int id)
        {
            if (ParentFragment != null)
            {
                return ParentFragment.View?.FindViewById(id) as ViewGroup;
            }

            return HostActivity?.FindViewById(id) as ViewGroup;
        }

        private void Each(Action<FragmentLifecycleCallbacks> call)
        {
            foreach (var callback in _callbacks.ToList())
            {
                call(callback);
            }
        }

        internal void MoveTo(Fragment f, FragmentState target)
        {
            if (f.IsDetached && target > FragmentState.Created)
            {
                target = FragmentState.Created;
            }

            while (f.State < target)
            {
                switch (f.State)
                {
                    case FragmentState.Initializing:
                        f.Manager = this;
                        f.State = FragmentState.Attached;
                        f.OnAttach(Activity);
                        ParentFragment?.OnAttachFragment(f);
                        Each(c => c.OnFragmentAttached(this, f, Activity));
                        break;
                    case FragmentState.Attached:
                        f.State = FragmentState.Created;
                        if (!f.CreatedOnce)
                        {
                            f.CreatedOnce = true;
                            // Every lifecycle call in this stub gets a null Bundle, because it
                            // keeps no saved state. AndroidX passes the saved instance state when
                            // it recreates a fragment.
                            f.OnCreate(null);
                            Each(c => c.OnFragmentCreated(this, f, null));
                        }

                        f.ChildManagerIfAny?.DispatchState(FragmentState.Created);
                        break;
                    case FragmentState.Created:
                        CreateView(f);
                        f.State = FragmentState.ViewCreated;
                        f.OnActivityCreated(null);
                        f.OnViewStateRestored(null);
                        f.ChildFragmentManager.DispatchState(FragmentState.ViewCreated);
                        break;
                    case FragmentState.ViewCreated:
                        f.State = FragmentState.Started;
                        f.OnStart();
                        f.AfterStart();
                        Each(c => c.OnFragmentStarted(this, f));
                        f.ChildManagerIfAny?.DispatchState(FragmentState.Started);
                        break;
                    case FragmentState.Started:
                        f.State = FragmentState.Resumed;
                        f.OnResume();
                        Each(c => c.OnFragmentResumed(this, f));
                        f.ChildManagerIfAny?.DispatchState(FragmentState.Resumed);
                        break;
                }
            }

            while (f.State > target)
            {
                switch (f.State)
                {
                    case FragmentState.Resumed:
                        f.ChildManagerIfAny?.DispatchState(FragmentState.Started);
                        f.OnPause();
                        f.State = FragmentState.Started;
                        Each(c => c.OnFragmentPaused(this, f));
                        break;
                    case FragmentState.Started:
                        f.ChildManagerIfAny?.DispatchState(FragmentState.ViewCreated);
                        f.BeforeStop();
                        f.OnStop();
                        f.State = FragmentState.ViewCreated;
                        Each(c => c.OnFragmentStopped(this, f));
                        break;
                    case FragmentState.ViewCreated:
                        f.ChildManagerIfAny?.DispatchState(FragmentState.Created);
                        f.BeforeDestroyView();
                        f.OnDestroyView();
                        if (f.View != null)
                        {
                            (f.View.Parent as ViewGroup)?.RemoveView(f.View);
                        }

                        f.View = null;
                        f.State = FragmentState.Created;
                        Each(c => c.OnFragmentViewDestroyed(this, f));
                        break;
                    case FragmentState.Created:
                        f.ChildManagerIfAny?.DispatchState(FragmentState.Initializing);
                        f.OnDestroy();
                        f.CreatedOnce = false;
                        f.State = FragmentState.Attached;
                        Each(c => c.OnFragmentDestroyed(this, f));
                        break;
                    case FragmentState.Attached:
                        f.OnDetach();
                        f.State = FragmentState.Initializing;
                        Each(c => c.OnFragmentDetached(this, f));
                        f.Manager = null;
                        break;
                }
            }
        }

        private void CreateView(Fragment f)
        {
            ViewGroup container = null;
            if (f.ContainerId != 0)
            {
                container = FindContainer(f.ContainerId);
                if (container == null)
                {
                    throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.ContainerId.ToString("x") + " (" + AndroidStub.ResourceTable.IdName(f.ContainerId) + ") for fragment " + f);
                }
            }

            var inflater = f.PerformGetLayoutInflater();
            var view = f.OnCreateView(inflater, container, null);
            f.View = view;
            if (view != null)
            {
                if (container != null && view.Parent == null)
                {
                    container.AddView(view);
                }

                if (f.IsHidden)
                {
                    view.Visibility = ViewStates.Gone;
                }

                f.OnViewCreated(view, null);
                Each(c => c.OnFragmentViewCreated(this, f, view, null));
            }

            f.AfterViewCreated(view);
        }

        public override string ToString() => "FragmentManager{" + (ParentFragment != null ? "child of " + ParentFragment : HostActivity?.GetType().Name) + "}";

        public interface IOnBackStackChangedListener : IJavaObject
        {
            void OnBackStackChanged();
        }
    }

    /// <summary>
    /// This stub's transactions offer no Hide, Show, Detach, Attach or SetReorderingAllowed, which
    /// AndroidX's FragmentTransaction has. So the matching cases in BackStackRecord are never
    /// reached.
    /// </summary>
    public abstract class FragmentTransaction : Java.Lang.Object
    {
        public abstract FragmentTransaction Add(Fragment fragment, string tag);

        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);

        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);

        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);

        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);

        public abstract FragmentTransaction Remove(Fragment fragment);

        public abstract FragmentTransaction AddToBackStack(string name);

        public abstract FragmentTransaction DisallowAddToBackStack();

        public abstract int Commit();

        public abstract int CommitAllowingStateLoss();

        public abstract void CommitNow();

        public abstract void CommitNowAllowingStateLoss();

        public bool IsAddToBackStackAllowed { get; protected set; } = true;

        public bool IsEmpty => Count == 0;

        protected abstract int Count { get; }
    }

    internal sealed class BackStackRecord : FragmentTransaction, IBackStackEntry
    {
        private enum Cmd
        {
            Add,
            Replace,
            Remove,
            Hide,
            Show,
            Detach,
            Attach
        }

        private class Op
        {
            public Cmd Cmd;
            public Fragment Fragment;
            public int ContainerId;
            public string Tag;
            public List<Fragment> Removed = new List<Fragment>();
        }

        private readonly FragmentManager _manager;
        private readonly List<Op> _ops = new List<Op>();
        private bool _committed;

        public BackStackRecord(FragmentManager manager)
        {
            _manager = manager;
        }

        public int Id { get; private set; } = -1;

        public string Name { get; private set; }

        public bool AddedToBackStack { get; private set; }

        protected override int Count => _ops.Count;

        private FragmentTransaction AddOp(Cmd cmd, Fragment fragment, int containerId = 0, string tag = null)
        {
            if (fragment == null)
            {
                throw new Java.Lang.IllegalArgumentException("Cannot " + cmd + " a null fragment");
            }

            _ops.Add(new Op { Cmd = cmd, Fragment = fragment, ContainerId = containerId, Tag = tag });
            return this;
        }

        public override FragmentTransaction Add(Fragment fragment, string tag) => AddOp(Cmd.Add, fragment, 0, tag);

        public override FragmentTransaction Add(int containerViewId, Fragment fragment) => AddOp(Cmd.Add, fragment, containerViewId);

        public override FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => AddOp(Cmd.Add, fragment, containerViewId, tag);

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment) => AddOp(Cmd.Replace, fragment, containerViewId);

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => AddOp(Cmd.Replace, fragment, containerViewId, tag);

        public override FragmentTransaction Remove(Fragment fragment) => AddOp(Cmd.Remove, fragment);

        public override FragmentTransaction AddToBackStack(string name)
        {
            if (!IsAddToBackStackAllowed)
            {
                throw new Java.Lang.IllegalStateException("This FragmentTransaction is not allowed to be added to the back stack.");
            }

            AddedToBackStack = true;
            Name = name;
            return this;
        }

        public override FragmentTransaction DisallowAddToBackStack()
        {
            if (AddedToBackStack)
            {
                throw new Java.Lang.IllegalStateException("This transaction is already being added to the back stack");
            }

            IsAddToBackStackAllowed = false;
            return this;
        }

        private void MarkCommitted()
        {
            if (_committed)
            {
                throw new Java.Lang.IllegalStateException("commit already called");
            }

            _committed = true;
            Id = AddedToBackStack ? _manager.NextRecordId() : -1;
        }

        public override int Commit()
        {
            MarkCommitted();
            _manager.Enqueue(this);
            return Id;
        }

        public override int CommitAllowingStateLoss() => Commit();

        public override void CommitNow()
        {
            if (AddedToBackStack)
            {
                throw new Java.Lang.IllegalStateException("This transaction is already being added to the back stack");
            }

            MarkCommitted();
            _manager.ExecuteNow(this);
        }

        public override void CommitNowAllowingStateLoss() => CommitNow();

        internal void Run(FragmentManager manager)
        {
            foreach (var op in _ops)
            {
                var f = op.Fragment;
                switch (op.Cmd)
                {
                    case Cmd.Add:
                        Prepare(f, op);
                        manager.AddFragment(f);
                        break;
                    case Cmd.Replace:
                        op.Removed = manager.Added.Where(x => x.ContainerId == op.ContainerId && x != f).ToList();
                        foreach (var old in op.Removed)
                        {
                            manager.RemoveFragment(old, AddedToBackStack);
                        }

                        Prepare(f, op);
                        if (!manager.IsAddedFragment(f))
                        {
                            manager.AddFragment(f);
                        }

                        break;
                    case Cmd.Remove:
                        manager.RemoveFragment(f, AddedToBackStack);
                        break;
                    case Cmd.Hide:
                        manager.SetHidden(f, true);
                        break;
                    case Cmd.Show:
                        manager.SetHidden(f, false);
                        break;
                    case Cmd.Detach:
                        manager.DetachFragment(f);
                        break;
                    case Cmd.Attach:
                        manager.AttachFragment(f);
                        break;
                }
            }
        }

        private static void Prepare(Fragment f, Op op)
        {
            // A new tag or container id overwrites the fragment's old one in this stub. AndroidX
            // throws IllegalStateException when a transaction tries to change an already-set tag
            // or container id.
            if (op.Tag != null)
            {
                f.Tag = op.Tag;
            }

            if (op.ContainerId != 0)
            {
                f.ContainerId = op.ContainerId;
                f.Id = op.ContainerId;
            }
        }

        internal void Reverse(FragmentManager manager)
        {
            for (var i = _ops.Count - 1; i >= 0; i--)
            {
                var op = _ops[i];
                var f = op.Fragment;
                switch (op.Cmd)
                {
                    case Cmd.Add:
                        manager.RemoveFragment(f, false);
                        break;
                    case Cmd.Replace:
                        manager.RemoveFragment(f, false);
                        foreach (var old in op.Removed)
                        {
                            manager.AddFragment(old);
                        }

                        break;
                    case Cmd.Remove:
                        manager.AddFragment(f);
                        break;
                    case Cmd.Hide:
                        manager.SetHidden(f, false);
                        break;
                    case Cmd.Show:
                        manager.SetHidden(f, true);
                        break;
                    case Cmd.Detach:
                        manager.AttachFragment(f);
                        break;
                    case Cmd.Attach:
                        manager.DetachFragment(f);
                        break;
                }
            }
        }

        public override string ToString() => "BackStackEntry{" + Id + (Name != null ? " " + Name : string.Empty) + "}";
    }

    /// <summary>
    /// An activity that hosts fragments (SupportFragmentManager follows its lifecycle).
    /// </summary>
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        private FragmentManager _manager;

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager => _manager ??= new FragmentManager(this);

        internal override void PerformCreate(Bundle savedInstanceState)
        {
            SupportFragmentManager.DispatchState(FragmentState.Created);
            base.PerformCreate(savedInstanceState);
            SupportFragmentManager.DispatchState(FragmentState.ViewCreated);
        }

        internal override void PerformStart(bool restart)
        {
            base.PerformStart(restart);
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchState(FragmentState.Started);
        }

        internal override void PerformResume()
        {
            base.PerformResume();
            SupportFragmentManager.DispatchState(FragmentState.Resumed);
        }

        internal override void PerformPause()
        {
            SupportFragmentManager.DispatchState(FragmentState.Started);
            base.PerformPause();
        }

        internal override void PerformStop()
        {
            SupportFragmentManager.DispatchState(FragmentState.ViewCreated);
            base.PerformStop();
        }

        internal override void PerformDestroy()
        {
            SupportFragmentManager.DispatchState(FragmentState.Initializing);
            base.PerformDestroy();
        }

        /// <summary>
        /// Back pops the fragment back stack first (the deepest child manager with entries).
        /// </summary>
        internal override void DefaultBack()
        {
            if (PopDeepest(SupportFragmentManager))
            {
                return;
            }

            Finish();
        }

        private static bool PopDeepest(FragmentManager manager)
        {
            foreach (var fragment in manager.Added.Reverse().ToList())
            {
                var child = fragment.ChildManagerIfAny;
                if (child != null && fragment.IsVisible && PopDeepest(child))
                {
                    return true;
                }
            }

            return manager.PopBackStackImmediate();
        }

        internal override void DispatchCreateOptionsMenu(IMenu menu) => CreateMenus(SupportFragmentManager, menu);

        private void CreateMenus(FragmentManager manager, IMenu menu)
        {
            foreach (var fragment in manager.Added.ToList())
            {
                if (fragment.IsHidden || fragment.State < FragmentState.Created)
                {
                    continue;
                }

                if (fragment.HasOptionsMenu && fragment.MenuVisibility)
                {
                    fragment.OnCreateOptionsMenu(menu, MenuInflater);
                    fragment.OnPrepareOptionsMenu(menu);
                }

                if (fragment.ChildManagerIfAny != null)
                {
                    CreateMenus(fragment.ChildManagerIfAny, menu);
                }
            }
        }

        internal override bool DispatchOptionsItemSelected(IMenuItem item) => SelectMenu(SupportFragmentManager, item);

        private static bool SelectMenu(FragmentManager manager, IMenuItem item)
        {
            foreach (var fragment in manager.Added.ToList())
            {
                if (fragment.IsHidden)
                {
                    continue;
                }

                if (fragment.HasOptionsMenu && fragment.MenuVisibility && fragment.OnOptionsItemSelected(item))
                {
                    return true;
                }

                if (fragment.ChildManagerIfAny != null && SelectMenu(fragment.ChildManagerIfAny, item))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Shows its view in a Dialog while started.
    /// </summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public const int StyleNormal = 0;

        private bool _dismissed;

        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public bool ShowsDialog { get; set; } = true;

        public int Theme { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext(), Theme);

        public virtual void SetupDialog(Dialog dialog, int style)
        {
        }

        public virtual void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual void Dismiss() => DismissInternal();

        private void DismissInternal()
        {
            if (_dismissed)
            {
                return;
            }

            _dismissed = true;
            Dialog?.Dismiss();
            if (Manager != null && IsAdded)
            {
                Manager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
            }
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_dismissed)
            {
                DismissInternal();
            }
        }

        internal override LayoutInflater PerformGetLayoutInflater()
        {
            if (ShowsDialog && Dialog == null)
            {
                Dialog = OnCreateDialog(null);
                SetupDialog(Dialog, StyleNormal);
                Dialog.SetCancelable(Cancelable);
                Dialog.SetOnCancelListener(this);
                Dialog.SetOnDismissListener(this);
            }

            return base.PerformGetLayoutInflater();
        }

        internal override void AfterViewCreated(View view)
        {
            if (Dialog != null && view != null && view.Parent == null)
            {
                Dialog.SetContentView(view);
            }
        }

        internal override void AfterStart()
        {
            if (Dialog != null && !_dismissed)
            {
                Dialog.Show();
            }
        }

        internal override void BeforeDestroyView()
        {
            if (Dialog != null)
            {
                _dismissed = true;
                Dialog.SetOnDismissListener(null);
                Dialog.Dismiss();
                Dialog = null;
            }
        }
    }

    /// <summary>
    /// Hosts a fragment named in layout XML (android:name / class).
    /// </summary>
    public class FragmentContainerView : Android.Widget.FrameLayout
    {
        public FragmentContainerView(Context context) : base(context)
        {
        }

        public FragmentContainerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var xml = attrs as XmlAttributeSet;
            var name = xml?.Android("name") ?? xml?.GetAttributeValue(null, "class");
            if (name != null && context is FragmentActivity activity)
            {
                var tag = xml.Android("tag");
                AndroidStub.Device.MainLoop.Post(() =>
                {
                    // This stub silently skips a named fragment whose container has no id.
                    // AndroidX throws IllegalStateException, because a FragmentContainerView that
                    // names a fragment must have an id.
                    if (Id == NoId || activity.SupportFragmentManager.FindFragmentById(Id) != null)
                    {
                        return;
                    }

                    var fragment = activity.SupportFragmentManager.FragmentFactory.Instantiate(Java.Lang.ClassLoader.SystemClassLoader, name);
                    activity.SupportFragmentManager.BeginTransaction().Add(Id, fragment, tag).CommitNowAllowingStateLoss();
                });
            }
        }
    }

    public abstract class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        public const int BehaviorResumeOnlyCurrentFragment = 1;

        private readonly FragmentManager _manager;

        /// <summary>
        /// The behavior argument is ignored in this stub, so every page fragment is resumed.
        /// AndroidX with BehaviorResumeOnlyCurrentFragment caps all pages other than the current
        /// one at Started.
        /// </summary>
        protected FragmentStatePagerAdapter(FragmentManager fm, int behavior)
        {
            _manager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            // Each page is committed here at once in its own transaction and no fragment state is
            // saved. AndroidX batches a page update into one transaction committed in
            // FinishUpdate, and DestroyItem there saves the removed fragment's state for later
            // restore.
            _manager.BeginTransaction().Add(container.Id, fragment).CommitNowAllowingStateLoss();
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (@object is Fragment fragment && fragment.IsAdded)
            {
                _manager.BeginTransaction().Remove(fragment).CommitNowAllowingStateLoss();
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public class InstantiationException : Java.Lang.RuntimeException
        {
            public InstantiationException(string message) : base(message)
            {
            }
        }
    }
}

namespace Android.Arch.Lifecycle
{
    public class Lifecycle : Java.Lang.Object
    {
        public enum State
        {
            Destroyed,
            Initialized,
            Created,
            Started,
            Resumed
        }
    }
}
