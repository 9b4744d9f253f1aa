/*
 * Shows the pending-orders screen: it loads the layout, wires the back view from BaseActivity and
 * sets the page title; setControl attaches no handlers.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace alsavex
{
    [Activity(Label = "待处理订单", Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PendingOrdersActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.pending_orders);
            // The back view is set up before setupView, with the layout already loaded so its
            // views can be found.
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            TextView tview_itemTitle = this.FindViewById<TextView>(Resource.Id.tview_itemTitle);
            tview_itemTitle.SetText(Resource.String.tview_pending_orders);
        }

        private void setControl()
        {
        }
    }
}
