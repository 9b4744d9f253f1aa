/*
 * Shows one request read-only, with the five items and any reply taken from Intent extras. When
 * the extras show the reply exists but is unread, it calls AskMgr.ReplyReaded on a background
 * task. The outcome of that call is not checked, and the screen does not wait for it.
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
using System.Threading.Tasks;
using alsavex.model;
using Android.Views;

namespace alsavex
{
    [Activity(Label = "AskViewActivity", Theme = "@style/activity_base_style_no_title_black")]
    public class AskViewActivity : BaseActivity
    {
        EditText et_item1;
        EditText et_item2;
        EditText et_item3;
        EditText et_item4;
        EditText et_item5;
        TextView tv_replycontent;
        View layout_reply;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_ask_view);

            setupBackView();

            setupView();
            setControl();
        }

        private void setupView()
        {
            TextView tv_top_title = FindViewById<TextView>(Resource.Id.top_title);
            tv_top_title.Text = "我想要";

            et_item1 = FindViewById<EditText>(Resource.Id.et_item1);
            et_item2 = FindViewById<EditText>(Resource.Id.et_item2);
            et_item3 = FindViewById<EditText>(Resource.Id.et_item3);
            et_item4 = FindViewById<EditText>(Resource.Id.et_item4);
            et_item5 = FindViewById<EditText>(Resource.Id.et_item5);

            tv_replycontent = FindViewById<TextView>(Resource.Id.tv_replycontent);

            layout_reply = FindViewById<View>(Resource.Id.layout_reply);
        }

        private void setControl()
        {
            // The "ID" extra is only needed for the read-marking call below.
            string id=Intent.GetStringExtra("ID");

            et_item1.Text = Intent.GetStringExtra("ASK_ASKITEM1");
            et_item2.Text = Intent.GetStringExtra("ASK_ASKITEM2");
            et_item3.Text = Intent.GetStringExtra("ASK_ASKITEM3");
            et_item4.Text = Intent.GetStringExtra("ASK_ASKITEM4");
            et_item5.Text = Intent.GetStringExtra("ASK_ASKITEM5");


            // Making all five fields non-focusable stops the keyboard and stops edits, so the edit
            // texts act as plain labels.
            et_item1.Focusable = et_item2.Focusable = et_item3.Focusable = et_item4.Focusable = et_item5.Focusable =false;

            string reply = Intent.GetStringExtra("REPLY_CONTENT");
            // A null or blank reply leaves the text view with whatever the layout gave it.
            if (!string.IsNullOrWhiteSpace(reply))
            {
                tv_replycontent.Text = reply;
            }


            string replyed = Intent.GetStringExtra("REPLY_REPLYED");
            string readed = Intent.GetStringExtra("REPLY_READED");
            // Exact string matches: the reply flag must be "1" and the read flag "0". Any other
            // value, including a missing extra, skips the call.
            if (replyed=="1" && readed=="0")
            {
                // Runs off the UI thread because AskMgr makes a blocking network call. Its return
                // code is dropped, so a failure leaves the reply unread on the server.
                System.Threading.Tasks.Task.Run(() =>
                {
                    new AskMgr().ReplyReaded(id);

                });
            }



        }
    }
}
