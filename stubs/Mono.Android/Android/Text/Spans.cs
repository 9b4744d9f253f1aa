// Stand-in for Android.Text spans and Html: text that keeps the spans set on it; HTML made into its plain text.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence { }

    [Flags] public enum SpanTypes { ExclusiveExclusive = 33 }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();
        public SpannableString(string source) { text = source ?? ""; }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
            spans.Add((what, start, end, flags));
        }
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => text.GetEnumerator();
    }

    public static class Html
    {
        /// <summary>The text a reader sees: line breaks for br and paragraphs, no tags, entities decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            string s = Regex.Replace(source ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|div)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            return new SpannableString(WebUtility.HtmlDecode(s).Trim('\n'));
        }
    }
}

namespace Android.Text.Style
{
    /// <summary>A drawable shown in place of the text it spans.</summary>
    public class ImageSpan : Java.Lang.Object
    {
        public ImageSpan(Android.Graphics.Drawables.Drawable d) { Drawable = d; }
        public Android.Graphics.Drawables.Drawable Drawable { get; }
        public virtual void Draw(Android.Graphics.Canvas canvas, Java.Lang.ICharSequence text, int start, int end, float x, int top, int y, int bottom, Android.Graphics.Paint paint) => Drawable.Draw(canvas);
    }
}
