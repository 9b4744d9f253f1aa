/*
 * Shows the market-support detail screen. Three note texts come from string resources, and the top
 * summary line is the "text" extra sent by MySupportActivity. Tapping the first or second title
 * row shows a loading dialog and fetches an HTML text through TextNoteMgr.GetText. On success it
 * opens HtmlViewActivity with a fixed title and that HTML. The level progress bar is hidden, and
 * tapping the third row does nothing.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace alsavex
{
	[Activity (Label = "MySupport_Info" 
		, WindowSoftInputMode=SoftInput.StateHidden
		, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
		, Theme = "@style/activity_base_style_no_title_black")]			
	public class MySupporInfoActiviy :BaseActivity
	{
		View layout_title1, layout_note1;
		View layout_title2, layout_note2;
		View layout_title3, layout_note3;
		TextView tv_note1, tv_note2, tv_note3;

		ImageView iv_collapse1, iv_expand1;
		ImageView iv_collapse2, iv_expand2;
		ImageView iv_collapse3, iv_expand3;

		ProgressBar pb_levelprogress;
		TextView tv_money_current;


		/// <summary>
		/// setupView must run before setControl, because setControl uses the fields that setupView
		/// fills.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.MySupport_Info);
			setupBackView ();
			setupView ();

			setControl ();
		}

		private void setupView ()
		{
			//需要改变title内容时
			FindViewById<TextView> (Resource.Id.tv_title).Text = "我的市场支持";

			pb_levelprogress = FindViewById<ProgressBar> (Resource.Id.pb_levelprogress);
			tv_money_current = FindViewById<TextView> (Resource.Id.tv_money_current);

			layout_title1 = FindViewById<View> (Resource.Id.layout_title1);

			layout_title2 = FindViewById<View> (Resource.Id.layout_title2);
			layout_title3 = FindViewById<View> (Resource.Id.layout_title3);

			layout_note1 = FindViewById<View> (Resource.Id.layout_note1);
			layout_note2 = FindViewById<View> (Resource.Id.layout_note2);
			layout_note3 = FindViewById<View> (Resource.Id.layout_note3);

			tv_note1 = FindViewById<TextView> (Resource.Id.tv_note1);
			tv_note2 = FindViewById<TextView> (Resource.Id.tv_note2);
			tv_note3 = FindViewById<TextView> (Resource.Id.tv_note3);

			iv_collapse1 = FindViewById<ImageView> (Resource.Id.iv_collapse1);
			iv_collapse2 = FindViewById<ImageView> (Resource.Id.iv_collapse2);
			iv_collapse3 = FindViewById<ImageView> (Resource.Id.iv_collapse3);

			iv_expand1 = FindViewById<ImageView> (Resource.Id.iv_expand1);
			iv_expand2 = FindViewById<ImageView> (Resource.Id.iv_expand2);
			iv_expand3 = FindViewById<ImageView> (Resource.Id.iv_expand3);
		}

		private void setControl ()
		{
			// One TextNoteMgr instance is captured by both click handlers.
			alsavex.bll.TextNoteMgr textNoteMgr = new bll.TextNoteMgr ();
			tv_note1.Text = GetString (Resource.String.MySupport_1);
			tv_note2.Text = GetString (Resource.String.MySupport_2);
			tv_note3.Text = GetString (Resource.String.MySupport_3);

			layout_title1.Click += delegate {	

				// The activity launch is wrapped in RunOnUiThread, so the Run callback is treated
				// as possibly running off the UI thread.
				new LoadingDialogRun (this)
					.Show ("提示", "请稍后...")
					.Run (() => {					
						string str = "";
						// GetText fills str through ref and returns 0 on success. Any other code
						// opens nothing and shows no message.
						if (textNoteMgr.GetText (bll.TextNoteMgr.MySupport_1, ref str) == 0)
							RunOnUiThread (() => {

								Intent intent2 = new Intent (this, typeof(alsavex.HtmlViewActivity));
								intent2.PutExtra ("title", "积分如何使用");
								intent2.PutExtra ("html", str);
								StartActivity (intent2);
							});
					});					               
			};


			layout_title2.Click += delegate {

				new LoadingDialogRun (this)
					.Show ("提示", "请稍后...")
					.Run (() => {					
						string str = "";
						// Same flow as the first row, but it uses the MySupport_2 key and a
						// different page title.
						if (textNoteMgr.GetText (bll.TextNoteMgr.MySupport_2, ref str) == 0)
							RunOnUiThread (() => {

								Intent intent2 = new Intent (this, typeof(alsavex.HtmlViewActivity));
								intent2.PutExtra ("title", "积分如果获得");
								intent2.PutExtra ("html", str);
								StartActivity (intent2);
							});
					});

			};


			layout_title3.Click += (sender, e) => {
			};

			//隐藏
			pb_levelprogress.Visibility = ViewStates.Gone;
			// This is the level_text string built by MySupportActivity. It is null if that screen
			// sent the intent before its data loaded.
			tv_money_current.Text = Intent.GetStringExtra ("text");
		}

	}
}
