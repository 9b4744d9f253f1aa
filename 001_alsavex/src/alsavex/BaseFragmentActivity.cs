/*
 * Base for fragment-hosting screens. It passes itself to BaseActivity.setContext when created, and
 * lets any code register callbacks that see every touch event first. Each registered function is
 * called with the event before normal dispatch. Its int result is ignored, so callbacks can
 * observe touches but cannot consume them.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Media;
using Android.Net;
using Java.IO;
using Android.Graphics;

using System;
using System.Collections.Generic;
using System.Linq;
using alsavex.common;
using Android.Locations;

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Java.IO;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using ZXing.Mobile;
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Preferences;
using Android.Content;
using Android.Net;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics.Drawables.Shapes;
using Java.Lang;
using System.Collections.Generic;
using alsavex.bll;
using alsavex.model;
using alsavex.common;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V4.View;

namespace alsavex
{
    public class BaseFragmentActivity : FragmentActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs after the base OnCreate, on every creation including recreation, so
            // BaseActivity always receives the newest instance.
            BaseActivity.setContext(this);
        }


        #region 触摸事件
        /// <summary>
        /// A List permits duplicates: a function registered twice is called twice per event, and
        /// one unregister removes only one copy.
        /// </summary>
        private List<System.Func<MotionEvent,int>> myTouchList = new List<System.Func<MotionEvent, int>>();
        public void registerTouch(System.Func<MotionEvent,int> touch)
        {
            myTouchList.Add(touch);
        }
        /// <summary>
        /// Removal compares delegates. A method group on the same target matches, but a freshly
        /// written lambda does not match an earlier one.
        /// </summary>
        public void unRegisterTouch(System.Func<MotionEvent, int> touch)
        {
            if (myTouchList.Contains(touch))
            {
                myTouchList.Remove(touch);
            }
        }
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Callbacks must not register or unregister during this loop. List enumeration throws
            // if the list changes while it is being iterated.
            foreach (var item in myTouchList)
            {
                item(ev);
            }

            return base.DispatchTouchEvent(ev);
        }
        #endregion
    }
}
