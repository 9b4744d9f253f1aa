/*
 * Builds one comment entry per product from the JSON order list in the intent and shows the
 * entries in a list. In that list the user edits the text, the score and an anonymity checkbox for
 * each entry. The adapter writes each edit back into the static commentList, finding the entry by
 * the row position kept in each widget's tag. Text reaches the list only when an edit field
 * changes focus, so the submit button toggles focus to flush the field being typed in. It then
 * fills blank texts and sends every entry in a background run. If at least one send succeeds, it
 * returns the first order id.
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
using ZXing.Mobile;
using ZXing;

namespace alsavex
{
	[Activity(Label = "评论",WindowSoftInputMode=SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
	public class OrderCommentActivity : BaseActivity
	{

		private Activity mContext;

		private ListView mListView;
		private Button mButton;

		/// <summary>
		/// Static so the nested adapter's handlers can index it by position. The adapter's own list
		/// field is this same object, passed in OnCreate, and OnCreate replaces it each time the
		/// screen opens.
		/// </summary>
		private static List<Comment_info>commentList;

		private DataAdapter1 mDataAdapter;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			mContext=this;
			SetContentView (Resource.Layout.orderComment);
			List<OrderReport> orderList =Newtonsoft.Json.JsonConvert.DeserializeObject<List<OrderReport>>(this.Intent.GetStringExtra("ORDERLIST"));
			commentList=new List<Comment_info>();
			foreach(OrderReport o in orderList){
				Comment_info c=new Comment_info();
				c.ORDERID=o.orderid;
				c.SPID=o.spid;
				// HYBID is filled here, but the submit call passes NetworkManager.UserId directly.
				c.HYBID=NetworkManager.UserId;
				c.SPMC_=o.spmc;
				c.URL_=o.url;
				// Every entry starts at score 5 and OPEN, the same values the adapter shows when
				// PF is empty and the box is unchecked.
				c.PF="5";
				c.LM_="OPEN";
				commentList.Add(c);

			}

			setupBackView();
			setupView();
			setControl();
			// Created after setupView and setControl, so mListView already exists when the adapter
			// is attached.
			mDataAdapter = new DataAdapter1(this, commentList);
			mListView.Adapter = mDataAdapter;
		}

		void setupView(){
			this.FindViewById<TextView>(Resource.Id.header_title).Text="评价";
			mListView = this.FindViewById<ListView>(Resource.Id.lv_items);
			mButton=this.FindViewById<Button>(Resource.Id.button1);
		}

		void setControl(){
			mButton.Click+=(sender, e)=>{
				mDataAdapter.SetContentFocus(false);
				for(int i=0;i<commentList.Count;i++){
					// Blank or whitespace-only text becomes the default praise text, so every
					// entry is sent with some text.
					if(string.IsNullOrWhiteSpace(commentList[i].PLLR)){
						commentList[i].PLLR="默认好评";
					}
				}
				mDataAdapter.SetContentFocus(true);
				// Counted inside the background run and read only after the loop finishes, inside
				// the posted UI callback.
				int iok=0;
				new LoadingDialogRun(this).Show("提示","正在提交数据,请稍后...").Run(()=>{
					foreach(Comment_info c in commentList){
						// A return of 0 means success. LM_ "OPEN" is sent as "0" and any other
						// value as "1".
						int iRet=NetworkManager.OrderCommentSubmitAsk(c.ORDERID,c.SPID,NetworkManager.UserId,c.LM_=="OPEN"?"0":"1",c.PLLR,c.PF);
						if(iRet==0){
							iok++;
						}
					}
					this.RunOnUiThread(()=>{
						// One success is enough to close the screen. For example, with 3 entries
						// and 1 success it still returns Ok. commentList[0] exists here because
						// iok > 0 means the list was not empty.
						if(iok>0){
							Toast.MakeText(this,"评价成功",ToastLength.Long).Show();
							Intent intent=new Intent();
							intent.PutExtra("OrderID",commentList[0].ORDERID);
							this.SetResult(Android.App.Result.Ok,intent);
							this.Finish();
						}else{
							Toast.MakeText(this,"保存评价失败！",ToastLength.Long).Show();
						}
					});
				});

			};
		}

		public class DataAdapter1 : BaseLazyLoadAdapter
		{
			private Activity cxt;
			private List<Comment_info>list;
			public DataAdapter1(Android.App.Activity cxt_,List<Comment_info>list_) : base(cxt_)
			{
				cxt=cxt_;
				list=list_;
			}

			protected override int getDataCount()
			{
				return list.Count;
			}

			public void SetContentFocus(bool focus){
				// Changes every row's field, so the one still being edited, whichever it is, loses the focus.
				foreach(ViewHolder h in holders){
					h.et_content.Focusable=focus;
				}
			}
			/// <summary>
			/// Reused on every call; it holds whichever row was bound last.
			/// </summary>
			private ViewHolder holder;
			/// <summary>
			/// Grows only when a new row view is inflated, so SetContentFocus reaches every row
			/// created so far.
			/// </summary>
			private List<ViewHolder> holders=new List<ViewHolder>();
			protected override Android.Views.View getDataView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
			{
				if (convertView == null)
				{
					convertView = cxt.LayoutInflater.Inflate(Resource.Layout.comment_item, null);
					holder = new ViewHolder();
					holders.Add(holder);
					holder.img_product_image = convertView.FindViewById<ImageView>(Resource.Id.img_comment_imageicon);
					holder.tv_product_name = convertView.FindViewById<TextView>(Resource.Id.tv_comment_productname);
					holder.et_content = convertView.FindViewById<EditText>(Resource.Id.et_comment_detail);
					holder.rb_score = convertView.FindViewById<RatingBar>(Resource.Id.nfcomments_level_rat);
					holder.chk_noopen=convertView.FindViewById<CheckBox>(Resource.Id.comments_chk_noopen);
					// The holder is stored under the layout id as key; the else branch reads it
					// back with the same key.
					convertView.SetTag(Resource.Layout.comment_item, holder);
				}
				else
				{
					holder = (ViewHolder)convertView.GetTag(Resource.Layout.comment_item);
				}
				if (holder != null && list.Count > position)
				{
					Comment_info c=list[position];

					
					holder.img_product_image.SetImageBitmap(BmpCache.Get(c.URL_,2));
					holder.tv_product_name.Text = c.SPMC_;
					holder.et_content.Text = c.PLLR;
					// The handlers read position tags back using the widget's own Id as the key.
					// Each tag key therefore has to be that widget's resource id.
					holder.et_content.SetTag(Resource.Id.et_comment_detail,position);
					holder.et_content.FocusChange+=new EventHandler<View.FocusChangeEventArgs>(et_content_FocusChange);
					holder.et_content.RequestFocus();
					// The handler is detached before Rating is set from the data, so this
					// programmatic change does not write back into the list.
					holder.rb_score.RatingBarChange-=rb_score_RatingBarChange;
					// An empty score is shown as 5. PF holds text from rb.Rating.ToString(), which
					// may be a part star such as "4.5".
					holder.rb_score.Rating=float.Parse(string.IsNullOrEmpty(c.PF)?"5":c.PF);
					holder.rb_score.SetTag(Resource.Id.nfcomments_level_rat,(int)position);
					holder.rb_score.RatingBarChange+=rb_score_RatingBarChange;

					// A checked box means NOTOPEN, which is sent as "1" on submit.
					holder.chk_noopen.Checked=(c.LM_=="NOTOPEN");
					holder.chk_noopen.SetTag(Resource.Id.comments_chk_noopen,(int)position);
					// Checked is set before the handler is attached. Removing it first stops a
					// recycled view from collecting duplicate handlers.
					holder.chk_noopen.CheckedChange-=chk_noopen_CheckedChange;
					holder.chk_noopen.CheckedChange+=chk_noopen_CheckedChange;
				}



				return convertView;
			}
			private void chk_noopen_CheckedChange(object sender,CompoundButton.CheckedChangeEventArgs e){
				CheckBox chkbox=sender as CheckBox;
				int position=int.Parse(chkbox.GetTag(chkbox.Id).ToString());
				OrderCommentActivity.commentList[position].LM_=e.IsChecked?"NOTOPEN":"OPEN";
			}
			private void rg_anonymous_CheckedChange(object sender,RadioGroup.CheckedChangeEventArgs e){
				RadioGroup rg=sender as RadioGroup;
				int position=int.Parse(rg.GetTag(rg.Id).ToString());
				if(e.CheckedId==Resource.Id.comments_open){
					OrderCommentActivity.commentList[position].LM_="OPEN";
					return;
				} else if(e.CheckedId==Resource.Id.comments_notopen){
					OrderCommentActivity.commentList[position].LM_="NOTOPEN";
				}
			}

			private void rb_score_RatingBarChange(object sender, global::Android.Widget.RatingBar.RatingBarChangeEventArgs e)
			{
				RatingBar rb=sender as RatingBar;
				int position=int.Parse(rb.GetTag(rb.Id).ToString());
				// Compares as strings and notifies only on a real change; NotifyDataSetChanged
				// rebinds every visible row.
				if(OrderCommentActivity.commentList[position].PF!=rb.Rating.ToString()){
					OrderCommentActivity.commentList[position].PF=rb.Rating.ToString();
					NotifyDataSetChanged();
				}
			}
			private void et_content_FocusChange(object sender, View.FocusChangeEventArgs e)
			{
				EditText et=sender as EditText;
				// A blank field leaves PLLR as it was. On submit, a blank PLLR is replaced with
				// the default text.
				if(string.IsNullOrWhiteSpace(et.Text)){
					return ;
				}
				int position=int.Parse(et.GetTag(et.Id).ToString());
				if(OrderCommentActivity.commentList[position].PLLR!=et.Text){
					OrderCommentActivity.commentList[position].PLLR=et.Text;
					NotifyDataSetChanged();
				}
			}

			/// <summary>
			/// The whole list is given to the constructor, so there is no paging and loadMoreData
			/// does nothing.
			/// </summary>
			protected override bool hasMoreData()
			{
				return false;
			}

			protected override bool isLoadFailed()
			{
				return false;
			}

			public override void loadMoreData()
			{
				
			}

			public override global::Java.Lang.Object GetItem(int position)
			{
				return new JavaObjectWrapper<Comment_info> { Obj = list[position] };
			}

			public override long GetItemId(int position)
			{
				return position;
			}
		}

		/// <summary>
		/// Derives from Java.Lang.Object so it can be stored with View.SetTag.
		/// </summary>
		public class ViewHolder : Java.Lang.Object
		{
			public ImageView img_product_image;
			public TextView tv_product_name;
			public EditText et_content;
			public RatingBar rb_score;
			public CheckBox chk_noopen;
		}

	}
}
