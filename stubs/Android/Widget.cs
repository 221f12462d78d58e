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

        public void SetText(string text) => Text = text;

        public void SetText(ICharSequence text) => SetText(text, BufferType.Normal);

        public void SetText(int resid) => Text = AndroidStub.ResourceTable.GetString(resid);

        public void SetText(char[] text, int start, int len) => Text = new string(text, start, len);

        public void SetText(string text, BufferType type) => SetText(text == null ? null : new Java.Lang.String(text), type);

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

        public ICharSequence HintFormatted
        {
            get => _hint == null ? null : new Java.Lang.String(_hint);
            set => _hint = value?.ToString();
        }

        public void SetHint(int resid) => _hint = AndroidStub.ResourceTable.GetString(resid);

        public string Error
        {
            get => _error;
            set => _error = string.IsNullOrEmpty(value) ? null : value;
        }

        public ICharSequence ErrorFormatted
        {
            get => _error == null ? null : new Java.Lang.String(_error);
            set => Error = value?.ToString();
        }

        public void SetError(string error, Drawable icon) => Error = error;

        public Color CurrentTextColor { get; private set; } = Color.Black;

        public ColorStateList TextColors => ColorStateList.ValueOf(CurrentTextColor);

        public ColorStateList HintTextColors => ColorStateList.ValueOf(Color.Gray);

        public void SetTextColor(Color color) => CurrentTextColor = color;

        public void SetTextColor(ColorStateList colors) => CurrentTextColor = new Color(colors?.DefaultColor ?? 0);

        public void SetHintTextColor(Color color)
        {
        }

        public void SetHintTextColor(ColorStateList colors)
        {
        }

        public void SetLinkTextColor(Color color)
        {
        }

        public float TextSize { get; set; } = 28;

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, null);

        public Typeface Typeface { get; set; }

        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

        public void SetTypeface(Typeface tf) => Typeface = tf;

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public void SetRawInputType(InputTypes type) => InputType = type;

        public ImeAction ImeOptions { get; set; }

        public ImeAction ImeAction => ImeOptions;

        public bool AllCaps { get; private set; }

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        public void SetSingleLine(bool singleLine) => SingleLine = singleLine;

        public void SetSingleLine() => SingleLine = true;

        public bool SingleLine { get; private set; }

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        public int MaxLines { get; set; } = int.MaxValue;

        public void SetLines(int lines)
        {
        }

        public void SetMinLines(int minLines)
        {
        }

        public void SetMaxWidth(int maxPixels)
        {
        }

        public void SetMinWidth(int minPixels)
        {
        }

        public void SetWidth(int pixels)
        {
        }

        public void SetHeight(int pixels)
        {
        }

        public void SetEms(int ems)
        {
        }

        public void SetLineSpacing(float add, float mult)
        {
        }

        public void SetLetterSpacing(float letterSpacing)
        {
        }

        public void SetIncludeFontPadding(bool includepad)
        {
        }

        public void SetHorizontallyScrolling(bool whether)
        {
        }

        public void SetTextIsSelectable(bool selectable)
        {
        }

        public void SetCursorVisible(bool visible)
        {
        }

        public void SetShadowLayer(float radius, float dx, float dy, Color color)
        {
        }

        public TextUtils.TruncateAt Ellipsize { get; set; }

        public int LineCount => string.IsNullOrEmpty(_text) ? 0 : _text.Split('\n').Length;

        public int LineHeight => (int)TextSize;

        public TextPaint Paint { get; } = new TextPaint();

        public PaintFlags PaintFlags
        {
            get => Paint.Flags;
            set => Paint.Flags = value;
        }

        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

        public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }

        public bool LinksClickable { get; set; }

        public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }

        public int CompoundDrawablePadding { get; set; }

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
        }

        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
        }

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom)
        {
        }

        public Drawable[] GetCompoundDrawables() => new Drawable[4];

        public void SetTextAppearance(int resId)
        {
        }

        public void SetTextAppearance(Context context, int resId)
        {
        }

        public void SetFilters(IInputFilter[] filters)
        {
        }

        public IInputFilter[] GetFilters() => new IInputFilter[0];

        public void AddTextChangedListener(ITextWatcher watcher) => _watchers.Add(watcher);

        public void RemoveTextChangedListener(ITextWatcher watcher) => _watchers.Remove(watcher);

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
            Spannable = 1,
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

        public int Length() => _owner.Text.Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(_owner.Text.Substring(start, end - start));

        public IEnumerator<char> GetEnumerator() => _owner.Text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Clear() => _owner.Text = string.Empty;

        public IEditable Append(string text)
        {
            _owner.Text += text;
            return this;
        }

        public IEditable Append(ICharSequence text) => Append(text?.ToString());

        public IEditable Insert(int where, string text)
        {
            _owner.Text = _owner.Text.Insert(where, text);
            return this;
        }

        public IEditable Delete(int st, int en)
        {
            _owner.Text = _owner.Text.Remove(st, en - st);
            return this;
        }

        public IEditable Replace(int st, int en, string text)
        {
            _owner.Text = _owner.Text.Substring(0, st) + text + _owner.Text.Substring(en);
            return this;
        }

        public void ClearSpans()
        {
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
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

        public void SetSelection(int index)
        {
            SelectionStart = SelectionEnd = index;
        }

        public void SetSelection(int start, int stop)
        {
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll() => SetSelection(0, Length());

        public override void SetText(ICharSequence text, BufferType type)
        {
            base.SetText(text, type);
            SelectionStart = SelectionEnd = Length();
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int Threshold { get; set; } = 2;

        public void SetAdapter(IListAdapter adapter) => Adapter = adapter;

        public IListAdapter Adapter { get; private set; }

        public void ShowDropDown()
        {
        }

        public void DismissDropDown()
        {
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

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => _listener = listener;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public ColorStateList ButtonTintList { get; set; }

        public void SetButtonDrawable(Drawable drawable)
        {
        }

        public void SetButtonDrawable(int resId)
        {
        }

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

        void Toggle();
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

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int CheckedRadioButtonId { get; private set; } = NoId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Check(int id)
        {
            if (FindViewById(id) is RadioButton button)
            {
                button.Toggle();
            }
        }

        public void ClearCheck()
        {
            foreach (var radio in Children.OfType<RadioButton>())
            {
                radio.Checked = false;
            }

            CheckedRadioButtonId = NoId;
        }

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

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context)
        {
        }

        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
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

        public float WeightSum { get; set; }

        public void SetGravity(GravityFlags gravity)
        {
        }

        public void SetHorizontalGravity(GravityFlags gravity)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public float Weight { get; set; }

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

        public bool MeasureAllChildren { get; set; }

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

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignBaseline = 4,
        AlignLeft = 5,
        AlignTop = 6,
        AlignRight = 7,
        AlignBottom = 8,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
        StartOf = 16,
        EndOf = 17,
        AlignStart = 18,
        AlignEnd = 19,
        AlignParentStart = 20,
        AlignParentEnd = 21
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

        public void SetGravity(GravityFlags gravity)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public void AddRule(LayoutRules verb) => _rules[verb] = -1;

            public void AddRule(LayoutRules verb, int subject) => _rules[verb] = subject;

            public void RemoveRule(LayoutRules verb) => _rules.Remove(verb);

            public int[] GetRules() => Enumerable.Range(0, 22).Select(i => _rules.TryGetValue((LayoutRules)i, out var v) ? v : 0).ToArray();
        }
    }

    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context)
        {
        }

        public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ColumnCount { get; set; }

        public int RowCount { get; set; }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context)
        {
        }

        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context)
        {
        }

        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs)
        {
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

        public bool SmoothScrollingEnabled { get; set; } = true;

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);

        public bool FullScroll(FocusSearchDirection direction) => true;

        public bool PageScroll(FocusSearchDirection direction) => true;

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

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public bool FullScroll(FocusSearchDirection direction) => true;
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

        public ColorStateList ImageTintList { get; set; }

        public ScaleType GetScaleType() => _scaleType;

        private ScaleType _scaleType = ScaleType.FitCenter;

        public void SetScaleType(ScaleType scaleType) => _scaleType = scaleType;

        public bool AdjustViewBounds { get; set; }

        public int ImageAlpha { get; set; } = 255;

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

        public virtual void SetImageBitmap(Bitmap bm)
        {
            Drawable = bm == null ? null : new BitmapDrawable(bm);
            ImageSource = bm == null ? null : "bitmap";
        }

        public virtual void SetImageURI(Android.Net.Uri uri)
        {
            ImageSource = uri?.ToString();
        }

        public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public void ClearColorFilter() => ColorFilter = null;

        public ColorFilter ColorFilter { get; private set; }

        public void SetImageMatrix(Matrix matrix)
        {
        }

        public enum ScaleType
        {
            Matrix,
            FitXy,
            FitStart,
            FitCenter,
            FitEnd,
            Center,
            CenterCrop,
            CenterInside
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

        public int Progress { get; set; }

        public int Max { get; set; } = 100;

        public int Min { get; set; }

        public bool Indeterminate { get; set; }

        public ColorStateList ProgressTintList { get; set; }

        public ColorStateList IndeterminateTintList { get; set; }

        public Drawable ProgressDrawable { get; set; }

        public Drawable IndeterminateDrawable { get; set; }

        public void SetProgress(int progress, bool animate) => Progress = progress;
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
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

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };

        public static Toast MakeText(Context context, ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, AndroidStub.ResourceTable.GetString(resId), duration);

        public void SetText(string text) => Text = text;

        public void SetText(int resId) => Text = AndroidStub.ResourceTable.GetString(resId);

        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset)
        {
        }

        public void Show()
        {
            var text = Text ?? AndroidStub.ViewText.AllText(View);
            AndroidStub.Device.Record("toast", text, this);
        }

        public void Cancel()
        {
        }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private readonly List<Android.Database.DataSetObserver> _observers = new List<Android.Database.DataSetObserver>();

        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public virtual int ViewTypeCount => 1;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public virtual int GetItemViewType(int position) => 0;

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual bool AreAllItemsEnabled() => true;

        public virtual bool IsEnabled(int position) => true;

        public virtual void RegisterDataSetObserver(Android.Database.DataSetObserver observer) => _observers.Add(observer);

        public virtual void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) => _observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in _observers.ToList())
            {
                observer.OnChanged();
            }
        }

        public virtual void NotifyDataSetInvalidated()
        {
            foreach (var observer in _observers.ToList())
            {
                observer.OnInvalidated();
            }
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(this[position]);
    }

    public class ArrayAdapter : BaseAdapter
    {
        private readonly List<object> _items;
        private readonly int _resource;

        public ArrayAdapter(Context context, int resource, IList items)
        {
            Context = context;
            _resource = resource;
            _items = items?.Cast<object>().ToList() ?? new List<object>();
        }

        public Context Context { get; }

        public override int Count => _items.Count;

        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(_items[position]);

        public override long GetItemId(int position) => position;

        public void SetDropDownViewResource(int resource)
        {
        }

        public void Add(object item)
        {
            _items.Add(item);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            _items.Clear();
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView as TextView ?? new TextView(Context);
            view.Text = _items[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, IList<T> items) : base(context, resource, items?.ToList())
        {
        }

        public ArrayAdapter(Context context, int resource, T[] items) : base(context, resource, items)
        {
        }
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

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, position));
        }

        public Java.Lang.Object GetItemAtPosition(int position) => _adapter?.GetItem(position);

        public View EmptyView { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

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

            public override void OnInvalidated() => _owner.RequestRows();
        }

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemSelectedListener : IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);

            void OnNothingSelected(AdapterView parent);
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

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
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

        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChoiceMode ChoiceMode { get; set; }

        public void SmoothScrollToPosition(int position)
        {
        }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Divider { get; set; }

        public int DividerHeight { get; set; }

        public void AddHeaderView(View v)
        {
        }

        public void AddFooterView(View v)
        {
        }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int NumColumns { get; set; }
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

        public string Prompt { get; set; }
    }

    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow()
        {
        }

        public PopupWindow(Context context)
        {
        }

        public PopupWindow(View contentView, int width, int height)
        {
            ContentView = contentView;
            Width = width;
            Height = height;
        }

        public PopupWindow(View contentView, int width, int height, bool focusable) : this(contentView, width, height)
        {
            Focusable = focusable;
        }

        public View ContentView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool OutsideTouchable { get; set; }
        public bool IsShowing { get; private set; }
        public float Elevation { get; set; }
        public int AnimationStyle { get; set; }

        public event EventHandler DismissEvent;

        public void SetBackgroundDrawable(Drawable background)
        {
        }

        public void ShowAsDropDown(View anchor) => IsShowing = true;

        public void ShowAsDropDown(View anchor, int xoff, int yoff) => IsShowing = true;

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => IsShowing = true;

        public void Update()
        {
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

    public class ListPopupWindow : Java.Lang.Object
    {
        public const int PositionPromptAbove = 0;
        public const int PositionPromptBelow = 1;
        public const int MatchParent = -1;
        public const int WrapContent = -2;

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

        public void SetAdapter(IListAdapter adapter) => Adapter = adapter;

        public void SetOverlapAnchor(bool overlapAnchor)
        {
        }

        public void SetPromptView(View prompt) => PromptView = prompt;

        public void SetBackgroundDrawable(Drawable drawable)
        {
        }

        public void SetContentWidth(int width) => Width = width;

        public void SetOnItemClickListener(AdapterView.IOnItemClickListener listener)
        {
        }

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

        public OverScroller(Context context, Android.Views.Animations.IInterpolator interpolator)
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

            CurrX = FinalX;
            CurrY = FinalY;
            IsFinished = true;
            return true;
        }

        public void StartScroll(int startX, int startY, int dx, int dy)
        {
            FinalX = startX + dx;
            FinalY = startY + dy;
            IsFinished = false;
        }

        public void StartScroll(int startX, int startY, int dx, int dy, int duration) => StartScroll(startX, startY, dx, dy);

        public void Fling(int startX, int startY, int velocityX, int velocityY, int minX, int maxX, int minY, int maxY)
        {
            FinalX = startX;
            FinalY = startY;
            IsFinished = false;
        }

        public void Fling(int startX, int startY, int velocityX, int velocityY, int minX, int maxX, int minY, int maxY, int overX, int overY) => Fling(startX, startY, velocityX, velocityY, minX, maxX, minY, maxY);

        public void ForceFinished(bool finished) => IsFinished = finished;

        public void AbortAnimation() => IsFinished = true;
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
        ClassDatetime = 4,
        TextVariationUri = 16,
        TextVariationEmailAddress = 32,
        TextVariationEmailSubject = 48,
        TextVariationShortMessage = 64,
        TextVariationLongMessage = 80,
        TextVariationPersonName = 96,
        TextVariationPostalAddress = 112,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        NumberVariationPassword = 16,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagAutoCorrect = 32768,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
        NumberFlagDecimal = 8192,
        NumberFlagSigned = 4096
    }

    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
        Paragraph = 51
    }

    public interface IEditable : ICharSequence
    {
        void Clear();
        IEditable Append(string text);
        IEditable Append(ICharSequence text);
        IEditable Insert(int where, string text);
        IEditable Delete(int st, int en);
        IEditable Replace(int st, int en, string text);
        void ClearSpans();
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend) => null;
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
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
        void RemoveSpan(Java.Lang.Object what);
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

        public ICharSequence SubSequenceFormatted(int start, int end) => new SpannableString(Builder.ToString(start, end - start));

        public IEnumerator<char> GetEnumerator() => Builder.ToString().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => Spans.Add((what, start, end));

        public void RemoveSpan(Java.Lang.Object what) => Spans.RemoveAll(x => x.what == what);

        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) => Spans.Where(s => s.start < end && s.end > start && (type == null || type.Type.IsInstanceOfType(s.what))).Select(s => s.what).ToArray();

        public int GetSpanStart(Java.Lang.Object tag) => Spans.FirstOrDefault(s => s.what == tag).start;

        public int GetSpanEnd(Java.Lang.Object tag) => Spans.FirstOrDefault(s => s.what == tag).end;

        public static SpannableString ValueOf(ICharSequence source) => new SpannableString(source);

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

        public void Clear()
        {
            Builder.Clear();
            Spans.Clear();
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

        public IEditable Insert(int where, string text)
        {
            Builder.Insert(where, text);
            return this;
        }

        public IEditable Delete(int st, int en)
        {
            Builder.Remove(st, en - st);
            return this;
        }

        public IEditable Replace(int st, int en, string text)
        {
            Builder.Remove(st, en - st).Insert(st, text);
            return this;
        }

        public void ClearSpans() => Spans.Clear();
    }

    public class SpannedString : SpannableString
    {
        public SpannedString(ICharSequence text) : base(text)
        {
        }
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source) => new SpannableString(StripTags(source));

        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);

        public static string ToHtml(ISpanned text) => text?.ToString();

        private static string StripTags(string html)
        {
            if (html == null)
            {
                return string.Empty;
            }

            var text = System.Text.RegularExpressions.Regex.Replace(html, @"<br\s*/?>|</p>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", string.Empty);
            return System.Net.WebUtility.HtmlDecode(text).Trim();
        }
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string text) => string.IsNullOrEmpty(text);

        public static bool IsEmpty(ICharSequence text) => text == null || text.Length() == 0;

        public static string Join(string delimiter, IEnumerable<object> tokens) => string.Join(delimiter, tokens);

        public enum TruncateAt
        {
            Start,
            Middle,
            End,
            Marquee
        }
    }

    public abstract class TextWatcherBase : Java.Lang.Object, ITextWatcher
    {
        public virtual void AfterTextChanged(IEditable s)
        {
        }

        public virtual void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public virtual void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
        }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
    }

    public interface ITransformationMethod : IJavaObject
    {
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();
    }

    public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }

    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }

    public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
    }
}

