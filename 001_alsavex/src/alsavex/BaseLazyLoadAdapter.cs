/*
 * Base list adapter that triggers paging when the last row is drawn. Subclasses supply the row
 * count, the row views and the more-data and load-failed checks. GetView calls loadMoreData
 * whenever it draws a row that isLoadingPosition marks as last while more data exists. It still
 * returns the normal data view for that row.
 */
using System;
using alsavex.business;
using alsavex.model;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace alsavex 
{
    public abstract class BaseLazyLoadAdapter : BaseAdapter
    {
        protected Activity mContext;
        public static int VIEW_TYPE_LOADING = 0;
        public static int VIEW_TYPE_USER = 1;

        public bool isAsync { get; set; }
        public bool isLoading { get; set; }

        public BaseLazyLoadAdapter(Activity context)
        {
            mContext = context;
        }

        public override int Count
        {
            get
            {
                int nCount = getDataCount();
                return nCount;
            }
        }

        /// <summary>
        /// The row that triggers loading reports type 0, and all other rows report type 1.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (isLoadingPosition(position))
            {
                return VIEW_TYPE_LOADING;
            }
            return VIEW_TYPE_USER;
        }

        /// <summary>
        /// Must equal the number of distinct values GetItemViewType returns, because Android
        /// requires each type to be below this count.
        /// </summary>
        public override int ViewTypeCount
        {
            get { return 2; }
        }


        public void RunOnUI(Action action)
        {
            mContext.RunOnUiThread(action);
        }


        /// <summary>
        /// This can run more than once for the same last row, for example on a redraw, so
        /// loadMoreData must tolerate repeated calls.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (isLoadingPosition(position))
            {
                loadMoreData();
            }


            return getDataView(position, convertView, parent);
        }

        /// <summary>
        /// With 10 rows, position 9 gives 9 + 1 &gt;= 10 and is the loading position if hasMoreData
        /// is true. Position 8 is not.
        /// </summary>
        public bool isLoadingPosition(int position)
        {
            if (position + 1 >= this.getDataCount() && hasMoreData())
            {
                return true;
            }
            return false;
        }


        protected abstract int getDataCount();
        protected abstract View getDataView(int position, View convertView, ViewGroup parent);
        protected abstract bool hasMoreData();
        protected abstract bool isLoadFailed();

        public abstract void loadMoreData();
      
    }
}
