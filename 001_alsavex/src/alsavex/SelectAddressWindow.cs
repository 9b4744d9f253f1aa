/*
 * Popup that walks the user through a three-level area pick, one list per level, and returns the
 * chosen names and ids through a callback when it closes. A single method, loadData, records the
 * item tapped at the current level and then fetches the next level's list in the background. The
 * adapter's level counter, read and raised here, decides which of area1 to area3 the tapped item
 * fills. Dismissing the popup, whether by the last pick or otherwise, restores the activity's
 * opacity and calls the callback with whatever has been picked so far. Levels that were never
 * picked arrive as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using ZZ;
using ZZ.Http;
using ZZ.Cache;

using alsavex.common;
using alsavex.model;
using alsavex.bll;

namespace alsavex
{
    public class SelectAddressWindow : PopupWindow
    {
        Activity activity;

        View menuView;

        TextView tv_title;
        ListView listview;
        int sjid=0;

        public string area1;
        public string area2;
        public string area3;

        public string areaid1;
        public string areaid2;
        public string areaid3;

        dlqybMgr dlqyMgr = new dlqybMgr();
        SelectAddress_Adapter adapter;
        /// <summary>
        /// Receives area1, area2 and area3, then areaid1, areaid2 and areaid3; its return value is
        /// ignored.
        /// </summary>
        Func<string, string, string, string, string, string, string> seleFunc;

        public SelectAddressWindow(Activity aty,Func<string,string,string,string,string,string,string> func) : base(aty)
        {
            activity = aty;
            seleFunc = func;

            var inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            menuView = inflater.Inflate(Resource.Layout.PSelectAddress, null);
            this.SetBackgroundDrawable(new BitmapDrawable());
            this.ContentView = menuView;
            this.Width = WindowManagerLayoutParams.MatchParent;
            this.Height = ViewGroup.LayoutParams.WrapContent;
            this.OutsideTouchable = true;

            // One listener object serves as both the touch interceptor and the dismiss listener.
            // Its touch handler returns false, so touches are not consumed.
            WindowListener listener = new WindowListener(activity, this);
            
            this.SetTouchInterceptor(listener);
            this.SetOnDismissListener(listener);

            setupView();
            setControl();

            BmpCache.Get("");
        }

        private void setupView()
        {
            tv_title = menuView.FindViewById<TextView>(Resource.Id.tv_title);

            listview = menuView.FindViewById<ListView>(Resource.Id.listview);
        }

        public void Show(View parent)
        {
            this.ShowAtLocation(parent, GravityFlags.Bottom | GravityFlags.CenterHorizontal, 0, 0);

            WindowManagerLayoutParams lp = activity.Window.Attributes;
            // Dims the activity behind the popup; WindowListener.OnDismiss sets the alpha back to
            // 1.
            lp.Alpha = 0.6f;
            activity.Window.Attributes = lp;
        }

        private void setControl()
        {
            adapter = new SelectAddress_Adapter(activity);

            // Handing loadData to the adapter lets taps in the list move to the next level. The
            // first call below, with sjid 0, loads the list for id 0.
            adapter.SelectFunc = loadData;
            listview.Adapter = adapter;
            
            loadData(sjid);
        }

        private int loadData(int sjid)
        {
            // sjid is looked up in adapter.lists, the list currently on screen, so this must
            // happen before that list is replaced, and sjid is expected to be among the items
            // shown. At level 2 the tapped item fills area1 and areaid1 and becomes the title. At
            // level 3 it fills area2 and is appended to the title. Above 3 it fills area3 and the
            // popup closes without a fetch. Below 2 nothing is recorded.
            if (adapter.level == 2)
            {
                Dlqyb nb = adapter.lists.FirstOrDefault(p => p.ID == sjid.ToString());
                area1 = nb.MC;
                areaid1 = nb.ID;

                tv_title.Text = nb.MC;
            }
            else if (adapter.level == 3)
            {
                Dlqyb nb = adapter.lists.FirstOrDefault(p => p.ID == sjid.ToString());
                area2 = nb.MC;
                areaid2 = nb.ID;

                tv_title.Text = tv_title.Text + " " + nb.MC;
            }
            else if (adapter.level > 3)
            {
                Dlqyb nb = adapter.lists.FirstOrDefault(p => p.ID == sjid.ToString());
                area3 = nb.MC;
                areaid3 = nb.ID;

                this.Dismiss();
                return 0;
            }

            // The level is raised and the list is emptied at once, so the stale items disappear
            // while the next list loads.
            adapter.level++;
            
            adapter.lists = new List<Dlqyb>();

            adapter.NotifyDataSetChanged();
            
            System.Threading.Tasks.Task.Run(() =>
            {
                List<Dlqyb> lists = new List<Dlqyb>();
                int ercode = dlqyMgr.GetList(ref lists, sjid);
                // On failure the list stays empty and the level stays raised.
                if (ercode != 0)
                {
                    myToast.Show(activity, myToast.GetNetError(ercode));
                    return;
                }
                activity.RunOnUiThread(() =>
                {
                    // The fetched list replaces the adapter's list only on the UI thread, and then
                    // the view scrolls back to the first item.
                    adapter.lists = lists;
                    adapter.NotifyDataSetChanged();
                    listview.SetSelection(0);
                });
            });
            
            return 0;
        }

        static object lockObj = new object();
        
        class WindowListener : Java.Lang.Object, View.IOnTouchListener, PopupWindow.IOnDismissListener
        {
            SelectAddressWindow window;
            Activity activity;

     
            public WindowListener(Activity aty, SelectAddressWindow w)
            {
                activity = aty;
                window= w;
            }
            public bool OnTouch(View v, MotionEvent e)
            {
                return false;
            }

            public void OnDismiss()
            {
                WindowManagerLayoutParams lp = activity.Window.Attributes;
                lp.Alpha = 1f;
                activity.Window.Attributes = lp;

                if (window.seleFunc != null)
                {
                    window.seleFunc(window.area1, window.area2, window.area3, window.areaid1, window.areaid2, window.areaid3);
                }
            }

        }

    }
}
