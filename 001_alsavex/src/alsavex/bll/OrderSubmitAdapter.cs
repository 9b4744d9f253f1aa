/*
 * Feeds a list view with the current user's cart rows that have no order yet, and gives the
 * hosting screen a money total and the selected ids and counts. loadMoreData makes one synchronous
 * call to NetworkManager.ShoppingCartListAsk and replaces the whole list when it succeeds. It then
 * sends the handler passed to the constructor message 6 for an empty result or message 7 when rows
 * were loaded. getDataView binds each row: rows whose ITEMTYPE is "0" are drawn at full size with
 * prices, and other rows are shrunk and flagged. getMoney and getCheckData read the same list, so
 * their results follow whatever the latest load left there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Annotation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using alsavex.common;

namespace alsavex.bll
{
    public class OrderSubmitAdapter : BaseLazyLoadAdapter, View.IOnClickListener
    {
        private bool isLoading;
        private int curCount;
        public event OnSelectSumDelegate SelectSumEvent;

        public delegate void OnSelectSumDelegate(int num, decimal money);

        /// <summary>
        /// Raises SelectSumEvent with a count and an amount. The null check lets it be called
        /// safely when nothing has subscribed.
        /// </summary>
        public void OnSelectSum(int num, decimal money)
        {
            if (SelectSumEvent != null)
            {
                SelectSumEvent(num, money);
            }
        }

        private bool loadFailed;
        private Activity cxt;
        private int selectID = 0;

        private int startIndex = 1;
        private bool hasMore = true;
        /// <summary>
        /// Rows shown by the adapter. loadMoreData clears and refills this list in place, and List
        /// hands out this same instance, so callers see later loads and any change a caller makes
        /// reaches the adapter.
        /// </summary>
        List<ShoppingCartInfo> list = new List<ShoppingCartInfo>();
        public List<ShoppingCartInfo> List
        {
            get { return list; }
        }

        Handler handler;

        public OrderSubmitAdapter(Activity context, Handler h)
            : base(context)
        {
            this.cxt = context;
            this.handler = h;
        }

        public class ViewHolder : Java.Lang.Object
        {
            public View layout_root;
            public ImageView mProduct_image;
            public TextView mProduct_name;
            public TextView mProduct_price;
            public TextView mProduct_num;
            public TextView mProduct_money;
            public TextView tv_activity_flag;
            public Bitmap bmp;
            public View view_line;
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
        /// Parses each row's HJJE with decimal.Parse and adds the values up. For example, rows
        /// holding "12.50" and "3" give 15.50. An empty list gives 0, and a null or non-numeric
        /// HJJE makes decimal.Parse throw.
        /// </summary>
        public decimal getMoney()
        {
            return list.Sum(p => decimal.Parse(p.HJJE));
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
        /// Collects SPBID and _Num only from rows whose ITEMTYPE is "0", in list order, and ends
        /// each entry with a comma. Two such rows with ids 5 and 9 and counts 1 and 3 give spids
        /// "5," then "5,9," and nums "1,3,". With no matching rows, both ref arguments are
        /// overwritten with empty strings.
        /// </summary>
        public void getCheckData(ref string spids, ref string nums)
        {
            string nums_ = "";
            string spids_ = "";
            list.ForEach(p =>
            {
                if (p.ITEMTYPE == "0")
                {
                    spids_ += p.SPBID + ",";
                    nums_ += p._Num + ",";
                }
            });

            spids = spids_;
            nums = nums_;
        }

        public void refreshData()
        {
            loadMoreData();
        }

        /// <summary>
        /// Both fields are shared by every getDataView call. holder is reassigned on each call, and
        /// v_last_line keeps the divider of the row bound just before, so the current row can show
        /// or hide it.
        /// </summary>
        ViewHolder holder;
        View v_last_line = null;

        /// <summary>
        /// A freshly inflated view gets a new holder stored under the layout id as a tag key. A
        /// recycled view gets its holder back from that same tag.
        /// </summary>
        protected override View getDataView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = cxt.LayoutInflater.Inflate(Resource.Layout.shop_list_item, null, false);
                holder = new ViewHolder();
                holder.layout_root = convertView.FindViewById<View>(Resource.Id.layout_root);
                holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.product_image);
                holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.product_name);
                holder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.product_price);

                holder.mProduct_num = convertView.FindViewById<TextView>(Resource.Id.product_num);
                holder.mProduct_money = convertView.FindViewById<TextView>(Resource.Id.product_money);

                holder.tv_activity_flag = convertView.FindViewById<TextView>(Resource.Id.tv_activity_flag);
                holder.view_line = convertView.FindViewById<View>(Resource.Id.view_line);

                convertView.SetTag(Resource.Layout.shop_list_item, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.shop_list_item);
            }

            // When position is past the end of the list, nothing is rebound and the view keeps
            // whatever content it showed before.
            if (holder != null)
                if (list.Count > position)
                {

                    ShoppingCartInfo info = null;
                    info = list[position];

                    holder.mProduct_image.SetImageBitmap(BmpCache.Get(info.URL, 2));
                    holder.mProduct_name.Text = info.MCJX;
                    holder.mProduct_price.Text = "￥" + Utilitys.FormatMoney(info.JG);
                    holder.mProduct_num.Text = "x " + info._Num.ToString();
                    holder.mProduct_money.Text = "￥" + Utilitys.FormatMoney(info.HJJE);

                    // A row with ITEMTYPE "0" shows its price and money and hides the flag. Any
                    // other row shows the flag and makes the prices Invisible, so they still keep
                    // their layout space.
                    holder.tv_activity_flag.Visibility = info.ITEMTYPE == "0" ? ViewStates.Gone : ViewStates.Visible;
                    holder.mProduct_price.Visibility = info.ITEMTYPE == "0" ? ViewStates.Visible : ViewStates.Invisible;
                    holder.mProduct_money.Visibility = info.ITEMTYPE == "0" ? ViewStates.Visible : ViewStates.Invisible;
                    // The divider of the row bound just before is shown ahead of a "0" row and
                    // hidden ahead of any other row. The result therefore depends on the order in
                    // which the list view asks for rows.
                    if (info.ITEMTYPE == "0")
                    {
                        holder.layout_root.ScaleX = holder.layout_root.ScaleY = 1;
                        if (v_last_line != null)
                        {
                            v_last_line.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        holder.layout_root.ScaleX = holder.layout_root.ScaleY = 0.95f;
                        if (v_last_line != null)
                        {
                            v_last_line.Visibility = ViewStates.Invisible;
                        }
                    }

                    // Tags the root with the product id so OnClick can open the details without
                    // looking anything up by position.
                    holder.layout_root.SetTag(Resource.Id.layout_root, info.SPBID);

                    holder.tv_activity_flag = convertView.FindViewById<TextView>(Resource.Id.tv_activity_flag);

                    holder.layout_root.SetOnClickListener(this);
                    v_last_line = holder.view_line;
                }

            return convertView;
        }

        /// <summary>
        /// Reads the row index from the tag keyed by the EditText's own id. It writes the typed
        /// count into _Num only when the value changed, then refreshes the list. Empty text returns
        /// early, and non-numeric text makes int.Parse throw.
        /// </summary>
        void mEdittext_sl_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            EditText et = sender as EditText;
            if (string.IsNullOrEmpty(et.Text))
            {
                return;
            }

            int id = int.Parse(et.GetTag(et.Id).ToString());
            int val = int.Parse(et.Text);

            if (val != list[id]._Num)
            {
                list[id]._Num = val;
                NotifyDataSetChanged();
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
        /// isLoading stops a second call while a load is running. A return code of 0 means the
        /// request succeeded. On failure, loadFailed is set, the list is left as it was, and no
        /// handler message is sent.
        /// </summary>
        public override void loadMoreData()
        {
            if (isLoading)
            {
                return;
            }
            isLoading = true;

            int ret = 0;
            List<ShoppingCartInfo> listTmp = new List<ShoppingCartInfo>();
            // The filter text is appended to the query as is, with NetworkManager.UserId joined
            // onto the end.
            ret = NetworkManager.ShoppingCartListAsk("and a.SCBZ=0  and  isnull(orderid,'')='' and a.sl>0 and a.HYBID=" + NetworkManager.UserId, ref listTmp);
            if (ret == 0)
            {
                isLoading = false;
                // An empty reply clears the list and turns off hasMore. It also sets loadFailed,
                // but only when the list was already empty beforehand.
                if (listTmp.Count <= 0)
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
                    list.Clear();
                    handler.SendEmptyMessage(6);
                    return;
                }
                // The whole cart arrives in one reply, so hasMore is turned off even after a
                // successful load.
                hasMore = false;

                list.Clear();
                list.AddRange(listTmp);
                handler.SendEmptyMessage(7);
            }
            else
            {
                isLoading = false;
                loadFailed = true;
            }
        }

        /// <summary>
        /// Responds only to taps on layout_root, and opens the product whose id getDataView stored
        /// in that view's tag.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.layout_root)
            {
                string spid = v.GetTag(Resource.Id.layout_root).ToString();
                Common.ShowProductDetail(cxt, spid);
            }
        }
    }
}
