/*
 * Inflates the discover page once and returns that same view whenever the fragment rebuilds its
 * view, detaching it from any earlier container first. Only the first inflation sets the bar title
 * and makes the activity-area entry open ActivityAreaActivity.
 */
using System;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using alsavex.common;

namespace alsavex
{
    public class DiscoverFragment:Fragment
    {
        View view;
        Android.Views.View layout_activity,layout_nearshop;
		static EventHandler zw;
		public override void OnCreate (Bundle savedInstanceState)
		{
			// Create your fragment here
			base.OnCreate (savedInstanceState);
		}
		public override Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The view is kept in a field across calls, so lookup and click wiring run only on the
			// first inflation.
			if (view == null)  
			{  
				view = inflater.Inflate (Resource.Layout.DiscoverFragment, null);
				setupView();
				setControl ();
			}  
			else  
			{  
				// Android will not add a view that still has a parent, so the cached view is
				// removed from its old container before it is returned.
				ViewGroup parent = (ViewGroup)view.Parent;  
				if (parent != null)  
				{  
					parent.RemoveView (view);  
				}  
			}  
			return view;
		}

		void setupView ()
		{
			view.FindViewById<TextView> (Resource.Id.tvBarTitle).SetText (Resource.String.app_name);

			layout_activity = view.FindViewById(Resource.Id.layout_activity);
			layout_nearshop=view.FindViewById(Resource.Id.layout_nearshop);
		}

		void setControl(){
			//点击活动专区
			layout_activity.Click+= delegate {
				Android.Content.Intent Intent = new Android.Content.Intent(base.Activity,typeof(ActivityAreaActivity));
				StartActivity(Intent);
			};
			layout_nearshop.Click+= delegate {

			};
		}
	}
}
