/*
 * Lists products the user has supported, showing each one's image, name, total amount and points,
 * and opens the product detail page when a row is tapped.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using alsavex.common;
using alsavex.model;

namespace alsavex.bll
{
    /// <summary>
    /// 为你支持的商品：图片、名称、累计金额、积分；点击看商品详情
    /// </summary>
    public class MySupport_Adapter : myBaseAdapter<MySupport_Sell>
    {
        public MySupport_Adapter(Activity aty) : base(aty)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.activity_my_support_item, null, false);
                // The handler is attached once per inflated row and finds the item through the
                // position in the row's tag, which GetView resets on every bind.
                convertView.Click += (s, e) => Common.ShowProductDetail(activity, lists[int.Parse(((View)s).GetTag(Resource.Id.layout_item).ToString())].ID);
            }
            MySupport_Sell item = lists[position];
            convertView.SetTag(Resource.Id.layout_item, position);
            BmpCache.SetBmp(item.URL, convertView.FindViewById<ImageView>(Resource.Id.iv_image), 2);
            convertView.FindViewById<TextView>(Resource.Id.tv_name).Text = item.SPMC;
            convertView.FindViewById<TextView>(Resource.Id.tv_money).Text = "￥" + Utilitys.FormatMoney(item.COUNTMONEY);
            convertView.FindViewById<TextView>(Resource.Id.tv_integral).Text = item.JF + " 分";
            return convertView;
        }
    }
}
