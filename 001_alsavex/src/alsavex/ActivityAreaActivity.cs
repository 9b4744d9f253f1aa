/*
 * Shows the activity-zone screen: a list of promotional activities fetched page by page from
 * NetworkManager, where tapping a row opens ActivityAreaItemActivity. OnCreate builds the layout
 * and shared toolbar. setupView then creates the nested DataAdapter1 and asks it for the first
 * page before attaching it to the ListView. The adapter keeps its own paging state: the next page
 * index, whether more pages exist, whether a load is running and whether the first load came back
 * empty. It appends each fetched page to its list on the UI thread, and ViewHolder caches each
 * row's child views so recycled rows skip repeated lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using alsavex;
using alsavex.common;
using alsavex.model;
using Newtonsoft.Json;

namespace alsavex
{
    /// <summary>
    /// 活动专区
    /// </summary>
    [Activity(Label = "活动专区", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActivityAreaActivity : BaseActivity
    {
        /// <summary>
        /// Held so the nested adapter, which cannot reach the activity instance itself, can be
        /// given it as its context.
        /// </summary>
        private Activity mContext;

        private ImageView mBack;
        private ListView mListView;
        

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The content view must be set before the setup calls below, because they look up
            // views in this layout.
            SetContentView(Resource.Layout.activity_area);
            // Must be assigned before setupView, which passes it to the adapter constructor.
            mContext = this;
            setupBackView();
            setupMenuView();
            setMenuControl();

            setupView();
            setControl();
            ClassName = "alsavex.ActivityAreaActivity";
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void setupView()
        {
            TextView tV = FindViewById<TextView>(Resource.Id.mTitleToolBar);
            tV.SetText(Resource.String.NavTv10_ActivityArea_ActivityZone);

            mBack = FindViewById<ImageView>(Resource.Id.backview);
            mBack.Visibility = ViewStates.Visible;
            mListView = (ListView)FindViewById(Resource.Id.listView1);

            // The first page is requested before the adapter is attached; rows appear once the
            // fetched page is appended and NotifyDataSetChanged runs on the UI thread.
            DataAdapter1 dataAdapter = new DataAdapter1(mContext);
            dataAdapter.loadMoreData();
            mListView.Adapter = dataAdapter;
        }

        /// <summary>
        /// 事件处理
        /// </summary>
        private void setControl()
        {
        }

        /// <summary>
        /// 加载促销列表的Adapter 实现懒加载
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            Activity cxt;
            /// <summary>
            /// Rows shown by the list; it only grows, as each fetched page is appended on the UI
            /// thread.
            /// </summary>
            List<ActivityAreaInfo> list = new List<ActivityAreaInfo>();


            /// <summary>
            /// Page number for the next request, starting at 1; it advances only after a full page
            /// arrives, so a short page or a failed request leaves it pointing at the same page.
            /// </summary>
            int startIndex = 1;
            /// <summary>
            /// Starts true so the first load is attempted; set false once a page comes back empty
            /// or shorter than Defines.Page_Count.
            /// </summary>
            bool hasMore = true;
            /// <summary>
            /// Lets loadMoreData ignore calls while a request is running.
            /// </summary>
            bool isLoading;



            int curCount;
            /// <summary>
            /// Set only when a request succeeds with an empty page while nothing has been loaded
            /// yet.
            /// </summary>
            bool loadFailed;
            public DataAdapter1(Activity context)
                : base(context)
            {
                cxt = context;
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return list[position];
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            /// <summary>
            /// Reports the number of loaded rows; a null list counts as zero.
            /// </summary>
            protected override int getDataCount()
            {
                if (list == null)
                {
                    return 0;
                }
                else
                {
                    return list.Count;
                }
            }

            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder viewHolder = null;
                // A null convertView means there is no row to recycle, so one is inflated and its
                // child views are cached in a new ViewHolder.
                if (convertView == null)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.activity_area_item1, null, false);
                    viewHolder = new ViewHolder();
                    viewHolder.mActivity_linerlayout = convertView.FindViewById<LinearLayout>(Resource.Id.mActivity_linerlayout);
                    viewHolder.mActivity_image = convertView.FindViewById<ImageView>(Resource.Id.mActivity_image);
                    viewHolder.mActivity_name = convertView.FindViewById<TextView>(Resource.Id.mActivity_name);
                    viewHolder.mActivity_info = convertView.FindViewById<TextView>(Resource.Id.mActivity_info);


                    // The holder is stored under the layout's resource id as the tag key, and the
                    // else branch reads it back with the same key; a recycled view without that
                    // tag yields null, and the row is then left unfilled.
                    convertView.SetTag(Resource.Layout.activity_area_item1, viewHolder);

                }
                else
                {
                    viewHolder = convertView.GetTag(Resource.Layout.activity_area_item1) as ViewHolder;
                }
                // Binding is skipped when the holder is missing or the position is beyond the
                // loaded rows, and the view is returned as it is.
                if (viewHolder != null && list.Count > position)
                {
                    ActivityAreaInfo item = null;
                    item = list[position];
                    // Clears the image left from the row's previous use before BmpCache.SetBmp
                    // supplies the new one.
                    viewHolder.mActivity_image.SetImageBitmap(null);
                    BmpCache.SetBmp(item.HDTP, viewHolder.mActivity_image, 2);
                    viewHolder.mActivity_name.Text = item.MC;
                    viewHolder.mActivity_info.Text = item.HDMS;

                    // The adapter handles row clicks itself; the row position goes into a tag
                    // keyed by the layout's id, because a recycled view is rebound to other
                    // positions and OnClick needs the current one.
                    viewHolder.mActivity_linerlayout.SetOnClickListener(this);
                    viewHolder.mActivity_linerlayout.SetTag(Resource.Id.mActivity_linerlayout, position);
                }
                return convertView;
            }

            public void OnClick(View v)
            {
                LinearLayout item = v as LinearLayout;
                if (item != null)
                {
                    // The position is read from the tag stored under the view's own id, which for
                    // the row layout is the key getDataView used.
                    int pos = Convert.ToInt32(item.GetTag(item.Id));
                    if (item.Id == Resource.Id.mActivity_linerlayout)//点击活动
                    {
                        ActivityAreaInfo activityModel = null;
                        activityModel = list[pos];
                        // Passes the entry's fields as extras under the keys ID, MC, HDMS, HDTP
                        // and FWURL; any screen reading them must use the same keys.
                        Intent showActivity = new Intent();
                        showActivity.SetClass(cxt, typeof(ActivityAreaItemActivity));
                        showActivity.PutExtra("ID", activityModel.ID);
                        showActivity.PutExtra("MC", activityModel.MC);
                        showActivity.PutExtra("HDMS", activityModel.HDMS);
                        showActivity.PutExtra("HDTP", activityModel.HDTP);
                        showActivity.PutExtra("FWURL", activityModel.FWURL);
                        cxt.StartActivity(showActivity);
                    }
                }
            }

            /// <summary>
            /// Together with isLoadFailed, feeds the base adapter the flags that loadDataing sets.
            /// </summary>
            protected override bool hasMoreData()
            {

                return hasMore;
            }

            protected override bool isLoadFailed()
            {
                return loadFailed;
            }

            /// <summary>
            /// Ignores the call while isLoading is true; otherwise shows a wait dialog through
            /// LoadingDialogRun and runs loadDataing inside its Run callback, with isLoading set
            /// around it.
            /// </summary>
            public override void loadMoreData()
            {
                if (!isLoading)
                {
                    new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(() =>
                     {
                         isLoading = true;
                         loadDataing();
                         isLoading = false;
                     });
                }
            }

            /// <summary>
            /// 加载
            /// </summary>
            public void loadDataing()
            {
                var code = 0;

                // Requests page startIndex; a return code of 0 means success, and the page's rows
                // are then read from NetworkManager.ActivityAreaList.
                code = NetworkManager.ActivityAreaListAsk(startIndex, " ");
                if (code == 0)
                {
                    // An empty page stops paging; if nothing was loaded before, loadFailed is also
                    // set.
                    if (NetworkManager.ActivityAreaList.Count == 0)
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
                    }
                    else
                    {
                        // A page shorter than Defines.Page_Count is the last one. With a page size
                        // of 10, a page of 10 moves startIndex from 1 to 2 and keeps hasMore true,
                        // while a page of 7 is appended but ends paging.
                        if (NetworkManager.ActivityAreaList.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }
                        // Appending to the list and NotifyDataSetChanged are posted to the UI
                        // thread together, so the adapter's data changes only there.
                        RunOnUI(() =>
                        {
                            for (int i = 0; i < NetworkManager.ActivityAreaList.Count; i++)
                            {
                                list.Add(NetworkManager.ActivityAreaList[i]);

                            }

                            NotifyDataSetChanged();
                        });
                    }


                }
                else
                {
                    // On a non-zero code only a toast is shown; startIndex and hasMore stay as
                    // they were, so the next loadMoreData asks for the same page again.
                    RunOnUI(() => Toast.MakeText(cxt, "连接网络失败!", ToastLength.Long).Show());
                }

            }
        }

        /// <summary>
        /// Extends Java.Lang.Object so it can be stored with SetTag on a row view.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public LinearLayout mActivity_linerlayout;
            public ImageView mActivity_image;
            public TextView mActivity_name;
            public TextView mActivity_info;
            public Bitmap bmp;
        }
        
    }
}
