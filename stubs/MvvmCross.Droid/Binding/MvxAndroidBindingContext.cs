// Stands in for MvvmCross.Platforms.Android.Binding.BindingContext: Android binding contexts and BindingInflate (layouts with local:MvxBind).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
        {
            LayoutInflater = layoutInflater;
        }

        public LayoutInflater LayoutInflater { get; }
    }

    /// <summary>
    /// A binding context that can inflate layouts and bind their local:MvxBind attributes.
    /// </summary>
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        Context Context { get; }
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            _context = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        private readonly Context _context;

        public virtual Context Context => _context;

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        /// <summary>
        /// Inflates the layout; every view with a local:MvxBind attribute is bound to this
        /// context's DataContext ("Text Name; Click SaveCommand"), and every
        /// local:MvxItemTemplate is read by the list view itself.
        /// </summary>
        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var inflater = LayoutInflaterHolder?.LayoutInflater ?? LayoutInflater.From(Context);
            var factory = new MvxBindingLayoutInflaterFactory(inflater.Factory2, inflater.Factory);
            var bindingInflater = inflater.CloneInContext(inflater.Context ?? Context);
            factory.Inflater = bindingInflater;
            bindingInflater.Factory2 = factory;
            bindingInflater.Factory = null;

            var view = bindingInflater.Inflate(resourceId, viewGroup, attachToRoot);
            // In this stub, each view found with an MvxBind attribute is bound only after the
            // whole layout has been inflated, while MvvmCross binds each view as its inflater
            // factory creates it.
            foreach (var (target, text) in factory.Found)
            {
                foreach (var description in MvxBindingDescriptionParser.Parse(text))
                {
                    RegisterBinding(target, new MvxFullBinding(target, description, DataContext));
                }
            }

            return view;
        }
    }

    /// <summary>
    /// Creates each inflated view (through the app's own factory first, if any) and notes the
    /// views that carry an MvxBind attribute.
    /// </summary>
    public class MvxBindingLayoutInflaterFactory : Java.Lang.Object, LayoutInflater.IFactory2
    {
        private readonly LayoutInflater.IFactory2 _innerFactory2;
        private readonly LayoutInflater.IFactory _innerFactory;

        public MvxBindingLayoutInflaterFactory(LayoutInflater.IFactory2 innerFactory2, LayoutInflater.IFactory innerFactory)
        {
            _innerFactory2 = innerFactory2;
            _innerFactory = innerFactory;
        }

        public LayoutInflater Inflater { get; set; }

        public List<(View View, string BindText)> Found { get; } = new List<(View, string)>();

        public View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            var view = _innerFactory2?.OnCreateView(parent, name, context, attrs)
                       ?? _innerFactory?.OnCreateView(name, context, attrs)
                       ?? Inflater.CreateView(name, null, attrs);
            var bindText = attrs?.GetAttributeValue(null, "MvxBind");
            if (view != null && !string.IsNullOrWhiteSpace(bindText))
            {
                Found.Add((view, bindText));
            }

            return view;
        }

        public View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            return OnCreateView(null, name, context, attrs);
        }
    }

    public static class MvxAndroidBindingContextOwnerExtensions
    {
        /// <summary>
        /// Inflates through the owner's Android binding context.
        /// </summary>
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
        }

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);
        }
    }
}