namespace Android.Text.Util
{
    [Flags]
    public enum MatchOptions
    {
        WebUrls = 1,
        EmailAddresses = 2,
        PhoneNumbers = 4,
        All = 15
    }

    public static class Linkify
    {
        public static bool AddLinks(Android.Widget.TextView text, MatchOptions mask) => true;
    }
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

    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Android.Graphics.Color color)
        {
        }

        public override void UpdateDrawState(Android.Graphics.TextPaint tp)
        {
        }
    }

    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(Android.Graphics.TypefaceStyle style)
        {
            Style = style;
        }

        public Android.Graphics.TypefaceStyle Style { get; }

        public override void UpdateDrawState(Android.Graphics.TextPaint tp)
        {
        }

        public override void UpdateMeasureState(Android.Graphics.TextPaint textPaint)
        {
        }
    }

    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size)
        {
        }

        public AbsoluteSizeSpan(int size, bool dip)
        {
        }

        public override void UpdateDrawState(Android.Graphics.TextPaint tp)
        {
        }

        public override void UpdateMeasureState(Android.Graphics.TextPaint textPaint)
        {
        }
    }

    public class RelativeSizeSpan : MetricAffectingSpan
    {
        public RelativeSizeSpan(float proportion)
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
        public override void UpdateDrawState(Android.Graphics.TextPaint tp)
        {
        }
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);

        public override void UpdateDrawState(Android.Graphics.TextPaint ds)
        {
        }
    }

    public class TypefaceSpan : MetricAffectingSpan
    {
        public TypefaceSpan(string family)
        {
        }

        public override void UpdateDrawState(Android.Graphics.TextPaint tp)
        {
        }

        public override void UpdateMeasureState(Android.Graphics.TextPaint textPaint)
        {
        }
    }

    public class ImageSpan : Java.Lang.Object
    {
        public ImageSpan(Android.Graphics.Drawables.Drawable drawable)
        {
        }

        public ImageSpan(Context context, int resourceId)
        {
        }
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        public static bool Is24HourFormat(Context context) => true;

        public static Java.Text.DateFormat GetDateFormat(Context context) => new Java.Text.DateFormat("d");

        public static Java.Text.DateFormat GetTimeFormat(Context context) => new Java.Text.DateFormat("t");
    }

    public static class DateUtils
    {
        public const long SecondInMillis = 1000;
        public const long MinuteInMillis = 60000;
        public const long HourInMillis = 3600000;
        public const long DayInMillis = 86400000;

        public static bool IsToday(long when) => DateTimeOffset.FromUnixTimeMilliseconds(when).LocalDateTime.Date == DateTime.Today;
    }
}

namespace Java.Text
{
    public class DateFormat : Java.Lang.Object
    {
        private readonly string _format;

        public DateFormat(string format)
        {
            _format = format;
        }

        public string Format(Java.Util.Date date) => DateTimeOffset.FromUnixTimeMilliseconds(date.Time).LocalDateTime.ToString(_format);
    }

    public class SimpleDateFormat : DateFormat
    {
        public SimpleDateFormat(string pattern) : base(pattern.Replace("a", "tt"))
        {
        }

        public SimpleDateFormat(string pattern, Java.Util.Locale locale) : this(pattern)
        {
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        ImeNull = 0,
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
        ImeMaskAction = 255
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    public class EditorInfo : Java.Lang.Object
    {
        public ImeAction ImeOptions { get; set; }

        public InputTypes InputType { get; set; }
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

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            IsKeyboardShown = true;
            return true;
        }

        public bool ShowSoftInput(View view, int flags) => ShowSoftInput(view, (ShowFlags)flags);

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsKeyboardShown = !IsKeyboardShown;

        public void ToggleSoftInput(int showFlags, int hideFlags) => IsKeyboardShown = !IsKeyboardShown;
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
