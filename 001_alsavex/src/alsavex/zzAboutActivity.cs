/*
 * Shows the static about screen: it loads its layout, wires the back button from BaseActivity and
 * sets the top bar title.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace alsavex
{
    [Activity(Label = "zzAbout",  Theme = "@style/Theme.AppStartLoad")]
    public class zzAboutActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.zzAbout);
            setupBackView();

            FindViewById<TextView>(Resource.Id.id_topview_title).Text = "关于示例公司";
        }


    }
}
