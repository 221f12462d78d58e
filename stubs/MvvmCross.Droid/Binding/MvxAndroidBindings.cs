// Stands in for MvvmCross.Platforms.Android.Binding: the Android target bindings (Click, Visible, Text, Checked, ...) and their registration.
using System;
using System.Windows.Input;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.DroidX;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.UI;

namespace MvvmCross.Platforms.Android.Binding
{
    /// <summary>
    /// Binding names for the fluent For(x =&gt; x.BindClick()) form.
    /// </summary>
    public static class MvxAndroidPropertyBinding
    {
        public static string BindClick(this View view) => "Click";
        public static string BindVisible(this View view) => "Visible";
        public static string BindText(this TextView view) => "Text";
        public static string BindDrawableId(this ImageView view) => "DrawableId";
    }

    /// <summary>
    /// The same names in the fluent form set.Bind(view).BindClick().To(...).
    /// </summary>
    public static class MvxAndroidFluentBindingExtensions
    {
        public static MvxFluentBindingDescription<TTarget, TSource> BindClick<TTarget, TSource>(this MvxFluentBindingDescription<TTarget, TSource> description)
            where TTarget : View
            => description.For("Click");
    }

    /// <summary>
    /// A target binding on an Android object.
    /// </summary>
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }

    public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxConvertingTargetBinding<TTarget, TValue> where TTarget : class
    {
        protected MvxAndroidTargetBinding(TTarget target) : base(target)
        {
        }
    }

    /// <summary>
    /// Click runs the bound command (with CommandParameter, if any) when it can execute; the view
    /// is enabled only while the command can execute.
    /// </summary>
    public class MvxViewClickBinding : MvxAndroidTargetBinding
    {
        private readonly bool _longClick;
        private ICommand _command;

        public MvxViewClickBinding(View view, bool longClick = false) : base(view)
        {
            _longClick = longClick;
            if (longClick)
            {
                view.LongClick += OnLongClick;
            }
            else
            {
                view.Click += OnClick;
            }
        }

        protected View View => (View)Target;

        public override Type TargetType => typeof(ICommand);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            if (_command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            }

            _command = value as ICommand;
            if (_command != null)
            {
                _command.CanExecuteChanged += OnCanExecuteChanged;
            }

            RefreshEnabled();
        }

        private void OnCanExecuteChanged(object sender, EventArgs e) => RefreshEnabled();

        private void RefreshEnabled()
        {
            if (!_longClick && View != null)
            {
                View.Enabled = _command == null || _command.CanExecute(null);
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (_command != null && _command.CanExecute(null))
            {
                _command.Execute(null);
            }
        }

        private void OnLongClick(object sender, View.LongClickEventArgs e)
        {
            if (_command != null && _command.CanExecute(null))
            {
                _command.Execute(null);
                e.Handled = true;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (View != null)
            {
                View.Click -= OnClick;
                View.LongClick -= OnLongClick;
            }

            if (_command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            }
        }
    }

    /// <summary>
    /// Visible: true shows the view, false makes it Gone (Hidden is the inverse).
    /// </summary>
    public class MvxViewVisibleBinding : MvxAndroidTargetBinding
    {
        private readonly bool _inverted;

        public MvxViewVisibleBinding(View view, bool inverted = false) : base(view)
        {
            _inverted = inverted;
        }

        public override Type TargetType => typeof(bool);

        protected override void SetValueImpl(object target, object value)
        {
            var visible = (bool)value != _inverted;
            ((View)target).Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    /// <summary>
    /// Text of a TextView; for editable views, edits flow back (two-way by default).
    /// </summary>
    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding
    {
        public MvxTextViewTextTargetBinding(TextView view) : base(view)
        {
        }

        protected TextView TextView => (TextView)Target;

        public override Type TargetType => typeof(string);

        public override MvxBindingMode DefaultMode => TextView is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        public override void SubscribeToEvents()
        {
            TextView.AfterTextChanged += OnAfterTextChanged;
        }

        protected override bool ShouldSkipSetValueForViewSpecificReasons(object target, object value)
        {
            return TextView is EditText && string.Equals(TextView.Text ?? string.Empty, (string)value ?? string.Empty, StringComparison.Ordinal);
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((TextView)target).Text = (string)value;
        }

        private void OnAfterTextChanged(object sender, global::Android.Text.AfterTextChangedEventArgs e)
        {
            FireValueChanged(TextView.Text);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (TextView != null)
            {
                TextView.AfterTextChanged -= OnAfterTextChanged;
            }
        }
    }

    /// <summary>
    /// Checked state of a check box, switch or radio button, two-way.
    /// </summary>
    public class MvxCompoundButtonCheckedTargetBinding : MvxAndroidTargetBinding
    {
        public MvxCompoundButtonCheckedTargetBinding(CompoundButton view) : base(view)
        {
        }

        protected CompoundButton Button => (CompoundButton)Target;

        public override Type TargetType => typeof(bool);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            Button.CheckedChange += OnCheckedChange;
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((CompoundButton)target).Checked = (bool)value;
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            FireValueChanged(e.IsChecked);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (Button != null)
            {
                Button.CheckedChange -= OnCheckedChange;
            }
        }
    }

    /// <summary>
    /// Drawable resource id of an ImageView (0 clears it).
    /// </summary>
    public class MvxImageViewDrawableIdTargetBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewDrawableIdTargetBinding(ImageView view) : base(view)
        {
        }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            ((ImageView)target).SetImageResource((int)value);
        }
    }

    /// <summary>
    /// Text colour of a TextView.
    /// </summary>
    public class MvxTextViewTextColorTargetBinding : MvxAndroidTargetBinding
    {
        public MvxTextViewTextColorTargetBinding(TextView view) : base(view)
        {
        }

        public override Type TargetType => typeof(Color);

        protected override void SetValueImpl(object target, object value)
        {
            ((TextView)target).SetTextColor((Color)value);
        }
    }

    /// <summary>
    /// Background colour of a view.
    /// </summary>
    public class MvxViewBackgroundColorTargetBinding : MvxAndroidTargetBinding
    {
        public MvxViewBackgroundColorTargetBinding(View view) : base(view)
        {
        }

        public override Type TargetType => typeof(Color);

        protected override void SetValueImpl(object target, object value)
        {
            ((View)target).SetBackgroundColor((Color)value);
        }
    }

    /// <summary>
    /// Registers the Android bindings, default binding names and value coercions (MvxVisibility,
    /// bool to ViewStates; MvxColor to Color). MvxAndroidSetup calls it before the app's
    /// FillTargetFactories.
    /// </summary>
    public static class MvxAndroidBindingBuilder
    {
        private static bool _coercersAdded;

        /// <summary>
        /// Registers only nine custom factories, far fewer than the Android target bindings that
        /// the MvvmCross builder registers.
        /// </summary>
        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<View>("Click", view => new MvxViewClickBinding(view));
            registry.RegisterCustomBindingFactory<View>("LongClick", view => new MvxViewClickBinding(view, true));
            registry.RegisterCustomBindingFactory<View>("Visible", view => new MvxViewVisibleBinding(view));
            registry.RegisterCustomBindingFactory<View>("Hidden", view => new MvxViewVisibleBinding(view, true));
            registry.RegisterCustomBindingFactory<View>("BackgroundColor", view => new MvxViewBackgroundColorTargetBinding(view));
            registry.RegisterCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextTargetBinding(view));
            registry.RegisterCustomBindingFactory<TextView>("TextColor", view => new MvxTextViewTextColorTargetBinding(view));
            registry.RegisterCustomBindingFactory<CompoundButton>("Checked", view => new MvxCompoundButtonCheckedTargetBinding(view));
            registry.RegisterCustomBindingFactory<ImageView>("DrawableId", view => new MvxImageViewDrawableIdTargetBinding(view));

            MvxDefaultBindingNames.Names[typeof(View)] = "Visible";
            MvxDefaultBindingNames.Names[typeof(TextView)] = "Text";
            MvxDefaultBindingNames.Names[typeof(Button)] = "Click";
            MvxDefaultBindingNames.Names[typeof(CompoundButton)] = "Checked";
            MvxDefaultBindingNames.Names[typeof(ImageView)] = "DrawableId";
            MvxDefaultBindingNames.Names[typeof(ProgressBar)] = "Progress";
            MvxDefaultBindingNames.Names[typeof(MvxRecyclerView)] = "ItemsSource";
            MvxDefaultBindingNames.Names[typeof(MvxSwipeRefreshLayout)] = "RefreshCommand";

            AddCoercers();
        }

        public static void AddCoercers()
        {
            if (_coercersAdded)
            {
                return;
            }

            _coercersAdded = true;
            MvxValueCoercion.Coercers.Add((value, type) =>
            {
                if (type == typeof(ViewStates))
                {
                    switch (value)
                    {
                        case MvxVisibility visibility:
                            return (true, visibility == MvxVisibility.Visible ? ViewStates.Visible : visibility == MvxVisibility.Hidden ? ViewStates.Invisible : ViewStates.Gone);
                        case bool visible:
                            return (true, visible ? ViewStates.Visible : ViewStates.Gone);
                    }
                }

                if (type == typeof(Color) && value is MvxColor color)
                {
                    return (true, new Color(color.R, color.G, color.B, color.A));
                }

                if (type == typeof(Java.Lang.ICharSequence) && value is string text)
                {
                    return (true, new Java.Lang.String(text));
                }

                return (false, null);
            });
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// Reads the MvvmCross layout attributes (local:MvxItemTemplate ...) of a view.
    /// </summary>
    public static class MvxAttributeHelpers
    {
        /// <summary>
        /// The layout id named by an "@layout/name" attribute value, 0 when absent or unknown.
        /// </summary>
        public static int ReadTemplateId(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, string attributeName = "MvxItemTemplate")
        {
            var value = attrs?.GetAttributeValue(null, attributeName);
            if (string.IsNullOrWhiteSpace(value))
            {
                return 0;
            }

            if (int.TryParse(value, out var direct))
            {
                return direct;
            }

            var slash = value.IndexOf('/');
            var name = slash >= 0 ? value.Substring(slash + 1) : value;
            return context.Resources.GetIdentifier(name, "layout", context.PackageName);
        }
    }
}
