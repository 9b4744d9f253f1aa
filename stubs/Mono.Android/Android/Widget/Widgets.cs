// Stand-in for Android.Widget: the widgets of the headless device; they keep text, state and adapters and fire events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        public interface IOnEditorActionListener : Android.Runtime.IJavaObject { bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e); }
        public enum BufferType { Normal = 0 }

        IOnEditorActionListener editorActionListener;

        string text = "";

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        protected override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (Attributes == null) return;
            if (Attributes["text"] != null) text = Device.Resources.Text(Attributes["text"]);
            if (Attributes["hint"] != null) Hint = Device.Resources.Text(Attributes["hint"]);
            if (Attributes["imeOptions"] is string ime && Enum.TryParse(ime.Replace("action", ""), true, out ImeAction a)) ImeOptions = a;
        }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
        public event EventHandler<Android.Text.TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;

        public virtual string Text
        {
            get => text;
            set
            {
                string old = text;
                value ??= "";
                BeforeTextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(old, 0, old.Length, value.Length));
                text = value;
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(value, 0, old.Length, value.Length));
                AfterTextChanged?.Invoke(this, new Android.Text.AfterTextChangedEventArgs(new Android.Text.Editable(value, v => Text = v)));
            }
        }
        public Java.Lang.ICharSequence TextFormatted { get => new Java.Lang.String(Text); set => Text = value?.ToString(); }
        public void SetText(string value, BufferType type) => Text = value;
        public void SetText(int resid) => Text = Context.GetString(resid);
        public void Append(string s) => Text += s;
        public string Hint { get; set; }
        public int Length() => Text.Length;
        public float TextSize { get; set; } = 14;
        /// <summary>
        /// The unit is ignored and TextSize gives back the number as passed, whereas Android
        /// converts the size to pixels, so its TextSize reports pixels and not sp.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }
        /// <summary>
        /// Both colour setters do nothing here, while Android changes the drawn text colour.
        /// </summary>
        public void SetTextColor(Android.Graphics.Color color) { }
        public void SetTextColor(Android.Content.Res.ColorStateList colors) { }
        public Android.Graphics.Paint Paint { get; } = new Android.Graphics.Paint();
        /// <summary>
        /// The text is split at each '\n', so wrapped lines are not counted and empty text gives 1;
        /// Android takes the count from the text layout and gives 0 while it has none.
        /// </summary>
        public int LineCount => Text.Split('\n').Length;
        /// <summary>The text laid out in lines: built by a layout pass, which this device (drawing nothing) never makes.</summary>
        public new Android.Text.Layout Layout => null;
        public int CompoundPaddingTop => PaddingTop; // no compound drawables take room
        public int CompoundPaddingBottom => PaddingBottom;

        public ImeAction ImeOptions { get; set; }
        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

        /// <summary>The keyboard's action key (Search, Done...) was pressed: the editor-action listener hears it.</summary>
        public void OnEditorAction(ImeAction actionCode) => editorActionListener?.OnEditorAction(this, actionCode, null);

        /// <summary>What a person does for the device's "type ID TEXT": focus the field and type the text (the cursor ends after it).</summary>
        public void Type(string value)
        {
            RequestFocus();
            Text = value;
            (this as EditText)?.SetSelection(Text.Length);
        }

        /// <summary>The device's "enter ID": the keyboard's action key (the field's ImeOptions action, or Enter when it has none).</summary>
        public void PressAction()
        {
            if (ImeOptions == ImeAction.Unspecified) DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Enter));
            else OnEditorAction(ImeOptions);
        }

        /// <summary>Enter gives the listener the key (action ImeNull, as Android does); Del removes the character before the cursor.</summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Enter && editorActionListener != null) return editorActionListener.OnEditorAction(this, ImeAction.ImeNull, e);
            if (keyCode == Keycode.Del && this is EditText et && et.SelectionStart > 0)
            {
                int at = Math.Min(et.SelectionStart, Text.Length);
                Text = Text.Remove(at - 1, 1);
                et.SetSelection(at - 1);
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        public override string Describe()
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(Text)) parts.Add("\"" + Text.Replace("\n", "\\n") + "\"");
            if (string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Hint)) parts.Add("hint \"" + Hint + "\"");
            if (Paint.FakeBoldText) parts.Add("bold");
            return parts.Count == 0 ? null : string.Join(" ", parts);
        }
    }

    public enum ComplexUnitType { Sp = 2 }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Any index is stored, even one past the end of the text, while Android throws
        /// IndexOutOfBoundsException for an index outside the text.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = index; }
        public int SelectionStart { get; private set; }
        public bool IsPassword => Attributes?["password"] == "true" || (Attributes?["inputType"]?.Contains("Password") ?? false) || (Attributes?["inputType"]?.Contains("password") ?? false);
        public override string Describe()
        {
            if (IsPassword && !string.IsNullOrEmpty(Text)) return "\"" + new string('*', Text.Length) + "\"";
            return base.Describe();
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class CompoundButton : Button
    {
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
        public interface IOnCheckedChangeListener : Android.Runtime.IJavaObject { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }

        bool isChecked;
        IOnCheckedChangeListener listener;

        /// <summary>The device's command "choose ID TEXT": taps the check box, radio button or text showing TEXT inside the view
        /// ID (those that the code makes have no id).</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterCommand()
        {
            Device.Phone.Commands["choose"] = (w, line) =>
            {
                if (w.Length < 3) return "choose ID TEXT";
                string text = string.Join(" ", w.Skip(2));
                var box = Boxes(Device.Phone.Find(w[1])).FirstOrDefault(b => b.Visibility == ViewStates.Visible && b.Text == text);
                if (box == null) return "no view \"" + text + "\" in " + w[1];
                box.Tap();
                return null;
            };
        }
        static IEnumerable<TextView> Boxes(View v) => v is TextView b ? new[] { b } :
            v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => Boxes(g.GetChildAt(i))) : Enumerable.Empty<TextView>();

        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { isChecked = Attributes?["checked"] == "true"; }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                listener?.OnCheckedChanged(this, value);
                (Parent as RadioGroup)?.ChildChecked(this);
            }
        }
        public virtual void Toggle() => Checked = !Checked;
        internal override bool OnClickPerformed() { Toggle(); return true; }
        /// <summary>
        /// The drawable is ignored here, while Android replaces the button's check mark graphic
        /// with it.
        /// </summary>
        public void SetButtonDrawable(int resid) { }
        public override string Describe() => (Checked ? "[x]" : "[ ]") + (base.Describe() is string s ? " " + s : "");
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class ImageView : View
    {
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public enum ScaleType { FitCenter }

        public Android.Graphics.Bitmap Bitmap { get; private set; }
        public int ImageResource { get; private set; }
        public virtual void SetImageBitmap(Android.Graphics.Bitmap bm) { Bitmap = bm; }
        public virtual void SetImageResource(int resId) { ImageResource = resId; Bitmap = null; }
        /// <summary>
        /// The scale type here, and the maximum width and height below, are dropped, while Android
        /// applies them when it sizes and draws the image.
        /// </summary>
        public void SetScaleType(ScaleType type) { }
        public Android.Graphics.Matrix ImageMatrix { get; set; }
        public void SetMaxWidth(int maxWidth) { }
        public void SetMaxHeight(int maxHeight) { }
        public override string Describe() => Bitmap != null ? $"image {Bitmap.Width}x{Bitmap.Height}" : null;
    }

    public enum Orientation { Vertical = 1 }

    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public float Weight;
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Vertical ? new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent) : new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) =>
            new LayoutParams(LayoutSize(attrs, "layout_width"), LayoutSize(attrs, "layout_height"), float.TryParse((attrs as LayoutAttributes)?["layout_weight"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float w) ? w : 0);
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected LinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
    }

    public class FrameLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(LayoutSize(attrs, "layout_width"), LayoutSize(attrs, "layout_height"));
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        /// <summary>
        /// The view jumps straight to the position, while Android animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        /// <summary>
        /// Nothing scrolls and the result is always true, while Android moves to the top or bottom
        /// edge in the given direction.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
        public bool FillViewport { get; set; }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
    }

    public enum FocusSearchDirection { Down = 130 }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly Context context;
        public Toast(Context context) { this.context = context; }
        public string Text { get; private set; }
        public View View { get; set; }
        public ToastLength Duration { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public void SetText(string text) => Text = text;
        /// <summary>
        /// Gravity and offsets are ignored, while Android places the toast with them.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int x, int y) { }
        public void Show() => Device.Phone.ShowToast(this);
        /// <summary>
        /// Cancel does nothing here, while Android withdraws a toast that is shown or waiting.
        /// </summary>
        public void Cancel() { }
    }
}

namespace Android.Text
{
    /// <summary>A TextView's text laid out in lines (TextView.Layout).</summary>
    public abstract class Layout : Java.Lang.Object
    {
        public abstract int GetLineTop(int line);
        public abstract int LineCount { get; }
    }
}
