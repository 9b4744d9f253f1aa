/*
 * Adapter that feeds product index rows to a list. RefreshData fetches the rows through zz_HomeMgr
 * on a thread-pool task. Only on success does it replace lists and notify the view, and it does
 * both on the UI thread. GetView, which runs on the UI thread, therefore reads a complete list. On
 * a failed fetch the old rows stay and a toast shows the network error.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using alsavex.bll;
using alsavex.common;
using alsavex.model;

namespace alsavex
{
    /// <summary>
    /// 首页商品指数列表
    /// </summary>
    public class zzMainProductAdapter : myBaseAdapter<zz_SPB_ZS>
    {
        public zzMainProductAdapter(Activity aty) : base(aty)
        {
        }

        /// <summary>
        /// 后台取数据，取完在UI线程刷新列表
        /// </summary>
        public void RefreshData()
        {
            Task.Run(() =>
            {
                List<zz_SPB_ZS> list = new List<zz_SPB_ZS>();
                int ercode = new zz_HomeMgr().GetSPZSList(ref list);
                // Any non-zero code keeps the current rows; nothing is cleared.
                if (ercode != 0)
                {
                    myToast.Show(activity, myToast.GetNetError(ercode));
                    return;
                }
                // Swapping lists and calling NotifyDataSetChanged together on the UI thread keeps
                // the count the list view sees in step with the rows GetView reads.
                activity.RunOnUiThread(() =>
                {
                    lists = list;
                    NotifyDataSetChanged();
                });
            });
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is refilled in place. Inflation happens only when no row is offered
            // for reuse.
            if (convertView == null)
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.zz_activity_main_item, null, false);

            zz_SPB_ZS item = lists[position];
            // Image loading goes through BmpCache with the argument 2; the text fields are set
            // directly below.
            BmpCache.SetBmp(item.SPTP, convertView.FindViewById<ImageView>(Resource.Id.iv_img), 2);
            convertView.FindViewById<TextView>(Resource.Id.tv_spname).Text = item.SPMC;
            convertView.FindViewById<TextView>(Resource.Id.tv_jg1).Text = item.JG1;
            convertView.FindViewById<TextView>(Resource.Id.tv_jgzd1).Text = item.JGZD1;
            convertView.FindViewById<TextView>(Resource.Id.tv_jg2).Text = item.JG2;
            convertView.FindViewById<TextView>(Resource.Id.tv_jgzd2).Text = item.JGZD2;
            convertView.FindViewById<TextView>(Resource.Id.tv_jg3).Text = item.JG3;
            convertView.FindViewById<TextView>(Resource.Id.tv_jgzd3).Text = item.JGZD3;
            convertView.FindViewById<TextView>(Resource.Id.tv_jg4).Text = item.JG4;
            convertView.FindViewById<TextView>(Resource.Id.tv_jgzd4).Text = item.JGZD4;
            return convertView;
        }
    }
}
