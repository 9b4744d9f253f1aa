/*
 * Launch screen that animates five dots while it logs in and refreshes local data, then opens the
 * main activity. OnCreate binds the views and calls beginConnect. That starts a fresh AnimTimer
 * and runs load on a worker task. load logs in and runs DBUpdate on that worker thread. On success
 * it opens zzActivityMain with any incoming extras and finishes this activity. On login failure
 * the timer is cancelled and a reload area appears; clicking it calls beginConnect again.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using alsavex.bll;
using System.Threading.Tasks;
using alsavex.Utility;

namespace alsavex
{
	[Activity(Label = "华远酒e批",Theme = "@style/Theme.AppStartLoad",
		WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait,
		MainLauncher =true)]
	public class FlashActivity2 : BaseActivity
	{
		private View layout_reload;

		/// <summary>
		/// Static because the nested AnimTimer holds no reference to the activity. setupView
		/// reassigns them on every OnCreate.
		/// </summary>
		static View mV_dot1;
		static View mV_dot2;
		static View mV_dot3;
		static View mV_dot4;
		static View mV_dot5;
		private class AnimTimer : CountDownTimer
		{
			int curidx = 0;
			public bool Run = true;
			/// <summary>
			/// Ticks every 500 ms for up to 1,000,000 ms (about 16.7 minutes), so the animation
			/// keeps running until load cancels it.
			/// </summary>
			public AnimTimer() : base (1000000, 500)
			{
				
			}

			public override void OnFinish()
			{
				Run = false;
			}

			public override void OnTick(long millisUntilFinished)
			{
				Android.Util.Log.Debug("Timer:", millisUntilFinished.ToString());
				if (Run)
				{
					setAnim(ref curidx);
				}
				return;
			}

			/// <summary>
			/// Advances the index and highlights the matching dot at scale 1.3, resetting the other
			/// dots to scale 1. Because curidx starts at 0, the sequence runs 1, 2, 3, 4, 5, 0, 1
			/// and so on. The value 5 matches no case, so dot 5 stays highlighted for two ticks
			/// (1000 ms) before dot 1 takes over.
			/// </summary>
			public void setAnim(ref int curidx)
			{
				curidx += 1;
				if (curidx > 5)
				{
					curidx = 0;
				}
				switch (curidx)
				{
					case 0:
						mV_dot1.ScaleX = mV_dot1.ScaleY = 1.3f;
						mV_dot1.SetBackgroundResource(Resource.Drawable.dot_select);
						mV_dot2.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot3.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot4.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot5.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot2.ScaleX = mV_dot2.ScaleY = mV_dot3.ScaleX = mV_dot3.ScaleY = mV_dot4.ScaleX =
							mV_dot4.ScaleY = mV_dot5.ScaleX =
								mV_dot5.ScaleY = 1;
						break;
					case 1:
						mV_dot2.ScaleX = mV_dot2.ScaleY = 1.3f;
						mV_dot1.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot2.SetBackgroundResource(Resource.Drawable.dot_select);
						mV_dot3.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot4.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot5.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot1.ScaleX = mV_dot1.ScaleY = mV_dot3.ScaleX = mV_dot3.ScaleY = mV_dot4.ScaleX =
							mV_dot4.ScaleY = mV_dot5.ScaleX =
								mV_dot5.ScaleY = 1;
						break;
					case 2:
						mV_dot3.ScaleX = mV_dot3.ScaleY = 1.3f;
						mV_dot1.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot2.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot3.SetBackgroundResource(Resource.Drawable.dot_select);
						mV_dot4.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot5.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot1.ScaleX = mV_dot1.ScaleY = mV_dot2.ScaleX = mV_dot2.ScaleY = mV_dot4.ScaleX =
							mV_dot4.ScaleY = mV_dot5.ScaleX =
								mV_dot5.ScaleY = 1;
						break;
					case 3:
						mV_dot4.ScaleX = mV_dot4.ScaleY = 1.3f;
						mV_dot1.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot2.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot3.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot4.SetBackgroundResource(Resource.Drawable.dot_select);
						mV_dot5.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot1.ScaleX = mV_dot1.ScaleY = mV_dot2.ScaleX = mV_dot2.ScaleY = mV_dot3.ScaleX =
							mV_dot3.ScaleY = mV_dot5.ScaleX =
								mV_dot5.ScaleY = 1;
						break;
					case 4:
						mV_dot5.ScaleX = mV_dot5.ScaleY = 1.3f;
						mV_dot1.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot2.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot3.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot4.SetBackgroundResource(Resource.Drawable.dot_normal);
						mV_dot5.SetBackgroundResource(Resource.Drawable.dot_select);
						mV_dot1.ScaleX = mV_dot1.ScaleY = mV_dot2.ScaleX = mV_dot2.ScaleY = mV_dot3.ScaleX =
							mV_dot3.ScaleY = mV_dot4.ScaleX = mV_dot4.ScaleY = 1;
						break;
				}
			}
		}


		FlashActivity2 mContext;
		AnimTimer animTimer;
		string[] datalist;
		long exitTime;
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			mContext = this;
			SetContentView(Resource.Layout.flasth);
			setupView();
			beginConnect();
		}

		#region 设置关系

		private void setupView()
		{
			layout_reload = FindViewById<View>(Resource.Id.layout_reload);
			mV_dot1 = FindViewById<View>(Resource.Id.v_dot1);
			mV_dot2 = FindViewById<View>(Resource.Id.v_dot2);
			mV_dot3 = FindViewById<View>(Resource.Id.v_dot3);
			mV_dot4 = FindViewById<View>(Resource.Id.v_dot4);
			mV_dot5 = FindViewById<View>(Resource.Id.v_dot5);

			layout_reload.Click += delegate
			{
				beginConnect();
			};
		}
		#endregion


		#region  数据加载
		/// <summary>
		/// Runs on a worker thread and posts every view change through RunOnUiThread. Any existing
		/// connection is dropped before logging in, which matters when the reload area starts a
		/// second attempt.
		/// </summary>
		private void load()
		{
			Task.Run(() =>
			{
				NetworkManager.DisConnect();
				int res = NetworkManager.Login_Sys("YOUR_USERNAME", "YOUR_PASSWORD", "");
				// A result of 0 is the success case. DBUpdate is called on this worker thread
				// before navigating, so the main activity starts only after both Update calls have
				// returned.
				if (res == 0)
				{
					DBUpdate();
					RunOnUiThread(() =>
					{
						var intent = new Intent(this, typeof(zzActivityMain));
						// Forwards the extras this activity was launched with, so data handed to
						// the launcher reaches the main screen.
						if (Intent.Extras != null)
						{
							intent.PutExtras(Intent.Extras);
						}
						StartActivity(intent);
						animTimer.Cancel();
						Finish();
					});
					return;
				}
				else
				{
					myToast.Show(this, "登陆失败");
					animTimer.Cancel();
					RunOnUiThread(() =>
					{
						layout_reload.Visibility = ViewStates.Visible;
					});
				}
			});
		}
		#endregion
		/// <summary>
		/// A new timer is created for every attempt. The reload area is hidden after load is
		/// called, but load's posted view changes run only after this UI-thread method returns. So
		/// on a failure the area still ends up visible.
		/// </summary>
		private void beginConnect()
		{
			animTimer = new AnimTimer();
			animTimer.Start();
			load();
			layout_reload.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Called from the worker thread inside load. Progress is reset to 0 before each manager's
		/// Update. Each reported value p is posted to the UI thread, where the dialog is shown on
		/// the first report and its progress is set to p. The dialog is cancelled once both calls
		/// return.
		/// </summary>
		private void DBUpdate()
		{
			RunOnUiThread(() => loadingDialog.Progress = 0);
			new clbMgr().Update(p =>
			{
				RunOnUiThread(() =>
				{
					if (!loadingDialog.IsShowing)
					{
						loadingDialog.Show(this, "数据升级", "正在升级数据", false, ProgressDialogStyle.Horizontal);
					}
					loadingDialog.Progress = p;
				});
			});
			RunOnUiThread(() => loadingDialog.Progress = 0);
			new dlqybMgr().Update(p =>
			{
				RunOnUiThread(() =>
				{
					if (!loadingDialog.IsShowing)
					{
						loadingDialog.Show(this, "数据升级", "正在升级数据", false, ProgressDialogStyle.Horizontal);
					}
					loadingDialog.Progress = p;
				});
			});
			RunOnUiThread(() => loadingDialog.Cancel());
		}

		/// <summary>
		/// Implements press Back twice to exit. exitTime starts at 0, so the first press always
		/// shows the hint and records the time. A second press within 2000 ms (for example, 1500 ms
		/// later) finishes the activity and ends the process. Every key is reported as handled,
		/// because true is returned unconditionally.
		/// </summary>
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back && e.Action == KeyEventActions.Down)
			{
				if (Java.Lang.JavaSystem.CurrentTimeMillis() - exitTime > 2000)
				{
					Toast.MakeText(this, "再按一次退出程序！", ToastLength.Short).Show();
					exitTime = Java.Lang.JavaSystem.CurrentTimeMillis();
				}
				else
				{
					Finish();
					Java.Lang.JavaSystem.Exit(0);
				}
			}

			return true;
		}
	}
}
