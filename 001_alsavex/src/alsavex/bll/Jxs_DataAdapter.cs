/*
 * Gives the dealer-management screens one list adapter base. GetView inflates the subclass's
 * layout only for a new row, calls Created once on it, then calls Bind for every position shown.
 * Subclasses with clickable parts store the row position in a view tag during Bind and read it
 * back with PositionOf in handlers attached in Created, because a recycled row changes position
 * without its handlers being recreated. The settlement-list and pending-order adapters also expose
 * setJS and setSend to mark a row confirmed or shipped in place.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using alsavex.common;
using alsavex.model;

namespace alsavex.bll
{
    /// <summary>
    /// 经销商管理各列表的适配器：一行一个布局，Bind 填文字
    /// </summary>
    public abstract class Jxs_DataAdapter<T> : myBaseAdapter<T>
    {
        /// <summary>
        /// Layout resource inflated for each new row; each subclass fixes it in its constructor.
        /// </summary>
        private int layoutId;

        protected Jxs_DataAdapter(Activity aty, int layout) : base(aty)
        {
            layoutId = layout;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(layoutId, null, false);
                // Runs once per inflated view, so handlers added here must not capture a position
                // or an item.
                Created(convertView);
            }
            // Runs for new and recycled rows alike, so every field and tag a row shows must be set
            // here.
            Bind(convertView, lists[position], position);
            return convertView;
        }

        /// <summary>
        /// 新建一行时挂事件；行号放在 layout_item 的 tag 里
        /// </summary>
        protected virtual void Created(View v) { }

        protected abstract void Bind(View v, T item, int position);

        /// <summary>
        /// Looks up the child on each bind; the row layout must hold a TextView with that ID.
        /// </summary>
        protected static void SetText(View v, int id, string text)
        {
            v.FindViewById<TextView>(id).Text = text;
        }

        /// <summary>
        /// Reads the position tag keyed by Resource.Id.layout_item from the clicked view itself, so
        /// Bind must tag every view that has a handler, child views included.
        /// </summary>
        protected int PositionOf(object sender)
        {
            return int.Parse(((View)sender).GetTag(Resource.Id.layout_item).ToString());
        }
    }

    /// <summary>
    /// 会员列表
    /// </summary>
    public class Jxs_hy_list_DataAdapter : Jxs_DataAdapter<jxs_hy_list>
    {
        public Jxs_hy_list_DataAdapter(Activity aty) : base(aty, Resource.Layout.activity_jxs_manager_hy_list_item) { }

        protected override void Bind(View v, jxs_hy_list item, int position)
        {
            SetText(v, Resource.Id.tv_username, item.DLZH);
            SetText(v, Resource.Id.tv_name, item.XM);
            SetText(v, Resource.Id.tv_saleman, item.SALESMANNAME);
            SetText(v, Resource.Id.tv_usedate, item.USEDATE);
        }
    }

    /// <summary>
    /// 活跃会员(登录次数)
    /// </summary>
    public class Jxs_hy_active_DataAdapter : Jxs_DataAdapter<jxs_hy_active>
    {
        public Jxs_hy_active_DataAdapter(Activity aty) : base(aty, Resource.Layout.activity_jxs_manager_hy_active_item) { }

        protected override void Bind(View v, jxs_hy_active item, int position)
        {
            SetText(v, Resource.Id.tv_username, item.DLZH);
            SetText(v, Resource.Id.tv_name, item.XM);
            SetText(v, Resource.Id.tv_num, item.CNT);
        }
    }

    /// <summary>
    /// 会员消费
    /// </summary>
    public class Jxs_hy_consume_DataAdapter : Jxs_DataAdapter<jxs_hy_consume>
    {
        public Jxs_hy_consume_DataAdapter(Activity aty) : base(aty, Resource.Layout.activity_jxs_manager_hy_consume_item) { }

        protected override void Bind(View v, jxs_hy_consume item, int position)
        {
            SetText(v, Resource.Id.tv_username, item.DLZH);
            SetText(v, Resource.Id.tv_name, item.XM);
            SetText(v, Resource.Id.tv_money, "￥" + Utilitys.FormatMoney(item.COUNTMONEY));
        }
    }

    /// <summary>
    /// 结算单列表：点行看结算明细(可确认结算)，点提成看提成明细
    /// </summary>
    public class Jxs_js_list_DataAdapter : Jxs_DataAdapter<jxs_js_list>
    {
        private const int RequestCode_JSMX = 100;   //JxsManagerJSActivity.requestCode_JSMX

        public Jxs_js_list_DataAdapter(Activity aty) : base(aty, Resource.Layout.activity_jxs_manager_js_item) { }

        protected override void Created(View v)
        {
            v.Click += (s, e) =>
            {
                // A tap on the row opens the settlement detail with the settlement's ID, number,
                // status and amounts as extras, and waits for a result.
                jxs_js_list js = lists[PositionOf(s)];
                var intent = new Intent(activity, typeof(JxsManagerJSDetailActivity));
                intent.PutExtra("jsdid", js.ID);
                intent.PutExtra("dh", js.JSDH);
                intent.PutExtra("zt", js.ZT);
                intent.PutExtra("bqddje", js.BQDDJE);
                intent.PutExtra("zfbsxf", js.ZFBSXF);
                intent.PutExtra("wxsxf", js.WXSXF);
                intent.PutExtra("ylsxf", js.YLSXF);
                intent.PutExtra("bqyf", js.BQYF);
                activity.StartActivityForResult(intent, RequestCode_JSMX);
            };
            // The commission cell has its own handler, so tapping it opens the commission detail
            // instead of the settlement detail.
            v.FindViewById(Resource.Id.tv_bqtcys).Click += (s, e) =>
            {
                jxs_js_list js = lists[PositionOf(s)];
                var intent = new Intent(activity, typeof(JxsManagerJSTCDetailActivity));
                intent.PutExtra("jsdid", js.ID);
                intent.PutExtra("dh", js.JSDH);
                intent.PutExtra("bqtcje", js.BQTCYS);
                activity.StartActivity(intent);
            };
        }

        protected override void Bind(View v, jxs_js_list item, int position)
        {
            // The row's position tag is read back by the row click handler added in Created.
            v.SetTag(Resource.Id.layout_item, position);
            // The commission cell is the sender of its own clicks, so it carries its own copy of
            // the position tag.
            v.FindViewById(Resource.Id.tv_bqtcys).SetTag(Resource.Id.layout_item, position);
            SetText(v, Resource.Id.tv_dh, item.JSDH);
            SetText(v, Resource.Id.tv_date, item.BTIME + " - " + item.ETIME);
            SetText(v, Resource.Id.tv_je, "￥" + Utilitys.FormatMoney(item.BQDDJE));
            SetText(v, Resource.Id.tv_bqtcys, "￥" + Utilitys.FormatMoney(item.BQTCYS));
            SetText(v, Resource.Id.tv_sjjsje, "￥" + Utilitys.FormatMoney(item.SJJSJE));
            SetText(v, Resource.Id.tv_zt, item.ZT_Alias);
        }

        /// <summary>
        /// 结算单已确认
        /// </summary>
        public void setJS(string jsdid)
        {
            // Only the first row with the given ID is changed; an unknown ID leaves the list
            // untouched and skips the redraw.
            jxs_js_list js = lists.Find(p => p.ID == jsdid);
            if (js != null)
            {
                // Sets status code "2" and redraws; the status text shown comes from ZT_Alias.
                js.ZT = "2";
                NotifyDataSetChanged();
            }
        }
    }

    /// <summary>
    /// 结算订单明细
    /// </summary>
    public class Jxs_js_detail_DataAdapter : Jxs_DataAdapter<jxs_js_detail>
    {
        public Jxs_js_detail_DataAdapter(Activity aty) : base(aty, Resource.Layout.activity_jxs_manager_js_detail_item) { }

        protected override void Bind(View v, jxs_js_detail item, int position)
        {
            SetText(v, Resource.Id.tv_orderno, item.DDBH);
            SetText(v, Resource.Id.tv_spmc, item.SPMC);
            SetText(v, Resource.Id.tv_sl, item.SL);
            SetText(v, Resource.Id.tv_dj, Utilitys.FormatMoney(item.DJ));
            SetText(v, Resource.Id.tv_je, Utilitys.FormatMoney(item.JE));
            SetText(v, Resource.Id.tv_yj, Utilitys.FormatMoney(item.YJ));
            SetText(v, Resource.Id.tv_sjjsje, Utilitys.FormatMoney(item.SJJSJE));
            SetText(v, Resource.Id.tv_date, item.QRSHSJ);
        }
    }

    /// <summary>
    /// 结算提成明细
    /// </summary>
    public class Jxs_js_tc_detail_DataAdapter : Jxs_DataAdapter<jxs_js_tc_detail>
    {
        public Jxs_js_tc_detail_DataAdapter(Activity aty) : base(aty, Resource.Layout.activity_jxs_manager_js_tc_detail_item) { }

        protected override void Bind(View v, jxs_js_tc_detail item, int position)
        {
            SetText(v, Resource.Id.tv_orderno, item.DDBH);
            SetText(v, Resource.Id.tv_spmc, item.SPMC);
            SetText(v, Resource.Id.tv_sl, item.SL);
            SetText(v, Resource.Id.tv_dj, Utilitys.FormatMoney(item.DJ));
            SetText(v, Resource.Id.tv_je, Utilitys.FormatMoney(item.JE));
            SetText(v, Resource.Id.tv_tcbl, item.TCBL);
            SetText(v, Resource.Id.tv_tcje, Utilitys.FormatMoney(item.TCJE));
            SetText(v, Resource.Id.tv_date, item.CJSJ);
        }
    }

    /// <summary>
    /// 待发货订单：状态1(等待发货)的行可点发货
    /// </summary>
    public class Jxs_js_orders_DataAdapter : Jxs_DataAdapter<OrderReport>
    {
        /// <summary>
        /// List view handed to BmpCache when order images are loaded.
        /// </summary>
        private ListView listView;

        public Jxs_js_orders_DataAdapter(Activity aty, ListView lv) : base(aty, Resource.Layout.activity_jxs_manager_orders_list_item)
        {
            listView = lv;
        }

        protected override void Created(View v)
        {
            v.FindViewById(Resource.Id.btn_send).Click += (s, e) =>
            {
                var intent = new Intent(activity, typeof(JxsManagerOrdersSendActivity));
                intent.PutExtra("ID", lists[PositionOf(s)].orderid);
                // Request code 100 is the same number the settlement-list adapter uses for its
                // detail request.
                activity.StartActivityForResult(intent, 100);
            };
        }

        protected override void Bind(View v, OrderReport item, int position)
        {
            v.FindViewById(Resource.Id.btn_send).SetTag(Resource.Id.layout_item, position);
            // The send button is shown only for status "1" and hidden otherwise, so a recycled row
            // never keeps a button from an earlier order.
            v.FindViewById(Resource.Id.btn_send).Visibility = item.orderstatus == "1" ? ViewStates.Visible : ViewStates.Gone;
            ImageView iv = v.FindViewById<ImageView>(Resource.Id.iv_image);
            // The image view is tagged with its URL, and the cache receives the list view rather
            // than the image view.
            iv.Tag = item.url;
            BmpCache.SetBmp(item.url, listView);
            SetText(v, Resource.Id.tv_ordercode, item.ordercode);
            SetText(v, Resource.Id.tv_createtime, item.createtime);
            // mcjx is shown; spmc replaces it when mcjx is empty or whitespace.
            SetText(v, Resource.Id.tv_spmc, string.IsNullOrWhiteSpace(item.mcjx) ? item.spmc : item.mcjx);
            SetText(v, Resource.Id.tv_sl, "x " + item.sl);
            SetText(v, Resource.Id.tv_paymoney, "￥" + Utilitys.FormatMoney(item.je));
            SetText(v, Resource.Id.tv_status, item.orderstatus_name);
        }

        /// <summary>
        /// 订单已发货
        /// </summary>
        public void setSend(string orderid)
        {
            // Every row with this order ID is updated, not only the first, and the list redraws
            // even when none matched.
            foreach (OrderReport order in lists.FindAll(p => p.orderid == orderid))
            {
                order.orderstatus = "2";
                order.orderstatus_name = "已发货";
            }
            NotifyDataSetChanged();
        }
    }
}
