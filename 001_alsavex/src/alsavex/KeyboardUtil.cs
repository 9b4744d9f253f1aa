/*
 * Drives an in-app KeyboardView in place of the system soft keyboard for one EditText. The typed
 * text is kept in Value, while the field shows one asterisk per character. The constructor loads a
 * digit layout and a letter layout, wires a KeyboardListener that edits Value, and hooks touch and
 * focus so the custom keyboard opens and the system one is hidden. Digit keys are relabeled from a
 * static shuffled list of 0–9, so the order is drawn once and shared by later instances. Show and
 * Hide switch visibility and move the surrounding ScrollView.
 */
using System;
using Android.Widget;
using Android.InputMethodServices;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using System.Collections.Generic;
using Android.OS;
using Android.Content;

namespace alsavex
{
    public class KeyboardUtil
    {
        Activity activity;
        KeyboardView keyboardView;
        Keyboard numberKey;
        Keyboard letterKey;
        /// <summary>
        /// Pool of digits that GetNumber draws from without replacement; SetRandomNumberList
        /// empties it.
        /// </summary>
        List<int> SeedNumber;//随机验证码种子数组
        EditText editText;
        ScrollView scrollview;
        bool isSupper = false;//大小写
        /// <summary>
        /// Holds the real input, since the EditText only ever holds asterisks; callers read the
        /// typed text here.
        /// </summary>
        public String Value { get; private set; }//返回的值
        Handler handler = new Handler();

        public KeyboardUtil(Activity aty, EditText et, ScrollView sv, int viewid)
        {
            scrollview = sv;
            activity = aty;
            editText = et;

            letterKey = new Keyboard(aty, Resource.Xml.qwerty);
            numberKey = new Keyboard(aty, Resource.Xml.number);
            keyboardView = activity.FindViewById<KeyboardView>(viewid);

            // Starts on the digit layout, which matches KeyboardListener's isnumber flag starting
            // as true.
            keyboardView.Keyboard = numberKey;//键盘类型
            keyboardView.Enabled = true;
            keyboardView.PreviewEnabled = true;
            // get functionality for register KeyboardView.OnKeyboardActionListener()
            //监听, e.g, press key, release key, swipe down, swipe left
            keyboardView.OnKeyboardActionListener = new KeyboardListener(this, et);
            SeedNumber = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };


            // An auto-property starts as null, so this sets it to empty; the delete and append
            // branches in OnKey read Value.Length.
            Value = Value == null ? "" : Value;

            // Touching the field focuses it and opens the custom keyboard even when it already has
            // focus, because FocusChange does not fire again in that case.
            editText.Touch += (object sender, View.TouchEventArgs e) =>
            {
                editText.RequestFocus();
                Show();
            };
            editText.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
            {
                // Losing focus hides the custom keyboard; gaining it first hides the system soft
                // keyboard for this window, so the two are not shown together.
                if (!e.HasFocus) Hide();
                else
                {
                    //强制隐藏当前软键盘
                    InputMethodManager imm = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(editText.WindowToken,HideSoftInputFlags.None);//隐藏键盘
                    Show();
                } 
            };

            //生成数字随机数
            if (RandomNumberList.Count <= 0) SetRandomNumberList();
            // By this point RandomNumberList holds the static shuffled order, which is drawn only
            // when the list is empty, so every instance in the process gets the same digit layout.
            SetNumber();
        }

        public void SetValue(string val)
        {
            // The field shows a fixed six-character placeholder whatever the length of val; the
            // next key press rewrites it with one asterisk per character of Value.
            this.Value = val;
            editText.Text = "000000";
        }

        public void Clear()
        {
            // Resets the hidden value and the displayed text together so they stay in step.
            this.Value = "";
            editText.Text = "";
        } 

        //键盘展示
        public void Show()
        {
            ViewStates visibility = keyboardView.Visibility;
            // Only Gone or Invisible is switched to Visible; in every case the scroll view is then
            // moved down.
            if (visibility == ViewStates.Gone || visibility == ViewStates.Invisible)
            {
                keyboardView.Visibility = ViewStates.Visible;
            }

            toBottom();
        }
        //键盘隐藏
        public void Hide()
        {
            ViewStates visibility = keyboardView.Visibility;
            if (visibility == ViewStates.Visible)
            {
                keyboardView.Visibility = ViewStates.Gone;
            }
            toTop();
        }
        private void toTop()
        {
            if (scrollview == null) return;
        }
        private void toBottom()
        {
            if (scrollview == null) return;

            // Jumps to, then requests a smooth scroll to, a Y offset equal to the scroll view's
            // own height; ScrollView limits the offset to its content, so short content simply
            // ends at its bottom.
            scrollview.ScrollTo(0, scrollview.Height); 
            scrollview.SmoothScrollTo(0, scrollview.Height);
        }

        //大小写转换
        private void ChangeKey()
        {
            IList<Keyboard.Key> keylist = letterKey.Keys;
            // Flips the case of every labelled key. ASCII lower and upper case differ by 32, so
            // 'a' (97) becomes 'A' (65) when going to upper case and back when going to lower
            // case. Label and code change together so the typed character matches what the key
            // shows.
            if (isSupper)
            {
                foreach (Keyboard.Key key in keylist)
                {
                    if (key.Label != null)
                    {
                        key.Label = new Java.Lang.String(key.Label.ToString().ToLower());
                        key.Label = new Java.Lang.String(key.Label.ToString().ToLower());
                        key.Codes[0] = key.Codes[0] + 32;
                    }
                }
            }
            else
            {
                foreach (Keyboard.Key key in keylist)
                {
                    if (key.Label != null)
                    {
                        key.Label = new Java.Lang.String(key.Label.ToString().ToUpper());
                        key.Codes[0] = key.Codes[0] - 32;
                    }
                }
            }
            // The flag flips only after the keys have changed, and the letter layout is assigned
            // again so the view shows the new labels.
            isSupper = !isSupper;
            keyboardView.Keyboard = letterKey;
        }

