/*
 * Backs the shopping-cart list, keeping each row's selection and quantity in
 * ShoppingCartInfo._Sele and _Num. Every change to these calls recount, which raises
 * SelectSumEvent with the selected count and total. Quantity edits update the screen at once and
 * send the new quantity to the server in the background. Deletes and follow requests make their
 * network calls off the UI thread and report the outcome to the caller's Handler as message codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using alsavex.common;

namespace alsavex.bll
{
    /// <summary>
    /// 购物车列表：勾选、改数量、删除、加关注；勾选或数量变化时由 SelectSumEvent 报告件数和金额
    /// </summary>
    public class ShoppingCartAdapter : myBaseAdapter<ShoppingCartInfo>
    {
        private Handler handler;        // 1删除成功 2删除失败

        public event Action<int, decimal> SelectSumEvent;

        public ShoppingCartAdapter(Activity aty, Handler h, ListView lv) : base(aty)
        {
            handler = h;
        }

        /// <summary>
        /// 后台重新读取购物车
        /// </summary>
        public void refreshData()
        {
            Task.Run(() =>
            {
                List<ShoppingCartInfo> listTmp = new List<ShoppingCartInfo>();
                // Loads this user's cart rows matching the filter; on error a toast is shown and
                // the old list stays. Otherwise recount then reports the selection of the new
                // list.
                int ret = NetworkManager.ShoppingCartListAsk("and a.SCBZ=0 and a.sl>0 and a.ItemType=0 and isnull(orderid,'')='' and a.HYBID=" + NetworkManager.UserId, ref listTmp);
                if (ret != 0)
                {
                    myToast.Show(activity, myToast.GetNetError(ret));
                    return;
                }
                activity.RunOnUiThread(() =>
                {
                    lists = listTmp;
                    NotifyDataSetChanged();
                    recount();
                });
            });
        }

        /// <summary>
        /// 选中行的购物车ID、商品ID、数量，逗号结尾
        /// </summary>
        public void getCheckData(ref string ids, ref string spids, ref string nums)
        {
            // Values are appended to whatever the strings already hold; for selected IDs 5 and 8,
            // ids gains "5,8,".
            foreach (ShoppingCartInfo p in lists.Where(p => p._Sele))
            {
                ids += p.ID + ",";
                spids += p.SPBID + ",";
                nums += p._Num + ",";
            }
        }

        public int getCheckCount()
        {
            return lists.Count(p => p._Sele);
        }

        public void CheckAll(bool check)
        {
            lists.ForEach(p => p._Sele = check);
            NotifyDataSetChanged();
            recount();
        }

        /// <summary>
        /// 选中商品加关注，返回新加关注的件数(已关注过的不算)
        /// </summary>
        public int jgzCheck()
        {
            int count = 0;
            // The selection is copied first. An item counts only when both network calls return 0,
            // and the calls run on the caller's thread.
            foreach (ShoppingCartInfo p in lists.Where(p => p._Sele).ToList())
            {
                if (NetworkManager.CheckAttention(1, NetworkManager.UserId, "0", p.SPBID) == 0
                    && NetworkManager.AddAttention(NetworkManager.UserId, "0", p.SPBID, p.JG, "0") == 0)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 删除选中商品(在后台线程调用)，调用方随后刷新列表
        /// </summary>
        public void doDeleteCheck()
        {
            bool ok = true;
            // The selection is copied because the removals are posted to the UI thread while this
            // loop is still running.
            foreach (ShoppingCartInfo p in lists.Where(p => p._Sele).ToList())
            {
                if (NetworkManager.DelShoppingCartInfo(p.ID) == 0)
                    activity.RunOnUiThread(() => lists.Remove(p));
                else
                    ok = false;
            }
            // One failed delete makes the whole batch report 2.
            handler.SendEmptyMessage(ok ? 1 : 2);
        }

        /// <summary>
        /// 重新计算选中件数和金额
        /// </summary>
        public void recount()
        {
            var sele = lists.Where(p => p._Sele).ToList();
            // JG is parsed as a decimal for each selected row; JG "12.50" with _Num 3 adds 37.50.
            decimal money = sele.Sum(p => decimal.Parse(p.JG) * p._Num);
            if (SelectSumEvent != null)
                SelectSumEvent(sele.Count, money);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.customer_item, null, false);
                convertView.FindViewById<CheckBox>(Resource.Id.mCbox_selected).Click += (s, e) =>
                {
                    itemOf(s)._Sele = ((CheckBox)s).Checked;
                    recount();
                };
                convertView.FindViewById(Resource.Id.mButton_dec).Click += (s, e) => changeNum(itemOf(s), -1);
                convertView.FindViewById(Resource.Id.mButton_add).Click += (s, e) => changeNum(itemOf(s), 1);
                convertView.FindViewById<EditText>(Resource.Id.mEdittext_sl).TextChanged += (s, e) =>
                {
                    int num;
                    // Bind writes _Num into this field, which raises TextChanged with an equal
                    // number and so does not call changeNum again; non-numeric text is ignored.
                    if (int.TryParse(((EditText)s).Text, out num) && num != itemOf(s)._Num)
                        changeNum(itemOf(s), num - itemOf(s)._Num);
                };
                convertView.FindViewById(Resource.Id.mLinearlayout_sc).Click += (s, e) =>
                {
                    ShoppingCartInfo info = itemOf(s);
                    Task.Run(() =>
                    {
                        // A single-row delete removes the row and recounts only on success, then
                        // posts 1 or 2.
                        bool ok = NetworkManager.DelShoppingCartInfo(info.ID) == 0;
                        if (ok)
                            activity.RunOnUiThread(() => { lists.Remove(info); recount(); });
                        handler.SendEmptyMessage(ok ? 1 : 2);
                    });
                };
                convertView.FindViewById(Resource.Id.mLinearlayout_jgz).Click += (s, e) =>
                {
                    ShoppingCartInfo info = itemOf(s);
                    Task.Run(() =>
                    {
                        int ret = NetworkManager.CheckAttention(1, NetworkManager.UserId, "0", info.SPBID);
                        if (ret == 0)
                            ret = NetworkManager.AddAttention(NetworkManager.UserId, "0", info.SPBID, info.JG, "0") == 0 ? 0 : -2;
                        // Posts 3 when the follow succeeded, 4 when CheckAttention returned -1,
                        // and 5 for any other failure.
                        handler.SendEmptyMessage(ret == 0 ? 3 : ret == -1 ? 4 : 5);
                    });
                };
            }

            ShoppingCartInfo m_Info = lists[position];
            // Every view that has a handler carries the row position under the same tag key, and
            // itemOf reads it back when that view is clicked.
            foreach (int id in new[] { Resource.Id.mCbox_selected, Resource.Id.mButton_dec, Resource.Id.mButton_add, Resource.Id.mEdittext_sl, Resource.Id.mLinearlayout_sc, Resource.Id.mLinearlayout_jgz })
                convertView.FindViewById(id).SetTag(Resource.Id.mCbox_selected, position);

            BmpCache.SetBmp(m_Info.URL, convertView.FindViewById<ImageView>(Resource.Id.mProduct_image), Defines.ListImgInSampleSize);
            convertView.FindViewById<CheckBox>(Resource.Id.mCbox_selected).Checked = m_Info._Sele;
            convertView.FindViewById<TextView>(Resource.Id.mProduct_name).Text = m_Info.MCJX;
            convertView.FindViewById<TextView>(Resource.Id.mProduct_price_dj).Text = "￥" + Utilitys.FormatMoney(m_Info.JG);
            convertView.FindViewById<TextView>(Resource.Id.mProduct_price_hj).Text = "￥" + Utilitys.FormatMoney(decimal.Parse(m_Info.JG) * m_Info._Num);
            convertView.FindViewById<EditText>(Resource.Id.mEdittext_sl).Text = m_Info._Num.ToString();
            return convertView;
        }

        private ShoppingCartInfo itemOf(object sender)
        {
            return lists[int.Parse(((View)sender).GetTag(Resource.Id.mCbox_selected).ToString())];
        }

        private void changeNum(ShoppingCartInfo info, int add)
        {
            // Quantity never drops below 1: _Num 1 with add -1 stays 1, and typing 0 over 3 gives
            // max(1, 0) = 1.
            info._Num = Math.Max(1, info._Num + add);
            NotifyDataSetChanged();
            recount();
            int num = info._Num;
            // The quantity is copied before the task starts, so the server receives the value just
            // set.
            Task.Run(() => NetworkManager.OrderRefresh(info.ID, num.ToString()));
        }
    }
}
