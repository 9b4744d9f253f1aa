/*
 * Displays the raw text of a scanned code, passed in the text extra, under a fixed title with the
 * shared back button.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace alsavex
{
    [Activity(Label = "zzScanContentActivity", Theme = "@style/Theme.AppStartLoad")]
    public class zzScanContentActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.zzScanContent);
            setupBackView();

            FindViewById<TextView>(Resource.Id.id_topview_title).Text = "扫描内容";
            FindViewById<TextView>(Resource.Id.tv_content).Text = Intent.GetStringExtra("text");
        }
    }
}
