/*
 * Shows the addresses of the user identified by NetworkManager.UserId in a paged list and lets
 * them be added, edited or deleted. DataAdapter1 fetches page 1 through
 * NetworkManager.AddressListAsk as soon as it is created and appends NetworkManager.AddressList to
 * its own list on the UI thread. Add and edit start AddressEditActivity for a result; an Ok result
 * for either request code clears the adapter and reloads from page 1. Deletes go through a
 * confirmation dialog and NetworkManager.DelUserAddressInfo. The static isChange flag records any
 * change so that the back button can return Result.Ok to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using alsavex.activity.networklister;
using alsavex.common;

namespace alsavex 
{
    [Activity(Label = "地址管理",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Theme = "@style/activity_base_style_no_title_black",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AddressManageActivity : BaseActivity
    {
        private Activity mContext;
        private ImageView mBack;
        private ListView mListView;
        private Button btn_add;
        /// <summary>
        /// The request codes are static so the nested adapter can start the editor with
        /// editRequestCode and have the result come back to OnActivityResult here.
        /// </summary>
        static int editRequestCode = 100;
        static int addRequestCode = 101;
        /// <summary>
        /// isChange is only ever assigned true, and it is static, so after one change every later
        /// back press on any instance in this process returns Result.Ok.
        /// </summary>
        static bool isChange = false;
        private DataAdapter1 mDataAdapter1;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.AddressManageLayout);
            mContext = this;
            // setupView must run before setControl, because setControl attaches handlers to
            // btn_add and mBack, which only setupView looks up.
            setupBackView();
            setupView();
            setControl();
        }
        private void setupView()
        {
            TextView netText = FindViewById<TextView>(Resource.Id.showremindnetError_title_bar);
            netText.SetText(Resource.String.Address_Manage);
            btn_add = FindViewById<Button>(Resource.Id.btn_add);
            mDataAdapter1 = new DataAdapter1(mContext);
            mListView = (ListView)FindViewById(Resource.Id.listView);
            mDataAdapter1.loadMoreData();
            mListView.Adapter = mDataAdapter1;
            mBack = FindViewById<ImageView>(Resource.Id.backImageView);
            mBack.Visibility = Android.Views.ViewStates.Visible;
        }
        private void setControl()
        {
            btn_add.Click += delegate
            {
                var intent = new Intent(mContext, typeof(AddressEditActivity));
                intent.PutExtra("EDIT_MODEL", "ADD");
                mContext.StartActivityForResult(intent, addRequestCode);
            };
            // Without isChange the activity finishes with the default Canceled result, which tells
            // the caller that nothing changed.
            mBack.Click += delegate
            {
                if (isChange)
                {
                    mContext.SetResult(Result.Ok);
                }
                mContext.Finish();
            };
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Only Ok results from the two editor requests reload the list; a cancelled edit
            // leaves it unchanged. Clear resets startIndex to 1 before loadMoreData, so the reload
            // asks for page 1 instead of the next page.
            if (requestCode == editRequestCode || requestCode == addRequestCode)
            {
                if (resultCode == Result.Ok)
                {
                    mDataAdapter1.Clear();
                    mDataAdapter1.loadMoreData();
                    if (!isChange)
                    {
                        isChange = true;
                    }
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Paging adapter over the addresses. startIndex is the next page to request, hasMore and
        /// loadFailed reach the lazy-load base class through hasMoreData and isLoadFailed, and
        /// deleteID carries the address chosen in OnClick into doDelete.
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {
            private int startIndex = 1;
            private Android.App.Activity cxt;
            private List<AddressInfo> list = new List<AddressInfo>();
            private bool hasMore = true;
            private bool isLoading;

            private int curCount;
            private bool loadFailed;
            private String deleteID = "";
            public DataAdapter1(Android.App.Activity context)
                : base(context)
            {
                this.cxt = context;
            }
            public override Java.Lang.Object GetItem(int position)
            {
                return new JavaObjectWrapper<AddressInfo>() { Obj = list[position] };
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
            public void setDeleteID(String id)
            {
                this.deleteID = id;
            }
            /// <summary>
            /// A return code of 0 counts as success: the screen is marked changed, the list is
            /// reset and reloaded from page 1, and deleteID is emptied. Any other code only shows a
            /// failure toast and keeps deleteID.
            /// </summary>
            public void doDelete()
            {
                new LoadingDialogRun(cxt).Show("提示", "处理中，请稍后...").Run(() =>
                {
                    int code = NetworkManager.DelUserAddressInfo(deleteID);
                    RunOnUI(() =>
                    {
                        if (code == 0)
                        {
                            AddressManageActivity.isChange = true;
                            Toast.MakeText(this.cxt, "删除成功", ToastLength.Short).Show();
                            Clear();
                            loadMoreData();
                            setDeleteID("");
                        }
                        else
                        {
                            Toast.MakeText(this.cxt, "删除失败!", ToastLength.Short).Show();
                        }
                    });
                });
            }
            /// <summary>
            /// Reuses row views through a ViewHolder tagged under the row layout ID. Each button's
            /// position is stored under a key equal to that button's own resource ID, which lets
            /// OnClick read it back with button.GetTag(button.Id).
            /// </summary>
            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder mHolder = null;
                if (convertView == null)
                {
                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.AddressManageItem, null, false);
                    mHolder = new ViewHolder();
                    mHolder.mText_name = convertView.FindViewById<TextView>(Resource.Id.mText_name);
                    mHolder.mText_address = convertView.FindViewById<TextView>(Resource.Id.mText_address);
                    mHolder.mText_phone = convertView.FindViewById<TextView>(Resource.Id.mText_phone);
                    mHolder.mBtn_edit = convertView.FindViewById<Button>(Resource.Id.mBtn_edit);
                    mHolder.mBtn_del = convertView.FindViewById<Button>(Resource.Id.mBtn_del);
                    convertView.SetTag(Resource.Layout.AddressManageItem, mHolder);
                }
                else
                {
                    mHolder = convertView.GetTag(Resource.Layout.AddressManageItem) as ViewHolder;
                }
                if (mHolder != null)
                {
                    // A position past the end of the list returns the view without rebinding it.
                    if (list.Count > position)
                    {
                        AddressInfo ci = null;
                        ci = list[position];
                        mHolder.mText_name.Text = ci.SHRMC;
                        mHolder.mText_address.Text = ci.SHRDQ + ci.SHRDZ;
                        mHolder.mText_phone.Text = ci.SHRDH;
                        mHolder.mBtn_edit.SetOnClickListener(this);
                        mHolder.mBtn_edit.SetTag(Resource.Id.mBtn_edit, position);
                        mHolder.mBtn_del.SetOnClickListener(this);
                        mHolder.mBtn_del.SetTag(Resource.Id.mBtn_del, position);
                    }
                }
                return convertView;
            }
            /// <summary>
            /// Finds the address by the position stored on the clicked button. Edit passes every
            /// field as a string extra in EDIT mode; ci.ID + "" turns a null ID into an empty
            /// string. It starts the editor on the host activity, so the result reaches
            /// AddressManageActivity.OnActivityResult. Delete only records the ID, and doDelete
            /// runs from the dialog's callback.
            /// </summary>
            public void OnClick(View v)
            {
                var button = v as Button;
                int pos = Convert.ToInt32(button.GetTag(button.Id));
                AddressInfo ci = null;
                ci = list[pos];
                if (button != null)
                {
                    if (button.Id == Resource.Id.mBtn_edit)
                    {
                        var intent = new Intent(cxt, typeof(AddressEditActivity));
                        intent.PutExtra("EDIT_MODEL", "EDIT");
                        intent.PutExtra("ID", ci.ID + "");
                        intent.PutExtra("HYID", ci.HYID);
                        intent.PutExtra("SHRDH", ci.SHRDH);
                        intent.PutExtra("SHRDH2", ci.SHRDH2);
                        intent.PutExtra("SHRDQ", ci.SHRDQ);
                        intent.PutExtra("SHRDZ", ci.SHRDZ);
                        intent.PutExtra("SHRMC", ci.SHRMC);
                        intent.PutExtra("SHRYB", ci.SHRYB);
                        intent.PutExtra("SHRYX", ci.SHRYX);
                        intent.PutExtra("DLQY1", ci.DLQY1);
                        intent.PutExtra("DLQY2", ci.DLQY2);
                        intent.PutExtra("DLQY3", ci.DLQY3);
                        cxt.StartActivityForResult(intent, AddressManageActivity.editRequestCode);
                    }
                    else if (button.Id == Resource.Id.mBtn_del)
                    {
                        setDeleteID(ci.ID);
                        new MessageBox(cxt).ShowYesOrNoDialog("确定删除收货地址?", () =>
                        {
                            doDelete();
                        });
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
            /// While isLoading is set, nothing is started; otherwise loadDataing runs inside
            /// LoadingDialogRun behind a progress dialog.
            /// </summary>
            public override void loadMoreData()
            {
                if (!isLoading)
                {
                    new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(() =>
                    {
                        isLoading = true;
                        Log.Debug("loading...", this.Class + "-----begin");
                        loadDataing();
                        Log.Debug("loading...", this.Class + "-----end");
                        isLoading = false;
                    });
                }
            }
            /// <summary>
            /// Code 0 counts as success. An empty page with an empty list sets loadFailed and
            /// clears hasMore; an empty page after earlier rows only clears hasMore, and both
            /// return without appending. A page shorter than Defines.Page_Count is the last one. A
            /// full page keeps hasMore and moves startIndex from 1 to 2, so the next call asks for
            /// page 2. A non-zero code changes nothing.
            /// </summary>
            public void loadDataing()
            {
                int code = 0;
                code = NetworkManager.AddressListAsk(NetworkManager.UserId, startIndex);

                if (code == 0)
                {
                    if (NetworkManager.AddressList.Count == 0)
                    {
                        if (list.Count == 0)
                        {
                            loadFailed = true;
                            hasMore = false;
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
                        if (NetworkManager.AddressList.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }
                    }
                    // Appends whatever NetworkManager.AddressList holds when the callback runs, on
                    // the UI thread, because the list is bound to the ListView.
                    RunOnUI(() =>
                    {
                        list.AddRange(NetworkManager.AddressList);
                        this.NotifyDataSetChanged();
                    });
                }
            }
            /// <summary>
            /// startIndex is reset at once, but the list is emptied on the UI thread; hasMore and
            /// loadFailed are not reset here.
            /// </summary>
            public void Clear()
            {
                startIndex = 1;
                RunOnUI(() =>
                {
                    list.Clear();
                    this.NotifyDataSetChanged();
                });
            }
        }
        /// <summary>
        /// Keeps one row's views so that recycled rows skip FindViewById; it extends
        /// Java.Lang.Object so that SetTag can store it.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public TextView mText_name;
            public TextView mText_address;
            public TextView mText_phone;
            public Button mBtn_edit;
            public Button mBtn_del;

        }

    }
}
