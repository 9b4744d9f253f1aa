/*
 * Lets the user choose between the default delivery time and a specific date and time. The DATE
 * and TIME extras decide which row is marked; if either is empty, the first row is marked. Tapping
 * the first row returns Ok without data. Tapping the second row opens a DateDialog preset with the
 * current values, and only its Ok result returns the chosen DATE and TIME.
 */
using System;


using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using alsavex.common;
using Android.Views.InputMethods;
using Android.Graphics;
using alsavex.widget;

namespace alsavex
{
	[Activity(Label = "OrderSubmit_PayAndExpress_ExpressSeleActivity",WindowSoftInputMode=SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
	public class OrderSubmit_PayAndExpress_Express_SendDataSeleActivity : BaseActivity
	{

		private Android.Views.View  layout_date1;
		private Android.Views.View  layout_date2;


		private TextView tv_date1;
		private TextView tv_date2;

		private TextView tv_seleflag1;
		private TextView tv_seleflag2;

		private string express_date;//指定配送日期
		private string express_time;//指定配送时间

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.orderSubmit_payAndExpress_Express_SendData_sele);
			setupView();
			setControl();
			setupBackView();
		}

		private void setupView(){
			this.FindViewById<TextView>(Resource.Id.header_title).Text="送货时间";

			layout_date1=this.FindViewById<Android.Views.View>(Resource.Id.layout_date1);
			layout_date2=this.FindViewById<Android.Views.View>(Resource.Id.layout_date2);

			
			tv_date1=this.FindViewById<TextView>(Resource.Id.tv_date1);
			tv_date2=this.FindViewById<TextView>(Resource.Id.tv_date2);

			tv_seleflag1=this.FindViewById<TextView>(Resource.Id.tv_seleflag1);
			tv_seleflag2=this.FindViewById<TextView>(Resource.Id.tv_seleflag2);



			express_date=this.Intent.GetStringExtra("DATE");
			express_time=this.Intent.GetStringExtra("TIME");
			// Both values must be present for the specific-time row to be marked and filled in.
			if(string.IsNullOrEmpty(express_date)||string.IsNullOrEmpty(express_time)){
				tv_seleflag1.Visibility=ViewStates.Visible;
				tv_seleflag2.Visibility=ViewStates.Invisible;
			}else{
				tv_seleflag1.Visibility=ViewStates.Invisible;
				tv_seleflag2.Visibility=ViewStates.Visible;
				// Date and time are shown separated by a space, for example "2014-03-05 " followed
				// by the time flag.
				tv_date2.Text=express_date+" "+express_time;
			}

		}
		private void setControl(){

			layout_date1.Click+=(sender, e)=>{
				// Ok is returned without an intent, so the caller receives no DATE or TIME extras
				// for the default choice.
				this.SetResult(Result.Ok);
				this.Finish();
			};
			layout_date2.Click+=(sender, e)=>{
				DateDialog dd=new DateDialog(this,"指定送货时间 ");
				dd.SelectEvent+=new DateDialog.OnSelectDelegate(dd_SelectEvent);
				// The dialog opens with the values this screen received, which may be null.
				dd.Show(express_date,express_time);
			};
		}

		/// <summary>
		/// Returns the date as yyyy-MM-dd, e.g. 2014-03-05, with the time flag unchanged under
		/// "TIME". Only an Ok result closes the screen; any other result leaves it open.
		/// </summary>
		private bool dd_SelectEvent(Android.App.Result result,DateTime date,string timeflag){
			if(result!=Android.App.Result.Ok){
				return true;
			}
			Intent intent=new Intent(this,typeof(OrderSubmit_PayAndExpressSeleActivity));
			intent.PutExtra("DATE",date.ToString("yyyy-MM-dd"));
			intent.PutExtra("TIME",timeflag);
			this.SetResult(Android.App.Result.Ok,intent);
			this.Finish();
			return true;
		}

	}
}
