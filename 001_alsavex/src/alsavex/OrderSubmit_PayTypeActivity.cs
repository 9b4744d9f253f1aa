/*
 * Payment method picker with four rows. Each row's label and icon come from PayType.Get with
 * indexes 0 to 3, and that index is also the code the row returns. The PAY_TYPE extra decides
 * which row starts marked. Tapping a row sets pay_type and returns it as PAY_TYPE with Ok. The
 * layout_wxpay row first tries to register with WxPay: a registration failure only shows a
 * warning, but missing pay support keeps the screen open.
 */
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
using alsavex.model;

using Com.Alipay.Android.App.Sdk;

namespace alsavex
{
	[Activity (Label = "OrderSubmit_PayTypeActivity", Theme = "@style/activity_base_style_no_title_black")]			
	public class OrderSubmit_PayTypeActivity : BaseActivity
	{
		private Android.Views.View layout_alipay;
		private Android.Views.View layout_unpay;
		private Android.Views.View layout_wxpay;
		private Android.Views.View layout_transfer;
		private TextView tv_alipay_flag;
		private TextView tv_alipay_txt;

		private TextView tv_unpay_flag;
		private TextView tv_unpay_txt;

		private TextView tv_wxpay_flag;
		private TextView tv_wxpay_txt;

		private TextView tv_transfer_flag;
		private TextView tv_transfer_txt;

		private ImageView iv_alipay_ico;
		private ImageView iv_unpay_ico;
		private ImageView iv_wxpay_ico;
		private ImageView iv_transfer_ico;
		 
		/// <summary>
		/// OnCreate replaces this with the PAY_TYPE extra, which may be null.
		/// </summary>
		private string pay_type="0";

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.pay_type_view);
			setupBackView();
			// Read before setupView and setControl, because setControl uses it to mark the current
			// row.
			pay_type=Intent.GetStringExtra("PAY_TYPE");
			setupView();
			setControl();

		}

		void setupView(){
			this.FindViewById<TextView>(Resource.Id.header_title).Text="支付方式";
			layout_alipay=this.FindViewById<Android.Views.View>(Resource.Id.layout_alipay);
			layout_unpay=this.FindViewById<Android.Views.View>(Resource.Id.layout_unpay);
			layout_wxpay=this.FindViewById<Android.Views.View>(Resource.Id.layout_wxpay);
			layout_transfer=this.FindViewById<Android.Views.View>(Resource.Id.layout_transfer);

			tv_alipay_flag=this.FindViewById<TextView>(Resource.Id.tv_alipay_flag);
			tv_alipay_txt=this.FindViewById<TextView>(Resource.Id.tv_alipay_txt);

			tv_unpay_flag=this.FindViewById<TextView>(Resource.Id.tv_unpay_flag);
			tv_unpay_txt=this.FindViewById<TextView>(Resource.Id.tv_unpay_txt);

			tv_wxpay_flag=this.FindViewById<TextView>(Resource.Id.tv_wxpay_flag);
			tv_wxpay_txt=this.FindViewById<TextView>(Resource.Id.tv_wxpay_txt);

			tv_transfer_flag=this.FindViewById<TextView>(Resource.Id.tv_transfer_flag);
			tv_transfer_txt=this.FindViewById<TextView>(Resource.Id.tv_transfer_txt);


			iv_alipay_ico=this.FindViewById<ImageView>(Resource.Id.iv_alipay_ico);
			iv_unpay_ico=this.FindViewById<ImageView>(Resource.Id.iv_unpay_ico);
			iv_wxpay_ico=this.FindViewById<ImageView>(Resource.Id.iv_wxpay_ico);
			iv_transfer_ico=this.FindViewById<ImageView>(Resource.Id.iv_transfer_ico);

		}
		void setControl(){


			// Row order matches the codes: layout_alipay is 0, layout_unpay 1, layout_wxpay 2 and
			// layout_transfer 3.
			tv_alipay_txt.Text=PayType.Get(0).Name;
			iv_alipay_ico.SetImageResource(PayType.Get(0).Image);

			tv_unpay_txt.Text=PayType.Get(1).Name;
			iv_unpay_ico.SetImageResource(PayType.Get(1).Image);

			tv_wxpay_txt.Text=PayType.Get(2).Name;
			iv_wxpay_ico.SetImageResource(PayType.Get(2).Image);

			tv_transfer_txt.Text=PayType.Get(3).Name;
			iv_transfer_ico.SetImageResource(PayType.Get(3).Image);

			// A null, blank or "0" value marks the first row; any value other than "0" to "3"
			// marks no row.
			if(pay_type=="0"||string.IsNullOrWhiteSpace(pay_type)){
				tv_alipay_flag.Visibility=ViewStates.Visible;
			}else if(pay_type=="1"){
				tv_unpay_flag.Visibility=ViewStates.Visible;
			}else if(pay_type=="2"){
				tv_wxpay_flag.Visibility=ViewStates.Visible;
			}else if(pay_type=="3"){
				tv_transfer_flag.Visibility=ViewStates.Visible;
			}
			
			layout_alipay.Click+=(sender,e)=>{
				pay_type="0";
				SetOK();
			};

			layout_unpay.Click+=(sender,e)=>{
				pay_type="1";
				SetOK();
			};

			layout_wxpay.Click+=(sender,e)=>{
				WxPay wx=new WxPay(this);
				// A registration failure only shows a warning; the support check still decides
				// whether selection goes ahead.
				if (!wx.RegisterAPP ())
					myToast.Show (this, "App注册到微信失败", ToastLength.Long);
				if (!wx.IsPaySupport ()) {
					myToast.Show (this, "该终端不支持微信支付，请选择其他支付方式!", ToastLength.Long);
					// Returning here keeps the screen open with pay_type unchanged.
					return;
				}
				pay_type="2";
				SetOK();
			};

			layout_transfer.Click+=(sender,e)=>{
				pay_type="3";
				SetOK();
			};
		}

		/// <summary>
		/// Each click handler sets pay_type before calling this, and the caller reads it back from
		/// the PAY_TYPE extra.
		/// </summary>
		private void SetOK(){
			Intent intent=new Intent(this,typeof(OrderSubmitAcitvity));
			intent.PutExtra("PAY_TYPE",pay_type);
			this.SetResult(Result.Ok,intent);
			this.Finish();
		}

	}
}
