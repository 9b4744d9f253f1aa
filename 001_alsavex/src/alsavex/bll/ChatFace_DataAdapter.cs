/*
 * Pages through a ready-made list of views, one view per page, without creating or recycling views
 * itself. Each page's view is added to the container when instantiated and removed when destroyed.
 * The view also serves as the page's key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Widget;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Support.V4.View;

namespace alsavex.bll
{
    public class ChatFace_DataAdapter:PagerAdapter
    {
        public List<View> listViews;
        public ChatFace_DataAdapter(List<View> listview)
        {
            listViews = listview;
           
        }

        /// <summary>
        /// This leaves listViews null, so it must be assigned before the pager reads Count or
        /// instantiates a page.
        /// </summary>
        public ChatFace_DataAdapter()
        {
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // Returning the view itself as the page key is what lets IsViewFromObject compare by
            // identity.
            container.AddView(listViews[position]);
            return listViews[position];
         
        }
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView(this.listViews[position]);
        }

        public override int Count
        {
            get
            {
                return this.listViews.Count;
            }
        }

        // Returns true if a particular object (page) is from a particular page view (the "key" pair is valid).  接口用于判断 view和obj相关联
        // 就是传入的2个参数可以一模一样，那么表示这个虚拟视图就应该被显示
        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }
    }
}
