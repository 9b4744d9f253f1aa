/*
 * Loads paged data into pull-to-refresh lists and binds product-category and news rows to views.
 * myBaseLoading<T> is the generic loader: the caller hands it a buffer through Lists and a
 * GetDataFunc that fills that buffer and returns 0 on success. Refresh starts again from page 1
 * and Load fetches the next page; both run the fetch on a background task and then append the
 * buffer to the adapter on the UI thread. HYZX_Loading follows the same flow for news items,
 * fetching through zz_HYZSMgr and taking read flags from local storage. The adapters inflate rows,
 * reuse view holders, load images through BmpCache and open detail activities on tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Content;
using alsavex.model;
using alsavex.biz;
using Android.Graphics.Drawables;
using alsavex.common;
using alsavex.widget;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;


#region myBaseLoading

namespace alsavex.bll
{
    /// <summary>
    /// Keeps paging state between calls: Refresh must run before Load, because only Refresh resets
    /// PageIndex to 1 and clears the buffer.
    /// </summary>
    public class myBaseLoading<T>
    {
        private Activity activity;
        private Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase pullRefresh;
        /// <summary>
        /// Mode the pull-to-refresh view had at construction; UpdateUI switches modes only when
        /// this was Both.
        /// </summary>
        private Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode ptrMode ;
        private AbsListView listView;
        private myBaseAdapter<T> adapter;
        /// <summary>
        /// Must fill the list passed to Lists and return 0 on success; any other value is shown to
        /// the user as an error code.
        /// </summary>
        public Func<int> GetDataFunc;
        /// <summary>
        /// Called on the UI thread after each successful update; its return value is ignored.
        /// </summary>
        public Func<int> completeFunc; 

        public bool IsLoadComplete { get; private set; }
        /// <summary>
        /// Shared buffer that GetDataFunc fills and UpdateUI appends to the adapter.
        /// </summary>
        private List<T> listTmp = new List<T>();
        public List<T> Lists
        {
            set { listTmp = value; }
        }

        /// <summary>
        /// 上次加载数量 为0是表示没有新纪录，第一页为10，但小于10时可能还有记录要加载
        /// </summary>
        public int lastLoadCount{get;private set;}


        public int PageIndex = 1;
        /// <summary>
        /// Passed to the list-height helper so rows of a grid are measured per line.
        /// </summary>
        private int column = 1; //每行项数

        public myBaseLoading(Activity aty, Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase ptr, AbsListView lv, myBaseAdapter<T> apt, int col = 1)
        {                        
            activity = aty;
            pullRefresh = ptr;
            listView = lv;
            listView.Adapter = apt;
            adapter = apt;
            column = col;
            ptrMode = ptr.Mode;
        }

        public async void SetRefresh()
        {
            // Polls every 10 ms on a background thread until the view can auto-refresh, so
            // SetRefreshing is not called too early.
            await Task.Run(() => { while (!pullRefresh.CanAutoFresh()) Thread.Sleep(10); });
            pullRefresh.SetRefreshing();
        }

        public async void Refresh()
        {
            IsLoadComplete = false;
            lastLoadCount = 0;
            listTmp.Clear();
            PageIndex = 1;

            // GetDataFunc runs off the UI thread, so it must not touch views directly.
            int rest = await Task.Run(() =>
            {
                return GetDataFunc.Invoke();
            });

            if (rest == 0)
            {
                // The old rows are cleared only after a successful fetch, so on failure the
                // previous rows stay visible.
                adapter.Clear();
                // A short page means nothing is left: with a page size of 10, 7 returned items set
                // this to true, while exactly 10 leaves it false even if no more exist.
                IsLoadComplete = listTmp.Count < Defines.Page_Count;
                
                lastLoadCount = listTmp.Count;

                // Page 1 is already loaded, so the next Load asks for page 2.
                PageIndex = 2;
                UpdateUI(listTmp);
            }
            else
            {
                myToast.Show(activity, "数据加载失败 " + rest, ToastLength.Long);
                pullRefresh.OnRefreshComplete();
            }
        }

        public async void Load()
        {
            IsLoadComplete = false;
            lastLoadCount = 0;
            
            int rest = await Task.Run(() =>
            {
                return GetDataFunc.Invoke();
            });

            if (rest == 0)
            {
                IsLoadComplete = listTmp.Count < Defines.Page_Count;

                lastLoadCount = listTmp.Count;

                // Advances only on success, so a failed page is fetched again on the next Load.
                PageIndex++;               
                UpdateUI(listTmp);
            }
            else
            {
                myToast.Show(activity, "数据加载失败 " + rest, ToastLength.Long);
                pullRefresh.OnRefreshComplete();
            }
        }

        private void UpdateUI(List<T> list)
        {
            // Marshals to the UI thread because the await may resume elsewhere and adapter and
            // view changes must happen on the UI thread.
            activity.RunOnUiThread(() =>
            {                
                adapter.lists.AddRange(list);
                adapter.NotifyDataSetChanged();
                pullRefresh.OnRefreshComplete();
                utilitys.SetListViewHeightBasedOnChildren(listView, column);

                // When the loader started in Both mode, pull-up is turned off once the last page
                // arrives and turned back on otherwise; other starting modes are left alone.
                if (ptrMode == Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.Both)
                {
                    if (IsLoadComplete)
                    {
                        pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.PullFromStart;
                    }
                    else
                    {
                        pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.Both;
                    }
                }

                if (completeFunc != null)
                {
                    completeFunc();
                }
            });
        }

        /// <summary>
        /// Runs the fetch synchronously on the caller's thread and returns -1 when no GetDataFunc
        /// is set.
        /// </summary>
        public int GetDatea()
        {
            if (GetDataFunc != null)
            {
                return GetDataFunc();
            }
            else
            {
                return -1;
            }
        }
   }       
}

#endregion

#region 商品搜索分类

//商品搜索分类使用
namespace alsavex.bll
{
    /// <summary>
    /// Binds category names into simple text rows, storing each category ID on the text view.
    /// </summary>
    public class FindCategoryAdapter : myBaseAdapter<ProductCategoryInfo>
    {
        ViewHolder holder;
        public FindCategoryAdapter(Activity aty) : base(aty) { }
        
        public override View GetView(int position, View convertView, ViewGroup parent)
        {            
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.item_find_category, null);
                holder = new ViewHolder();
                holder.tv_text = convertView.FindViewById<TextView>(Resource.Id.find_category_text);
                holder.v_flag = convertView.FindViewById<View>(Resource.Id.find_category_flag);
                // The holder is stored under the layout id so it can be found again when Android
                // passes the row back as convertView.
                convertView.SetTag(Resource.Layout.item_find_category, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.item_find_category);
            }

            holder.tv_text.Text = lists[position].SPLBMC;
            // Category ID stored under the text view's own id, so a click handler can read it back
            // with GetTag(v.Id).
            holder.tv_text.SetTag(Resource.Id.find_category_text, lists[position].ID);

            return convertView;
        }


        #region ViewHolder

        public class ViewHolder : Java.Lang.Object
        {            
            public TextView tv_text;
            public View v_flag;
        }

        #endregion

    }

    /// <summary>
    /// Binds category cells with an image and opens the product list for a category when its text
    /// or image is tapped.
    /// </summary>
    public class FindCategoryListAdapter : myBaseAdapter<ProductCategoryInfo>, View.IOnClickListener
    {
        ViewHolder holder;
        myGridView gridView;
        public FindCategoryListAdapter(Activity aty, myGridView gv) : base(aty) { gridView = gv; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.item_find_categorylist, null);
                holder = new ViewHolder();
                holder.tv_text = convertView.FindViewById<TextView>(Resource.Id.find_category_text);
                holder.iv_image = convertView.FindViewById<ImageView>(Resource.Id.find_category_image);
                convertView.SetTag(Resource.Layout.item_find_categorylist, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.item_find_categorylist);
            }

            // While the grid only measures its height, the row is returned unbound, so no text or
            // image loading is started during measuring.
            if ((parent is myGridView) && ((myGridView)parent).IsOnMeasure)
                return convertView;

            holder.tv_text.Text = lists[position].SPLBMC;
            holder.tv_text.SetTag(Resource.Id.find_category_text, lists[position].ID);

            holder.iv_image.SetTag(Resource.Id.find_category_image, lists[position].ID);
            // The plain Tag holds the image URL for BmpCache's asynchronous loading, while the
            // keyed tag above holds the category ID.
            holder.iv_image.Tag = lists[position].ZJ_IMG;  //异步出现时使用，见BmpCache , 同时设置一个GridView ，在Load完成后刷新

            // The grid is passed instead of the image view, so the grid is redrawn once the image
            // has loaded.
            BmpCache.SetBmp(lists[position].ZJ_IMG, gridView);

            holder.tv_text.SetOnClickListener(this);
            holder.iv_image.SetOnClickListener(this);

            return convertView;
        }



        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.find_category_text || v.Id == Resource.Id.find_category_image)
            {
                // Both views carry the category ID under their own id, so one lookup serves
                // either; ID 12 produces the where-string "splb=12,;;".
                string splb = v.GetTag(v.Id).ToString();
                Intent intent = new Intent(activity, typeof(ProductListForFindActivity));
                intent.PutExtra("wherestr", string.Format("splb={0},;;", splb));
                activity.StartActivity(intent);
            }
        }


        #region ViewHolder

        public class ViewHolder : Java.Lang.Object
        {
            public TextView tv_text;            
            public ImageView iv_image;
        }

        #endregion


    }
}
#endregion

#region 行业资讯

namespace alsavex.bll
{

    /// <summary>
    /// Binds news rows with time, title, summary, image and an unread badge, and opens the article
    /// on tap.
    /// </summary>
    public class HYZX_Adapter : BaseAdapter, View.IOnClickListener
	{
		Activity activity;
		public List<zz_HYZS> lists;
		ViewHolder holder;
		object lockobj = new object();
		public HYZX_Adapter(Activity aty)
		{
			activity = aty;
			lists = new List<zz_HYZS>();
		}

		public void Clear()
		{
			lists.Clear();
		}

		public override int Count
		{
			get { return lists.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return lists[position];
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if (convertView == null)
			{
				convertView = activity.LayoutInflater.Inflate(Resource.Layout.item_hyzx, null, false);
				holder = new ViewHolder();
				holder.layout_item = convertView.FindViewById<View>(Resource.Id.item_hyzx);
				holder.layout_tag = convertView.FindViewById<View>(Resource.Id.hyzx_layout_tag);
				// A badge is attached to the tag area once per inflated row and then reused with
				// the row.
				holder.bv = new BadgeView(activity, holder.layout_tag, BadgeView.POSITION_TOP_RIGHT);
				holder.tv_time = convertView.FindViewById<TextView>(Resource.Id.hyzx_time);
				holder.tv_title = convertView.FindViewById<TextView>(Resource.Id.hyzx_title);
				holder.tv_titlenote = convertView.FindViewById<TextView>(Resource.Id.hyzx_titlenote);
				holder.iv_image = convertView.FindViewById<ImageView>(Resource.Id.hyzx_image);

				convertView.SetTag(Resource.Layout.item_hyzx, holder);
			}
			else
			{
				holder = (ViewHolder)convertView.GetTag(Resource.Layout.item_hyzx);

			}


			var item = lists[position];
			holder.tv_time.Text = item.SJ;
			holder.tv_title.Text = item.BT;
			holder.tv_titlenote.Text = item.BTNR;

			// Unread items show the badge with a blank text; read items hide it, and because rows
			// are reused the state is set on every bind.
			if (item.IsRead)
				holder.bv.hide();
			else
			{
				holder.bv.Text = " ";
				holder.bv.show();
			}


			holder.layout_item.SetOnClickListener(this);
			// The row position is stored as a tag so OnClick can find the item; it is set on every
			// bind because rows are reused.
			holder.layout_item.SetTag(Resource.Id.item_hyzx, position);

			// Text and badge are still bound during measuring so row heights are right, and only
			// the image load is skipped.
			if ((parent is myListView) && ((myListView)parent).IsOnMeasure)
				return convertView;

            BmpCache.SetBmp(item.BTTP, holder.iv_image, 2);
			
			return convertView;
		}

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.item_hyzx)
            {
                // Parses the stored position back into an index into lists.
                zz_HYZS dateset = lists[int.Parse(v.GetTag(v.Id).ToString())];
                Intent intent = new Intent(activity, typeof(zzHYZXViewActivity));
                intent.PutExtra("title", "行业资讯");
                intent.PutExtra("bt", dateset.BT);
                intent.PutExtra("btnr", dateset.BTNR);
                intent.PutExtra("wyurl", dateset.wydzxd);
                intent.PutExtra("tpurl", dateset.tpdzxd);
                intent.PutExtra("bttp", dateset.BTTP);
                intent.PutExtra("html", dateset.NR);
                activity.StartActivity(intent);

                //标记为已读
                alsavex.LocalStorage.HYZX hyzx = new LocalStorage.HYZX() 
                {
                    NewsID = Convert.ToInt32(dateset.ID)
                };

                // The read flag is stored by the numeric news ID, so it still applies after a
                // reload, when setReadFlag reads it back.
                hyzx.SetReadFlag();
                dateset.IsRead = true;
                // Redraws so the row's badge is hidden at once.
                this.NotifyDataSetChanged();
                
            }
        }


        #region ViewHolder

			public class ViewHolder : Java.Lang.Object
			{
				public View layout_item;
				public TextView tv_time;
				public TextView tv_title;
				public TextView tv_titlenote;
				public ImageView iv_image;
				public View layout_tag;
				public BadgeView bv;
			}

			#endregion

		}

}

namespace alsavex.bll
{
    /// <summary>
    /// Pages news items into an HYZX_Adapter, using the same refresh and load-more flow as
    /// myBaseLoading but fetching through zz_HYZSMgr.
    /// </summary>
    public class HYZX_Loading
    {
        private Activity activity;
        private Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase pullRefresh;        
        private AbsListView listView;
        private HYZX_Adapter adapter;
        private zz_HYZSMgr hyzxMgr = new zz_HYZSMgr();
        
        public bool IsLoadComplete { get; private set; }
        public int PageIndex = 1;        

        public HYZX_Loading(Activity aty, Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase ptr, AbsListView lv, HYZX_Adapter apt)
        {            
            activity = aty;
            pullRefresh = ptr;
            listView = lv;
            adapter = apt;
            listView.Adapter = adapter;
        }


        public async void SetRefresh()
        {
            await Task.Run(() => { while (!pullRefresh.CanAutoFresh()) Thread.Sleep(10); });
            pullRefresh.SetRefreshing();
        }

        public async void Refresh()
        {
            IsLoadComplete = false;
            // Unlike myBaseLoading, the rows are cleared before the fetch, so the list stays empty
            // if the fetch fails.
            adapter.Clear();
            adapter.NotifyDataSetChanged();
            PageIndex = 1;                        
            List<zz_HYZS> list_ = new List<zz_HYZS>();
            
            int rest = await Task.Run(() =>
            {
                // GetList fills list_ for the requested page and returns 0 on success.
                return hyzxMgr.GetList(PageIndex, ref list_);
            });                                   

            if (rest == 0)
            {                
                // Fewer items than a full page marks the end of the data.
                IsLoadComplete = list_.Count < Defines.Page_Count;                
                PageIndex = 2;
                UpdateUI(list_);
            }
            else
            {
                myToast.Show(activity, "数据加载失败 " + rest, ToastLength.Long);
                pullRefresh.OnRefreshComplete();
            }
        }

        /// <summary>
        /// Each call builds a fresh list, so only the new page is appended.
        /// </summary>
        public async void Load()
        {
            IsLoadComplete = false;       
            List<zz_HYZS> list_ = new List<zz_HYZS>();
            int rest = await Task.Run(() =>
            {
                return hyzxMgr.GetList(PageIndex, ref list_);
            });

            if (rest == 0)
            {
                IsLoadComplete = list_.Count < Defines.Page_Count;
                PageIndex++;
                UpdateUI(list_);                
            }
            else
            {
                myToast.Show(activity, "数据加载失败 " + rest, ToastLength.Long);
                pullRefresh.OnRefreshComplete();
            }
        }

        private void UpdateUI(List<zz_HYZS> list)
        {
            // Runs before switching to the UI thread, so local storage is read outside the UI
            // callback and the badges are right on the first draw.
            setReadFlag(list);
            activity.RunOnUiThread(() =>
            {                
                adapter.lists.AddRange(list);
                adapter.NotifyDataSetChanged();
                pullRefresh.OnRefreshComplete();
                utilitys.SetListViewHeightBasedOnChildren(listView, 1);

                pullRefresh.OnRefreshComplete();

                // The mode is switched whatever the view's starting mode was: pull-up is disabled
                // after the last page and enabled otherwise.
                if (IsLoadComplete)
                {
                    pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.PullFromStart;
                }
                else
                {
                    pullRefresh.Mode = Com.Dranerel.Pulltorefresh.Library.PullToRefreshBase.PullToRefreshMode.Both;
                }

            });
        }


        /// <summary>
        /// Sets each item's IsRead from local storage by its ID converted to an int, so articles
        /// opened earlier show no badge.
        /// </summary>
        private void setReadFlag(List<zz_HYZS> list)
        {
            alsavex.LocalStorage.HYZX hyzx = new LocalStorage.HYZX();

            foreach (zz_HYZS one in list)
            {
                one.IsRead = hyzx.IsRead(Convert.ToInt32(one.ID));
            }
        }

    }
}
#endregion
