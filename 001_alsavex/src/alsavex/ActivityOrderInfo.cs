/*
 * Loads one order and fills its details screen. OnCreate inflates the layout and caches the views.
 * It then starts two background loads keyed by the same "ID" intent extra. One load fills the
 * shared orderInfo field through OrderMgr.GetInfo and, on the UI thread, writes the status,
 * delivery, recipient, invoice and amount text. The other load fetches the order's line items and
 * binds them to the list view. The two loads run concurrently with no ordering between them, and
 * each one shows a toast with the returned code when it fails.
 */
using Android.App;
using Android.OS;
using Android.Content;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using alsavex.model;
using alsavex.bll;
using alsavex.widget;
using alsavex.constants;
using PullToRefresh;
using alsavex.common;
using alsavex.util;
using Android.Content.PM;

namespace alsavex
{
    [Activity(Label = "ActivityOrderInfo", Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActivityOrderInfo : BaseActivity
    {
        /// <summary>
        /// Starts as an empty OrderInfo so the field is never null; GetInfo replaces it through ref
        /// on the worker thread before setControlValue reads it.
        /// </summary>
        OrderInfo orderInfo = new OrderInfo();

        View layout_express;
        TextView tv_status;
        TextView tv_express_web;
        TextView tv_receive_name, tv_receive_phone, tv_receive_address;
        TextView tv_invoice;
        TextView tv_orderinfo;
        myListView listView;

        TextView tv_express_self, tv_express_company, tv_express_code;
        View layout_express_company, layout_express_code;
        View v_line1, v_line2, v_line3, v_line4;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityOrderInfo);
            // setupView must run before either load starts, because the UI-thread callbacks of
            // both loads use the view fields it assigns.
            setupBackView();
            setupView();
            // Both loads read the same extra and run at the same time, so the header section and
            // the item list can appear in either order.
            loadData(Intent.GetStringExtra("ID"));
            loadDataDetail(Intent.GetStringExtra("ID"));
        }

        private void setupView()
        {
            this.FindViewById<TextView>(Resource.Id.txt_title_title).Text = "订单详情";
            layout_express = this.FindViewById<View>(Resource.Id.layout_express);
            tv_status = this.FindViewById<TextView>(Resource.Id.tv_status);
            tv_express_self = this.FindViewById<TextView>(Resource.Id.tv_express_self);
            tv_express_company = this.FindViewById<TextView>(Resource.Id.tv_express_company);
            tv_express_code = this.FindViewById<TextView>(Resource.Id.tv_express_code);
            layout_express_company = this.FindViewById<View>(Resource.Id.layout_express_company);
            layout_express_code = this.FindViewById<View>(Resource.Id.layout_express_code);
            tv_express_web = this.FindViewById<TextView>(Resource.Id.tv_express_web);

            tv_receive_name = this.FindViewById<TextView>(Resource.Id.tv_receive_name);
            tv_receive_phone = this.FindViewById<TextView>(Resource.Id.tv_receive_phone);
            tv_receive_address = this.FindViewById<TextView>(Resource.Id.tv_receive_address);

            tv_invoice = this.FindViewById<TextView>(Resource.Id.tv_invoice);
            tv_orderinfo = this.FindViewById<TextView>(Resource.Id.tv_orderinfo);
            listView = this.FindViewById<myListView>(Resource.Id.listView);
            v_line1 = this.FindViewById<View>(Resource.Id.v_line1);
            v_line2 = this.FindViewById<View>(Resource.Id.v_line2);
            v_line3 = this.FindViewById<View>(Resource.Id.v_line3);
            v_line4 = this.FindViewById<View>(Resource.Id.v_line4);
        }

        private void setControlValue()
        {
            // Hides the express block first so it stays hidden for statuses below 2; it is shown
            // again further down only for shipped states.
            layout_express.Visibility = v_line2.Visibility = ViewStates.Gone;

            // Status codes "0" to "4" map to labels, and "2" and "3" share the same label. Any
            // other code leaves the label's text as it was.
            if (orderInfo.ORDERSTATUS == "0")
            {
                tv_status.Text = "待付款";
            }
            else if (orderInfo.ORDERSTATUS == "1")
            {
                tv_status.Text = "待发货";
            }
            else if (orderInfo.ORDERSTATUS == "2")
            {
                tv_status.Text = "待收货";
            }
            else if (orderInfo.ORDERSTATUS == "3")
            {
                tv_status.Text = "待收货";
            }
            else if (orderInfo.ORDERSTATUS == "4")
            {
                tv_status.Text = "订单完成";
            }

            // Compares as a number, so any status of 2 or above reveals the delivery block,
            // including codes above 4 that got no label. For example, "3" parses to 3 and the
            // block is shown.
            if (int.Parse(orderInfo.ORDERSTATUS) >= 2)
            {
                layout_express.Visibility = ViewStates.Visible;
                // If the company equals the fixed self-delivery label, only that label is shown
                // and the company and tracking-number rows are hidden. Otherwise both rows are
                // shown, filled with the company and the code.
                if (orderInfo.EXPRESS_COMPANY == "商家配送")
                {
                    tv_express_self.Visibility = ViewStates.Visible;
                    tv_express_self.Text = orderInfo.EXPRESS_COMPANY;
                    layout_express_code.Visibility = layout_express_company.Visibility = ViewStates.Gone;
                }
                else
                {
                    tv_express_self.Visibility = ViewStates.Gone;
                    layout_express_code.Visibility = layout_express_company.Visibility = ViewStates.Visible;
                    tv_express_company.Text = orderInfo.EXPRESS_COMPANY;
                    tv_express_code.Text = orderInfo.EXPRESS_CODE;
                }
            }

            tv_receive_name.Text = "收货人：" + orderInfo.RECEIVE_NAME;
            tv_receive_phone.Text =orderInfo.RECEIVE_PHONE;
            tv_receive_address.Text = "收货地址：" + orderInfo.RECEIVE_ADDRESS;

            if (orderInfo.INVOICE_USE == "1")
            {
                tv_invoice.Text = "发票抬头：" + orderInfo.INVOICE_TITLE;
            }
            else
            {
                tv_invoice.Text = "不开发票";
            }

            // Cleared before appending, so the summary holds exactly the five lines built below.
            tv_orderinfo.Text = "";
            tv_orderinfo.Append("订单编号：" + orderInfo.ORDERCODE + "\n");
            tv_orderinfo.Append("订单日期：" + orderInfo.CREATETIME + "\n");
            // Each amount goes through Utilitys.FormatMoney and gets the ¥ prefix; only the last
            // line has no trailing newline.
            tv_orderinfo.Append("订单金额：¥" + Utilitys.FormatMoney(orderInfo.COUNTMONEY) + "\n");
            tv_orderinfo.Append("抵现金额：¥" + Utilitys.FormatMoney(orderInfo.COUPONMONEY) + "\n");
            tv_orderinfo.Append("付款金额：¥" + Utilitys.FormatMoney(orderInfo.PAYMONEY));
            // On click, copies the tracking number to the clipboard, tells the user, and then
            // opens the tracking web page through Common.OpenWeb.
            tv_express_web.Click += delegate 
            {
                Common.Copy(this, orderInfo.EXPRESS_CODE);
                myToast.Show(this, "物流单号已复制到剪贴板", ToastLength.Long);

                Common.OpenWeb(this, "http://11183.com.cn/");
                
            };
        }

        /// <summary>
        /// 读取订单基本信息
        /// </summary>
        /// <param name="id">订单ID</param>
        private void loadData(string id)
        {
            // Shows a blocking loading dialog while GetInfo runs inside LoadingDialogRun. A return
            // value of 0 means success.
            new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
            {
                int ret = new OrderMgr().GetInfo(id, ref orderInfo);
                if (ret == 0)
                {
                    // Views may only be changed on the UI thread, so filling them is posted back
                    // there once orderInfo is populated.
                    this.RunOnUiThread(setControlValue);
                }
                else
                {
                    myToast.Show(this, "读取数据失败 " +ret.ToString(), ToastLength.Long);
                }
            });
            
        }

        private void loadDataDetail(string id)
        {
            // Filled by reference inside the background task and then captured by the UI callback
            // that builds the adapter.
            List<OrderReport> orderlist = new List<OrderReport>();

            System.Threading.Tasks.Task.Run
            (
                () =>
                {
                    int ret = new OrderMgr().GetOrderDetailList(id, ref orderlist);
                    
                    if (ret == 0)
                    {
                        this.RunOnUiThread(() =>
                        {
                            // A new adapter gets the whole list. The list height is recomputed
                            // from its rows only after the adapter is set, because before that
                            // there are no rows to measure.
                            OrderInfoAdapter adapter = new OrderInfoAdapter(this);
                            adapter.setData(orderlist);
                            listView.Adapter = adapter;
                            utilitys.SetListViewHeightBasedOnChildren(listView, 1);
                        });
                    }
                    else
                    {
                        myToast.Show(this, "读取数据失败 " + ret.ToString(), ToastLength.Long);
                    }
                }
            );
        }
    }
}
