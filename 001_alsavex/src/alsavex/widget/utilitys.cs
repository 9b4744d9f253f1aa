/*
 * Small activity helpers: an error icon sized for drawing, an empty-data placeholder for a
 * ListView, and a static routine that sets a list's or grid's height to the sum of its measured
 * rows.
 */
using System;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Graphics.Drawables;
using Android.Content;

namespace alsavex.widget
{
    public class utilitys
    {
        private Activity activity;
        public utilitys(Activity aty)
        {
            this.activity = aty;
        }

        public Drawable GetEditTextErrorIco()
        {
            Drawable drawable_e = activity.Resources.GetDrawable(Resource.Drawable.login_err_ico);
            // Gives the icon a 20 by 20 pixel bounds box, which a drawable needs before it can be
            // drawn, for example as an EditText error icon.
            drawable_e.SetBounds(0, 0, 20, 20);

            return drawable_e;
        }

        public void SetEmptyDataView(ListView listview, string msg = "暂无数据")
        {
            // The placeholder is added to the list's parent so that it is in the view tree.
            // EmptyView then shows it while the adapter is empty.
            View view = activity.LayoutInflater.Inflate(Resource.Layout.emptyview, null);
            ((ViewGroup)listview.Parent).AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));


            TextView tv = view.FindViewById<TextView>(Resource.Id.textview_empty_msg);
            tv.Text = msg;


            listview.EmptyView = view;
        }


       public static void SetListViewHeightBasedOnChildren(AbsListView listView,int column=1)
        {
            // 获取ListView对应的Adapter
            IListAdapter listAdapter = listView.Adapter;
            if (listAdapter == null)
            {
                return;
            }

            int totalHeight = 0;
            int maxHeight = 0;
            // Items are taken in rows of column items, and each row adds its tallest item to the
            // total. Example: 5 items and column 2 give rows {0,1}, {2,3} and {4}, because i moves
            // on by column on each pass.
            for (int i = 0; i < listAdapter.Count; i++)
            { // listAdapter.getCount()返回数据项的数目
                maxHeight = 0;
                for(int j=0;j<column;j++)
                {
                    int index = i + j;
                    if (index >= listAdapter.Count)
                        break;
                    View listItem = listAdapter.GetView(index, null, listView); // 计算子项View 的宽高
                    // Measure(0, 0) passes UNSPECIFIED specs, so each item reports its natural
                    // height.
                    listItem.Measure(0, 0); // 统计所有子项的总高度

               
                    maxHeight = Math.Max(maxHeight, listItem.MeasuredHeight);
                }
                Android.Util.Log.Debug("maxHeight:", i + "+"+ maxHeight);
                totalHeight += maxHeight;
                if (column > 1)
                    i += column - 1;
            }


            ViewGroup.LayoutParams params1 = listView.LayoutParameters;

            params1.Height = totalHeight;
            listView.LayoutParameters = (ViewGroup.LayoutParams)params1;
        }


    }
}
