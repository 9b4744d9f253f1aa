// Stand-in for Android.InputMethodServices Keyboard and KeyboardView: keys read from Resources/xml, pressed with `key ID LABEL`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.InputMethodServices
{
    public class Keyboard : Java.Lang.Object
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        public class Key : Java.Lang.Object
        {
            public IList<int> Codes { get; set; }
            public Java.Lang.ICharSequence Label { get; set; }
            internal int Row;
        }

        /// <summary>The keys of Resources/xml/&lt;name&gt;.xml, row by row.</summary>
        public Keyboard(Context context, int xmlLayoutResId)
        {
            // Only the codes and keyLabel attributes of Key elements under Row are read, from an
            // XML file found by resource name; sizes, icons and the other Keyboard attributes are
            // dropped, and the context is not used.
            string name = Device.Resources.NameOf("Xml", xmlLayoutResId) ?? throw new InvalidOperationException("no xml resource " + xmlLayoutResId);
            var doc = XDocument.Load(Path.Combine(Device.Resources.Folder, "xml", name + ".xml"));
            int row = 0;
            foreach (var r in doc.Root.Elements("Row"))
            {
                foreach (var k in r.Elements("Key"))
                {
                    string label = (string)k.Attribute(A + "keyLabel");
                    Keys.Add(new Key
                    {
                        Codes = ((string)k.Attribute(A + "codes") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(c => int.Parse(c.Trim())).ToList(),
                        Label = label == null ? null : new Java.Lang.String(label),
                        Row = row,
                    });
                }
                row++;
            }
        }

        public IList<Key> Keys { get; } = new List<Key>();
    }

    public class KeyboardView : View
    {
        public interface IOnKeyboardActionListener : Android.Runtime.IJavaObject
        {
            void OnKey(Keycode primaryCode, Keycode[] keyCodes);
            void OnPress(Keycode primaryCode);
            void OnRelease(Keycode primaryCode);
            void OnText(Java.Lang.ICharSequence text);
            void SwipeDown();
            void SwipeLeft();
            void SwipeRight();
            void SwipeUp();
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            // key ID LABEL: presses the key with that label (or that code) on the keyboard view with that id.
            Device.Phone.Commands["key"] = (w, line) =>
            {
                if (w.Length < 3) return "key ID LABEL";
                if (Device.Phone.Find(w[1]) is not KeyboardView kv) return w[1] + " is no keyboard view";
                string label = string.Join(" ", line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries).Skip(2));
                return kv.Press(label) ? null : "no key " + label + " on " + w[1];
            };
        }

        public KeyboardView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Keyboard Keyboard { get; set; }
        /// <summary>
        /// The flag is only stored: no key preview pops up, unlike Android.
        /// </summary>
        public bool PreviewEnabled { get; set; }
        public IOnKeyboardActionListener OnKeyboardActionListener { get; set; }

        /// <summary>Presses and releases a shown key as a finger would: OnPress, OnKey, OnRelease.</summary>
        public bool Press(string labelOrCode)
        {
            if (!IsShown || Keyboard == null) return false;
            var key = Keyboard.Keys.FirstOrDefault(k => k.Label?.ToString() == labelOrCode)
                   ?? (int.TryParse(labelOrCode, out int code) ? Keyboard.Keys.FirstOrDefault(k => k.Codes.Count > 0 && k.Codes[0] == code) : null);
            if (key == null || key.Codes.Count == 0) return false;
            var primary = (Keycode)key.Codes[0];
            var l = OnKeyboardActionListener;
            l?.OnPress(primary);
            l?.OnKey(primary, key.Codes.Select(c => (Keycode)c).ToArray());
            l?.OnRelease(primary);
            return true;
        }

        /// <summary>The keys row by row, a key without a label by its code.</summary>
        public override string Describe() => Keyboard == null ? null :
            "keys: " + string.Join(" | ", Keyboard.Keys.GroupBy(k => k.Row).Select(r => string.Join(" ", r.Select(k => k.Label?.ToString() ?? "(" + string.Join(",", k.Codes) + ")"))));
    }
}
