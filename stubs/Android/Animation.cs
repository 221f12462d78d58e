// Stand-in for Android.Animation and Android.Views.Animations: animations jump to their end
// values and report start/end through the main loop.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Animation
{
    /// <summary>
    /// Animator and ValueAnimator carry only their fields and events, and nothing here raises those
    /// events; Animation.RunOn sets HasStarted, then posts one main-loop step that raises start,
    /// applies the subclass's end state through Apply, sets HasEnded and raises end, with Duration
    /// and Interpolator unused.
    /// </summary>
    public interface ITimeInterpolator : IJavaObject
    {
    }

    public abstract class Animator : Java.Lang.Object
    {
        private readonly List<IAnimatorListener> _listeners = new List<IAnimatorListener>();

        public long Duration { get; private set; }

        public event EventHandler AnimationStart;

        public event EventHandler AnimationEnd;

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationEnd(Animator animation);

            void OnAnimationStart(Animator animation);
        }
    }

    public class ValueAnimator : Animator
    {
        private object[] _values = new object[0];

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    /// <summary>
    /// A view animation: it ends at once (posted), with its start and end events.
    /// </summary>
    public class Animation : Java.Lang.Object
    {
        private IAnimationListener _listener;

        public long Duration { get; set; }

        public bool FillAfter { get; set; }

        public IInterpolator Interpolator { get; set; }

        public bool HasStarted { get; private set; }

        public bool HasEnded { get; private set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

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
    }

    public class AlphaAnimation : Animation
    {
        private readonly float _to;

        /// <summary>
        /// fromAlpha is ignored in this stub; only toAlpha is applied, and only when FillAfter is
        /// set.
        /// </summary>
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
}
