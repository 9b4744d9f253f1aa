/*
 * Backs a lazily loaded ListView of order line items, one row per item, where consecutive rows
 * sharing an orderid form one order: the first row shows the order header and the last shows the
 * status and action buttons. Pages come from NetworkManager.OrderQueryAsk on a LoadingDialogRun
 * worker and are appended on the UI thread; the BaseLazyLoadAdapter base asks for more through
 * hasMoreData, isLoadFailed and loadMoreData. refreshData clears the list and starts again from
 * page 1 with the stored filter values. Action buttons carry their row position as a tag, and each
 * handler indexes list with it to pay, confirm receipt, cancel, report a transfer or open the
 * comment screen. Failures go to the owner's Handler as MsgDef messages, and readOrderCount fills
 * the waiting-order counters exposed as properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using alsavex.common;
using Exception = System.Exception;
using String = System.String;
using Thread = System.Threading.Thread;

namespace alsavex.bll
{
    /// <summary>
    /// Row and button clicks are wired through C# Click events in getDataView and setOper.
    /// </summary>
    public class OrderQueryAdapter : BaseLazyLoadAdapter, View.IOnClickListener
    {
        /// <summary>
        /// Used to inflate rows, read resources and start activities; screens opened with
        /// StartActivityForResult return their results to this activity.
        /// </summary>
        private Activity cxt;
        /// <summary>
        /// Set on the calling thread before a page request starts and cleared on the UI thread
        /// after it ends, so loadMoreData runs at most one request at a time.
        /// </summary>
        private bool isLoading = false;
        private int curCount = 0;
        /// <summary>
        /// One-based page number passed to OrderQueryAsk; refreshData resets it to 1, and only a
        /// full page moves it on.
        /// </summary>
        private int startIndex = 1;
        /// <summary>
        /// Stays true until a page comes back empty or shorter than Defines.Page_Count.
        /// </summary>
        private bool hasMore = true;
        /// <summary>
        /// Set only when the first page comes back empty, i.e. there are no orders at all.
        /// </summary>
        private bool loadFailed = false;
        /// <summary>
        /// Passed unchanged to OrderQueryAsk until the three-argument refreshData replaces it.
        /// </summary>
        private int ordertype = 6;
        private ListView mListView;

        /// <summary>
        /// Filter and sort text forwarded as-is to OrderQueryAsk for every page.
        /// </summary>
        private String wherestr = "";
        private String orderstr = "";

        /// <summary>
        /// Filled by reference in readOrderCount; count_All is their sum, e.g. 2 + 1 + 0 + 3 = 6.
        /// </summary>
        private int wait_pay = 0;
        private int wait_send = 0;
        private int wait_rece = 0;
        private int wait_self = 0;
        public int count_All { get { return (wait_pay + wait_send + wait_rece + wait_self); } }
        public int count_WaitPay { get { return wait_pay; } }
        public int count_WaitSend { get { return wait_send; } }
        public int count_WaitRece { get { return wait_rece; } }
        public int count_WaitSelf { get { return wait_self; } }

        /// <summary>
        /// The owning activity can use these codes to tell a result from the comment screen (100)
        /// apart from one from the transfer screen (101).
        /// </summary>
        public static int RequestCode_Comment = 100;
        public static int RequestCode_Transfer = 101;

        /// <summary>
        /// Holds one entry per item, not per order; grouping in isOrderBegin and isOrderEnd depends
        /// on the entries of one order being next to each other.
        /// </summary>
        private List<OrderReport> list = new List<OrderReport>();
        /// <summary>
        /// Returns the adapter's own list instance, so changes made by a caller show in the
        /// adapter.
        /// </summary>
        public List<OrderReport> List
        {
            get { return list; }
        }

        /// <summary>
        /// Called by refreshData, orderRece and cancelorder so the owner can update its counts.
        /// </summary>
        private Action action_UpdateCount;

        /// <summary>
        /// Gets MsgDef messages; Show_Msg carries its text in the Bundle under the key "MSG".
        /// </summary>
        private Handler handler;

        /// <summary>
        /// The ListView is handed to BmpCache.SetBmp with each row's image url, which is also
        /// stored as the ImageView's Tag.
        /// </summary>
        public OrderQueryAdapter(Activity context, Handler h, ListView lv, Action action)
            : base(context)
        {
            cxt = context;
            handler = h;
            mListView = lv;

            action_UpdateCount = action;
        }

        /// <summary>
        /// Show_Msg takes the value 2 from its position after Get_Data_Failed.
        /// </summary>
        public enum MsgDef
        {
            Get_Data_Failed = 1,
            Show_Msg,
        }

        /// <summary>
        /// Wraps the item because the Android adapter API returns a Java.Lang.Object.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            JavaObjectWrapper<OrderReport> efw = new JavaObjectWrapper<OrderReport>();
            efw.Obj = list[position];
            return efw;
        }

        /// <summary>
        /// The id is the row position, so the same item can get a different id after a refresh.
        /// </summary>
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
        /// The stored values persist, so later no-argument refreshes and further pages use the same
        /// filter.
        /// </summary>
        public void refreshData(int ordertype_, String wherestr_, String orderstr_)
        {
            ordertype = ordertype_;
            wherestr = wherestr_;
            orderstr = orderstr_;

            refreshData();
        }

        /// <summary>
        /// Clears the rows and resets paging before loadMoreData, so the next request asks for page
        /// 1 again.
        /// </summary>
        public void refreshData()
        {
            list.Clear();
            startIndex = 1;
            loadFailed = false;

            action_UpdateCount?.Invoke();

            loadMoreData();
        }


        /// <summary>
        /// Extends Java.Lang.Object so it can be stored on a view with SetTag; the Preserve
        /// attribute keeps the type through the linker without forcing all of its members to be
        /// kept.
        /// </summary>
        [Android.Runtime.Preserve(AllMembers = false)]
        public class ViewHolder : Java.Lang.Object
        {
            public View layout_root;
            public ImageView mProduct_image;
            public TextView mProduct_name;
            public TextView mProduct_price;
            public TextView mProduct_num;
            public TextView mProduct_money;
            public TextView tv_sczc;

            public Bitmap bmp;
            public TextView mOrder_code;
            public TextView mOrder_createtime;
            public TextView tv_orderinfo;

            public View layout_oper;
            public View layout_title;
            public TextView tv_paytype;
            public TextView tv_paymoney;
            public TextView mOrder_remark;
            public Button btn_ok;
            public Button btn_cancel;
            public Button btn_pay;
            public Button btn_comment;

            public Button btn_payhelp;
            public Button btn_payed;

            public TextView tv_activity_flag;

        }

        /// <summary>
        /// Shared field that holds the holder of the most recently bound row; orderPay later uses
        /// holder.btn_pay as the popup anchor.
        /// </summary>
        ViewHolder holder;

        /// <summary>
        /// Finds the child views only when a row is first inflated; recycled rows get their cached
        /// holder back from the tag.
        /// </summary>
        protected override View getDataView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = cxt.LayoutInflater.Inflate(Resource.Layout.listitem_myorder, null, false);

                holder = new ViewHolder();

                holder.layout_root = convertView.FindViewById<View>(Resource.Id.llt_item);
                holder.layout_title = convertView.FindViewById<View>(Resource.Id.layout_title);
                holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.listitem_myorder_productimage);
                holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_productname);
                holder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_productprice);
                holder.mProduct_num = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_productnum);
                holder.mProduct_money = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_productmoney);
                holder.mOrder_code = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_ordercode);
                holder.mOrder_createtime = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_ordercreatetime);
                holder.tv_sczc = convertView.FindViewById<TextView>(Resource.Id.tv_sczc);

                holder.tv_orderinfo = convertView.FindViewById<TextView>(Resource.Id.tv_orderinfo);
                holder.tv_paytype = convertView.FindViewById<TextView>(Resource.Id.tv_paytype);
                holder.tv_paymoney = convertView.FindViewById<TextView>(Resource.Id.tv_paymoney);

                holder.layout_oper = convertView.FindViewById<View>(Resource.Id.listitem_myorder_orderoper);
                holder.mOrder_remark = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_orderstatus);
                holder.btn_pay = convertView.FindViewById<Button>(Resource.Id.btn_pay);
                holder.btn_ok = convertView.FindViewById<Button>(Resource.Id.listitem_myorder_orderok);
                holder.btn_cancel = convertView.FindViewById<Button>(Resource.Id.listitem_myorder_ordercancel);
                holder.btn_comment = convertView.FindViewById<Button>(Resource.Id.order_comment);
                holder.btn_payhelp = convertView.FindViewById<Button>(Resource.Id.btn_payhelp);
                holder.btn_payed = convertView.FindViewById<Button>(Resource.Id.btn_payed);
                holder.tv_activity_flag = convertView.FindViewById<TextView>(Resource.Id.listitem_myorder_flag);

                // Uses the layout id as the tag key, the same key the else branch reads back.
                convertView.SetTag(Resource.Layout.listitem_myorder, holder);

            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.listitem_myorder);
            }

            if (holder != null && list.Count > position)
            {
                OrderReport order = list[position];

                // Clears the old bitmap first so a recycled row does not show the previous item's
                // image while the new one loads.
                holder.mProduct_image.SetImageBitmap(null);
                holder.mProduct_image.Tag = order.url;
                BmpCache.SetBmp(order.url, mListView);

                holder.mProduct_name.Text = order.spmc;
                holder.mProduct_price.Text = "￥" + Utilitys.FormatMoney(order.jg);
                holder.mProduct_num.Text = "x " + order.sl;

                holder.mOrder_code.Text = order.ordercode;
                holder.mOrder_createtime.Text = order.createtime;

                // itemtype "0" hides the flag and shows the price; any other value shows the flag
                // and makes the price Invisible, which keeps its space in the layout.
                holder.tv_activity_flag.Visibility = order.itemtype == "0" ? ViewStates.Gone : ViewStates.Visible;
                holder.mProduct_price.Visibility = order.itemtype == "0" ? ViewStates.Visible : ViewStates.Invisible;

                holder.tv_paytype.Text = order.paytype_name;
                holder.tv_paymoney.Text = "￥" + Utilitys.FormatMoney(order.paymoney);

                // For itemtype "1" the rebate text is hidden. Otherwise sczc "0" shows it in red,
                // and "1" and "2" show the same text in the cannot_click color. Any other sczc
                // leaves whatever the recycled view last showed.
                if (order.itemtype == "1")
                {
                    holder.tv_sczc.Visibility = ViewStates.Gone;
                }
                else
                {
                    if (order.sczc == "0")
                    {
                        holder.tv_sczc.Visibility = ViewStates.Visible;
                        holder.tv_sczc.Text = "积分返利 无";
                        holder.tv_sczc.SetTextColor(cxt.Resources.GetColor(Resource.Color.csh_list_red));
                    }
                    else if (order.sczc == "1")
                    {
                        holder.tv_sczc.Visibility = ViewStates.Visible;
                        holder.tv_sczc.Text = "积分返利 有";
                        holder.tv_sczc.SetTextColor(cxt.Resources.GetColor(Resource.Color.cannot_click));
                    }
                    else if (order.sczc == "2")
                    {
                        holder.tv_sczc.Visibility = ViewStates.Visible;
                        holder.tv_sczc.Text = "积分返利 有";
                        holder.tv_sczc.SetTextColor(cxt.Resources.GetColor(Resource.Color.cannot_click));
                    }
                }

                setOper(holder, position);
            }

            // Removing before adding leaves exactly one orderInfo handler on a recycled view,
            // however many times it has been bound.
            holder.layout_root.Click -= orderInfo;
            holder.layout_root.Click += orderInfo;
            holder.layout_oper.Click += (object param0, EventArgs param1) =>
            {
            };

            // orderInfo reads this orderid back to open the detail screen.
            holder.layout_root.SetTag(Resource.Id.llt_item, list[position].orderid);

            // For orderids [A, A, B], row 0 shows only the header, row 1 shows only the buttons,
            // and row 2 shows both because it starts and ends order B.
            holder.layout_title.Visibility = isOrderBegin(position) ? ViewStates.Visible : ViewStates.Gone;
            holder.layout_oper.Visibility = isOrderEnd(position) ? ViewStates.Visible : ViewStates.Gone;
            return convertView;
        }

        /// <summary>
        /// A row starts an order when it is the first row or its orderid differs from the row
        /// above.
        /// </summary>
        public bool isOrderBegin(int position)
        {
            if (position == 0)
            {
                return true;
            }
            if (list[position].orderid != list[position - 1].orderid)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A row ends an order when it is the last row or its orderid differs from the row below.
        /// </summary>
        public bool isOrderEnd(int position)
        {
            if (position == list.Count - 1)
            {
                return true;
            }
            if (list[position].orderid != list[position + 1].orderid)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Hides every button and detaches every handler before reattaching by status. Without
        /// this, a recycled row could keep a button or handler from the status of the row it showed
        /// before. Statuses other than the ones handled below show only the status name.
        /// </summary>
        public void setOper(ViewHolder holder, int pos)
        {
            OrderReport order_ = list[pos];

            holder.mOrder_remark.Text = order_.orderstatus_name;

            holder.btn_ok.Visibility = ViewStates.Gone;
            holder.btn_cancel.Visibility = ViewStates.Gone;
            holder.btn_pay.Visibility = ViewStates.Gone;
            holder.btn_payed.Visibility = holder.btn_payhelp.Visibility = holder.btn_comment.Visibility = ViewStates.Gone;

            holder.btn_pay.Click -= orderPay;
            // Each button stores its row position under its own id as key; handlers read it back
            // with ToString and int.Parse.
            holder.btn_pay.SetTag(Resource.Id.btn_pay, pos);

            holder.btn_cancel.Click -= orderCancel;
            holder.btn_cancel.SetTag(Resource.Id.listitem_myorder_ordercancel, pos);

            holder.btn_ok.Click -= orderRece;
            holder.btn_ok.SetTag(Resource.Id.listitem_myorder_orderok, pos);

            holder.btn_comment.Click -= orderComment;
            holder.btn_comment.SetTag(Resource.Id.order_comment, pos);

            holder.btn_payed.Click -= ordered;
            holder.btn_payed.SetTag(Resource.Id.btn_payed, pos);

            holder.btn_payhelp.Click -= orderHelp;
            holder.btn_payhelp.SetTag(Resource.Id.btn_payhelp, pos);

            // Status "0" offers pay and cancel. For paytype "3", the pay button is hidden in every
            // case: transfer "0" shows the transfer and account-help buttons, and transfer "1"
            // only changes the status text.
            if (order_.orderstatus == "0")
            {
                holder.btn_pay.Visibility = holder.btn_cancel.Visibility = ViewStates.Visible;
                holder.btn_pay.Click += orderPay;
                holder.btn_cancel.Click += orderCancel;

                if (order_.paytype == "3")
                {
                    if (order_.transfer == "0")
                    {
                        holder.mOrder_remark.Text = "等待汇款";
                        holder.btn_payed.Visibility = holder.btn_payhelp.Visibility = ViewStates.Visible;
                        holder.btn_payed.Click += ordered;
                        holder.btn_payhelp.Click += orderHelp;
                    }
                    else if (order_.transfer == "1")
                    {
                        holder.mOrder_remark.Text = "等待汇款确认";
                    }
                    holder.btn_pay.Visibility = ViewStates.Gone;
                }
            }
            else if (order_.orderstatus == "1")
            {
                holder.mOrder_remark.Text = "等待发货";
            }
            else if (order_.orderstatus == "2" || order_.orderstatus == "3")
            {
                // Statuses "2" and "3" offer only the confirm-receipt button.
                holder.btn_ok.Click += orderRece;
                holder.btn_ok.Visibility = ViewStates.Visible;
            }
            else if (order_.orderstatus == "4" || order_.orderstatus == "7")
            {
                holder.btn_comment.Visibility = ViewStates.Visible;
                holder.btn_comment.Click += orderComment;
                // The handler is attached in any case, but the button ends up visible only while
                // commentstatus is "0".
                holder.btn_comment.Visibility = order_.commentstatus == "0" ? ViewStates.Visible : ViewStates.Gone;
            }

        }


        /// <summary>
        /// Builds comma-terminated lists from the order's itemtype "0" items, e.g. spid 12 with sl
        /// 2 and spid 15 with sl 1 give "12,15," and "2,1,". If no item matches, both lists are
        /// empty strings.
        /// </summary>
        public void getCheckData(String orderid, ref String spids, ref String nums)
        {
            String spids_ = "", nums_ = "";
            list.ForEach(p =>
            {
                if (p.orderid == orderid && p.itemtype == "0")
                {
                    spids_ += p.spid + ",";
                    nums_ += p.sl + ",";
                }
            });
            spids = spids_;
            nums = nums_;
        }

        /// <summary>
        /// Reads couponmoney from the order's first item; Convert.ToDecimal turns a null string
        /// into 0.
        /// </summary>
        public Decimal getIntegralUse(string orderid_)
        {
            string couponmoney = list.Where(p => p.orderid == orderid_).FirstOrDefault().couponmoney;
            return Convert.ToDecimal(couponmoney);
        }

        /// <summary>
        /// Opens the order detail screen, passing the orderid tagged on the row under "ID".
        /// </summary>
        private void orderInfo(object sender, EventArgs e)
        {
            Java.Lang.Object oj = ((View)sender).GetTag(Resource.Id.llt_item);
            if (oj != null)
            {
                var intent = new Intent(cxt, typeof(ActivityOrderInfo));
                intent.PutExtra("ID", oj.ToString());
                cxt.StartActivity(intent);
            }
        }

        /// <summary>
        /// Shows the bank account text from resources, and its button copies that same text to the
        /// clipboard.
        /// </summary>
        private void orderHelp(object sender, EventArgs e)
        { 
            MessageBox mBox = new MessageBox(cxt);
            mBox.ShowInfoDialog("收款账户信息",cxt.Resources.GetString(Resource.String.bankmsg), "复制此信息", () =>
            {
                Common.Copy(cxt, cxt.Resources.GetString(Resource.String.bankmsg));
                myToast.Show(cxt, "账户信息已复制到剪贴板", ToastLength.Long);
            });
        }

        /// <summary>
        /// Passes the order id, code and amount to the transfer screen; its result comes back to
        /// cxt with RequestCode_Transfer.
        /// </summary>
        private void ordered(object sender, EventArgs e)
        {
            Java.Lang.Object oj = ((Button)sender).GetTag(Resource.Id.btn_payed);
            if (oj != null)
            {
                int pos = int.Parse(oj.ToString());
                var intent = new Intent(cxt, typeof(MyOrdersTransferActiity));
                intent.PutExtra("orderid", list[pos].orderid);
                intent.PutExtra("ordercode", list[pos].ordercode);
                intent.PutExtra("paymoney", list[pos].paymoney);
                cxt.StartActivityForResult(intent, RequestCode_Transfer);
            }
        }

        /// <summary>
        /// On the loading dialog's worker, runs three checks in order (gift validity, stock, points
        /// balance) and stops with a toast at the first one that fails or gets a network error.
        /// Only then does it fetch the payment details and show the pay popup on the UI thread.
        /// </summary>
        private void orderPay(object sender, EventArgs e)
        {
            Java.Lang.Object oj = ((Button) sender).GetTag(Resource.Id.btn_pay);
            if (oj != null)
            {
                int pos = int.Parse(oj.ToString());

                new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(()=>
                {   
                    int err = 0;
                    bool result = true;
                    // A nonzero err is a network error code; result false with err 0 means the
                    // order's gifts have changed.
                    err = new OrderMgr().Order_Activity_Valid(int.Parse(list[pos].orderid),ref result);
                    if (err == 0)
                    { 
                        if (!result)
                        {  
                            myToast.Show(cxt, "该订单商品赠送已变更,请重新下单!", ToastLength.Long);
                            return;
                        }
                    }
                    else
                    {
                        myToast.Show(cxt, myToast.GetNetError(err), ToastLength.Long);
                        return;
                    }
                    String errstr = "";
                    String spids = "", nums = "";
                    getCheckData(list[pos].orderid, ref spids, ref nums);
                    // A non-empty errstr with err 0 describes a stock problem and blocks payment.
                    err = new OrderMgr().CheckStock(spids, nums,out errstr);
                    if (err == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(errstr))
                        {
                            myToast.Show(cxt, errstr, ToastLength.Long);
                            return;
                        } 
                    }
                    else
                    {
                        myToast.Show(cxt, myToast.GetNetError(err), ToastLength.Long);
                        return;
                    }


                    decimal integral = 0;
                    // Payment is blocked when the balance is below the points the order uses, e.g.
                    // a balance of 50 against a couponmoney of "80".
                    err = new MySupportMgr().GetIntegral(ref integral);
                    if (err == 0)
                    {
                        if (integral < getIntegralUse(list[pos].orderid))
                        {
                            myToast.Show(cxt, "使用积分无效,无法支付", ToastLength.Long);
                            return;
                        }
                    }
                    else
                    {
                        myToast.Show(cxt, myToast.GetNetError(err), ToastLength.Long);
                        return;
                    }


                    // The popup opens only when both the order number and the amount are
                    // non-blank, and payComplete is its completion callback.
                    SendOrder order = NetworkManager.GetSendOrderAsk(list[pos].sendid);
                    cxt.RunOnUiThread(() => { 
                        if (!string.IsNullOrWhiteSpace(order.OrderNumber) && !string.IsNullOrWhiteSpace(order.OrderMoney))
                        {
                            try
                            {
                                new SelectPayPopupWindow(cxt, order.OrderID, order.OrderNumber, order.OrderMoney, payComplete,1).Show(holder.btn_pay); 
                            }
                            catch (Exception)
                            {
                                
                            }
                        }
                    });
                });
            }
        }

        /// <summary>
        /// Reloads the list from page 1 after payment; the code argument is not used and the method
        /// always returns 0.
        /// </summary>
        private int payComplete(string code)
        {
            refreshData();
            return 0;
        }

        /// <summary>
        /// Confirms receipt on a worker. Success is judged only by errstr being blank, and the
        /// return value of OrderReceAsk is ignored.
        /// </summary>
        private void orderRece(object sender, EventArgs e)
        {
            Java.Lang.Object oj = ((Button)sender).GetTag(Resource.Id.listitem_myorder_orderok);
            if (oj != null)
            {
                int pos = int.Parse(oj.ToString());

                // The orderid is read before the worker starts, so the request targets the order
                // that was clicked even if list changes meanwhile.
                string orderid = list[pos].orderid;
                new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(() =>
                {
                    String errstr = "";
                    NetworkManager.OrderReceAsk(orderid, ref errstr);
                    if (!string.IsNullOrWhiteSpace(errstr))
                    {
                        errstr = "确认失败:" + errstr;
                        Message msgtemp = new Message();
                        msgtemp.What = (int)MsgDef.Show_Msg;
                        Bundle data = new Bundle();
                        data.PutString("MSG", errstr);
                        msgtemp.Data = data;
                        handler.SendMessage(msgtemp);
                    }
                    else
                    {
                        // Counts and reload run on the UI thread because refreshData clears list
                        // and starts a new load.
                        cxt.RunOnUiThread(() =>
                        {
                            action_UpdateCount.Invoke();
                            refreshData();
                            NotifyDataSetChanged(); 
                        });
                    }
                });
            }
        }


        //点击取消
        private int curr_position = -1;

        /// <summary>
        /// Stores the position in curr_position because the dialog callback cancelorder takes no
        /// arguments; it resets to -1 when cancelorder finishes.
        /// </summary>
        private void orderCancel(object sender, EventArgs e)
        {
            Java.Lang.Object oj = ((Button)sender).GetTag(Resource.Id.listitem_myorder_ordercancel);
            if (oj != null)
            {
                int pos = int.Parse(oj.ToString());
                curr_position = pos;
                if (curr_position < 0)
                {
                    return;
                }
                new MessageBox(mContext).ShowYesOrNoDialog("确定取消该订单?", cancelorder);
            }
        }
        //执行取消操作
        private void cancelorder() 
        {
            //执行取消操作
            String errstr = "";
            // Uses the position saved by orderCancel when the dialog was opened.
            int err = NetworkManager.OrderCancelAsk(list[curr_position].orderid, ref errstr);
            if (err != 0)
            {
                // A network error code is reported separately. The text check below still runs,
                // but nothing is removed.
                handler.SendEmptyMessage((int) MsgDef.Get_Data_Failed);
            }
            // A returned error text takes precedence; the order is removed only when err is 0 and
            // errstr is blank.
            if (!string.IsNullOrWhiteSpace(errstr))
            {
                errstr = "取消失败:" + errstr;
                Message msgtemp = new Message();
                msgtemp.What = (int) MsgDef.Show_Msg;
                Bundle data = new Bundle();
                data.PutString("MSG", errstr);
                msgtemp.Data = data;
                handler.SendMessage(msgtemp);
            }
            else if (err == 0)
            {
                //删除
                string remove_orderid = list[curr_position].orderid;
                // Removes every item of the cancelled order locally instead of reloading from the
                // server.
                list.RemoveAll(p => { return p.orderid == remove_orderid; });
                NotifyDataSetChanged();
                action_UpdateCount.Invoke();
            }
            curr_position = -1;
        }

        /// <summary>
        /// Serializes all items of the clicked order to JSON and passes the text to the comment
        /// screen under "ORDERLIST".
        /// </summary>
        private void orderComment(object sender, EventArgs e)
        {
            Java.Lang.Object oj = ((Button)sender).GetTag(Resource.Id.order_comment); 
            if (oj != null)
            {
                int pos = int.Parse(oj.ToString());

                List<OrderReport> comment_list = (from p in list where p.orderid == list[pos].orderid select p).ToList();
                string commentstr = Newtonsoft.Json.JsonConvert.SerializeObject(comment_list);

                var intent = new Intent(cxt, typeof(OrderCommentActivity));
                intent.PutExtra("ORDERLIST", commentstr);
                cxt.StartActivityForResult(intent,RequestCode_Comment);
            }
        }


        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.tv_orderinfo)
            {
                String menuId = v.GetTag(Resource.Id.tv_orderinfo).ToString();
            }
        }

        //检查是否有更多数据
        protected override bool hasMoreData()
        {
            return hasMore;
        }

        //检查数据装载是否失败
        protected override bool isLoadFailed()
        {
            return loadFailed;
        }


        //装载数据
        public override void loadMoreData()
        {
            // If a request is already running, the call returns at once without queuing another.
            if (!isLoading)
            {
                isLoading = true;
                // Records the size before the load so the final redraw happens only if
                // loadDataing's UI post actually added rows.
                int countBefore = list.Count;
                new LoadingDialogRun(cxt).Show("提示", "请稍后...").Run(new Action(() =>
                {
                    Android.Util.Log.Debug("loading...", this.Class + "-----begin");
                    loadDataing();
                    Android.Util.Log.Debug("loading...", this.Class + "-----end");

                    // Cleared on the UI thread, after the page was added there; a page that came is drawn
                    // once more, so its last row finds the flag clear when it asks for the next page.
                    RunOnUI(() =>
                    {
                        isLoading = false;
                        if (list.Count != countBefore) NotifyDataSetChanged();
                    });
                }));
            }
        }


        /// <summary>
        /// Runs on the worker thread. An empty page sets hasMore false, and also loadFailed if
        /// nothing was loaded before. A short page is appended and ends paging. A page of exactly
        /// Defines.Page_Count rows is appended and moves startIndex from 1 to 2.
        /// </summary>
        public void loadDataing()
        {

            int err = 0;
            List<OrderReport> orderlist = new List<OrderReport>();
            err = NetworkManager.OrderQueryAsk(startIndex, ordertype, wherestr, orderstr, ref orderlist);
            if (err == 0)
            {

                if (orderlist.Count == 0)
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
                    return;
                }
                else if (orderlist.Count < Defines.Page_Count)
                {
                    hasMore = false;

                }
                else
                {
                    hasMore = true;
                    ++startIndex;
                }

                // list is changed only on the UI thread so the count the ListView sees matches the
                // rows it draws.
                RunOnUI(() =>
                {
                    list.AddRange(orderlist);
                    NotifyDataSetChanged();
                });

                return;
            }
            // A network error only shows a toast; hasMore, loadFailed and startIndex keep their
            // values.
            RunOnUI(() => Toast.MakeText(cxt, "连接网络失败!", ToastLength.Long).Show());

        }

        /// <summary>
        /// Runs the count request on the calling thread and writes the four counters by reference;
        /// a nonzero error code sends Get_Data_Failed.
        /// </summary>
        public void readOrderCount()
        {
            int err = NetworkManager.OrderQueryCountAsk( ref wait_pay, ref wait_send, ref wait_rece,ref wait_self);
            if (err != 0)
            {
                handler.SendEmptyMessage((int)MsgDef.Get_Data_Failed);
            } 
        }

        /// <summary>
        /// Marks every item of the order with commentstatus "0" as "1" on the UI thread, so setOper
        /// hides the comment button when the rows are next drawn.
        /// </summary>
        public void UpdateCommentStatus(string orderID)
        {
            RunOnUI(() =>
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].orderid == orderID && list[i].commentstatus == "0")
                    {
                        list[i].commentstatus = "1";
                    }
                }
                NotifyDataSetChanged();
            });
        }


    }
}
