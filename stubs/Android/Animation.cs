// Stand-in for Android.Animation and Android.Views.Animations: animations jump to their end
// values and report start/end through the main loop.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    public abstract class Animator : Java.Lang.Object
    {
        private readonly List<IAnimatorListener> _listeners = new List<IAnimatorListener>();

        public long Duration { get; private set; }

        public long StartDelay { get; set; }

        public bool IsRunning { get; private set; }

        public bool IsStarted => IsRunning;

        public event EventHandler AnimationStart;

        public event EventHandler AnimationEnd;

        public event EventHandler AnimationCancel;

        public virtual Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public virtual void SetInterpolator(ITimeInterpolator value)
        {
        }

        public void AddListener(IAnimatorListener listener) => _listeners.Add(listener);

        public void RemoveListener(IAnimatorListener listener) => _listeners.Remove(listener);

        public void RemoveAllListeners() => _listeners.Clear();

        public virtual void SetTarget(Java.Lang.Object target)
        {
        }

        /// <summary>
        /// Jumps to the end; start and end are reported at once.
        /// </summary>
        public virtual void Start()
        {
            IsRunning = true;
            foreach (var listener in _listeners.ToArray())
            {
                listener.OnAnimationStart(this);
            }

            AnimationStart?.Invoke(this, EventArgs.Empty);
            Finish();
            IsRunning = false;
            foreach (var listener in _listeners.ToArray())
            {
                listener.OnAnimationEnd(this);
            }

            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Finish()
        {
        }

        public virtual void Cancel()
        {
            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;
            foreach (var listener in _listeners.ToArray())
            {
                listener.OnAnimationCancel(this);
            }

            AnimationCancel?.Invoke(this, EventArgs.Empty);
        }

        public virtual void End() => Cancel();

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);

            void OnAnimationEnd(Animator animation);

            void OnAnimationRepeat(Animator animation);

            void OnAnimationStart(Animator animation);
        }
    }

    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationCancel(Animator animation)
        {
        }

        public virtual void OnAnimationEnd(Animator animation)
        {
        }

        public virtual void OnAnimationRepeat(Animator animation)
        {
        }

        public virtual void OnAnimationStart(Animator animation)
        {
        }
    }

    public class ValueAnimator : Animator
    {
        private object[] _values = new object[0];

        public Java.Lang.Object AnimatedValue { get; private set; }

        public float AnimatedFraction { get; private set; }

        public int RepeatCount { get; set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { _values = Array.ConvertAll(values, v => (object)v) };

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { _values = Array.ConvertAll(values, v => (object)v) };

        public new ValueAnimator SetDuration(long duration)
        {
            base.SetDuration(duration);
            return this;
        }

        public void AddUpdateListener(IAnimatorUpdateListener listener) => _updateListeners.Add(listener);

        private readonly List<IAnimatorUpdateListener> _updateListeners = new List<IAnimatorUpdateListener>();

        protected override void Finish()
        {
            AnimatedFraction = 1f;
            AnimatedValue = _values.Length == 0 ? null : Java.Lang.Object.Wrap(_values[_values.Length - 1]);
            foreach (var listener in _updateListeners.ToArray())
            {
                listener.OnAnimationUpdate(this);
            }

            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        public interface IAnimatorUpdateListener : IJavaObject
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }
    }

    public class ObjectAnimator : ValueAnimator
    {
        private View _target;
        private string _property;
        private float _end;

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator { _target = target as View, _property = propertyName, _end = values.Length == 0 ? 0 : values[values.Length - 1] };

        protected override void Finish()
        {
            base.Finish();
            if (_target == null)
            {
                return;
            }

            switch (_property)
            {
                case "alpha": _target.Alpha = _end; break;
                case "translationX": _target.TranslationX = _end; break;
                case "translationY": _target.TranslationY = _end; break;
                case "scaleX": _target.ScaleX = _end; break;
                case "scaleY": _target.ScaleY = _end; break;
                case "rotation": _target.Rotation = _end; break;
            }
        }
    }

    public class AnimatorSet : Animator
    {
        private readonly List<Animator> _items = new List<Animator>();

        public void PlayTogether(params Animator[] items) => _items.AddRange(items);

        public void PlaySequentially(params Animator[] items) => _items.AddRange(items);

        protected override void Finish()
        {
            foreach (var item in _items)
            {
                item.Start();
            }
        }
    }

    public class LayoutTransition : Java.Lang.Object
    {
        public void EnableTransitionType(int transitionType)
        {
        }
    }

    public class StateListAnimator : Java.Lang.Object
    {
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    public class BaseInterpolator : Java.Lang.Object, IInterpolator
    {
        public virtual float GetInterpolation(float input) => input;
    }

    public class LinearInterpolator : BaseInterpolator
    {
    }

    public class AccelerateInterpolator : BaseInterpolator
    {
        public AccelerateInterpolator()
        {
        }

        public AccelerateInterpolator(float factor)
        {
        }
    }

    public class DecelerateInterpolator : BaseInterpolator
    {
        public DecelerateInterpolator()
        {
        }

        public DecelerateInterpolator(float factor)
        {
        }
    }

    public class AccelerateDecelerateInterpolator : BaseInterpolator
    {
    }

    public class OvershootInterpolator : BaseInterpolator
    {
        public OvershootInterpolator()
        {
        }

        public OvershootInterpolator(float tension)
        {
        }
    }

    /// <summary>
    /// A view animation: it ends at once (posted), with its start and end events.
    /// </summary>
    public class Animation : Java.Lang.Object
    {
        private IAnimationListener _listener;

        public long Duration { get; set; }

        public long StartOffset { get; set; }

        public bool FillAfter { get; set; }

        public bool FillBefore { get; set; }

        public int RepeatCount { get; set; }

        public RepeatMode RepeatMode { get; set; }

        public IInterpolator Interpolator { get; set; }

        public bool HasStarted { get; private set; }

        public bool HasEnded { get; private set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;

        public void SetAnimationListener(IAnimationListener listener) => _listener = listener;

        public void Start()
        {
        }

        public void Cancel()
        {
        }

        internal void RunOn(View view)
        {
            HasStarted = true;
            AndroidStub.Device.MainLoop.Post(() =>
            {
                _listener?.OnAnimationStart(this);
                AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
                Apply(view);
                HasEnded = true;
                _listener?.OnAnimationEnd(this);
                AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
            });
        }

        protected virtual void Apply(View view)
        {
        }

        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationEnd(Animation animation);

            void OnAnimationRepeat(Animation animation);

            void OnAnimationStart(Animation animation);
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationRepeatEventArgs : EventArgs
        {
        }
    }

    public enum RepeatMode
    {
        Restart = 1,
        Reverse = 2
    }

    public class AlphaAnimation : Animation
    {
        private readonly float _to;

        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
            _to = toAlpha;
        }

        protected override void Apply(View view)
        {
            if (FillAfter)
            {
                view.Alpha = _to;
            }
        }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
        {
        }
    }

    public class ScaleAnimation : Animation
    {
        public ScaleAnimation(float fromX, float toX, float fromY, float toY)
        {
        }
    }

    public class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees)
        {
        }
    }

    public class AnimationSet : Animation
    {
        public AnimationSet(bool shareInterpolator)
        {
        }

        public void AddAnimation(Animation a)
        {
        }
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id) => new Animation();

        public static IInterpolator LoadInterpolator(Context context, int id) => new LinearInterpolator();
    }
}
