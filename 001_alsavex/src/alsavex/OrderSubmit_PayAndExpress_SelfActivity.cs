/*
 * Self-pickup screen that holds the chosen pickup point's id and name and a pickup date and time,
 * all seeded from intent extras. Tapping the shop row opens the shop picker with request code 100,
 * passing the current ID and the JD/WD values. Tapping the date row opens DateDialog. Confirming
 * checks that both a point and a time are chosen, then returns ID, SHOP, DATE and TIME with Ok.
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
	[Activity(Label = "OrderSubmit_PayAndExpress_SelfActivity",WindowSoftInputMode=SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
	public class OrderSubmit_PayAndExpress_SelfActivity : BaseActivity
	{

		/// <summary>
		/// Must match the check in OnActivityResult, or the picker's result is ignored.
		/// </summary>
		private int shopRequestCode=100;

		private Android.Views.View  layout_shop;
		private Android.Views.View  layout_date;

		private TextView tv_shop;
		private TextView tv_date;

		/// <summary>
		/// 指定自提点ID
		/// </summary>
		private string mID;
		/// <summary>
		/// 指定自提点名称
		/// </summary>
		private string mShop;
		/// <summary>
		/// 指定提货日期
		/// </summary>
		private string mDate;
		/// <summary>
		/// 指定提货时间
		/// </summary>
		private string mTime;

		/// <summary>
		/// Taken from the intent and forwarded unchanged to the shop picker; this screen does not
		/// read them.
		/// </summary>
		private string jd;
		private string wd;

		private Button btn_ok;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.orderSubmit_payAndExpress_self);

			setupBackView();
			setupView();
			setControl();
		}



		private void setupView(){
			this.FindViewById<TextView>(Resource.Id.header_title).Text="上门自提";

			layout_shop=this.FindViewById<Android.Views.View>(Resource.Id.layout_shop);
			layout_date=this.FindViewById<Android.Views.View>(Resource.Id.layout_date);

			
			tv_shop=this.FindViewById<TextView>(Resource.Id.tv_shop);
			tv_date=this.FindViewById<TextView>(Resource.Id.tv_date);
			btn_ok=this.FindViewById<Button>(Resource.Id.button1);

			mID=this.Intent.GetStringExtra("ID");
			mShop=this.Intent.GetStringExtra("SHOP");
			mDate=this.Intent.GetStringExtra("DATE");
			mTime=this.Intent.GetStringExtra("TIME");

			jd=this.Intent.GetStringExtra("JD");
			wd=this.Intent.GetStringExtra("WD");

			tv_shop.Text=mShop;
			// Joined with no separator; a null part is treated as empty by string concatenation.
			tv_date.Text=mDate+mTime;

		}
		private void setControl(){

			layout_shop.Click+=(sender, e)=>{
				Intent intent=new Intent(this,typeof(OrderSubmit_PayAndExpress_ShopSeleActivity));
				intent.PutExtra("SHOPID",mID);
				intent.PutExtra("JD",jd);
				intent.PutExtra("WD",wd);
				this.StartActivityForResult(intent,shopRequestCode);
			};

			layout_date.Click+=(sender, e)=>{
				DateDialog dd=new DateDialog(this,"指定提货时间 ");
				dd.SelectEvent+=new DateDialog.OnSelectDelegate(dd_SelectEvent);
				dd.Show(mDate,mTime);
			};
			btn_ok.Click+=(sender,e)=>{
				// The shop is checked first, so only the first missing choice is reported.
				if(string.IsNullOrEmpty(mID)||string.IsNullOrEmpty(mShop)){
					Toast.MakeText(this,"请选择自提点",ToastLength.Long).Show();
					return;
				}
				if(string.IsNullOrEmpty(mDate)||string.IsNullOrEmpty(mTime)){
					Toast.MakeText(this,"请选择提货时间",ToastLength.Long).Show();
					return;
				}

				Intent intent=new Intent(this,typeof(OrderSubmit_PayAndExpressSeleActivity));

				intent.PutExtra("ID",mID);
				intent.PutExtra("SHOP",mShop);
				intent.PutExtra("DATE",mDate);
				intent.PutExtra("TIME",mTime);
				this.SetResult(Result.Ok,intent);
				this.Finish();
			};

		}

		private bool dd_SelectEvent(Android.App.Result result,DateTime date,string timeflag){
			if(result==Result.Ok){
				// Same yyyy-MM-dd format as the delivery-time screen, with the time flag kept as
				// given.
				this.mDate=date.ToString("yyyy-MM-dd");
				this.mTime=timeflag;
				this.tv_date.Text=mDate+mTime;
			}
			return true;
		}

		protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
		{
			// make sure the request was successful

			if((requestCode==shopRequestCode)&&(resultCode==Result.Ok)&&(data!=null)){
				this.mID=data.GetStringExtra("ID");
				this.mShop=data.GetStringExtra("SHOP");
				this.tv_shop.Text=mShop;

				this.tv_date.Text=mDate+mTime;

			}


			base.OnActivityResult(requestCode, resultCode, data);
		}



	}
}
