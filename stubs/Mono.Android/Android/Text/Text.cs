// Stand-in for Android.Text: editable text and the text-change events of text views.
using System;

namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence
    {
        IEditable Delete(int st, int en);
    }

    /// <summary>The text of an edit box; a change made to it goes back to the box that handed it out.</summary>
    public sealed class Editable : Java.Lang.Object, IEditable
    {
        string value;
        readonly Action<string> changed;
        public Editable(string value, Action<string> changed = null) { this.value = value ?? ""; this.changed = changed; }
        public override string ToString() => value;
        public IEditable Delete(int st, int en)
        {
            // An end past the text is cut to the text's length here, where Android's
            // SpannableStringBuilder throws IndexOutOfBoundsException.
            value = value.Remove(st, Math.Min(en, value.Length) - st);
            changed?.Invoke(value);
            return this;
        }
        public System.Collections.Generic.IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public System.Collections.Generic.IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject { }
}
