/*
 * Shows the comments for one product, identified by the "SPID" intent extra, with "SPMC" shown as
 * the product name. DataAdapter1 holds the loaded comments and fetches pages through
 * NetworkManager.GetCommentListAsk on a loading-dialog task, appending each page on the UI thread.
 * BaseLazyLoadAdapter decides when to ask for more through hasMoreData, isLoadFailed and
 * loadMoreData. The first page is requested in OnCreate before the adapter is attached to the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

using Android.Views;

namespace alsavex
{
    [Activity(Label = "评论", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.StateHidden)]
    public class ProductCommentInfoActivity : BaseActivity
    {
        private Activity mContext;
        private TextView tv_product_name;

        private ListView mListView;
        private DataAdapter1 mDataAdapter;
        private BaseActivity.MyHandler handler;

        private string spid = "";
        private string spmc = "";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.common_evalution_all);

            spid = Intent.GetStringExtra("SPID");
            spmc = Intent.GetStringExtra("SPMC");

            setupBackView();
            setupView();
            setControl();

            // Created after setupView, because the list view must exist before the adapter is
            // attached to it.
            mDataAdapter = new DataAdapter1(this, spid);
            mDataAdapter.loadMoreData();
            mListView.Adapter = mDataAdapter;

        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_title_middle).Text = "用户评价";
            mListView = FindViewById<ListView>(Resource.Id.common_evaluaction_layout_lv_comments);
            tv_product_name = FindViewById<TextView>(Resource.Id.common_evaluaction_layout_tv_product);

            mListView = FindViewById<ListView>(Resource.Id.common_evaluaction_layout_lv_comments);
            tv_product_name.Text = spmc;
            // Shows the given text in place of the list while it has no rows.
            new alsavex.widget.utilitys(this).SetEmptyDataView(mListView, "暂无评价");
        }

        private void setControl()
        {

        }

        /// <summary>
        /// Pages comments from the network into list; startIndex, hasMore and loadFailed carry the
        /// paging state between calls.
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter
        {
            private Activity cxt;

            private bool loadFailed;

            /// <summary>
            /// While set, loadMoreData starts no new fetch.
            /// </summary>
            private bool isLoading; //控制手动连续拉的控制

            private List<Comment_info> list = new List<Comment_info>();

            private string spid = "";
            private bool hasMore = true;
            /// <summary>
            /// Page number sent to GetCommentListAsk; it starts at 1 and advances only after a full
            /// page.
            /// </summary>
            private int startIndex = 1;

            public DataAdapter1(Activity activity, string spid_)
                : base(activity)
            {
                this.cxt = activity;
                this.spid = spid_;
            }

            protected override int getDataCount()
            {
                return list.Count;
            }

            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder tViewHolder = null;
                if (convertView == null)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.common_evaluaction_list_item, null, false);

                    tViewHolder = new ViewHolder();

                    tViewHolder.tv_username = convertView.FindViewById<TextView>(Resource.Id.common_evaluaction_list_item_tv_username);
                    tViewHolder.tv_date = convertView.FindViewById<TextView>(Resource.Id.common_evaluaction_list_item_tv_date);
                    tViewHolder.tv_content = convertView.FindViewById<TextView>(Resource.Id.common_evaluaction_list_item_tv_content);

                    // The holder is stored under the layout's resource id, and the reuse branch
                    // reads it back with the same key.
                    convertView.SetTag(Resource.Layout.common_evaluaction_list_item, tViewHolder);
                }
                else
                {
                    tViewHolder = (ViewHolder)convertView.GetTag(Resource.Layout.common_evaluaction_list_item);
                }

                // Guards against a position beyond the loaded rows.
                if (tViewHolder != null && list.Count > position)
                {
                    tViewHolder.tv_username.Text = list[position].USERNAME;
                    tViewHolder.tv_date.Text = list[position].CJSJ;
                    tViewHolder.tv_content.Text = list[position].PLLR;
                }

                return convertView;
            }

            protected override bool hasMoreData()
            {
                return hasMore;
            }

            protected override bool isLoadFailed()
            {
                return loadFailed;
            }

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

            public void loadDataing()
            {
                int result = 0;
                {
                    List<Comment_info> list_ = new List<Comment_info>();
                    result = NetworkManager.GetCommentListAsk(spid, startIndex, ref list_);

                    // A result of 0 means success; any other value falls through to the failure
                    // toast. An empty page sets loadFailed and stops paging without touching the
                    // list. A short page ends paging. A full page advances startIndex; e.g. if
                    // Page_Count were 10, a page of 10 moves startIndex from 1 to 2, while a page
                    // of 7 stops.
                    if (result == 0)
                    {
                        if (list_.Count == 0)
                        {
                            loadFailed = true;
                            hasMore = false;
                            return;
                        }
                        else if (list_.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }

                        // The list is changed on the UI thread, because the adapter reads it
                        // there.
                        RunOnUI(() =>
                        {
                            list.AddRange(list_);
                            NotifyDataSetChanged();
                        });
                        return;
                    }
                }
                RunOnUI(() =>
                        {
                            Toast.MakeText(cxt, "连接网络失败!", ToastLength.Long).Show();
                        });
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return list[position];
            }

            public override long GetItemId(int position)
            {
                // The row id is simply the position.
                return position;
            }
        }

        public class ViewHolder : Java.Lang.Object
        {
            public TextView tv_username;
            public TextView tv_date;
            public TextView tv_content;
        }
    }
}
