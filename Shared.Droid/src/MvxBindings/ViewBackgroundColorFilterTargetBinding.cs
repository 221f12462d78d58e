using System;
using Android.Graphics;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace Shared.Droid.MvxBindings
{
    /// <summary>
    /// One-way binding that tints a view's existing background drawable with a bound Color.
    /// </summary>
    public class ViewBackgroundColorFilterTargetBinding : MvxConvertingTargetBinding
    {
        protected View View => (View) Target;

        public ViewBackgroundColorFilterTargetBinding(View view)
            : base(view)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetType => typeof(View);

        protected override void SetValueImpl(object target, object value)
        {
            if (!(target is View view))
            {
                return;
            }

            if (!(value is Color color))
            {
                return;
            }

            // SrcIn keeps the drawable's shape and alpha and replaces its colour. Values that are
            // not a Color, and a view without a background, leave the view unchanged.
            view.Background?.SetColorFilter(new PorterDuffColorFilter(color, PorterDuff.Mode.SrcIn));
        }
    }
}
