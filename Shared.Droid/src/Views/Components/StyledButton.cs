/*
 * Draws an AppCompat button whose background, text color and font are rebuilt from its style
 * properties. Every property setter stores its value and calls Update, so the most recent
 * assignment always shows. Update picks one of two paths: an action-button look when
 * ActionButtonType is set, otherwise a look driven by ButtonType, BackgroundColor, Rounded and
 * IsEnabled. The press feedback depends on the OS level: a ripple foreground from API 23, a
 * RippleDrawable background on 21 and 22, and a pressed/focused state list below that. Text is
 * lower-cased at its first letter for Dutch, and CallOnClick ignores calls that come within a
 * second of the last accepted one.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Zenriria.Core.UI.Style.Button;
using Java.Lang;
using MvvmCross;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Color.Platforms.Android;
using Shared.Core.Extensions;
using Shared.Core.Interface;
using Shared.Droid.Helpers;
using ActionBar = AndroidX.AppCompat.App.ActionBar;
using Color = Android.Graphics.Color;
using ViewCompat = AndroidX.Core.View.ViewCompat;

namespace Shared.Droid.Views.Components
{
    [Register("dtp.StyledButton")]
    public class StyledButton : AppCompatButton
    {
        /// <summary>
        /// Null means no override; each path then falls back to its own default colors.
        /// </summary>
        private Color? _backgroundColor;
        private bool _rounded;

        /// <summary>
        /// Setting this to any non-null value switches Update to the action-button path.
        /// </summary>
        private ActionButtonType? _actionButtonType;
        private bool _isEnabled = true;
        private ButtonType _buttonType = ButtonType.Secondary;

        /// <summary>
        /// Uptime in milliseconds of the last accepted CallOnClick; zero means none has been
        /// accepted yet.
        /// </summary>
        private long previousClickTimestamp = 0;
        private long minimumInterval = 1000;

        public Color? BackgroundColor
        {
            get => _backgroundColor;
            set
            {
                _backgroundColor = value;
                Update();
            }
        }

        public bool Rounded
        {
            get => _rounded;
            set
            {
                _rounded = value;
                Update();
            }
        }

        /// <summary>
        /// Hides the base IsEnabled and also sets Enabled, so the view's real enabled state follows
        /// it before the look is rebuilt.
        /// </summary>
        public new bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                Enabled = _isEnabled;

                Update();
            }
        }

        public ButtonType ButtonType
        {
            get => _buttonType;
            set
            {
                _buttonType = value;
                Update();
            }
        }

        public ActionButtonType? ActionButtonType
        {
            get => _actionButtonType;
            set
            {
                _actionButtonType = value;
                Update();
            }
        }

        public StyledButton(Context context)
            : this(context, null)
        {
        }

        public StyledButton(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        /// <summary>
        /// Overridden so a change in selection rebuilds the colors, which matters for action
        /// buttons whose color depends on Selected.
        /// </summary>
        public override bool Selected
        {
            get => base.Selected;
            set
            {
                base.Selected = value;
                Update();
            }
        }
        
        public StyledButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context, attrs);
        }

        public override void SetText(ICharSequence text, BufferType type)
        {
            // The settings service is resolved on every SetText call, and a null service or
            // missing language simply skips the lower-casing.
            var localSettings = Mvx.IoCProvider.Resolve<ILocalSettingsService>();
            if (localSettings?.GetString(LocalSettingsKeys.CurrentLanguage)?.ToLower() == "nl")
            {
                if (text != null && text.Any())
                {
                    // Only applied when the language setting, lower-cased, is exactly "nl"; for
                    // example "Opslaan" becomes "opslaan".
                    text = LowerFirst(text);
                }
            }

            base.SetText(text, type);
        }
        
        private ICharSequence LowerFirst(ICharSequence s)
        {
            if (!s.Any())
                return s;
            // Joins the lower-cased first character with the rest from index 1 to the end; a
            // one-character text yields just that character lower-cased.
            return new Java.Lang.String(Character.ToLowerCase(s.CharAt(0)) + s.SubSequence(1, s.Count()));
        }

        protected StyledButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void Initialize(Context context, IAttributeSet attrs)
        {
            // Turned off so the button shows its text in its own case instead of upper-casing it.
            SetAllCaps(false);

            if (attrs != null)
            {
                var typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.dtp_StyledButton, 0, 0);
                // Rounded defaults to true only when attributes are given; created from code with
                // no attributes it keeps its false field default.
                Rounded = typedArray.GetBoolean(Resource.Styleable.dtp_StyledButton_isRounded, true);
                ButtonType = (ButtonType)typedArray.GetInt(Resource.Styleable.dtp_StyledButton_buttonType, 0);
                // Each of the two assignments above already called Update once; the typed array is
                // released afterwards.
                typedArray.Recycle();
            }
        }

        private void Update()
        {
            if (ActionButtonType != null)
            {
                UpdateActionButton();
            }
            else
            {
                UpdateButton();
            }
        }

        private void UpdateActionButton()
        {
            Color color;
            // Color precedence: an explicit BackgroundColor with white text, then the action
            // type's color when selected, otherwise light gray with dark gray text.
            if (BackgroundColor != null)
            {
                color = BackgroundColor.Value;
                SetTextColor(Android.Content.Res.ColorStateList.ValueOf(Color.White));
            }
            else
            {
                if (Selected && ActionButtonType != null)
                {
                    color = ActionButtonType.Value.GetBackgroundColor().ToNativeColor();
                    SetTextColor(ContextHelper.GetColor(Resource.Color.white));
                }
                else
                {
                    color = ContextHelper.GetColor(Resource.Color.gray_light);
                    SetTextColor(ContextHelper.GetColor(Resource.Color.gray_dark));
                }
            }

            // The shape has 5 dp corners converted to pixels, so its radius scales with screen
            // density.
            var shape = DrawableHelper.GetRoundRectangle(ContextHelper.ConvertToPx(5, ComplexUnitType.Dip), color);

            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                Foreground = ContextHelper.GetDrawable(Resource.Drawable.ripple_dark);
                Background = shape;
            }
            else if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                var ripple = new Android.Graphics.Drawables.RippleDrawable(Android.Content.Res.ColorStateList.ValueOf(ContextHelper.GetColor(Resource.Color.gray_dark_light)), shape, null);
                Background = ripple;
            }
            else
            {
                var pressedShape = DrawableHelper.GetRoundRectangle(ContextHelper.ConvertToPx(5, ComplexUnitType.Dip), ContextHelper.GetColor(Resource.Color.gray_dark_light));
                var drawableStates = new Android.Graphics.Drawables.StateListDrawable();
                drawableStates.AddState(new[] { Android.Resource.Attribute.StatePressed }, pressedShape);
                drawableStates.AddState(new[] { Android.Resource.Attribute.StateFocused }, pressedShape);
                // The empty state set must be added last, because a StateListDrawable uses the
                // first state that matches and an empty set matches every state.
                drawableStates.AddState(new int[] { }, shape);
                Background = drawableStates;
            }

            if (ActionButtonType != null)
            {
                // The text is the action type's GetText value passed through ToHex, shown in the
                // DtpImages typeface set below.
                Text = ActionButtonType.Value.GetText().ToHex();
            }

            SetTypeface(FontHelper.GetTypeFace(FontHelper.FontName.DtpImages), Android.Graphics.TypefaceStyle.Normal);
        }

        private void UpdateButton()
        {
            Color color;
            // BackgroundColor is honored only while enabled, so a disabled button always gets the
            // fixed gray fill and gray text regardless of any override.
            if (BackgroundColor != null && IsEnabled)
            {
                color = BackgroundColor.Value;
                SetTextColor(Android.Content.Res.ColorStateList.ValueOf(Color.White));
            }
            else
            {
                if(IsEnabled)
                {
                    // An enabled button without an override takes both its fill and text color
                    // from its ButtonType.
                    color = ButtonType.GetBackgroundColor().ToNativeColor();
                    SetTextColor(Android.Content.Res.ColorStateList.ValueOf(new Color(ButtonType.GetTextColor().ToArgb())));
                }
                else
                {
                    color = Color.ParseColor("#d8d8d8");
                    SetTextColor(Android.Content.Res.ColorStateList.ValueOf(Color.ParseColor("#999999")));
                }
            }

            // Rounded picks a 5 dp rounded rectangle, otherwise a plain rectangle in the same
            // color.
            var shape = Rounded
                ? DrawableHelper.GetRoundRectangle(ContextHelper.ConvertToPx(5, ComplexUnitType.Dip), color)
                : DrawableHelper.GetRectangle(color);

            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                Foreground = ContextHelper.GetDrawable(Resource.Drawable.ripple_dark);
                Background = shape;
            }
            else if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                var ripple = new Android.Graphics.Drawables.RippleDrawable(Android.Content.Res.ColorStateList.ValueOf(ContextHelper.GetColor(Resource.Color.gray_dark_light)), shape, null);
                Background = ripple;
            }
            else
            {
                // The pressed shape follows Rounded, so the pressed highlight keeps the button's
                // outline on these older levels.
                var pressedShape = Rounded
                    ? DrawableHelper.GetRoundRectangle(ContextHelper.ConvertToPx(5, ComplexUnitType.Dip), ContextHelper.GetColor(Resource.Color.gray_dark_light))
                    : DrawableHelper.GetRectangle(ContextHelper.GetColor(Resource.Color.gray_dark_light));

                var drawableStates = new Android.Graphics.Drawables.StateListDrawable();
                drawableStates.AddState(new[] { Android.Resource.Attribute.StatePressed }, pressedShape);
                drawableStates.AddState(new[] { Android.Resource.Attribute.StateFocused }, pressedShape);
                drawableStates.AddState(new int[] { }, shape);
                Background = drawableStates;
            }

            // Unlike the action path, the font comes from the ButtonType's font family.
            SetTypeface(FontHelper.GetTypeFace(ButtonType.GetFontFamily()), Android.Graphics.TypefaceStyle.Normal);
        }
        
        public override bool CallOnClick()
        {
            long current = SystemClock.UptimeMillis();
            // A call is accepted only when strictly more than minimumInterval ms have passed:
            // accepted at 5000, rejected at 5800 and at 6000, accepted at 6001.
            if (previousClickTimestamp == 0 || (current - previousClickTimestamp) > minimumInterval) {
                previousClickTimestamp = current;
                return base.CallOnClick();
            }
            else {
                // A rejected call returns false without calling the base method, and the timestamp
                // stays at the last accepted call.
                return false;
            }
        }
        
    }
}
