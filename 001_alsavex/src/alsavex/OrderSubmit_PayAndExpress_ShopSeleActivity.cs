/*
 * Lists pickup shops near the JD/WD position given in the intent. It marks the row whose SHOPID
 * equals the SHOPID extra and returns the tapped shop's ID and name with Ok. The list, adapter,
 * jd, wd and seleShopID are static, so the nested adapter reads them directly. Loading runs once
 * inside LoadingDialogRun. On success it marks that there is no more data; on failure it shows a
 * toast.
 */
using System;
using System.Collections.Generic;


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

namespace alsavex
{
	[Activity(Label = "选择店铺",WindowSoftInputMode=SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
	public class OrderSubmit_PayAndExpress_ShopSeleActivity : BaseActivity
	{

		private Activity mContext;

		private ListView mListView;

		private static DataAdapter1 mDataAdapter1;

		/// <summary>
		/// Filled by reference in NetworkManager.GetShops, and the adapter reads this same list.
		/// </summary>
		private static 	List<Shop> list=new List<Shop>();


		private static string seleShopID="";

		private static string jd;
		private static string wd;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.orderSubmit_payAndExpress_Shop_sele);
			mContext=this;
			seleShopID=Intent.GetStringExtra("SHOPID");

			jd=Intent.GetStringExtra("JD");
			wd=Intent.GetStringExtra("WD");

			setupBackView();
			setupView();
		}

		void setupView(){
			this.FindViewById<TextView>(Resource.Id.header_title).Text="选择自提店";

			// Shop data left from an earlier visit is cleared before a new adapter is built.
			if (mDataAdapter1!=null) {
				mDataAdapter1=null;
				list.Clear();
			}
			mDataAdapter1=new DataAdapter1(mContext);

			mListView = this.FindViewById<ListView>(Resource.Id.lv_items);
			mListView.Adapter = mDataAdapter1;
			// The first load is started here explicitly, right after the adapter is attached.
			mDataAdapter1.loadMoreData();


		}

		enum MsgDef{
			Get_Data_Failed=1,
		}

		public class DataAdapter1 : BaseLazyLoadAdapter,Android.Views.View.IOnClickListener
		{
			private Activity cxt;

			private bool isLoading;
			private int startIndex = 1;
			private int curCount=0;
			private bool loadFailed;
			private bool hasMore = true;

			public DataAdapter1(Activity context)
				: base(context)
			{
				cxt = context;
			}

			public override Java.Lang.Object GetItem(int position)
			{
				JavaObjectWrapper<Shop> w=new JavaObjectWrapper<Shop>{Obj=list[position]};
				return w;
			}

			public override long GetItemId(int position)
			{
				return position;
			}
			protected override int getDataCount() {
				if (list == null) {
					return 0;
				}
				return list.Count;
			}

			protected override Android.Views.View getDataView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent) {

				ViewHolder vh = null;
				if (convertView == null) {
					convertView = cxt.LayoutInflater.Inflate(Resource.Layout.orderSubmit_payAndExpress_Shop_item, null);
					vh = new ViewHolder();
					vh.mText_ShopName=convertView.FindViewById<TextView>(Resource.Id.tv_shopname);
					vh.mText_ShopPhone=convertView.FindViewById<TextView>(Resource.Id.tv_shopphone);
					vh.mText_distance=convertView.FindViewById<TextView>(Resource.Id.tv_distance);
					vh.mText_seleflag=convertView.FindViewById<TextView>(Resource.Id.tv_seleflag);
					vh.mlayout=convertView.FindViewById<Android.Views.View>(Resource.Id.layout_shopItem);
					// The tag key is a different layout id from the one inflated, but set and get
					// use the same key, so lookups match.
					convertView.SetTag(Resource.Layout.orderSubmit_payAndExpress_SelfItem, vh);
				}
				else {
					vh = (ViewHolder)convertView.GetTag(Resource.Layout.orderSubmit_payAndExpress_SelfItem);
				}
				if (vh != null && list.Count > position) {
					Shop s= null;
					s = list[position];
					vh.mText_ShopName.Text=s.SNAME;
					vh.mText_ShopPhone.Text=s.SMOBILE;
					vh.mText_distance.Text="离您 "+s.JL+" 公里";

					// The adapter is the click listener for every row and finds the row through
					// the position tag set next.
					vh.mlayout.SetOnClickListener(this);
					vh.mlayout.SetTag(Resource.Id.layout_shopItem,position);
					// Only the row whose SHOPID equals the id passed in shows the selected mark.
					vh.mText_seleflag.Visibility=(s.SHOPID==seleShopID)?ViewStates.Visible:ViewStates.Gone;

				}
				return convertView;
			}

			public void OnClick(Android.Views.View v)
			{
				if (v.Id == Resource.Id.layout_shopItem) {
					int position = int.Parse(v.GetTag( Resource.Id.layout_shopItem).ToString());
					Intent intent=new Intent(cxt,typeof(OrderSubmit_PayAndExpress_SelfActivity));
					intent.PutExtra("ID",list[position].SHOPID);
					intent.PutExtra("SHOP",list[position].SNAME);

					// The result is set on the activity that owns the adapter, which then closes.
					cxt.SetResult(Result.Ok,intent);
					cxt.Finish();
				} 
			}

			protected override bool hasMoreData() 
			{ 
				return hasMore;
			}

			protected override bool isLoadFailed() {
				return loadFailed;
			}

			public override void loadMoreData() { 
				if (!isLoading) {
					new LoadingDialogRun(cxt).Show("提示","请稍后...").Run(()=>{
						isLoading=true;
						Android.Util.Log.Debug("loading...",this.Class.ToString()+"-----begin");
						loadDataing();
						Android.Util.Log.Debug("loading...", this.Class.ToString()+"-----end");
						isLoading=false;
					});
				}
			}

			public void loadDataing() {
				int iRet = 0;
				// A return of 0 means success; GetShops fills the static list through the ref
				// argument.
				iRet=NetworkManager.GetShops(OrderSubmit_PayAndExpress_ShopSeleActivity.jd,OrderSubmit_PayAndExpress_ShopSeleActivity.wd,ref OrderSubmit_PayAndExpress_ShopSeleActivity.list);

				if (iRet == 0) {
					isLoading = false;
					// All shops arrive in one call, so hasMore becomes false and no further page
					// is asked for.
					hasMore = false;

					// This work runs inside LoadingDialogRun.Run, so list and toast updates go
					// through RunOnUI.
					RunOnUI(()=>{
						NotifyDataSetChanged();
					});
				}
				else {
					RunOnUI(()=>{
						Toast.MakeText(cxt, "连接网络失败!",ToastLength.Long).Show();
					});
				}
			}
		}

		public class ViewHolder:Java.Lang.Object
		{
			public Android.Views.View mlayout;
			public TextView mText_ShopName;
			public TextView mText_ShopPhone;
			public TextView mText_distance;
			public TextView mText_seleflag;
		}

		/// <summary>
		/// Shows a toast for Get_Data_Failed and ignores any other message code.
		/// </summary>
		public class MyHandler : Handler{

			private Activity cxt;

			public MyHandler(Activity c){
				cxt=c;
			}
			public override void HandleMessage (Message msg)
			{
				int what = msg.What;
				switch ((MsgDef) what) {
				case MsgDef.Get_Data_Failed:
					Toast.MakeText(cxt,"读取数据失败！", ToastLength.Long).Show();
					break;
				}
			}
		}



	}
}
