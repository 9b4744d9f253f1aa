/*
 * Shows a product list that can be filtered by one category and by one value from each of three
 * attribute groups, each group drawn as a collapsible grid of check boxes. OnCreate builds the
 * views and wires the collapse toggles. It then fills the category grid from
 * NetworkManager.ProductClassifyList, but only when that request returns 0, and fills the three
 * attribute grids from NetworkManager.ConstList. Ticking a box stores its value in a static filter
 * string, unticks the rest of its grid, and binds a fresh DataAdapter1 whose loadMoreData turns
 * all four filters into a where clause and fetches a page. Rows land in the static list, and
 * MyHandler refreshes the current adapter after every message it receives, including the cart
 * toasts.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace alsavex
{
	[Activity(Label="五粮液名酒系列", WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation =ScreenOrientation.Portrait)]
	public class SeriesAreaActivity : BaseActivity
	{
		
		private ListView mListView=null;
		/// <summary>
		/// Rows shown by the current DataAdapter1. It is static so the nested adapter and handler
		/// classes can reach it, and it is emptied whenever a filter changes.
		/// </summary>
		private static List<ProductInfo> list = new List<ProductInfo>();
		/// <summary>
		/// The adapter that MyHandler refreshes. It is replaced on every filter click, so
		/// notifications always reach the newest one.
		/// </summary>
		private static DataAdapter1 mDataAdapter1=null;
		private Android.OS.Handler handler;
		private Android.App.Activity mContext;

		/// <summary>
		/// Each group follows one pattern: the image toggles the LinearLayout's visibility, and the
		/// TableLayout receives the group's check boxes.
		/// </summary>
		private ImageView mImg_ppmc;
		private LinearLayout mLinearlayout_ppmc=null;
		private TableLayout mTablelayout_ppmc;
		private ImageView mImg_jg;
		private LinearLayout mLinearlayout_jg=null;
		private TableLayout mTablelayout_jg;
		private ImageView mImg_gg;
		private LinearLayout mLinearlayout_gg=null;
		private TableLayout mTablelayout_gg;
		private ImageView mImg_ds;
		private LinearLayout mLinearlayout_ds=null;
		private TableLayout mTablelayout_ds;

		/// <summary>
		/// Current filter values, where an empty string means the filter is off. Being static, they
		/// outlive a single activity instance, and OnCreate does not reset them.
		/// </summary>
		private static string SPMC_ID = "";
		private static string SP_JG = "";
		private static string SP_GG = "";
		private static string SP_DS = "";

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			mContext = this;
			SetContentView(Resource.Layout.series);

			// setupView must run first, because setControl and the check box handlers built below
			// use the fields, handler and list view it assigns.
			setupBackView();
			setupView();
			setControl();

			int ret;
			// appendSPMC reads NetworkManager.ProductClassifyList, so the category grid is built
			// only when this request returns 0; otherwise that grid stays empty.
			ret = NetworkManager.ProductClassifyListAsk(1, " ", "order by LB,SJID,PLSX");
			if (ret == 0)
			{
				appendSPMC(this.mTablelayout_ppmc);
			}

			// The attribute grids use the ConstList entries whose PARENTID is "1", "2" or "3".
			// loadMoreData turns their values into the CXJ range, GG and JJD conditions
			// respectively.
			appendOther("1", this.mTablelayout_jg);
			appendOther("2", this.mTablelayout_gg);
			appendOther("3", this.mTablelayout_ds);
		}

		private void setupView()
		{
			TextView mTextView_title = (TextView)FindViewById(Resource.Id.series_top_title_txt);
			mTextView_title.SetText(Resource.String.series);

			mImg_ppmc = (ImageView)FindViewById(Resource.Id.img_ppmc);
			// Tag 0 marks a collapsed group and 1 an expanded one; the click handlers in
			// setControl read and flip this tag.
			mImg_ppmc.SetTag(Resource.Id.img_ppmc, 0);
			mLinearlayout_ppmc = (LinearLayout)FindViewById(Resource.Id.linearlayout_ppmc);
			mTablelayout_ppmc = (TableLayout)FindViewById(Resource.Id.tablelayout_ppmc);

			mImg_jg = (ImageView)FindViewById(Resource.Id.img_jg);
			mImg_jg.SetTag(Resource.Id.img_jg, 0);
			mLinearlayout_jg = (LinearLayout)FindViewById(Resource.Id.linearlayout_jg);
			mTablelayout_jg = (TableLayout)FindViewById(Resource.Id.tablelayout_jg);

			mImg_gg = (ImageView)FindViewById(Resource.Id.img_gg);
			mImg_gg.SetTag(Resource.Id.img_gg, 0);
			mLinearlayout_gg = (LinearLayout)FindViewById(Resource.Id.linearlayout_gg);
			mTablelayout_gg = (TableLayout)FindViewById(Resource.Id.tablelayout_gg);

			mImg_ds = (ImageView)FindViewById(Resource.Id.img_ds);
			mImg_ds.SetTag(Resource.Id.img_ds, 0);
			mLinearlayout_ds = (LinearLayout)FindViewById(Resource.Id.linearlayout_ds);
			mTablelayout_ds = (TableLayout)FindViewById(Resource.Id.tablelayout_ds);

			// All groups start hidden, which matches the 0 tags set above.
			mLinearlayout_ppmc.Visibility=ViewStates.Gone;
			mLinearlayout_jg.Visibility=ViewStates.Gone;
			mLinearlayout_gg.Visibility=ViewStates.Gone;
			mLinearlayout_ds.Visibility=ViewStates.Gone;

			// Created here on the UI thread, so its messages are handled there and may touch
			// views.
			handler =  new MyHandler(mContext);
			// Because the adapter and list are static, any adapter left from an earlier instance
			// is dropped and its rows cleared before the new adapter is made.
			if (mDataAdapter1 != null)
			{
				mDataAdapter1 = null;
				list.Clear();
			}
			mDataAdapter1 = new DataAdapter1(mContext, (MyHandler)handler);

			mListView = (ListView)FindViewById(Resource.Id.listview);
			mListView.Adapter = mDataAdapter1;
			setListViewHeightBasedOnChildren(mListView);  
		}

		private void setControl()
		{
			// Each toggle flips its tag. From 0 it shows the group and sets the zhedie image; from
			// 1 it hides the group and restores sanjiao. The three handlers below do the same for
			// their own groups.
			this.mImg_ppmc.Click += (object param0, EventArgs param1) => {
				int iflag = Convert.ToInt32(this.mImg_ppmc.GetTag(Resource.Id.img_ppmc));
				if (iflag == 0)
				{
					this.mImg_ppmc.SetTag(Resource.Id.img_ppmc, 1);
					this.mLinearlayout_ppmc.Visibility = ViewStates.Visible;
					this.mImg_ppmc.SetImageResource(Resource.Drawable.zhedie);
				}
				else
				{
					this.mImg_ppmc.SetTag(Resource.Id.img_ppmc, 0);
					this.mLinearlayout_ppmc.Visibility = ViewStates.Gone;
					this.mImg_ppmc.SetImageResource(Resource.Drawable.sanjiao);
				}
			};
			this.mImg_jg.Click += (object param0, EventArgs param1) => {
				int iflag = Convert.ToInt32(this.mImg_jg.GetTag(Resource.Id.img_jg));
				if (iflag == 0)
				{
					this.mImg_jg.SetTag(Resource.Id.img_jg, 1);
					this.mLinearlayout_jg.Visibility = ViewStates.Visible;
					this.mImg_jg.SetImageResource(Resource.Drawable.zhedie);
				}
				else
				{
					this.mImg_jg.SetTag(Resource.Id.img_jg, 0);
					this.mLinearlayout_jg.Visibility = ViewStates.Gone;
					this.mImg_jg.SetImageResource(Resource.Drawable.sanjiao);
				}
			};
			this.mImg_gg.Click += (object param0, EventArgs param1) => {
				int iflag = Convert.ToInt32(this.mImg_gg.GetTag(Resource.Id.img_gg));
				if (iflag == 0)
				{
					this.mImg_gg.SetTag(Resource.Id.img_gg, 1);
					this.mLinearlayout_gg.Visibility = ViewStates.Visible;
					this.mImg_gg.SetImageResource(Resource.Drawable.zhedie);
				}
				else
				{
					this.mImg_gg.SetTag(Resource.Id.img_gg, 0);
					this.mLinearlayout_gg.Visibility = ViewStates.Gone;
					this.mImg_gg.SetImageResource(Resource.Drawable.sanjiao);
				}
			};
			this.mImg_ds.Click += (object param0, EventArgs param1) => {
				int iflag = Convert.ToInt32(this.mImg_ds.GetTag(Resource.Id.img_ds));
				if (iflag == 0)
				{
					this.mImg_ds.SetTag(Resource.Id.img_ds, 1);
					this.mLinearlayout_ds.Visibility = ViewStates.Visible;
					this.mImg_ds.SetImageResource(Resource.Drawable.zhedie);
				}
				else
				{
					this.mImg_ds.SetTag(Resource.Id.img_ds, 0);
					this.mLinearlayout_ds.Visibility = ViewStates.Gone;
					this.mImg_ds.SetImageResource(Resource.Drawable.sanjiao);
				}
			};
		}

		/// <summary>
		/// Lays out the categories two per row. Entries whose SJID is "0" get no box and do not
		/// advance iCount, so pairing counts only the boxes actually shown. A row is added once it
		/// holds its second box or when the last entry is reached. The check after the loop adds a
		/// half-filled row left over when trailing entries were skipped, and tr.Parent == null
		/// stops a row from being added twice.
		/// </summary>
		private void appendSPMC(TableLayout table)
		{
			table.RemoveAllViews();

			TableRow tr = null;

			int iCount = 0;
			for (int i = 0; i < NetworkManager.ProductClassifyList.Count; i++)
			{
				// A row created here while the current entry is skipped stays empty; it is
				// replaced on the next pass and never added, because of the ChildCount check.
				if (iCount % 2 == 0)
					tr = new TableRow(this);

				if (NetworkManager.ProductClassifyList[i].SJID != "0")
				{
					CheckBox cbox = new CheckBox(this);
					
					cbox.SetText(NetworkManager.ProductClassifyList[i].SPLBMC, TextView.BufferType.Normal);
					cbox.SetTextSize(ComplexUnitType.Sp, 14);
					cbox.SetTextColor(Resources.GetColor(Resource.Color.filter_text_color));
					cbox.SetPadding(20, 0, 0, 0);
					// The box Id is the parsed category ID. The click handler uses it both to tell
					// this box from the others and as the SPLBBID filter value.
					cbox.Id = int.Parse(NetworkManager.ProductClassifyList[i].ID);

					cbox.Click += (object param0, EventArgs param1) => {
						int ID = cbox.Id;
						// Single choice: ticking a box makes its category the filter, and
						// unticking it turns the filter off.
						if (cbox.Checked)
						{
							SPMC_ID = ID.ToString();
						}
						else
						{
							SPMC_ID = "";
						}

						// Unticks every other box in this grid so that at most one stays checked.
						// Setting Checked does not raise Click, so this loop does not re-enter the
						// handler.
						for (int j = 0; j < table.ChildCount; j++)
						{
							View v = table.GetChildAt(j);

							TableRow tr2 = v as TableRow;
							for (int k = 0; k < tr2.ChildCount; k++)
							{
								View v2 = tr2.GetChildAt(k);
								CheckBox cbox2 = v2 as CheckBox;
								if (cbox2 != null)
								{
									if (cbox2.Id != ID)
									{
										cbox2.Checked = false;
									}
								}
							}
						}

						// Restarts paging: the list is emptied, and a new adapter (startIndex 1,
						// hasMore true) is bound before the first page is requested.
						list.Clear();
						mDataAdapter1 = new DataAdapter1(mContext, (MyHandler)handler);
						mListView.Adapter = mDataAdapter1;
						mDataAdapter1.loadMoreData();
					};

					if (iCount % 2 == 1 || i >= NetworkManager.ProductClassifyList.Count - 1)
					{
						tr.AddView(cbox);
						table.AddView(tr);
					}
					else
					{
						tr.AddView(cbox);
					}
					iCount++;
				}
			}
			if (tr != null && tr.ChildCount > 0 && tr.Parent == null)
				table.AddView(tr);
		}

		/// <summary>
		/// Same layout as appendSPMC, but with three boxes per row and only the ConstList entries
		/// whose PARENTID equals Type. The filter value kept here is the box's displayed text, not
		/// its Id.
		/// </summary>
		private void appendOther(string Type,TableLayout table)
		{
			table.RemoveAllViews();

			TableRow tr = null;

			int iCount = 0;
			for (int i = 0; i < NetworkManager.ConstList.Count; i++)
			{
				if (iCount % 3 == 0)
					tr = new TableRow(this);

				if (NetworkManager.ConstList[i].PARENTID == Type)
				{
					CheckBox cbox = new CheckBox(this);

					cbox.SetText(NetworkManager.ConstList[i].SHOWNAME, TextView.BufferType.Normal);
					cbox.SetTextSize(ComplexUnitType.Sp, 14);
					cbox.SetTextColor(Resources.GetColor(Resource.Color.filter_text_color));
					cbox.SetPadding(20, 0, 0, 0);
					cbox.Id = int.Parse(NetworkManager.ConstList[i].ID);

					cbox.Click += (object param0, EventArgs param1) => {
						int ID = cbox.Id;
						
						// Type chooses which filter string this box sets. For "1" the text is
						// expected to hold a range split by "~", which loadMoreData divides into
						// lower and upper bounds.
						if (Type == "1")
						{
							if (cbox.Checked)
							{
								SP_JG = cbox.Text;
							}
							else
							{
								SP_JG = "";
							}
						}
						else if (Type == "2")
						{
							if (cbox.Checked)
							{
								SP_GG = cbox.Text;
							}
							else
							{
								SP_GG = "";
							}
						}
						else if (Type == "3")
						{
							if (cbox.Checked)
							{
								SP_DS = cbox.Text;
							}
							else
							{
								SP_DS = "";
							}
						}
						

						for (int j = 0; j < table.ChildCount; j++)
						{
							View v = table.GetChildAt(j);

							TableRow tr2 = v as TableRow;
							for (int k = 0; k < tr2.ChildCount; k++)
							{
								View v2 = tr2.GetChildAt(k);
								CheckBox cbox2 = v2 as CheckBox;
								if (cbox2 != null)
								{
									if (cbox2.Id != ID)
									{
										cbox2.Checked = false;
									}
								}
							}
						}
						list.Clear();
						mDataAdapter1 = new DataAdapter1(mContext, (MyHandler)handler);
						mListView.Adapter = mDataAdapter1;
						mDataAdapter1.loadMoreData();
					};

					if (iCount % 3 == 2 || i >= NetworkManager.ConstList.Count - 1)
					{
						tr.AddView(cbox);
						table.AddView(tr);
					}
					else
					{
						tr.AddView(cbox);
					}
					iCount++;
				}
			}
			if (tr != null && tr.ChildCount > 0 && tr.Parent == null)
				table.AddView(tr);
		}

		/// <summary>
		/// Returns at once when the list has no adapter. The cast at the end requires the
		/// ListView's layout parameters to be LinearLayout.LayoutParams. It is called from
		/// setupView while the list is still empty.
		/// </summary>
		public static void setListViewHeightBasedOnChildren(ListView listView)
		{
			IListAdapter listAdapter = listView.Adapter;
			if (listAdapter == null)
			{
				return;
			}

			int totalHeight = 0;
			for (int i = 0; i < listAdapter.Count; i++)
			{
				View listItem = listAdapter.GetView(i, null, listView);
				listItem.Measure(0, 0);
				totalHeight += listItem.MeasuredHeight;
			}

			LinearLayout.LayoutParams layoutParams = (LinearLayout.LayoutParams)listView.LayoutParameters;
			layoutParams.Height = 48000;
			listView.LayoutParameters = layoutParams;
		}

		/// <summary>
		/// Turns what DataAdapter1 reports into UI. Codes 1 to 3 each show a cart toast, and every
		/// code, including 6 and 7 sent after a page load, ends with NotifyDataSetChanged.
		/// </summary>
		public class MyHandler : Android.OS.Handler
		{
			private Activity cxt = null;
			public MyHandler(Activity c)
			{
				this.cxt = c;
			}

			public override void HandleMessage(Message msg)
			{
				if (msg.What == 1)
				{
					Toast.MakeText(cxt, "购物车中已经有相关产品！",
						 ToastLength.Long).Show();
				}
				else if (msg.What == 2)
				{
					Toast.MakeText(cxt, "加入购物车成功！",
						 ToastLength.Long).Show();
				}
				else if (msg.What == 3)
				{
					Toast.MakeText(cxt, "加入购物车成功，请检查网络！",
						 ToastLength.Long).Show();
				}
				// This reads the static field, so the refresh reaches whichever adapter is
				// current, not necessarily the one that sent the message.
				mDataAdapter1.NotifyDataSetChanged();
			}

		}

		/// <summary>
		/// Pages products into the static list through the getDataCount, getDataView, hasMoreData,
		/// isLoadFailed and loadMoreData overrides, and handles taps on each row's three clickable
		/// areas.
		/// </summary>
		public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
		{
			/// <summary>
			/// Next page number to request. It starts at 1 and advances only after a full page
			/// arrives.
			/// </summary>
			private int startIndex = 1;
			private Activity cxt;
			private bool hasMore = true;
			private bool isLoading = false;
			private int curCount ;
			private bool loadFailed = false;
			private MyHandler handler;

			public DataAdapter1(Activity context, MyHandler h)
				: base(context)
			{
				this.cxt = context;
				this.handler = h;
			}

			public override Java.Lang.Object GetItem(int position)
			{
				return list[position];
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			protected override int getDataCount()
			{
				if (list == null)
				{
					return 0;
				}
				return list.Count;
			}

			/// <summary>
			/// Reuses rows through a ViewHolder stored as a tag keyed by the item layout id. Each
			/// bind downloads an item's image only once, caching the local path in IMGPATH, but
			/// decodes the file again every time. It fills the name, the CXJ price and the
			/// struck-through SCJ price, and tags each clickable area with the position under that
			/// area's own id.
			/// </summary>
			protected override View getDataView(int position, View convertView, ViewGroup parent)
			{
				ViewHolder viewHolder = null;
				if (convertView == null)
				{
					convertView = this.cxt.LayoutInflater.Inflate(Resource.Layout.hotgoods_item, null, false);

					viewHolder = new ViewHolder();
					viewHolder.mProduct_info = (LinearLayout)convertView.FindViewById(Resource.Id.product_info);
					
					viewHolder.mLinearlayout_ljgm = (LinearLayout)convertView.FindViewById(Resource.Id.linearlayout_ljgm);
					viewHolder.mLinearlayout_jrgwc = (LinearLayout)convertView.FindViewById(Resource.Id.linearlayout_jrgwc);

					viewHolder.mProduct_image = (ImageView)convertView.FindViewById(Resource.Id.product_image);
					viewHolder.mProduct_name = (TextView)convertView.FindViewById(Resource.Id.product_name);
					viewHolder.mProduct_price = (TextView)convertView.FindViewById(Resource.Id.product_price);
					viewHolder.mProduct_price_cx = (TextView)convertView.FindViewById(Resource.Id.product_price_cx);
					viewHolder.mProduct_price.Paint.StrikeThruText = true;

					convertView.SetTag(Resource.Layout.hotgoods_item, viewHolder);
				}
				else
				{
					viewHolder = (ViewHolder)convertView.GetTag(Resource.Layout.hotgoods_item);
				}
				// The Count check skips filling a row requested after a filter change has cleared
				// the list.
				if (viewHolder != null && list.Count>position)
				{
					ProductInfo item = null;
					item = list[position];
					if (item.IMGPATH == null)
					{
						string localImgName = NetworkManager.DownImageAsk(item.URL);
						item.IMGPATH = localImgName;
					}

					viewHolder.bmp =  BitmapFactory.DecodeFile(item.IMGPATH);

					viewHolder.mProduct_image.SetImageBitmap(viewHolder.bmp);
					viewHolder.mProduct_name.Text = item.SPMC;
					viewHolder.mProduct_price_cx.Text = "￥" + item.CXJ;
					viewHolder.mProduct_price.Text = "￥" + item.SCJ;

					viewHolder.mProduct_info.SetOnClickListener(this);
					viewHolder.mProduct_info.SetTag(Resource.Id.product_info, position);
					
					viewHolder.mLinearlayout_ljgm.SetOnClickListener(this);
					viewHolder.mLinearlayout_ljgm.SetTag(Resource.Id.linearlayout_ljgm, position);

					viewHolder.mLinearlayout_jrgwc.SetOnClickListener(this);
					viewHolder.mLinearlayout_jrgwc.SetTag(Resource.Id.linearlayout_jrgwc, position);
				}

				return convertView;
			}

			public void OnClick(View v)
			{
				LinearLayout layout = v as LinearLayout ;
				if (layout != null)
				{
					// The position tag was stored under each area's own id in getDataView, so it
					// is read back with layout.Id as the key.
					int position = Convert.ToInt32(layout.GetTag(layout.Id));
					// The product area and the ljgm area both open ProductDetailsActivity with
					// every product field passed as an extra; the jrgwc area goes through the cart
					// checks.
					if (layout.Id == Resource.Id.product_info || layout.Id == Resource.Id.linearlayout_ljgm)
					{
						ProductInfo product = null;
						product = list[position];
						Intent intent = new Intent(cxt, typeof(ProductDetailsActivity));
						intent.PutExtra("ID", product.ID);
						intent.PutExtra("SPBH", product.SPBH);
						intent.PutExtra("SPMC", product.SPMC);
						intent.PutExtra("MCJX", product.MCJX);
						intent.PutExtra("SCJ", product.SCJ);
						intent.PutExtra("CXJ", product.CXJ);
						intent.PutExtra("JZL", product.JZL);
						intent.PutExtra("CD", product.CD);
						intent.PutExtra("JC", product.JC);
						intent.PutExtra("SL", product.SL);
						intent.PutExtra("JXRY", product.JXRY);
						intent.PutExtra("JJD", product.JJD);
						intent.PutExtra("LZGY", product.LZGY);
						intent.PutExtra("CCTJ", product.CCTJ);
						intent.PutExtra("YL", product.YL);
						intent.PutExtra("XX", product.XX);
						intent.PutExtra("GG", product.GG);
						intent.PutExtra("RL", product.RL);
						intent.PutExtra("CXSPLBBID", product.CXSPLBBID);
						intent.PutExtra("CPSM", product.CPSM);
						intent.PutExtra("SPLBBID", product.SPLBBID);
						intent.PutExtra("DW", product.DW);
						intent.PutExtra("LPBID", product.LPBID);
						intent.PutExtra("JF", product.JF);
						intent.PutExtra("URL", product.URL);
						intent.PutExtra("YWSTD", product.YWSTD);
						intent.PutExtra("YWWH", product.YWWH);
						this.cxt.StartActivity(intent);
					}
					else if (layout.Id == Resource.Id.linearlayout_jrgwc)
					{
						// With no user id, the login screen opens with logintype "0" and nothing
						// is added to the cart.
						if (NetworkManager.UserId == null)
						{
							Intent intent1 = new Intent(cxt, typeof(LoginActivity));
							intent1.PutExtra("logintype", "0");
							this.cxt.StartActivity(intent1);
							return;
						}

						ProductInfo product = null;
						product = list[position];
						int retcode = 0;
						
						// A result of 0 sends message 1 (the already-in-cart toast) and -2 sends
						// message 3. Any other value falls through to BuyOrAddShoppingCart, whose
						// 0 sends message 2 and any other result message 3. Both calls run
						// synchronously inside the click.
						retcode = NetworkManager.CheckShoppingCart(product.ID, NetworkManager.UserId, "0");
						if (retcode == 0)
						{
							handler.SendEmptyMessage(1);
							return;
						}
						else if (retcode == -2)
						{
							handler.SendEmptyMessage(3);
							return;
						}

						retcode = NetworkManager.BuyOrAddShoppingCart(product.ID, "0");
						if (retcode == 0)
						{
							handler.SendEmptyMessage(2);
						}
						else if (retcode != 0)
						{
							handler.SendEmptyMessage(3);
						}
					}
				}
			}

			protected override bool hasMoreData()
			{
				return hasMore;
			}

			protected override bool isLoadFailed()
			{
				return loadFailed;
			}

			/// <summary>
			/// Builds the where clause from the static filters, fetches page startIndex, appends
			/// the rows and notifies the handler. For example, SPMC_ID "12" with SP_JG "100~200"
			/// gives "  and SPLBBID=12 and CXJ&gt;=100 and CXJ&lt;=200": indexof is 3, so the
			/// Substring calls take "100" and "200".
			/// </summary>
			public override void loadMoreData()
			{
				// isLoading blocks a nested call while a request is under way. It is cleared after
				// the request whether or not it succeeds.
				if (!isLoading)
				{
					isLoading = true;
					int retcode = 0;
					string strWhere = " ";
					if (SPMC_ID != "")
					{
						strWhere += " and SPLBBID=" + SPMC_ID;
					}

					if (SP_JG != "")
					{
						int indexof = SP_JG.IndexOf("~");
						strWhere += " and CXJ>=" + SP_JG.Substring(0,indexof) + " and CXJ<=" + SP_JG.Substring(indexof+1, SP_JG.Length -indexof-1);
					}

					if (SP_GG != "")
					{
						// The GG and JJD values are appended exactly as shown, without quotes.
						strWhere += " and GG=" + SP_GG; 
					}

					if (SP_DS != "")
					{
						strWhere += " and JJD=" + SP_DS; 
					}

					List<ProductInfo> productInfoList = new List<ProductInfo>();	
					retcode = NetworkManager.ProductListAsk(startIndex, strWhere, ref productInfoList);
					isLoading = false;
					// On a nonzero retcode nothing else changes, so startIndex and hasMore keep
					// their values and the same page is requested next time.
					if (retcode == 0)
					{
						// An empty page ends paging. It counts as a failed load only when nothing
						// had been loaded before, and message 6 is sent in both cases.
						if (productInfoList.Count == 0)
						{
							if (list.Count == 0)
							{
								loadFailed = true;
								hasMore = false;
							}
							else
							{
								hasMore = false;
							}
							handler.SendEmptyMessage(6);
							return;
						}
						else if (productInfoList.Count < Defines.Page_Count)
						{
							// A page shorter than Defines.Page_Count is the last one. Only a full
							// page moves startIndex on, for example from 1 to 2.
							hasMore = false;
						}
						else
						{
							hasMore = true;
							startIndex++;
						}

						for (int i = 0; i < productInfoList.Count; i++)
						{
							list.Add(productInfoList[i]);
						}
						handler.SendEmptyMessage(7);
					}
				}
			}
		}

		/// <summary>
		/// Holds one row's views so getDataView avoids FindViewById when a row is reused. It
		/// extends Java.Lang.Object so it can be stored with SetTag, and bmp keeps the bitmap last
		/// decoded for that row.
		/// </summary>
		public class ViewHolder : Java.Lang.Object
		{
			public LinearLayout mProduct_info;
			public LinearLayout mLinearlayout_ljgm;
			public LinearLayout mLinearlayout_jrgwc;

			public ImageView mProduct_image;
			public TextView mProduct_name;
			public TextView mProduct_price;
			public TextView mProduct_price_cx;
			
			public Bitmap bmp=null;
		}
	}
}
