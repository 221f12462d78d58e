// Stand-in for Android.Widget and Android.Text: text views keep text, hint, error and raise
// text-changed / editor-action events; compound buttons keep checked; layouts hold children;
// toasts go to the device log; list views build their rows from the adapter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    [Register("android/widget/TextView")]
    public class TextView : View
    {
        private string _text = string.Empty;
        private ICharSequence _formatted;
        private string _hint;
        private string _error;
        private readonly List<ITextWatcher> _watchers = new List<ITextWatcher>();
        private IOnEditorActionListener _editorActionListener;
        private EditableText _editable;

        public TextView(Context context) : this(context, null, 0, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is XmlAttributeSet xml)
            {
                var hint = xml.Android("hint");
                if (hint != null)
                {
                    _hint = AndroidStub.ResourceTable.Resolve(hint);
                }

                var inputType = xml.Android("inputType");
                if (inputType != null)
                {
                    InputType = ParseInputType(inputType);
                }

                var ime = xml.Android("imeOptions");
                if (ime != null)
                {
                    ImeOptions = ParseIme(ime);
                }

                if (xml.Android("textAllCaps") == "true")
                {
                    AllCaps = true;
                }

                var text = xml.Android("text");
                if (text != null)
                {
                    SetText(new Java.Lang.String(AndroidStub.ResourceTable.Resolve(text) ?? string.Empty), BufferType.Normal);
                }
            }
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private static InputTypes ParseInputType(string value)
        {
            InputTypes result = 0;
            foreach (var part in value.Split('|'))
            {
                switch (part.Trim())
                {
                    case "text": result |= InputTypes.ClassText; break;
                    case "textPassword": result |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "textEmailAddress": result |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
                    case "textMultiLine": result |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
                    case "textCapSentences": result |= InputTypes.ClassText | InputTypes.TextFlagCapSentences; break;
                    case "textCapWords": result |= InputTypes.ClassText | InputTypes.TextFlagCapWords; break;
                    case "textUri": result |= InputTypes.ClassText | InputTypes.TextVariationUri; break;
                    case "textPersonName": result |= InputTypes.ClassText | InputTypes.TextVariationPersonName; break;
                    case "number": result |= InputTypes.ClassNumber; break;
                    case "phone": result |= InputTypes.ClassPhone; break;
                    case "numberPassword": result |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword; break;
                    case "none": break;
                    default: result |= InputTypes.ClassText; break;
                }
            }

            return result;
        }

        private static ImeAction ParseIme(string value)
        {
            // Only the first "|"-separated token is read, so a value that lists a flag before the
            // action gives Unspecified here, while Android combines the action with the flags.
            switch (value.Split('|')[0].Trim())
            {
                case "actionDone": return ImeAction.Done;
                case "actionNext": return ImeAction.Next;
                case "actionSearch": return ImeAction.Search;
                case "actionSend": return ImeAction.Send;
                case "actionGo": return ImeAction.Go;
                default: return ImeAction.Unspecified;
            }
        }

        /// <summary>
        /// The shown text; setting it goes through SetText (and raises the text events).
        /// </summary>
        public string Text
        {
            get => _text;
            set => SetText(value == null ? null : new Java.Lang.String(value), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => _formatted ?? new Java.Lang.String(_text);
            set => SetText(value, BufferType.Normal);
        }

        public virtual void SetText(ICharSequence text, BufferType type)
        {
            var newText = text?.ToString() ?? string.Empty;
            var old = _text;
            var before = new TextChangedEventArgs(new Java.Lang.String(old), 0, old.Length, newText.Length);
            foreach (var watcher in _watchers.ToList())
            {
                watcher.BeforeTextChanged(new Java.Lang.String(old), 0, old.Length, newText.Length);
            }

            BeforeTextChanged?.Invoke(this, before);
            _text = newText;
            _formatted = text is Java.Lang.String ? null : text;
            OnTextChanged(new Java.Lang.String(newText), 0, old.Length, newText.Length);
            foreach (var watcher in _watchers.ToList())
            {
                watcher.OnTextChanged(new Java.Lang.String(newText), 0, old.Length, newText.Length);
            }

            TextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(newText), 0, old.Length, newText.Length));
            var editable = EditableText;
            foreach (var watcher in _watchers.ToList())
            {
                watcher.AfterTextChanged(editable);
            }

            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
        }

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
        }

        public IEditable EditableText => _editable ??= new EditableText(this);

        public void Append(string text) => Text = _text + text;

        public int Length() => _text.Length;

        public string Hint
        {
            get => _hint;
            set => _hint = value;
        }

        public string Error
        {
            get => _error;
            set => _error = string.IsNullOrEmpty(value) ? null : value;
        }

        public Color CurrentTextColor { get; private set; } = Color.Black;

        public void SetTextColor(Color color) => CurrentTextColor = color;

        /// <summary>
        /// Only the state list's default color is kept, so pressed, disabled or focused colors
        /// never apply, unlike Android, which picks the color for the view's current state.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => CurrentTextColor = new Color(colors?.DefaultColor ?? 0);

        public float TextSize { get; set; } = 28;

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, null);

        public Typeface Typeface { get; set; }

        /// <summary>
        /// The style argument is ignored in this stub; Android applies it, choosing or synthesizing
        /// bold and italic from the typeface.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public ImeAction ImeOptions { get; set; }

        public ImeAction ImeAction => ImeOptions;

        public bool AllCaps { get; private set; }

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        /// <summary>
        /// An empty body in this stub; Android's SetWidth makes the text view exactly this many
        /// pixels wide.
        /// </summary>
        public void SetWidth(int pixels)
        {
        }

        /// <summary>
        /// An empty body in this stub; Android's SetHeight makes the text view exactly this many
        /// pixels tall.
        /// </summary>
        public void SetHeight(int pixels)
        {
        }

        public TextPaint Paint { get; } = new TextPaint();

        public PaintFlags PaintFlags
        {
            get => Paint.Flags;
            set => Paint.Flags = value;
        }

        public void AddTextChangedListener(ITextWatcher watcher) => _watchers.Add(watcher);

        public void SetOnEditorActionListener(IOnEditorActionListener listener) => _editorActionListener = listener;

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>
        /// Runs the editor action (Done, Next, Search...) as the keyboard's action key does.
        /// </summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            if (_editorActionListener != null && _editorActionListener.OnEditorAction(this, actionCode, null))
            {
                return;
            }

            if (EditorAction != null)
            {
                var args = new EditorActionEventArgs(false, actionCode, null);
                EditorAction(this, args);
                if (args.Handled)
                {
                    return;
                }
            }

            if (actionCode == ImeAction.Next)
            {
                FocusNext();
            }
            else if (actionCode == ImeAction.Done)
            {
                ClearFocus();
            }
        }

        private void FocusNext()
        {
            var root = RootView;
            var inputs = new List<EditText>();
            Collect(root, inputs);
            var index = inputs.IndexOf(this as EditText);
            if (index >= 0 && index + 1 < inputs.Count)
            {
                inputs[index + 1].RequestFocus();
            }
        }

        private static void Collect(View view, List<EditText> inputs)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }

            if (view is EditText edit && edit.Enabled)
            {
                inputs.Add(edit);
            }

            if (view is ViewGroup group)
            {
                foreach (var child in group.Children)
                {
                    Collect(child, inputs);
                }
            }
        }

        public override string ToString() => base.ToString() + " \"" + _text + "\"";

        public enum BufferType
        {
            Normal = 0,
            Editable = 2
        }

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }

    /// <summary>
    /// The editable text of a TextView; changes go back to the view.
    /// </summary>
    public class EditableText : Java.Lang.Object, IEditable
    {
        private readonly TextView _owner;

        public EditableText(TextView owner)
        {
            _owner = owner;
        }

        public char CharAt(int index) => _owner.Text[index];

        public IEnumerator<char> GetEnumerator() => _owner.Text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public IEditable Append(string text)
        {
            _owner.Text += text;
            return this;
        }

        public IEditable Append(ICharSequence text) => Append(text?.ToString());

        public IEditable Delete(int st, int en)
        {
            _owner.Text = _owner.Text.Remove(st, en - st);
            return this;
        }

        public override string ToString() => _owner.Text;
    }

    [Register("android/widget/EditText")]
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = true;
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Focusable = true;
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Focusable = true;
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public override void SetText(ICharSequence text, BufferType type)
        {
            base.SetText(text, type);
            SelectionStart = SelectionEnd = Length();
        }
    }

    [Register("android/widget/Button")]
    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Clickable = true;
        }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// A tap toggles Checked and raises CheckedChange.
    /// </summary>
    public abstract class CompoundButton : Button, ICheckable
    {
        private bool _checked;
        private IOnCheckedChangeListener _listener;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if ((attrs as XmlAttributeSet)?.Android("checked") == "true")
            {
                _checked = true;
            }
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if ((attrs as XmlAttributeSet)?.Android("checked") == "true")
            {
                _checked = true;
            }
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                {
                    return;
                }

                _checked = value;
                _listener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// A radio button is only checked by a tap, never unchecked.
        /// </summary>
        public override void Toggle()
        {
            if (!Checked)
            {
                // Only a tap through Toggle unchecks the sibling buttons and updates the group;
                // setting Checked to true directly leaves the other buttons checked, whereas
                // Android's RadioGroup reacts to any child becoming checked.
                Checked = true;
                (Parent as RadioGroup)?.OnChildChecked(this);
            }
        }
    }

    /// <summary>
    /// Keeps one of its radio buttons checked.
    /// </summary>
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// With attributes, the orientation falls back to LinearLayout's horizontal unless the XML
        /// says vertical, while Android's RadioGroup defaults to vertical here as well.
        /// </summary>
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int CheckedRadioButtonId { get; private set; } = NoId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal void OnChildChecked(RadioButton checkedButton)
        {
            foreach (var radio in Children.OfType<RadioButton>().Where(r => r != checkedButton))
            {
                radio.Checked = false;
            }

            CheckedRadioButtonId = checkedButton.Id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(checkedButton.Id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    [Register("android/widget/LinearLayout")]
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if ((attrs as XmlAttributeSet)?.Android("orientation") == "vertical")
            {
                Orientation = Orientation.Vertical;
            }
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
        {
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        /// <summary>
        /// Empty in this stub; Android's LinearLayout uses the gravity to place its children.
        /// </summary>
        public void SetGravity(GravityFlags gravity)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    [Register("android/widget/FrameLayout")]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height)
            {
                Gravity = gravity;
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public enum LayoutRules
    {
        AlignParentRight = 11,
        CenterHorizontal = 14
    }

    [Register("android/widget/RelativeLayout")]
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            /// <summary>
            /// Rules are only stored and nothing in this stub reads them, while Android's
            /// RelativeLayout positions the child by them.
            /// </summary>
            public void AddRule(LayoutRules verb) => _rules[verb] = -1;
        }
    }

    [Register("android/widget/ScrollView")]
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool FillViewport { get; set; }

        /// <summary>
        /// Jumps straight to the position, while Android animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        /// <summary>
        /// Empty in this stub; Android starts a fling with the given velocity.
        /// </summary>
        public virtual void Fling(int velocityY)
        {
        }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Space : View
    {
        public Space(Context context) : base(context)
        {
        }

        public Space(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Space(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var src = (attrs as XmlAttributeSet)?.Android("src") ?? (attrs as XmlAttributeSet)?.GetAttributeValue(XmlAttributeSet.AppNamespace, "srcCompat");
            if (src != null)
            {
                ImageSource = src;
            }
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// What the image shows, for the screen dump ("@drawable/x", a URL, "bitmap").
        /// </summary>
        public string ImageSource { get; set; }

        public Drawable Drawable { get; private set; }

        public ScaleType GetScaleType() => _scaleType;

        private ScaleType _scaleType = ScaleType.FitCenter;

        public void SetScaleType(ScaleType scaleType) => _scaleType = scaleType;

        public virtual void SetImageResource(int resId)
        {
            Drawable = resId == 0 ? null : new ResourceDrawable(resId);
            ImageSource = resId == 0 ? null : Drawable.ToString();
        }

        public virtual void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
            ImageSource = drawable?.ToString();
        }

        public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);

        public ColorFilter ColorFilter { get; private set; }

        public enum ScaleType
        {
            Matrix,
            FitXy,
            FitStart,
            FitCenter,
            FitEnd,
            Center
        }
    }

    public class ImageButton : ImageView
    {
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ImageButton(Context context) : base(context)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Clickable = true;
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Any value is stored as given, while Android's ProgressBar clamps the progress into the
        /// range between Min and Max.
        /// </summary>
        public int Progress { get; set; }

        public int Max { get; set; } = 100;

        public int Min { get; set; }

        public bool Indeterminate { get; set; }

        public Drawable ProgressDrawable { get; set; }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    /// <summary>
    /// Shown toasts go to the device log (the runner's screen shows them).
    /// </summary>
    public class Toast : Java.Lang.Object
    {
        public Toast(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public View View { get; set; }

        public ToastLength Duration { get; set; }

        public string Text { get; private set; }

        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset)
        {
        }

        public void Show()
        {
            var text = Text ?? AndroidStub.ViewText.AllText(View);
            AndroidStub.Device.Record("toast", text, this);
        }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        Java.Lang.Object GetItem(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    /// <summary>
    /// Shows one child row per adapter item (no recycling); ItemClick is raised by taps on rows.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        private IAdapter _adapter;
        private readonly Observer _observer;
        private bool _layoutPending;

        protected AdapterView(Context context) : base(context)
        {
            _observer = new Observer(this);
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _observer = new Observer(this);
        }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _observer = new Observer(this);
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _observer = new Observer(this);
        }

        protected IAdapter RawAdapter
        {
            get => _adapter;
            set
            {
                _adapter?.UnregisterDataSetObserver(_observer);
                _adapter = value;
                _adapter?.RegisterDataSetObserver(_observer);
                RequestRows();
            }
        }

        public int Count => _adapter?.Count ?? 0;

        public int SelectedItemPosition { get; private set; } = -1;

        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? _adapter.GetItem(SelectedItemPosition) : null;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public IOnItemClickListener OnItemClickListener { get; set; }

        public bool PerformItemClick(View view, int position, long id)
        {
            var handled = false;
            if (OnItemClickListener != null)
            {
                OnItemClickListener.OnItemClick(this, view, position, id);
                handled = true;
            }

            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, view, position, id));
                handled = true;
            }

            return handled;
        }

        private void RequestRows()
        {
            if (_layoutPending)
            {
                return;
            }

            _layoutPending = true;
            AndroidStub.Device.MainLoop.Post(BuildRows);
        }

        /// <summary>
        /// Makes one child per adapter item now.
        /// </summary>
        public void BuildRows()
        {
            _layoutPending = false;
            var old = Children.ToList();
            RemoveAllViews();
            // At most 500 rows are built, all at once; Android's ListView has no such cap and
            // creates views only for the rows on screen.
            for (var i = 0; i < Count && i < 500; i++)
            {
                var row = _adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (row != null)
                {
                    row.Parent = null;
                    AddView(row);
                }
            }
        }

        private class Observer : Android.Database.DataSetObserver
        {
            private readonly AdapterView _owner;

            public Observer(AdapterView owner)
            {
                _owner = owner;
            }

            public override void OnChanged() => _owner.RequestRows();
        }

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }

            public bool Handled { get; set; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual T Adapter
        {
            get => RawAdapter as T;
            set => RawAdapter = value;
        }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class ListPopupWindow : Java.Lang.Object
    {
        public const int PositionPromptBelow = 1;

        public ListPopupWindow(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public View AnchorView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int HorizontalOffset { get; set; }
        public int VerticalOffset { get; set; }
        public bool Modal { get; set; }
        public int PromptPosition { get; set; }
        public View PromptView { get; private set; }
        public IListAdapter Adapter { get; private set; }
        public bool IsShowing { get; private set; }
        public ListView ListView { get; private set; }

        public event EventHandler DismissEvent;

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        /// <summary>
        /// Empty in this stub; Android uses the setting to decide whether the popup may cover its
        /// anchor view.
        /// </summary>
        public void SetOverlapAnchor(bool overlapAnchor)
        {
        }

        public void SetPromptView(View prompt) => PromptView = prompt;

        public void Show()
        {
            IsShowing = true;
            ListView = new ListView(Context) { Adapter = Adapter };
        }

        public void Dismiss()
        {
            if (IsShowing)
            {
                IsShowing = false;
                DismissEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class OverScroller : Java.Lang.Object
    {
        public OverScroller(Context context)
        {
        }

        public int CurrX { get; private set; }
        public int CurrY { get; private set; }
        public int FinalX { get; private set; }
        public int FinalY { get; private set; }
        public bool IsFinished { get; private set; } = true;

        public bool ComputeScrollOffset()
        {
            if (IsFinished)
            {
                return false;
            }

            // The position jumps to its end in one step, while Android's OverScroller moves it
            // gradually over the animation's duration.
            CurrX = FinalX;
            CurrY = FinalY;
            IsFinished = true;
            return true;
        }

        public void Fling(int startX, int startY, int velocityX, int velocityY, int minX, int maxX, int minY, int maxY)
        {
            // Velocity and bounds are ignored and the end position is the start, so a fling never
            // moves; Android computes the end from the velocity and keeps it within the bounds.
            FinalX = startX;
            FinalY = startY;
            IsFinished = false;
        }

        public void ForceFinished(bool finished) => IsFinished = finished;
    }

    public class Scroller : OverScroller
    {
        public Scroller(Context context) : base(context)
        {
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        TextVariationUri = 16,
        TextVariationEmailAddress = 32,
        TextVariationPersonName = 96,
        TextVariationPassword = 128,
        NumberVariationPassword = 16,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagMultiLine = 131072
    }

    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    public interface IEditable : ICharSequence
    {
        IEditable Append(string text);
        IEditable Append(ICharSequence text);
        IEditable Delete(int st, int en);
    }

    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(ICharSequence text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    public interface ISpanned : ICharSequence
    {
    }

    public interface ISpannable : ISpanned
    {
    }

    /// <summary>
    /// Text with spans; the spans are kept but only the text is shown.
    /// </summary>
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        protected readonly System.Text.StringBuilder Builder;
        protected readonly List<(Java.Lang.Object what, int start, int end)> Spans = new List<(Java.Lang.Object, int, int)>();

        public SpannableString(string text)
        {
            Builder = new System.Text.StringBuilder(text ?? string.Empty);
        }

        public SpannableString(ICharSequence text) : this(text?.ToString())
        {
        }

        public char CharAt(int index) => Builder[index];

        public int Length() => Builder.Length;

        public IEnumerator<char> GetEnumerator() => Builder.ToString().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => Spans.Add((what, start, end));

        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) => Spans.Where(s => s.start < end && s.end > start && (type == null || type.Type.IsInstanceOfType(s.what))).Select(s => s.what).ToArray();

        /// <summary>
        /// A tag that was never set gives 0 here, from the default tuple, unlike Android, which
        /// returns -1.
        /// </summary>
        public int GetSpanStart(Java.Lang.Object tag) => Spans.FirstOrDefault(s => s.what == tag).start;

        /// <summary>
        /// A tag that was never set gives 0 here, from the default tuple, unlike Android, which
        /// returns -1.
        /// </summary>
        public int GetSpanEnd(Java.Lang.Object tag) => Spans.FirstOrDefault(s => s.what == tag).end;

        public override string ToString() => Builder.ToString();
    }

    public class SpannableStringBuilder : SpannableString, IEditable
    {
        public SpannableStringBuilder() : base(string.Empty)
        {
        }

        public SpannableStringBuilder(string text) : base(text)
        {
        }

        public SpannableStringBuilder(ICharSequence text) : base(text)
        {
        }

        public IEditable Append(string text)
        {
            Builder.Append(text);
            return this;
        }

        public IEditable Append(ICharSequence text)
        {
            var start = Builder.Length;
            Builder.Append(text?.ToString());
            if (text is SpannableString spanned)
            {
                foreach (var span in spanned.GetSpans(0, spanned.Length(), null))
                {
                    SetSpan(span, start + spanned.GetSpanStart(span), start + spanned.GetSpanEnd(span), SpanTypes.ExclusiveExclusive);
                }
            }

            return this;
        }

        public SpannableStringBuilder Append(ICharSequence text, Java.Lang.Object what, SpanTypes flags)
        {
            var start = Builder.Length;
            Builder.Append(text?.ToString());
            SetSpan(what, start, Builder.Length, flags);
            return this;
        }

        public SpannableStringBuilder Append(string text, Java.Lang.Object what, SpanTypes flags) => Append(new Java.Lang.String(text), what, flags);

        public IEditable Delete(int st, int en)
        {
            // Span offsets are neither moved nor removed when text is deleted, unlike Android's
            // SpannableStringBuilder, which shifts the spans that follow the deleted range.
            Builder.Remove(st, en - st);
            return this;
        }
    }
}

namespace Android.Text.Method
{
}

namespace Android.Text.Util
{
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        public abstract void UpdateDrawState(Android.Graphics.TextPaint tp);
    }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        public abstract void UpdateMeasureState(Android.Graphics.TextPaint textPaint);
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Android.Graphics.Color color)
        {
            ForegroundColor = color;
        }

        public Android.Graphics.Color ForegroundColor { get; }

        public override void UpdateDrawState(Android.Graphics.TextPaint tp) => tp.Color = ForegroundColor;
    }

    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        /// <summary>
        /// The size is dropped and both update methods do nothing, so this span never changes the
        /// text size as it does on Android.
        /// </summary>
        public AbsoluteSizeSpan(int size)
        {
        }

        public override void UpdateDrawState(Android.Graphics.TextPaint tp)
        {
        }

        public override void UpdateMeasureState(Android.Graphics.TextPaint textPaint)
        {
        }
    }

    public class UnderlineSpan : CharacterStyle
    {
        /// <summary>
        /// Empty in this stub; Android's UnderlineSpan turns on underlining in the paint.
        /// </summary>
        public override void UpdateDrawState(Android.Graphics.TextPaint tp)
        {
        }
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
    }
}

namespace Java.Text
{
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0
    }

    /// <summary>
    /// The soft keyboard: only whether it is shown is kept.
    /// </summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public static InputMethodManager Instance { get; } = new InputMethodManager();

        public bool IsKeyboardShown { get; private set; }

        public bool IsActive => IsKeyboardShown;

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            IsKeyboardShown = false;
            return true;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => HideSoftInputFromWindow(windowToken, (HideSoftInputFlags)flags);
    }
}

namespace AndroidStub
{
    public static class ViewText
    {
        /// <summary>
        /// All visible text in a view tree, joined by " ".
        /// </summary>
        public static string AllText(View view)
        {
            var parts = new List<string>();
            Collect(view, parts);
            return string.Join(" ", parts);
        }

        private static void Collect(View view, List<string> parts)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }

            if (view is Android.Widget.TextView text && !string.IsNullOrEmpty(text.Text))
            {
                parts.Add(text.Text);
            }

            if (view is ViewGroup group)
            {
                foreach (var child in group.Children)
                {
                    Collect(child, parts);
                }
            }
        }
    }
}
