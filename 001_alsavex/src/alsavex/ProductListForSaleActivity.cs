/*
 * Shows one promotion category's products in a pull-to-refresh grid and lets the user replace that
 * listing with a keyword search. OnCreate reads the category id and name from the intent in
 * setupView, then setControl wires the buttons and starts the first load through bindData.
 * bindData and Search each build a new adapter and ProductLists_Loading, give it a function that
 * fetches one page into the loader's buffer, and bind the scroll view's pull listener to that
 * loader. The nested DataAdapter1 is a separate lazy-loading adapter that pages through the same
 * category query and opens product details on click.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Com.Dranerel.Pulltorefresh.Library;
using Org.Json;
using Java.Lang;
using alsavex.bll;
using alsavex.common;
using alsavex.SQLite3;
using System.Collections.Generic;
using Android.Content;

namespace alsavex
{
	[Activity (Label = "产品查询", WindowSoftInputMode=SoftInput.StateHidden, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]			
	public class ProductListForSaleActivity : BaseActivity
    {
        Activity mContext;
        string mSPLBMC = "";
        ImageView mBack;
        ListView mListView;
        /// <summary>
        /// Static, so the nested DataAdapter1 can read it in loadDataing; it is shared by every
        /// instance of this activity, so the most recent one to open sets it for all.
        /// </summary>
        static int mCXSPLBBID;
		PullToRefreshScrollView scrollview1;
		myGridView gridview1;
		ImageView iv_back,iv_ok;
		EditText et_txt;
		protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Create your application here
            mContext = this;

            SetContentView(Resource.Layout.ProductListsActivity);
            setupBackView();
            // setupView must run before setControl, because the click handlers and bindData use
            // the views and the category id that it assigns.
            setupView();
            setControl();
        }

        void setupView()
        {   
			TextView title = FindViewById<TextView> (Resource.Id.tvBarTitle);
			title.SetText (Resource.String.productlist);
			mBack = FindViewById<ImageView>(Resource.Id.b_back);
            mBack.Visibility = Android.Views.ViewStates.Visible;
            
            //抓取之前传过来的值
            Android.Content.Intent Intent = this.Intent;
            // Int32.Parse throws if the CXSPLBBID extra is missing or is not a whole number, so
            // callers must pass the id as a numeric string.
            mCXSPLBBID = System.Int32.Parse(Intent.GetStringExtra("CXSPLBBID"));
            mSPLBMC = Intent.GetStringExtra("SPLBMC");
            // Replaces the product-list title set above with the category name from the intent.
            title.Text= mSPLBMC;

			iv_back = FindViewById<ImageView> (Resource.Id.iv_back);
			iv_ok = FindViewById<ImageView> (Resource.Id.iv_ok);
			et_txt = FindViewById<EditText> (Resource.Id.et_txt);
			
			scrollview1 = FindViewById<PullToRefreshScrollView>(Resource.Id.pullToRefreshScrollView1);
			gridview1 = FindViewById<myGridView>(Resource.Id.gridView2);
        }

		void setControl(){
			iv_back.Click+= delegate {
				Finish();
			};
			iv_ok.Click+= delegate {
				Search();
			};
			// Pressing Done or Enter on the keyboard runs the same search as the confirm icon.
			et_txt.SetOnEditorActionListener(new EditListener(this));

			bindData ();
		}

        /// <summary>
        /// 绑定数据
        /// </summary>
        void bindData() {
			ProductLists_Adapter adatper = new ProductLists_Adapter (this);
			ProductLists_Loading load = new ProductLists_Loading (this, scrollview1, gridview1, adatper);

			//定义获取函数
			load.GetDataFanc = delegate() {

				// Fetches page PageIndex into the loader's buffer with a filter clause built from
				// the category id; for id 7 the clause is "and b.scbz=0 and CXSPLBBID = 7". The
				// returned status goes back to the loader.
				int ret = NetworkManager.ProductListAsk (load.PageIndex, "and b.scbz=0 and CXSPLBBID = " + mCXSPLBBID, ref load.listTmp);
				return ret;
			};

			// Pulling down restarts the listing through Refresh, and pulling up fetches the next
			// page through Load.
			scrollview1.SetOnRefreshListener(new RefreshListener(
				() => load.Refresh(),
				() => load.Load())
			);
			//首次加载刷新
			load.SetRefresh ();
        }

        public void Search()
        {
            // Empty or whitespace-only input is ignored, and the current listing stays in place.
            if (!System.String.IsNullOrWhiteSpace(et_txt.Text))
            {
                // The keyword is wrapped as search=<text>,; so that, for example, shoes becomes
                // "search=shoes,;".
                string serchStr = "search=" + et_txt.Text + ",;";

				// A new adapter and loader replace the category listing, and rebinding the pull
				// listener below makes later pulls page through the search results instead.
				ProductLists_Adapter adatper = new ProductLists_Adapter (this);
				ProductLists_Loading load = new ProductLists_Loading (this, scrollview1, gridview1, adatper);

				//定义获取函数
				load.GetDataFanc = delegate() {
					// Empties the loader's buffer before each fetch so that it holds only the rows
					// of the page being requested.
					load.listTmp.Clear();
					int ret = NetworkManager.FindProductForConditionAsk (load.PageIndex, serchStr,"",0, ref load.listTmp);
					return ret;
				};

				scrollview1.SetOnRefreshListener(new RefreshListener(
					() => load.Refresh(),
					() => load.Load())
				);
				//首次加载刷新
				load.SetRefresh ();
            }
        }

		/// <summary>
		/// 搜索框键盘点击完成监听
		/// </summary>
		private class EditListener:Java.Lang.Object, Android.Widget.TextView.IOnEditorActionListener {
			ProductListForSaleActivity activity;
			public EditListener(ProductListForSaleActivity aty){
				this.activity=aty;
			}
			public bool OnEditorAction (Android.Widget.TextView v, Android.Views.InputMethods.ImeAction actionId, Android.Views.KeyEvent e)
			{
				// Either the IME Done action or an Enter key event starts a search. The key event
				// can be null, so it is checked before its key code is read; returning true marks
				// the action as handled.
				if (actionId == Android.Views.InputMethods.ImeAction.Done ||(e!=null&& e.KeyCode == Android.Views.Keycode.Enter)) {
					activity.Search();
					return true;
				}
				return false;
			}
		}



		/// <summary>
		/// Loads the category listing in pages. The lazy-load base asks it for the count, the rows,
		/// whether more data exists and whether loading failed, and calls loadMoreData to fetch the
		/// next page, starting from page 1.
		/// </summary>
		public class DataAdapter1 : BaseLazyLoadAdapter,View.IOnClickListener
		{
			Android.App.Activity cxt;
			int startIndex; //从第几页开始
			bool hasMore= true;    //是否还有更多数据
			bool isLoading ;
			int curCount ;
			List<ProductInfo> list = new List<ProductInfo>();
			bool loadFailed ;
			ListView mListView;
			string bmpfilenametmp_ = "";
			Android.Graphics.BitmapFactory.Options options=new Android.Graphics.BitmapFactory.Options();
			public DataAdapter1(Android.App.Activity context,ListView lv)
				: base(context)
			{
				this.cxt = context;
				this.mListView = lv;
				this.startIndex = 1;
				this.hasMore = true;
				// A sample size of 2 decodes bitmaps at half their width and half their height.
				options.InSampleSize = 2;
			}

			#region BaseAdapter implement
			public override Java.Lang.Object GetItem(int position)
			{
				return this.list[position];
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			/// <summary>
			/// 数据总数
			/// </summary>
			/// <returns></returns>
			protected override int getDataCount()
			{
				if (this.list == null)
					return 0;
				return this.list.Count;
			}



			protected override View getDataView(int position, View convertView, ViewGroup parent)
			{
				ViewHolder holder = null;
				if (convertView == null)
				{
					convertView = cxt.LayoutInflater.Inflate(Resource.Layout.gridview_item, null, false);
					holder = new ViewHolder();
					holder.mProduct_info=(LinearLayout)convertView.FindViewById(Resource.Id.productinfo);
					holder.mLinearlayout_ljgm=(LinearLayout)convertView.FindViewById(Resource.Id.linearlayout_ljgm);
					holder.mLinearlayout_jrgwc=(LinearLayout)convertView.FindViewById(Resource.Id.linearlayout_jrgwc);
					holder.mProduct_image = (ImageView)convertView.FindViewById(Resource.Id.product_image);
					holder.mProduct_name = (TextView)convertView.FindViewById(Resource.Id.product_name);
					holder.mProduct_price = (TextView)convertView.FindViewById(Resource.Id.product_price);
					holder.mProduct_price_cx = (TextView)convertView.FindViewById(Resource.Id.product_price_cx);
					// Strike-through on the regular price is set only when a row is first built,
					// because recycled rows keep the flag on their paint.
					holder.mProduct_price.Paint.StrikeThruText=true;
					convertView.SetTag(Resource.Layout.gridview_item, holder);
				}
				else
				{
					// Recycled rows carry their holder under the layout id that was used as the
					// tag key when they were built.
					holder = (ViewHolder)convertView.GetTag(Resource.Layout.gridview_item);
				}
				if (holder!=null&&list.Count>position)
				{
					ProductInfo pdinf = null;
					pdinf = list[position];
					// Clears any bitmap left from a recycled row and tags the image with this
					// product's URL before BmpCache is asked to load it.
					holder.mProduct_image.SetImageBitmap (null);
					holder.mProduct_image.Tag=pdinf.URL;
					BmpCache.SetBmp(pdinf.URL, mListView);
					holder.mProduct_name.Text = pdinf.SPMC;
					holder.mProduct_price_cx.Text = "¥" + pdinf.CXJ;
					holder.mProduct_price.Text = "¥" + pdinf.SCJ;
					
					holder.mProduct_info.SetOnClickListener(this);
					// Each clickable block stores the row position under a tag key equal to its
					// own view id, and OnClick reads it back with GetTag(View.Id).
					holder.mProduct_info.SetTag(Resource.Id.productinfo, position);
					holder.mLinearlayout_ljgm.SetOnClickListener(this);
					holder.mLinearlayout_ljgm.SetTag(Resource.Id.linearlayout_ljgm, position);
					holder.mLinearlayout_jrgwc.SetOnClickListener(this);
					holder.mLinearlayout_jrgwc.SetTag(Resource.Id.linearlayout_jrgwc, position);
				}
				return convertView;
			}
			public void OnClick(View v)
			{
				LinearLayout View = v as LinearLayout;
				if (View != null)
				{
					int position = System.Convert.ToInt32(View.GetTag(View.Id));
					// Both the product block and the buy-now block open ProductDetailsActivity for
					// the product at that position.
					if (View.Id == Resource.Id.productinfo||View.Id==Resource.Id.linearlayout_ljgm) {//查看商品详情
						ProductInfo pdinf = null;
						pdinf = list [position];

						// Each product field is passed as a separate extra, keyed by the field's
						// name.
						Android.Content.Intent Intent = new Android.Content.Intent(this.cxt, typeof(ProductDetailsActivity));   
						Intent.PutExtra("ID", pdinf.ID);
						Intent.PutExtra("SPBH", pdinf.SPBH);
						Intent.PutExtra("SPMC", pdinf.SPMC);
						Intent.PutExtra("MCJX", pdinf.MCJX);
						Intent.PutExtra("SCJ", pdinf.SCJ);
						Intent.PutExtra("CXJ", pdinf.CXJ);

						Intent.PutExtra("JZL", pdinf.JZL);
						Intent.PutExtra("CD", pdinf.CD);
						Intent.PutExtra("JC",pdinf.JC);
						Intent.PutExtra("SL",pdinf.SL);
						Intent.PutExtra("JXRY", pdinf.JXRY);
						Intent.PutExtra("JJD",pdinf.JJD);
						Intent.PutExtra("LZGY",pdinf.LZGY);
						Intent.PutExtra("CCTJ",pdinf.CCTJ);
						Intent.PutExtra("YL",pdinf.YL);
						Intent.PutExtra("XX",pdinf.XX);
						Intent.PutExtra("GG",pdinf.GG);
						Intent.PutExtra("RL",pdinf.RL);
						Intent.PutExtra("CXSPLBBID",pdinf.CXSPLBBID);
						Intent.PutExtra("CPSM",pdinf.CPSM);
						Intent.PutExtra("SPLBBID",pdinf.SPLBBID);

						Intent.PutExtra("DW",pdinf.DW);
						Intent.PutExtra("LPBID",pdinf.LPBID);
						Intent.PutExtra("JF",pdinf.JF);
						Intent.PutExtra("JFSM",pdinf.JFSM);
						Intent.PutExtra("URL",pdinf.URL);
						Intent.PutExtra("YWSTD",pdinf.YWSTD);
						Intent.PutExtra("YWWH",pdinf.YWWH);

						this.cxt.StartActivity(Intent);
					}
				}
			}
			#endregion
			protected override bool hasMoreData()
			{
				return this.hasMore;
			}
			protected override bool isLoadFailed()
			{
				return loadFailed;
			}
			public override void loadMoreData()
			{
				if (!isLoading)
				{
					// Runs the fetch behind a waiting dialog, with isLoading set while loadDataing
					// executes.
					new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(() =>
						{
							isLoading = true;
							
							loadDataing();
							isLoading = false;
						});
					
				}
			}

			/// <summary>
			/// Fetches page startIndex of the category query and appends its rows; a status of 0
			/// means the call succeeded.
			/// </summary>
			public void loadDataing() //真正的加载数据
			{
				List<ProductInfo> listTmp = new List<ProductInfo>();

				int ret = 0;
				ret =NetworkManager.ProductListAsk (startIndex, "and b.scbz=0 and CXSPLBBID = " + mCXSPLBBID, ref listTmp);
				if (ret == 0)//取成功
				{
					if (listTmp.Count==0)  // 数据为空
					{
						
						// An empty first page marks the load as failed with no more data, while an
						// empty later page only ends paging and keeps the rows already shown.
						if (this.list.Count == 0)
						{                          
							loadFailed = true;   // 第一次加载，没有任何数据  
							hasMore = false;    // 设置变量，通知基类，数据为空，不再进行数据加载  
							return;
						}
						else
						{
							hasMore = false;
							return;
						}
					}
					else
					{
						// A short page is the last page. With Page_Count 10, a page of 7 rows
						// stops paging and leaves startIndex unchanged, while a full page of 10
						// advances startIndex so the next call requests the following page.
						if (listTmp.Count < Defines.Page_Count)
						{
							hasMore = false;
						}
						else
						{
							hasMore = true;
							startIndex++;
						}

						// Rows are appended and the change is announced on the UI thread, because
						// the list backs the adapter that the view is drawing.
						RunOnUI(() =>
							{
								for (int i = 0; i < listTmp.Count; i++)
								{
									list.Add(listTmp[i]);
								}
								this.NotifyDataSetChanged();
							});
					}
				}
				else 
				{
					// On a failed call, hasMore and startIndex stay unchanged, so the next
					// loadMoreData requests the same page again.
					RunOnUI(() =>
						{
							Android.Widget.Toast.MakeText(cxt, "连接网络失败!", Android.Widget.ToastLength.Long).Show();
						});
				}
			}

		}



		/// <summary>
		/// Derives from Java.Lang.Object so that it can be stored on a view with SetTag.
		/// </summary>
		public class ViewHolder : Java.Lang.Object
		{
			public LinearLayout mProduct_info;
			public LinearLayout mLinearlayout_ljgm;
			public LinearLayout mLinearlayout_jrgwc;
			public ImageView mProduct_image;
			public TextView mProduct_name;
			public TextView mProduct_price;
			public TextView mProduct_price_cx;//促销价
			public Bitmap bmp;
		}
    }
}
