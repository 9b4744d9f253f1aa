/*
 * Displays a title and a body passed in the "title" and "text" intent extras, under the shared
 * back-button header.
 */
using System;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;

using alsavex.common;
namespace alsavex
{
    [Activity(Label = "TextViewActivity", Theme = "@style/Theme.AppStartLoad")]
    public class TextViewActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.AtyTextView);

            setupBackView();

            // Any exception while reading the extras or setting the views is swallowed, and the
            // screen stays as laid out.
            try
            {
                string title = Intent.GetStringExtra("title");
                string text = Intent.GetStringExtra("text");

                FindViewById<TextView>(Resource.Id.txt_title).Text = title;
                FindViewById<TextView>(Resource.Id.tv_text).Text = text;

            }
            catch (Exception)
            {
            }
        }
    }
}
