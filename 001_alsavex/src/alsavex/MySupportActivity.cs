/*
 * Shows the user's market-support overview. A pull-to-refresh scroll view holds a list driven by
 * MySupport_Loading and MySupport_Adapter, plus a summary panel. Each pull-down refresh reloads
 * the list and starts lg on a worker thread. lg fetches points, money totals and four rebate
 * levels through MySupportMgr.GetIntegralInfo, then writes them into the text views on the UI
 * thread. The button opens MySupporInfoActiviy and passes it the level summary that lg last built.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Database;

using Com.Dranerel.Pulltorefresh.Library;
using alsavex.model;
using alsavex.bll;

using System.Threading.Tasks;


namespace alsavex
{
	[Activity (Label = "我的市场支持" 
		, WindowSoftInputMode=SoftInput.StateHidden
		, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
		, Theme = "@style/activity_base_style_no_title_black")]			
	public class MySupportActivity :BaseActivity
	{
		PullToRefreshScrollView scrollView;
		myListView listView;

		Button btn_ok;

		/// <summary>
		/// The loader owns the scroll view, the list and the adapter after bindData. The refresh
		/// listener calls into it.
		/// </summary>
		MySupport_Loading load;

		View layout_panel;
		TextView tv_Integral,tv_Integral_Use;
		TextView tv_note1,tv_note2,tv_note3,tv_note4,tv_note5,tv_note6;

		/// <summary>
		/// Set only inside lg's UI callback after a successful fetch. Until then it is null.
		/// </summary>
		string level_text;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.MySupport);


			setupBackView ();

			setupView ();

			setControl ();
		}

		private void setupView ()
		{
			//需要改变title内容时
			FindViewById<TextView> (Resource.Id.tv_title).Text = "我的市场支持";
			scrollView = FindViewById<PullToRefreshScrollView> (Resource.Id.scrollView);
			listView = FindViewById<myListView> (Resource.Id.lv_list);
			layout_panel = FindViewById (Resource.Id.layout_panel);
			btn_ok = FindViewById<Button> (Resource.Id.btn_ok);
			tv_Integral = FindViewById<TextView> (Resource.Id.tv_Integral);
			tv_Integral_Use = FindViewById<TextView> (Resource.Id.tv_Integral_Use);
			tv_note1 = FindViewById<TextView> (Resource.Id.tv_note1);
			tv_note2 = FindViewById<TextView> (Resource.Id.tv_note2);
			tv_note3 = FindViewById<TextView> (Resource.Id.tv_note3);
			tv_note4 = FindViewById<TextView> (Resource.Id.tv_note4);
			tv_note5 = FindViewById<TextView> (Resource.Id.tv_note5);
			tv_note6 = FindViewById<TextView> (Resource.Id.tv_note6);


			// The panel stays hidden until the first refresh calls setMoneyCount.
			layout_panel.Visibility = ViewStates.Gone;

		}
		/// <summary>
		/// 控件赋值
		/// </summary>
		private void setControl ()
		{

			bindData ();

			// button事件
			btn_ok.Click += (sender, e) => {

				Intent intent = new Intent (this, typeof(MySupporInfoActiviy));
				intent.PutExtra ("text", level_text);
				StartActivity (intent);
			};
		}

		private void bindData ()
		{
			MySupport_Adapter ba = new MySupport_Adapter (this);


			load = new MySupport_Loading (this, scrollView, listView, ba);
			// The first callback runs on pull-down: it updates the panel, then refreshes the list.
			// The second callback is passed straight through as load.Load.
			scrollView.SetOnRefreshListener (new RefreshListener (() => {
				setMoneyCount ();
				load.Refresh ();

			}, load.Load));


			// Starts the first load through the loader once the listener is wired up.
			load.SetRefresh ();

		}

		/// <summary>
		/// 获取返利总金额和积分
		/// </summary>
		private void setMoneyCount ()
		{

			// The panel is shown at once, before data arrives. lg sets it visible again when the
			// values are filled in.
			layout_panel.Visibility=ViewStates.Visible;
			// The network call runs on a pool thread. Only the view updates go back to the UI
			// thread.
			Task.Run (lg);

		}

		public MySupportActivity ()
		{
		}

		private void lg ()
		{

			// Every output starts at 0 because ref arguments must be assigned before the call. A
			// field the call leaves untouched therefore shows as 0.
			decimal Money_Count = 0;
			decimal Money_Count_Only = 0;
			decimal Integral_Count = 0;
			decimal Integral_Count_Only = 0;
			decimal Money_Integral_Use = 0;
			decimal Money_Integral_Use_Only = 0;
			decimal Money_Integral = 0;
			decimal Money_Integral_Only = 0;
			int level = 0;
			string desc = "";

			decimal Rate = 0;
			decimal StartNum = 0;
			decimal EndNum = 0;
			decimal Rate_Next = 0;
			decimal StartNum_Next = 0;
			decimal EndNum_Next = 0;
			decimal Rate_Next_2 = 0;
			decimal StartNum_Next_2 = 0;
			decimal EndNum_Next_2 = 0;
			decimal Rate_Next_3 = 0;
			decimal StartNum_Next_3 = 0;
			decimal EndNum_Next_3 = 0;


			MySupportMgr mt = new MySupportMgr ();
			int error = mt.GetIntegralInfo (ref Money_Count, ref Money_Count_Only, ref Integral_Count, ref Integral_Count_Only, ref Money_Integral_Use
				, ref Money_Integral_Use_Only, ref Money_Integral, ref Money_Integral_Only, ref level, ref desc
				, ref Rate, ref StartNum, ref EndNum, ref Rate_Next, ref StartNum_Next, ref EndNum_Next
				, ref Rate_Next_2, ref StartNum_Next_2, ref EndNum_Next_2, ref Rate_Next_3, ref StartNum_Next_3, ref EndNum_Next_3);

			// 0 means success. Any other code is turned into a message by myToast.GetNetError.
			if (error == 0) {

				RunOnUiThread (() => {
					layout_panel.Visibility = ViewStates.Visible;

					tv_note3.Text = "本年累量积分返利商品购买量：¥" + Money_Count;
					tv_note4.Text = "本年定量积分累计：" + Integral_Count + " 分";

					// Math.Round on the decimal rate times 100 gives a whole percent, with halves
					// rounded away from zero. For example, 0.035 becomes 3.5, then 4, shown as
					// "4%".
					tv_note1.Text = "目前累量积分为 " + Utilitys.FormatMoneyW (StartNum) + "-" + Utilitys.FormatMoneyW (EndNum) + " 级，返利比例" + Math.Round (Rate * 100, MidpointRounding.AwayFromZero) + "%";
					tv_note2.Text = "累量积分为 " + Utilitys.FormatMoneyW (StartNum_Next) + "-" + Utilitys.FormatMoneyW (EndNum_Next) + " 级，返利比例" + Math.Round (Rate_Next * 100, MidpointRounding.AwayFromZero) + "%";
					tv_note5.Text = "累量积分为 " + Utilitys.FormatMoneyW (StartNum_Next_2) + "-" + Utilitys.FormatMoneyW (EndNum_Next_2) + " 级，返利比例" + Math.Round (Rate_Next_2 * 100, MidpointRounding.AwayFromZero) + "%";
					tv_note6.Text = "累量积分为 " + Utilitys.FormatMoneyW (StartNum_Next_3) + "-" + Utilitys.FormatMoneyW (EndNum_Next_3) + " 级，返利比例" + Math.Round (Rate_Next_3 * 100, MidpointRounding.AwayFromZero) + "%";

					// The displayed total adds Money_Integral to Integral_Count.
					tv_Integral.Text = Utilitys.FormatMoney (Money_Integral + Integral_Count);
					tv_Integral_Use.Text = Utilitys.FormatMoney (Money_Integral_Use);

					// level_text repeats the current-level line and then adds both point totals.
					// MySupporInfoActiviy shows it as its summary.
					level_text = tv_note1.Text + "\n";
					level_text += "累量积分：" + Utilitys.FormatMoney (Money_Integral) + " 分   ";
					level_text += "定量积分：" + Integral_Count + " 分";
				});
			} else {


				myToast.Show (this, myToast.GetNetError (error));
			}
		}
	}
} 