        //2017-3-1 设置随机数键盘
        private void SetNumber()
        {
            int i = 0;
            foreach (Keyboard.Key key in numberKey.Keys)
            {
                // Only keys whose first code is positive are relabeled; the negative codes handled
                // in OnKey keep their labels, and i counts only the keys that are relabeled.
                if (key.Codes.Count > 0 && key.Codes[0] > 0)
                {
                    int number = 0;
                    // If there are more such keys than shuffled numbers, the extra keys get 0.
                    if (RandomNumberList.Count >= (i + 1))
                    {
                        number = RandomNumberList[i];
                    }
                    key.Label = new Java.Lang.String(number.ToString());
                    // Convert.ToChar on the one-character string gives its character code: 7
                    // becomes "7" becomes '7' (55). OnKey later casts that code back to '7' and
                    // appends it to Value.
                    key.Codes[0] = Convert.ToChar(number.ToString());
                    i++;
                }
            }
        }
        //取一个[0,SeedNumber.Count-1]区间的数
        private int GetNumber()
        {
            // Returns 0 when the pool is empty; otherwise it removes a random remaining digit and
            // returns it, so repeated calls never repeat a digit.
            if (SeedNumber.Count <= 0) return 0;

            Random r = new Random();
            int cout = SeedNumber.Count;
            int index = r.Next(0, cout); 
            int number = SeedNumber[index];

            SeedNumber.RemoveAt(index);

            return number;
        }

        //获取一定数量随机数
        static List<int> RandomNumberList = new List<int>();
        public void SetRandomNumberList()
        {
            RandomNumberList = new List<int>();

            // Draws until SeedNumber is empty, so the list becomes an ordering of all ten digits,
            // for example 3, 8, 0 and so on. The pool is used up, so a second call on the same
            // instance gives an empty list.
            while (SeedNumber.Count > 0)
            {
                RandomNumberList.Add(GetNumber());
            }
        }

        /// <summary>
        /// 监听类  
        /// </summary>
        private class KeyboardListener : Java.Lang.Object, KeyboardView.IOnKeyboardActionListener
        {
            private EditText et;
            private KeyboardUtil kbutil;

            //区分9键键盘
            bool isnumber = true;

            public KeyboardListener(KeyboardUtil kbutil_, EditText et_)
            {
                this.et = et_;
                // Creating the listener clears the field, so the display starts out matching the
                // empty Value.
                this.et.Text = "";
                this.kbutil = kbutil_;
            }
            public void OnKey(Keycode primaryCode, Keycode[] keyCodes)
            {
                // A Keycode value that is not a named enum member formats as its number, so the
                // negative custom codes are matched as strings such as "-1".
                if (primaryCode.ToString() == "-1")//大小写切换键
                {
                    kbutil.ChangeKey();
                }
                else if (primaryCode.ToString() == "-2")//空
                {
                    return;
                }
                else if (primaryCode.ToString() == "-3")//确认 
                {
                    kbutil.Hide();
                }
                else if (primaryCode.ToString() == "-4")//9键/26键切换
                {
                    // isnumber tracks which layout this toggle last set; ChangeKey also assigns
                    // the letter layout without updating it.
                    if (isnumber)
                    {
                        kbutil.keyboardView.Keyboard = kbutil.letterKey;
                    }
                    else
                    {
                        kbutil.keyboardView.Keyboard = kbutil.numberKey;
                    }
                    isnumber = !isnumber;
                }
                else if (primaryCode.ToString() == "-5")//删除键
                {
                    // Deleting when Value is empty changes nothing, but the mask is still redrawn.
                    if (kbutil.Value.Length > 0)//移除字符
                    {
                        kbutil.Value = kbutil.Value.Substring(0, kbutil.Value.Length - 1);
                    }
                    et.Text = "";
                    // The field is rebuilt with one asterisk per character, so Value "ab" shows
                    // "**", and the cursor is then placed at the end.
                    for (int i = 0; i < kbutil.Value.Length; i++)
                    {
                        et.Text += "*";
                    }
                    et.SetSelection(et.Text.Length);
                }
                else//绑定字符
                {
                    // Any other code is treated as a character code: a digit key coded 55 appends
                    // '7', and a letter key appends its letter in the current case.
                    kbutil.Value += (char)(int)primaryCode;
                    et.Text = "";
                    for (int i = 0; i < kbutil.Value.Length; i++)
                    {
                        et.Text += "*";
                    }
                    et.SetSelection(et.Text.Length);
                }
            }



            public void OnPress(Keycode primaryCode)
            {

            }


            public void OnRelease(Keycode primaryCode)
            {

            }


            public void OnText(Java.Lang.ICharSequence text)
            {

            }


            public void SwipeDown()
            {

            }


            public void SwipeLeft()
            {

            }


            public void SwipeRight()
            {

            }


            public void SwipeUp()
            {

            }
        }
    }
}
