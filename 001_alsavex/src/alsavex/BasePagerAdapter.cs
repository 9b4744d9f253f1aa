/*
 * Builds each page through the subclass's createView and caches pages by position in a sparse
 * array of weak references, so a page the pager asks for again is reused while it is still alive.
 * InstantiateItem gets or creates the view and adds it to the container. DestroyItem only removes
 * it from the container and leaves the weak entry in place. SetPrimaryItem tracks the current page
 * and, when it changes, calls onStop on the old page and onResume on the new one, if they
 * implement ManagableView.
 */
using System;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace alsavex
{
	public abstract class BasePagerAdapter : PagerAdapter
	{
		protected Context mContext;
		private SparseArray<WeakReference> mViews;
		/// <summary>
		/// -1 means no page has been primary yet, so the first SetPrimaryItem call has nothing to
		/// stop.
		/// </summary>
		private int mPrimaryItem = -1;

		protected abstract View createView(int position);

		public override bool IsViewFromObject(View view, Java.Lang.Object @object)
		{
			// The key object handed back by InstantiateItem is the view itself, so reference
			// equality identifies the page.
			return (object)view == (object)@object;
		}

		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			View view = (View)@object;
			container.RemoveView(view);
		}

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			View view = getViewAtPosition(position);
			if (view == null)
			{
				// A null from createView is passed back to the pager, and nothing is added to the
				// container.
				return null;
			}
			container.AddView(view);
			return view;
		}

		public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			if (mPrimaryItem != position)
			{
				if (mPrimaryItem != -1)
				{
					stopViewAtPosition(mPrimaryItem);
				}
				mPrimaryItem = position;
				resumeViewAtPosition(position);
			}
		}

		private View getViewAtPosition(int position)
		{
			if (mViews == null)
			{
				// Created lazily, sized from Count at first use.
				mViews = new SparseArray<WeakReference>(Count);
			}
			WeakReference reference = mViews.Get(position);
			// Target is null once the view has been collected; the view is then rebuilt and its
			// entry replaced.
			if (reference != null && reference.Target != null)
			{
				return (View)reference.Target;
			}
			View view = createView(position);
			mViews.Put(position, new WeakReference(view));
			return view;
		}

		private void resumeViewAtPosition(int position)
		{
			View view = getCachedViewAtPosition(position);
			if (view != null && view is ManagableView)
			{
				((ManagableView)view).onResume();
			}
		}

		private void stopViewAtPosition(int position)
		{
			View view = getCachedViewAtPosition(position);
			if (view != null && view is ManagableView)
			{
				((ManagableView)view).onStop();
			}
		}

		/// <summary>
		/// Never creates a view: returns null when nothing was cached or the view was collected.
		/// </summary>
		private View getCachedViewAtPosition(int position)
		{
			if (mViews == null)
			{
				return null;
			}
			WeakReference reference = mViews.Get(position);
			if (reference != null)
			{
				return (View)reference.Target;
			}
			return null;
		}
	}
}
