/*
 * Lists banks with tick marks showing whether each supports debit and credit cards. The caller
 * fills the public lists field with Card entries. GetView binds the entry at each position to a
 * recycled or newly inflated row, using a holder cached on the row view.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Widget;
using Android.Views;
using static alsavex.Pay.CIBPay.SupportBank;

namespace alsavex.bll
{
    public class CibpaySupportBank_Adapter : BaseAdapter
    {
        private Activity activity = null;
        public List<Card> lists = null;
        public CibpaySupportBank_Adapter(Activity aty)
        {
            activity = aty;
            lists = new List<Card>();
        }

        /// <summary>
        /// This empties the list without notifying, so callers must call NotifyDataSetChanged for
        /// the list to redraw.
        /// </summary>
        public void Clear()
        {
            lists.Clear();
        }
        public override int Count
        {
            get
            {
                return lists.Count;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return lists[position];
        }

        public override long GetItemId(int position)
        {
            // The row position serves as the id, so an id does not stay with a bank when the list
            // changes.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = activity.LayoutInflater.Inflate(Resource.Layout.item_cibbank, null, false);
                holder = new ViewHolder();
                holder.tv_bankname = convertView.FindViewById<TextView>(Resource.Id.tv_bankname);
                holder.tv_support0 = convertView.FindViewById<TextView>(Resource.Id.tv_support0);
                holder.tv_support1 = convertView.FindViewById<TextView>(Resource.Id.tv_support1);
                // The holder is stored under the item_cibquick id as its key, and the recycled
                // branch reads it back with the same key.
                convertView.SetTag(Resource.Layout.item_cibquick, holder);
            }
            else
            {
                holder = (ViewHolder)convertView.GetTag(Resource.Layout.item_cibquick);
            }



            Card c = lists[position];
            holder.tv_bankname.Text = c.BankName;
            holder.tv_support0.Text = c.SupportDebit?"√":" ";
            // A tick marks support. Otherwise the cell shows a single space.
            holder.tv_support1.Text = c.SupportCredit ? "√" : " ";

            return convertView;
        }

        private ViewHolder holder = null;
        public class ViewHolder : Java.Lang.Object
        {
            public TextView tv_bankname;
            public TextView tv_support0;
            public TextView tv_support1;
        }
    }

}
