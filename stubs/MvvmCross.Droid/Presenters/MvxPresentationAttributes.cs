// Stands in for MvvmCross.Platforms.Android.Presenters.Attributes: how activities and fragments are presented.
using System;
using MvvmCross.Presenters.Attributes;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// How the back stack is popped before a fragment is shown: not at all; Inclusive pops the
    /// entries down to and including PopBackStackImmediateName (all of them when no name is
    /// given); ToIt_SkipFirstViewModel pops everything above the first entry.
    /// </summary>
    public enum MvxPopBackStack
    {
        None = 0,
        Inclusive = 1,
        ToIt_SkipFirstViewModel = 2
    }

    /// <summary>
    /// The view is an activity of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxActivityPresentationAttribute : MvxBasePresentationAttribute
    {
        public global::Android.OS.Bundle Extras { get; set; }
    }

    /// <summary>
    /// The view is a fragment shown in the container FragmentContentId of the activity that
    /// shows ActivityHostViewModelType (started first when it is not on top).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
    {
        public const int DefaultFragmentContentId = 16908290;
        public const int Unset = int.MinValue;

        public MvxFragmentPresentationAttribute()
        {
            FragmentContentId = DefaultFragmentContentId;
        }

        /// <summary>
        /// Resource names ("fragment_container") are turned into ids through the app's resources.
        /// </summary>
        public MvxFragmentPresentationAttribute(Type activityHostViewModelType = null,
            string fragmentContentResourceName = null,
            bool addToBackStack = false,
            string enterAnimation = null,
            string exitAnimation = null,
            string popEnterAnimation = null,
            string popExitAnimation = null,
            string transitionStyle = null,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false,
            string tag = null,
            string popBackStackImmediateName = null,
            MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.None,
            bool ignoreAddToBackStackForCacheableFragment = false)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = string.IsNullOrEmpty(fragmentContentResourceName) ? DefaultFragmentContentId : ResourceId(fragmentContentResourceName, "id");
            AddToBackStack = addToBackStack;
            EnterAnimation = ResourceId(enterAnimation, "animator");
            ExitAnimation = ResourceId(exitAnimation, "animator");
            PopEnterAnimation = ResourceId(popEnterAnimation, "animator");
            PopExitAnimation = ResourceId(popExitAnimation, "animator");
            TransitionStyle = ResourceId(transitionStyle, "style");
            FragmentHostViewType = fragmentHostViewType;
            IsCacheableFragment = isCacheableFragment;
            Tag = tag;
            PopBackStackImmediateName = popBackStackImmediateName;
            PopBackStackImmediateFlag = popBackStackImmediateFlag;
            IgnoreAddToBackStackForCacheableFragment = ignoreAddToBackStackForCacheableFragment;
        }

        public MvxFragmentPresentationAttribute(Type activityHostViewModelType = null,
            int fragmentContentId = DefaultFragmentContentId,
            bool addToBackStack = false,
            int enterAnimation = Unset,
            int exitAnimation = Unset,
            int popEnterAnimation = Unset,
            int popExitAnimation = Unset,
            int transitionStyle = Unset,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false,
            string tag = null,
            string popBackStackImmediateName = null,
            MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.None,
            bool ignoreAddToBackStackForCacheableFragment = false)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
            EnterAnimation = enterAnimation;
            ExitAnimation = exitAnimation;
            PopEnterAnimation = popEnterAnimation;
            PopExitAnimation = popExitAnimation;
            TransitionStyle = transitionStyle;
            FragmentHostViewType = fragmentHostViewType;
            IsCacheableFragment = isCacheableFragment;
            Tag = tag;
            PopBackStackImmediateName = popBackStackImmediateName;
            PopBackStackImmediateFlag = popBackStackImmediateFlag;
            IgnoreAddToBackStackForCacheableFragment = ignoreAddToBackStackForCacheableFragment;
        }

        public Type ActivityHostViewModelType { get; set; }
        public Type FragmentHostViewType { get; set; }
        public int FragmentContentId { get; set; }
        public bool AddToBackStack { get; set; }
        public int EnterAnimation { get; set; }
        public int ExitAnimation { get; set; }
        public int PopEnterAnimation { get; set; }
        public int PopExitAnimation { get; set; }
        public int TransitionStyle { get; set; }
        public bool IsCacheableFragment { get; set; }
        public string Tag { get; set; }
        public string PopBackStackImmediateName { get; set; }
        public MvxPopBackStack PopBackStackImmediateFlag { get; set; }
        public bool IgnoreAddToBackStackForCacheableFragment { get; set; }

        /// <summary>
        /// A resource name to its id in the app's resources (a number is taken as it is); unknown
        /// names give 0, no name gives Unset.
        /// </summary>
        protected static int ResourceId(string name, string type)
        {
            if (string.IsNullOrEmpty(name))
            {
                return Unset;
            }

            if (int.TryParse(name, out var id))
            {
                return id;
            }

            var context = global::Android.App.Application.Context;
            return context.Resources.GetIdentifier(name, type, context.PackageName);
        }
    }
}
