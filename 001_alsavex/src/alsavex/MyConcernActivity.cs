/*
 * Shows the user's followed items in one list with two tabs chosen by a radio group. The static
 * mGZLB holds the tab index, 0 or 1. It decides whether the nested adapter reads list1 or list2,
 * and it is sent with the list request. The activity builds the adapter and starts the first load.
 * A tab change records the new index, empties that tab's list and loads again. The adapter fetches
 * through NetworkManager inside a LoadingDialogRun and appends the reply via RunOnUI. Its row
 * buttons add an item to the cart, or delete a follow after a confirmation dialog.
 */
using Android.App;
using System;
using Android.Runtime;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Graphics;
using alsavex.common;
using System.Collections.Generic;
using Android.Util;

namespace alsavex
{
    [Activity(Label = "我的关注", Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyConcernActivity : BaseActivity
    {
        private Activity mContext;
        private ImageView mBack;
        private ListView mListView;
        private MyConcernActivity.DataAdapter1 mDataAdapter1;
        private BaseActivity.MyHandler handler;
        /// <summary>
        /// Static, so every adapter reads the tab index through the class name, and the value
        /// outlives one activity instance; 0 selects list1 and 1 selects list2 throughout the
        /// adapter.
        /// </summary>
        private static int mGZLB = 0;//0:关注经销商 1:关注商品
        private RadioGroup rg_type;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.my_IFocus);
            mContext = this;
            setupBackView();
            setupView();
            setControl();
            // Runs after setupView has already started the first load, so that load is kicked off
            // with whatever value the static field held on entry.
            mGZLB = 0;
        }

        private void setupView()
        {
            TextView tview_itemTitle = this.FindViewById<TextView>(Resource.Id.tview_itemTitle);
            tview_itemTitle.SetText(Resource.String.my_IFocus);
            rg_type = FindViewById<RadioGroup>(Resource.Id.btns);
            mListView = FindViewById<ListView>(Resource.Id.listView1);
            // The adapter keeps the ListView so it can hand it to BmpCache.SetBmp when filling
            // rows.
            mDataAdapter1 = new MyConcernActivity.DataAdapter1(mContext, mListView);
            mDataAdapter1.loadMoreData();
            mListView.Adapter = mDataAdapter1;
        }

        private void setControl()
        {
            // The index is written before the list is cleared, so the NotifyDataSetChanged inside
            // the clear method already counts rows from the newly selected list.
            rg_type.CheckedChange += delegate(object sender, RadioGroup.CheckedChangeEventArgs e)
            {
                if (e.CheckedId == Resource.Id.radio0)
                {
                    mGZLB = 0;
                    // Only the list of the tab being switched to is emptied; the other tab's list
                    // keeps its rows until that tab is chosen again.
                    mDataAdapter1.list1Clear();
                }
                else if (e.CheckedId == Resource.Id.radio1)
                {
                    mGZLB = 1;
                    mDataAdapter1.list2Clear();
                }
                
                // Reloads from the start for the selected tab, because the clear call just reset
                // paging and the failure flag.
                mDataAdapter1.loadMoreData();
            };
        }

        /// <summary>
        /// Lazy-load adapter holding one list per tab; every read of position, count or click
        /// target goes through mGZLB to pick list1 or list2.
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            private Activity cxt;
            private int curCount;
            private bool loadFailed;
            private ListView mListView;
            /// <summary>
            /// Starts at 1 and is raised only when a reply reaches Defines.Page_Count items; the
            /// list request shown does not send it.
            /// </summary>
            private int startIndex = 1;
            private bool hasMore = true;
            /// <summary>
            /// Id of the row whose delete button was pressed, kept until the confirmation dialog
            /// calls deleteConcern, which empties it again.
            /// </summary>
            private string sele_id = "";
            private List<MyConcernInfo> list1 = new List<MyConcernInfo>();
            private List<MyConcernInfo> list2 = new List<MyConcernInfo>();

            public DataAdapter1(Activity context,ListView lv):base(context)
            {
                this.cxt = context;
                this.mListView = lv;
            }

            public void list1Clear()
            {
                this.list1.Clear();
                this.startIndex = 1;
                this.hasMore = true;
                this.loadFailed = false;
                this.NotifyDataSetChanged();
            }

            public void list2Clear()
            {
                this.list2.Clear();
                this.startIndex = 1;
                this.hasMore = true;
                this.loadFailed = false;
                this.NotifyDataSetChanged();
            }

            /// <summary>
            /// Returns null for any index other than 0 or 1; an out-of-range position throws from
            /// the List indexer.
            /// </summary>
            public override Java.Lang.Object GetItem(int position)
            {
                switch (MyConcernActivity.mGZLB)
                {
                    case 0:
                        return this.list1[position];
                    case 1:
                        return this.list2[position];
                    default: return null;
                }
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            /// <summary>
            /// Row count for the current tab; both lists are created at declaration, so the null
            /// checks only guard a later reassignment.
            /// </summary>
            protected override int getDataCount()
            {
                switch (MyConcernActivity.mGZLB)
                {
                    case 0:
                        if (this.list1 == null)
                        {
                            return 0;
                        }
                        return this.list1.Count;
                    case 1:
                        if (this.list2 == null)
                        {
                            return 0;
                        }
                        return this.list2.Count;
                    default:
                        return 0;
                }
            }

            protected override View getDataView(int position, View convertView, ViewGroup parent)//适配器关联布局文件
            {
                MyConcernActivity.ViewHolder viewHolder = null;
                if (convertView == null)
                {
                    // Inflates a fresh row only when the ListView has no recycled view to reuse;
                    // otherwise the holder stored on the recycled view is fetched.
                    convertView = this.cxt.LayoutInflater.Inflate(Resource.Layout.my_IFocus_item, null, false);
                    viewHolder = new MyConcernActivity.ViewHolder();
                    viewHolder.mIview_img = convertView.FindViewById<ImageView>(Resource.Id.iview_img);
                    viewHolder.mTview_title = convertView.FindViewById<TextView>(Resource.Id.tview_title);
                    viewHolder.mTview_price = convertView.FindViewById<TextView>(Resource.Id.tview_price);
                    viewHolder.mBtn_del = convertView.FindViewById<Button>(Resource.Id.btn_delete);
                    viewHolder.mBtn_add = convertView.FindViewById<Button>(Resource.Id.btn_add);
                    // The holder is stored under the layout's resource id as the tag key, and the
                    // same key reads it back in the else branch.
                    convertView.SetTag(Resource.Layout.my_IFocus_item, viewHolder);
                }
                else
                {
                    viewHolder = (MyConcernActivity.ViewHolder)convertView.GetTag(Resource.Layout.my_IFocus_item);
                }
                if (viewHolder != null)
                {
                    // A position past the current list's end, e.g. during a tab switch, leaves the
                    // row unfilled instead of throwing.
                    if (MyConcernActivity.mGZLB == 0 && this.list1.Count > position || MyConcernActivity.mGZLB == 1 && this.list2.Count > position)
                    {
                        MyConcernInfo info = null;
                        switch (MyConcernActivity.mGZLB)
                        {
                            case 0:
                                info = this.list1[position];
                                break;
                            case 1:
                                info = this.list2[position];
                                break;
                        }
                        // Clearing the bitmap first stops a recycled row from showing the previous
                        // item's picture until BmpCache sets the new one, found through the URL
                        // kept in Tag.
                        viewHolder.mIview_img.SetImageBitmap(null);
                        viewHolder.mIview_img.Tag = info.URL;
                        BmpCache.SetBmp(info.URL, this.mListView);
                        viewHolder.mTview_title.Text = info.SPMC;
                        viewHolder.mTview_price.Text = info.GZJG;
                        viewHolder.mBtn_add.SetOnClickListener(this);
                        // Each button stores its row position under its own id, which is how
                        // OnClick reads it back with GetTag(btn.Id).
                        viewHolder.mBtn_add.SetTag(Resource.Id.btn_add, position);
                        viewHolder.mBtn_del.SetOnClickListener(this);
                        viewHolder.mBtn_del.SetTag(Resource.Id.btn_delete, position);
                    }

                }
                return convertView;
            }

            public void OnClick(View v)
            {
                Button btn = v as Button;
                if (btn != null)
                {
                    // The position is read under the clicked button's id, so the add and delete
                    // tags never mix.
                    int pos = Convert.ToInt32(btn.GetTag(btn.Id));
                    if (btn.Id == Resource.Id.btn_add)//加入购物车
                    {
                        MyConcernInfo info = null;
                        switch (MyConcernActivity.mGZLB)
                        {
                            case 0:
                                info = this.list1[pos];
                                break;
                            case 1:
                                info = this.list2[pos];
                                break;
                        }

                        new LoadingDialogRun(this.cxt).Show("提示", "数据处理中，请稍后...").Run(() =>
                        {
                            int ercode = 0;
                            // Result 0 means the product is already in the cart, -2 means the
                            // check failed, and any other value lets the add go ahead.
                            ercode = NetworkManager.CheckShoppingCart(info.SPID, NetworkManager.UserId, "0");
                            if (ercode == 0)
                            {
                                this.RunOnUI(() =>
                                {
                                    Toast.MakeText(this.cxt, "购物车中已经有相关产品！", ToastLength.Short)
                                        .Show();
                                });
                                // This return only leaves the lambda passed to Run, skipping the
                                // add call below.
                                return;
                            }
                            else if (ercode == -2)
                            {
                                this.RunOnUI(() =>
                                {
                                    Toast.MakeText(this.cxt, "加入购物车失败，请检查网络！", ToastLength.Short)
                                        .Show();
                                });
                                return;
                            }
                            else
                            {
                                // Its result is checked next: 0 means added, and every other value
                                // shows the network failure toast.
                                ercode = NetworkManager.BuyOrAddShoppingCart(info.SPID, "0");
                            }
                            if (ercode == 0)
                            {
                                this.RunOnUI(() =>
                                {
                                    Toast.MakeText(this.cxt, "加入购物车成功！", ToastLength.Short)
                                        .Show();
                                });
                            }
                            else if (ercode != 0)
                            {
                                this.RunOnUI(() =>
                                {
                                    Toast.MakeText(this.cxt, "加入购物车失败，请检查网络！", ToastLength.Short)
                                        .Show();
                                });
                            }
                        });
                    }
                    else if (btn.Id == Resource.Id.btn_delete)//删除
                    {
                        MyConcernInfo myCon = null;
                        switch (MyConcernActivity.mGZLB)
                        {
                            case 0:
                                myCon = this.list1[pos];
                                break;
                            case 1:
                                myCon = this.list2[pos];
                                break;
                        }
                        // Only the id is kept; the actual delete waits for the user to confirm in
                        // the yes/no dialog.
                        this.sele_id = myCon.ID;//id
                        new MessageBox(mContext).ShowYesOrNoDialog("确定删除关注商品?", new Action(this.deleteConcern));
                    }
                }

            }

            protected override bool hasMoreData()
            {
                return this.hasMore;
            }

            protected override bool isLoadFailed()
            {
                return this.loadFailed;
            }

            public override void loadMoreData()
            {
                // isLoading comes from the base adapter and is set inside the Run body, so a
                // second call is ignored while that body is running.
                if (!this.isLoading)
                {
                    new LoadingDialogRun(this.cxt).Show("提示", "请稍后...").Run(delegate
                    {
                        this.isLoading = true;
                        Log.Debug("loading...", base.Class + "-----begin");
                        this.loadDataing();
                        Log.Debug("loading...", base.Class + "-----end");
                        this.isLoading = false;
                    });
                }
            }

            public void loadDataing()
            {
                int ercode = 0;
                // The request carries the user id and the tab index; on success its rows are read
                // from NetworkManager.MyConcernList.
                ercode = NetworkManager.MyConcernListAsk(NetworkManager.UserId, MyConcernActivity.mGZLB);
                if (ercode == 0)
                {
                    // Any non-zero result skips all of this, leaving hasMore and loadFailed as
                    // they were.
                    if (NetworkManager.MyConcernList.Count == 0)
                    {
                        switch (MyConcernActivity.mGZLB)
                        {
                            case 0:
                                if (this.list1.Count == 0)
                                {
                                    // An empty reply for an empty list marks the load failed, so
                                    // the base adapter can show its failure state; with rows
                                    // already shown, it only stops further loads.
                                    this.loadFailed = true;
                                    this.hasMore = false;
                                }else{
                                    this.hasMore = false;
                                }
                                return;
                            case 1:
                                if (this.list2.Count == 0)
                                    {
                                        this.loadFailed = true;
                                        this.hasMore = false;
                                    }
                                    else
                                    {
                                        this.hasMore = false;
                                    }
                                    break;
                        }
                    }
                    else
                    {
                        // The request names no page: its reply holds every followed product, so none
                        // comes after it, however many there are.
                        if (NetworkManager.MyConcernList.Count < Defines.Page_Count)
                        {
                            this.hasMore = false;
                        }
                        else
                        {
                            this.hasMore = false;
                            this.startIndex++;
                        }
                        // Rows are appended rather than replacing the list; e.g. a three-item
                        // reply after a clear gives a three-row list, then NotifyDataSetChanged
                        // redraws it.
                        this.RunOnUI(delegate
                        {
                            for (int i = 0; i < NetworkManager.MyConcernList.Count; i++)
                            {
                                switch (MyConcernActivity.mGZLB)
                                {
                                    case 0:
                                        this.list1.Add(NetworkManager.MyConcernList[i]);
                                        break;
                                    case 1:
                                        this.list2.Add(NetworkManager.MyConcernList[i]);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            this.NotifyDataSetChanged();
                        });
                    }
                }
            }

            private void deleteConcern()
            {
                // A blank id means no delete was selected, so nothing is sent.
                if (!string.IsNullOrWhiteSpace(this.sele_id))
                {
                    new LoadingDialogRun(this.cxt).Show("提示", "正在删除数据，请稍后").Run(delegate
                    {
                        int ercode = NetworkManager.DelMyConcernInfo(this.sele_id);
                        this.RunOnUI(delegate
                        {
                            if (ercode == 0)
                            {
                                // After a successful delete the current tab's list is emptied and
                                // reloaded whole, since the reply always holds every followed
                                // item.
                                switch (MyConcernActivity.mGZLB)
                                {
                                    case 0:
                                        this.list1Clear();
                                        break;
                                    case 1:
                                        this.list2Clear();
                                        break;
                                }
                                loadMoreData();
                                Toast.MakeText(this.cxt, "删除成功!", ToastLength.Short).Show();
                            }
                            else
                            {
                                Toast.MakeText(this.cxt, "删除失败!", ToastLength.Short).Show();
                            }
                        });
                        // Runs right after the UI callback is posted, so the next delete click
                        // must set a new id.
                        sele_id = "";
                    });
                }
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored with View.SetTag on each row.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public Bitmap bmp;
            public ImageView mIview_img;
            public TextView mTview_title;
            public TextView mTview_price;
            public Button mBtn_del;
            public Button mBtn_add;
        }

    }

}
