/*
 * Test screen that opens SelectAddressWindow from a single button and toasts the outcome: a cancel
 * message if any of the three area ids is blank, otherwise the three area names joined together.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace alsavex
{
    [Activity(Label = "Activity1")]
    public class Activity1 : Activity
    {
        private Button button1;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Test);
            setupView();
            setControl();

        }

        private void setupView()
        {
            button1 = FindViewById<Button>(Resource.Id.test_button1);
        }

        private void setControl()
        {
            button1.Click += (sender, e) =>
                {
                    new SelectAddressWindow(this, seleComplete).Show(button1);
                };
        }

        private string seleComplete(string area1, string area2, string area3,string areaid1,string areaid2,string areaid3)
        {
            // A blank id at any level counts as a cancelled choice; for example, ids "1", "2", ""
            // show the cancel toast.
            if (string.IsNullOrWhiteSpace(areaid1) || string.IsNullOrWhiteSpace(areaid2) || string.IsNullOrWhiteSpace(areaid3))
            {
                myToast.Show(this, "cancel", ToastLength.Long);
            }
            else
            { 
                myToast.Show(this, area1+area2+area3, ToastLength.Long);
            }
            return "";
        }
    }
}
