/*
 * Lists the user's requests in a pull-to-refresh scroll view and opens AskActivity to add a new
 * one. Paging and refreshing are delegated to an Ask_Loading object that ties the scroll view, the
 * list view and an Ask_Adapter together. The list reloads when AskActivity returns Result.Ok.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Util;
using Android.Graphics.Drawables;
using Com.Dranerel.Pulltorefresh.Library;
using Com.Dranerel.Pulltorefresh.Library.Demo;
using alsavex.common;
using Java.Lang;
using alsavex.bll;

namespace alsavex
{
    [Activity(Label = "AskActivity", Theme = "@style/activity_base_style_no_title_black")]
    public class AskListActivity : BaseActivity
    {
        private PullToRefreshScrollView scrollView;
        private myListView listView;
        private Button btn_ask;

        private Ask_Loading load;

        /// <summary>
        /// Shared by StartActivityForResult and OnActivityResult, so both must use the same value.
        /// </summary>
        int requestCode_Ask = 100;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_ask_list);

            setupBackView();

            setupView();
            setControl();
        }

        private void setupView()
        {
            TextView tv_top_title = FindViewById<TextView>(Resource.Id.top_title);
            tv_top_title.Text = "我想要";

            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.pullToRefreshScrollView);
            listView = FindViewById<myListView>(Resource.Id.listview);
            btn_ask = FindViewById<Button>(Resource.Id.btn_ask);
        }

        private void setControl()
        {
            bindData();

            this.btn_ask.Click += btn_ask_Click;
        }

        private void btn_ask_Click(object sender, System.EventArgs e)
        {
            Intent intent = new Intent(this, typeof(AskActivity));
            intent.PutExtra("MODE",0);
            StartActivityForResult(intent, requestCode_Ask);
        }

        private void bindData()
        {
            Ask_Adapter adapter = new Ask_Adapter(this);

            // Must exist before the refresh listener is set and before OnActivityResult can run,
            // since both call into it.
            load = new Ask_Loading(this, scrollView, listView, adapter);
            // Pull-down gestures call load.Refresh and pull-up gestures call load.Load.
            scrollView.SetOnRefreshListener(new RefreshListener(load.Refresh, load.Load));

            // Starts the first fetch as soon as the screen is built, so the list is not empty on
            // arrival.
            load.SetRefresh();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Cancelled or failed submissions return something other than Result.Ok and leave the
            // list as it is.
            if (requestCode == requestCode_Ask && resultCode == Result.Ok)
            {
                load.Refresh();
            }
        }
    }
}
