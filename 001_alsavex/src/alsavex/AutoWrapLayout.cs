/*
 * Lays out child views left to right with a 10-pixel margin and starts a new row when the next
 * child would pass the parent's width. It also offers helpers for CheckBox children. OnMeasure
 * measures each child, then initViewInfo stores every child's rectangle and the row height, which
 * OnMeasure uses for its own height. OnLayout only applies those stored rectangles, so a measure
 * pass must run first. Children added through addView get tag text, optional single-choice
 * behaviour and a click that raises SelectEvent.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Android.Runtime;

namespace alsavex
{
	public class AutoWrapLayout:ViewGroup
	{
		/// <summary>
		/// Child rectangles from the last measure pass, in child order; rebuilt on every OnMeasure.
		/// </summary>
		private List<ViewInfo> viewLists =new List<ViewInfo> ();
		/// <summary>
		/// Checked only inside addView, so it affects only children added after it is set.
		/// </summary>
		public bool SingleCheck{get;set;}
		public delegate void OnSelectDelegate (View v);
		public event OnSelectDelegate SelectEvent;
		private int margin_= 10;
		public AutoWrapLayout (Context context) : base (context)
		{
		}
		public AutoWrapLayout (Context context, IAttributeSet att) : base (context, att)
		{
		}
		private void OnSelectEvent(View v){
			if (SelectEvent != null)
				this.SelectEvent (v);
		}
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			for (int i = 0; i < this.ChildCount; i++) {
				this.GetChildAt (i).Measure (widthMeasureSpec, heightMeasureSpec);
			}
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
			initViewInfo (View.GetDefaultSize (this.SuggestedMinimumWidth, widthMeasureSpec),0);
			// Height is the last row's bottom plus one margin.
			this.SetMeasuredDimension (View.GetDefaultSize (this.SuggestedMinimumWidth, widthMeasureSpec), ViewInfo.parentHeight+margin_);
		}
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			foreach(ViewInfo info in viewLists){
				info.layout ();
			}
		}
		/// <summary>
		/// Example with right 300, margin 10 and three 100-wide children: the first spans 10..110
		/// and the second 120..220. The third would end at 330 &gt; 300, so it wraps to 10..110,
		/// and its top moves down by the row's tallest height plus 10.
		/// </summary>
		private void initViewInfo(int right,int left){
			this.viewLists.Clear();  
			int left_= 0;
			int top_ = this.margin_;
			int maxHeight = 0;  
			for (int i = 0; i < this.ChildCount; i++)  
			{  
				View child = this.GetChildAt(i);  
				int width1 = child.MeasuredWidth;  
				int height1 = child.MeasuredHeight;  
				left_ += width1+margin_; 
				if (left_ > right)  
				{  
					left_ = left+margin_+width1;
					top_ =  top_ + maxHeight+ margin_; 
					// Reset before the Math.Max below, so the new row's height starts from the
					// wrapping child alone.
					maxHeight=0;
				}  
				maxHeight = Math.Max(maxHeight,child.MeasuredHeight);
				ViewInfo info = new ViewInfo (child);
				info.left = left_ - width1;
				info.top = top_;
				info.right = left_;
				info.bottom = top_ + child.MeasuredHeight;

				this.viewLists.Add(info);
			} 
			// parentHeight is static and shared by every instance; with no children it keeps its
			// previous value.
			if (this.viewLists.Count >= 1) {
				ViewInfo.parentHeight = top_ + maxHeight;
			}
		}
		public void setAllChecked(bool chked){
			for (int i = 0; i < this.ChildCount; i++) {
				if (this.GetChildAt (i) is CheckBox) {
					((CheckBox)this.GetChildAt (i)).Checked = chked;
				}
			}
		}
		/// <summary>
		/// Returns only checked CheckBox children, in child order, or an empty list when none are
		/// checked.
		/// </summary>
		public List<CheckBox> getChecked(){
			List<CheckBox> w = new List<CheckBox> ();
			for (int i = 0; i < this.ChildCount; i++) {
				if (this.GetChildAt (i) is CheckBox && ((CheckBox)this.GetChildAt (i)).Checked) {
					w.Add ((CheckBox)this.GetChildAt (i));
				}
			}
			return w;
		}
		public void setDefaultValue(bool chked){
			for (int i = 0; i < this.ChildCount; i++) {
				if (this.GetChildAt (i) is CheckBox) {
					((CheckBox)this.GetChildAt (i)).Checked = chked;
				}
			}
		}
		public static void setDefaultStyle(CompoundButton btn){
			btn.SetBackgroundResource (Resource.Drawable.layout_check_bg);
			btn.SetButtonDrawable (Android.Resource.Color.Transparent);
			ColorStateList csl=btn.Context.Resources.GetColorStateList(Resource.Drawable.layout_check_text);
			if(csl!=null)
				((TextView)btn).SetTextColor(csl);
			btn.SetPadding (20, 8, 20, 8);
		}
		public void addView(View v){
			addView (v, -1);
		}
		/// <summary>
		/// An index above 0 inserts at that position; 0 or a negative index appends.
		/// </summary>
		public void addView(View v,int index){
			if (index > 0) {
				AddView (v, index);
			} else {
				AddView (v);
			}
			this.setTagData (v);
			if (SingleCheck)
				setSingleCheck (v);
			v.Click += delegate {
				OnSelectEvent (v);
			};
		}
		private void setTagData(View v){
			if (v.Tag is checkData && v is CheckBox) {
				((CheckBox)v).Text=((checkData)v.Tag).text;
			}
		}
		/// <summary>
		/// Each click unchecks every CheckBox child and then checks the clicked one again.
		/// </summary>
		private void setSingleCheck(View v){
			if (v is CheckBox) {
				CheckBox cb = v as CheckBox;
				cb.Click += delegate {
					this.setAllChecked(false);
					cb.Checked=true;
				};
			}
		}
		private class ViewInfo{
			public static int parentHeight{ get; set; }
			public View view{ get; set; }
			public int left{ get; set; }
			public int top{ get; set; }
			public int right{ get; set; }
			public int bottom{ get; set; }
			public ViewInfo(View v){
				view = v;
			}
			public void layout(){
				view.Layout (left,top,right,bottom);
			}
		}
		/// <summary>
		/// Derives from Java.Lang.Object so it can be stored as a view's Tag; setTagData copies its
		/// text onto a CheckBox.
		/// </summary>
		public class checkData : Java.Lang.Object{
			public string text{ get; set; }
			public string category{ get; set; }
			public string id{get;set;}
			public string value{get;set;}
			public object tag{get;set;}
		}
	}
}
