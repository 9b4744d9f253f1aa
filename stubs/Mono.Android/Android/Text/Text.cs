// Stand-in for Android.Text: editable text and the text-change events of text views.
using System;

namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence { }

    public sealed class Editable : Java.Lang.Object, IEditable
    {
        readonly string value;
        public Editable(string value) { this.value = value ?? ""; }
        public int Length() => value.Length;
        public char CharAt(int index) => value[index];
        public override string ToString() => value;
        public System.Collections.Generic.IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public System.Collections.Generic.IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    [Flags]
    public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, TextVariationPassword = 128, TextVariationVisiblePassword = 144, NumberVariationPassword = 16, NumberFlagDecimal = 8192, TextFlagMultiLine = 131072 }

    public static class TextUtils
    {
        public enum TruncateAt { Start, Middle, End, Marquee }
        public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
        public static bool IsEmpty(Java.Lang.ICharSequence s) => s == null || s.Length() == 0;
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject { }
    public interface ITransformationMethod : Android.Runtime.IJavaObject { }
}
