/*
 * Shows a screen whose title and WebView page come from the title and url extras of the starting
 * Intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;

namespace alsavex
{
	[Activity (Label = "WebViewActivity",Theme="@style/Theme.AppStartLoad")]			
	public class WebViewActivity : BaseActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.WebViewActivity);
			setupBackView ();
			// Any exception while reading the extras or loading the page is caught and dropped,
			// leaving the screen as laid out.
			try{
				string title = Intent.GetStringExtra ("title");
				string url = Intent.GetStringExtra ("url");
				FindViewById<TextView>(Resource.Id.tvTitle).Text=title;
				FindViewById<WebView>(Resource.Id.webview).LoadUrl(url);
			}catch(Exception){
			}
		}
	}
}
