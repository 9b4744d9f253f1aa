/*
 * Shows the user's addresses in a paged list and returns the one tapped to the caller. A row tap
 * puts the chosen AddressInfo, serialized to JSON, into a Result.Ok intent and finishes the page.
 * The nested DataAdapter1 fetches pages through NetworkManager.AddressListAsk inside a
 * LoadingDialogRun and appends them to its list on the UI thread. The add button and each row's
 * edit icon open AddressEditActivity for a result, after which OnActivityResult clears the adapter
 * and loads again. The ID extra read in OnCreate is kept in the static seleID so the adapter can
 * tick the matching row.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using alsavex.common;

namespace alsavex
{
    [Activity(Label = "选择地址", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class AddressSeleActivity : BaseActivity
    {
        private Activity mContext;

        private DataAdapter1 mDataAdapter1;

        private ListView mListView;

        private Button btn_address_mgr;

        /// <summary>
        /// Request codes for the edit and add screens; they differ so OnActivityResult can tell
        /// these two requests from any others.
        /// </summary>
        private static int editRequestCode = 100;

        private static int addRequestCode = 101;

        /// <summary>
        /// Static, so the nested adapter reads it without a reference to the activity; each
        /// OnCreate overwrites it with the ID extra of the starting intent.
        /// </summary>
        private static string seleID = "";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.page_address_sele);
            mContext = this;

            seleID = Intent.GetStringExtra("ID");

            setupView();

            setControl();
        }

        private void setupView()
        {
            TextView txtView = FindViewById<TextView>(Resource.Id.headtitle);
            txtView.Text = "选择地址";

            mDataAdapter1 = new DataAdapter1(mContext);
            mListView = FindViewById<ListView>(Resource.Id.listview1);
            mListView.Adapter = mDataAdapter1;

            // Starts loading the first page right after the adapter is attached to the list.
            mDataAdapter1.loadMoreData();

            btn_address_mgr = FindViewById<Button>(Resource.Id.btn_address_mgr);
        }

        private void setControl()
        {
            btn_address_mgr.Click += (sender, e) =>
                {
                    Intent it = new Intent(mContext, typeof(AddressEditActivity));
                    // ADD mode carries no address fields, unlike the EDIT launch in
                    // DataAdapter1.OnClick.
                    it.PutExtra("EDIT_MODEL", "ADD");
                    mContext.StartActivityForResult(it, addRequestCode);
                };
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Reloads after both add and edit, whatever the result code, so a cancelled edit also
            // refetches the list from the first page.
            if (requestCode == addRequestCode || requestCode == editRequestCode)
            {
                // Clear must come first: it sets startIndex back to 1 and hasMore back to true,
                // otherwise loadMoreData would ask for the page after the last one loaded.
                mDataAdapter1.Clear();
                mDataAdapter1.loadMoreData();
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// 地址列表的数据适配器（带懒加载）
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            private Activity cxt;
            private int curCount = 0;

            /// <summary>
            /// Page number of the next request, starting at 1 and advanced only after a full page
            /// arrives.
            /// </summary>
            private int startIndex = 1;
            /// <summary>
            /// hasMore and loadFailed are read by the base adapter through hasMoreData and
            /// isLoadFailed; both are set in loadDataing and reset by Clear.
            /// </summary>
            private bool hasMore = true;
            private bool loadFailed = false;

            private string deleteID = "";

            /// <summary>
            /// Backing data for all rows; the loading code changes it only inside actions posted
            /// with RunOnUI, each followed by NotifyDataSetChanged.
            /// </summary>
            private List<AddressInfo> list = new List<AddressInfo>();


            public DataAdapter1(Activity context)
                : base(context)
            {
                cxt = context;
            }

            public override Java.Lang.Object GetItem(int position)
            {
                // The Android adapter API needs a Java.Lang.Object, so the AddressInfo is wrapped
                // rather than returned directly.
                JavaObjectWrapper<AddressInfo> model = new JavaObjectWrapper<AddressInfo>() { Obj = list[position] };
                return model;
            }

            public override long GetItemId(int position)
            {
                // Rows have no stable ids; the position itself serves as the id.
                return position;
            }

            /// <summary>
            /// 获取显示列表视图的数量
            /// </summary>
            /// <returns></returns>
            protected override int getDataCount()
            {
                if(list == null)
                {
                    return 0;
                }
                return list.Count;
            }

            /// <summary>
            /// 获取分页列表视图
            /// </summary>
            /// <param name="position"></param>
            /// <param name="convertView"></param>
            /// <param name="parent"></param>
            /// <returns></returns>
            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder viewHolder = null;
                // A fresh row inflates the item layout once and caches its child views in a
                // ViewHolder tagged under the list_data_model key; a recycled row reads that
                // holder back instead of searching its views again.
                if (convertView == null)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.page_address_sele_item, null);
                    viewHolder = new ViewHolder();
                    viewHolder.mText_name = convertView.FindViewById<TextView>(Resource.Id.text_name);
                    viewHolder.mText_address = convertView.FindViewById<TextView>(Resource.Id.text_address);
                    viewHolder.mText_phone = convertView.FindViewById<TextView>(Resource.Id.text_phone);
                    viewHolder.cbox_selected = convertView.FindViewById<CheckBox>(Resource.Id.cbox_selected);
                    viewHolder.iv_edit = convertView.FindViewById<ImageView>(Resource.Id.iv_edit);
                    viewHolder.mlayout = convertView.FindViewById<View>(Resource.Id.addr_item_1);
                    convertView.SetTag(Resource.String.list_data_model, viewHolder);
                }
                else
                {
                    viewHolder = (ViewHolder)convertView.GetTag(Resource.String.list_data_model);
                }

                // A position past the end of list skips binding, and the view is returned as it
                // is.
                if (viewHolder != null && list.Count > position)
                {
                    AddressInfo model = null;

                    model = list[position];
                    viewHolder.mText_name.Text = model.SHRMC;
                    // The shown address is SHRDQ followed directly by SHRDZ, with no separator.
                    viewHolder.mText_address.Text = model.SHRDQ + model.SHRDZ;
                    viewHolder.mText_phone.Text = model.SHRDH;

                    // The adapter is the click listener for every row and edit icon; the position
                    // stored in each view's tag is how OnClick finds the item. Tags are rewritten
                    // on each bind because recycled views move between positions.
                    viewHolder.mlayout.SetOnClickListener(this);
                    viewHolder.mlayout.SetTag(Resource.Id.addr_item_1, position);

                    // Only the row whose ID equals the ID passed in by the caller is ticked.
                    viewHolder.cbox_selected.Checked = (model.ID == seleID ? true : false);

                    viewHolder.iv_edit.SetOnClickListener(this);
                    viewHolder.iv_edit.SetTag(Resource.Id.iv_edit, position);
                }

                return convertView;
            }

            public void OnClick(View v)
            {
                // Row taps and edit-icon taps share this handler and are told apart by view id.
                if (v.Id == Resource.Id.addr_item_1)
                {
                    int ipos = int.Parse(v.GetTag(Resource.Id.addr_item_1).ToString());

                    // The intent only carries data for SetResult; OrderSubmitAcitvity is not
                    // started here. The caller finds the address under the JSON key.
                    Intent it = new Intent(cxt, typeof(OrderSubmitAcitvity));
                    it.PutExtra("JSON", JsonConvert.SerializeObject(list[ipos]));
                    cxt.SetResult(Result.Ok, it);
                    cxt.Finish();
                }
                else if (v.Id == Resource.Id.iv_edit)
                {
                    int ipos = int.Parse(v.GetTag(Resource.Id.iv_edit).ToString());

                    // The edit screen opens only when the stored position still falls inside list.
                    if (ipos < list.Count)
                    {
                        Intent it = new Intent(cxt, typeof(AddressEditActivity));
                        AddressInfo addr = list[ipos];
                        it.PutExtra("EDIT_MODEL", "EDIT");
                        // Each AddressInfo field goes in as a separate extra under its own name,
                        // with ID converted to text.
                        it.PutExtra("ID", addr.ID.ToString());
                        it.PutExtra("HYID", addr.HYID);
                        it.PutExtra("SHRDH", addr.SHRDH);
                        it.PutExtra("SHRDH2", addr.SHRDH2);
                        it.PutExtra("SHRDQ", addr.SHRDQ);
                        it.PutExtra("SHRDZ", addr.SHRDZ);
                        it.PutExtra("SHRMC", addr.SHRMC);
                        it.PutExtra("SHRYB", addr.SHRYB);
                        it.PutExtra("SHRYX", addr.SHRYX);
                        it.PutExtra("DLQY1", addr.DLQY1);
                        it.PutExtra("DLQY2", addr.DLQY2);
                        it.PutExtra("DLQY3", addr.DLQY3);
                        // Started from the activity so its OnActivityResult receives
                        // editRequestCode and reloads the list.
                        cxt.StartActivityForResult(it, editRequestCode);
                    }
                }
            }

            protected override bool hasMoreData()
            {
                return hasMore;
            }

            /// <summary>
            /// 是否出现重试
            /// </summary>
            /// <returns></returns>
            protected override bool isLoadFailed()
            {
                return loadFailed;
            }

            public override void loadMoreData()
            {
                // The fetch runs in the callback given to LoadingDialogRun.Run while the wait
                // dialog is shown; isLoading is true for the whole of loadDataing.
                new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(() =>
                {
                    isLoading = true;

                    Android.Util.Log.Debug("loading...", this.Class.ToString() + "-----begin");
                    this.loadDataing();
                    Android.Util.Log.Debug("loading...", this.Class.ToString() + "-----end");

                    isLoading = false;
                });
            }

            /// <summary>
            /// 加载数据
            /// </summary>
            public void loadDataing()
            {
                int flag = 0;
                // Only a flag of 0 is handled; any other value leaves list, startIndex, hasMore
                // and loadFailed as they were.
                flag = NetworkManager.AddressListAsk(NetworkManager.UserId, startIndex);
                if (flag == 0)
                {
                    // An empty page ends paging. If nothing was loaded at all, loadFailed is also
                    // set so the base adapter can offer a retry; if earlier pages exist, they stay
                    // and only hasMore is cleared.
                    if (NetworkManager.AddressList.Count == 0)
                    {
                        if(list.Count == 0)
                        {
                            loadFailed = true;
                            hasMore = false;
                            return;
                        }
                        else
                        {
                            hasMore = false;
                        }
                            return;
                    }
                    else
                    {
                        // A short page is the last one. Example: a full page of Defines.Page_Count
                        // items on startIndex 1 keeps hasMore true and moves startIndex to 2,
                        // while a shorter page sets hasMore false and leaves startIndex at 1.
                        if (NetworkManager.AddressList.Count < Defines.Page_Count)
                            hasMore = false;
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }
                    }

                    // Appending happens on the UI thread because list backs the ListView;
                    // NetworkManager.AddressList is read when the action runs, not when it is
                    // created.
                    Action sth = () =>
                    {
                        list.AddRange(NetworkManager.AddressList);
                        this.NotifyDataSetChanged();
                    };
                    RunOnUI(sth);
                }
            }

            /// <summary>
            /// Clears on the UI thread. The page counter and paging flags go back to the first page.
            /// </summary>
            public void Clear()
            {
                startIndex = 1;
                hasMore = true;
                loadFailed = false;
                // The list is emptied on the UI thread, while the counters above change at once on
                // the calling thread.
                Action sth = () =>
                {
                    list.Clear();
                    this.NotifyDataSetChanged();
                };

                RunOnUI(sth);
            }
        }


        /// <summary>
        /// Caches one row's child views; it derives from Java.Lang.Object so it can be stored with
        /// SetTag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public View mlayout;
            public TextView mText_name;
            public TextView mText_address;
            public TextView mText_phone;
            public TextView mText_seleflag;
            public CheckBox cbox_selected;
            public ImageView iv_edit;
        }
    }
}
