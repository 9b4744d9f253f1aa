/*
 * Builds the personal-center screen: it inflates one cached layout, binds its widgets and wires
 * each entry to the screen it opens. When no user id is stored it starts login straight away, and
 * OnActivityResult then hides the login panel or ends the app. Once a user id exists,
 * showWelcomeMessage runs three independent background lookups (display name, area phone, jxs
 * flag) and posts each result to the UI thread. ShowOrderInfo keeps a static reference to the
 * fragment so it can refresh the four order-count badges, at most once every five seconds. The
 * welcome title joins a three-level area name, cached in address, with the user name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using alsavex.bll;
using alsavex.dal;

namespace alsavex
{
	public class PersonalFragment : Android.Support.V4.App.Fragment
	{

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		View view;

		/// <summary>
		/// Request codes let OnActivityResult tell results apart; the order screens use 0, which it
		/// does not handle.
		/// </summary>
		int loginRequestCode = 100;
		int personInfoRequestCode = 101;
		int orderRequestCode = 102;

		View layout_login;	/// 登录入口

		Button btn_login;//登录
		TextView tv_welcometitle;//欢迎信息
		View mMy_orders;//我的订单
		View mMy_support;//我的保修
		View mPersonal_info;//消费统计
		View mMy_message;//消息通知
		View mAddress_manager;//收货地址
		View mMy_concern;//我的关注
		TextView tv_phone;//大区经理电话
		TextView tv_phone2;//客服中心电话
		View mModify_password;//修改密码
		View m_About;//关于我们

		View layout_order_pay;
		View layout_order_send;
		View layout_order_rece;
		View layout_order_comment;

		View layout_userinfo;//个人首页

		TextView tv_order_pay_count;
		TextView tv_order_send_count;
		TextView tv_order_rece_count;
		TextView tv_order_comment_count;

		ImageView iv_jxs;

		/// <summary>
		/// Cached area name; it stays empty until setArea finishes, and setUserName rebuilds it
		/// when it is empty.
		/// </summary>
		string address = "";
		View layout_chat;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The view is inflated and wired only once, so handlers are not added twice. On later
			// calls the cached view is detached from its old parent, because Android will not add
			// a view that already has a parent.
			if (view == null)
			{
				view = inflater.Inflate(Resource.Layout.comp_personalsetting, null);

				setupView();
				setControl();

				// The static reference must be set before Refresh, which dereferences it on a
				// background thread.
				ShowOrderInfo.activity = this;
				checkLogin();
			}
			else
			{
				ViewGroup p = (ViewGroup)view.Parent;
				if (p != null)
				{
					p.RemoveView(view);
				}
			}
			// Runs on every creation, but the throttle inside Refresh drops calls less than five
			// seconds apart.
			ShowOrderInfo.Refresh();

			return view;
		}

		/// <summary>
		/// Static helper, so its throttle and fragment reference are shared by every
		/// PersonalFragment instance.
		/// </summary>
		public class ShowOrderInfo
		{
			static long lastTick = 0;
			public static PersonalFragment activity;

			static Action th;
			public static void Refresh()
			{
				//刷新频率为5秒.
				DateTime now = DateTime.Now;
				// 5*1000*1000*10 = 50,000,000 ticks of 100 ns, which is 5 seconds.
				if (now.Ticks - lastTick < 5*1000*1000*10)
					return;
				// The timestamp is stored before the query runs, so a failed query still blocks
				// retries for five seconds.
				lastTick = DateTime.Now.Ticks;

				Task.Run(() =>
				{
					int wait_comment = 0;
					int wait_rece = 0;
					int wait_send = 0;
					int wait_pay = 0;

					// The counts are filled by ref; a nonzero result is an error code that
					// GetNetError turns into a message.
					int ret = NetworkManager.OrderQueryCountAsk(ref wait_pay, ref wait_send, ref wait_rece, ref wait_comment);
					if (ret != 0)
					{
						myToast.Show(activity.Activity, myToast.GetNetError(ret), ToastLength.Long);
						return;
					}

					// The counts are read on a worker thread, but the TextViews may only be
					// changed on the UI thread.
					activity.Activity.RunOnUiThread(() =>
					{
						activity.tv_order_pay_count.Text = wait_pay.ToString();
						activity.tv_order_send_count.Text = wait_send.ToString();
						activity.tv_order_rece_count.Text = wait_rece.ToString();
						activity.tv_order_comment_count.Text = wait_comment.ToString();
					});
				});
			}
		}

		private void setupView()
		{
			//头部
			TextView tv_title = view.FindViewById<TextView>(Resource.Id.title);
			tv_title.SetText(Resource.String.main_menu_setting);

			layout_login = view.FindViewById<View>(Resource.Id.login_container);
			btn_login = view.FindViewById<Button>(Resource.Id.personal_remove_btn_loginView);
			mMy_orders = view.FindViewById<View>(Resource.Id.p_my_orders);
			mMy_support = view.FindViewById<View>(Resource.Id.p_my_support);
			mPersonal_info = view.FindViewById<View>(Resource.Id.p_my_fans);
			mMy_message = view.FindViewById<View>(Resource.Id.p_message);
			// The badge sits on the message row, and setControl fills it from the stored message
			// count.
			TipNum.bvUserMessage_item = new BadgeView(Activity, view.FindViewById<View>(Resource.Id.rl_userMessage));
			TipNum.bvUserMessage_item.TextSize = 12;

			mAddress_manager = view.FindViewById<View>(Resource.Id.p_address_manage);
			mMy_concern = view.FindViewById<View>(Resource.Id.p_my_concern);
			mModify_password = view.FindViewById<View>(Resource.Id.p_fix_password);
			m_About = view.FindViewById<View>(Resource.Id.relativeLayout_aboutUs);
			tv_phone = view.FindViewById<TextView>(Resource.Id.tv_dateline_phone);
			tv_phone2 = view.FindViewById<TextView>(Resource.Id.tv_dateline_phone2);
			tv_welcometitle = view.FindViewById<TextView>(Resource.Id.tv_welcometitle);
			layout_order_pay = view.FindViewById<View>(Resource.Id.layout_iv_daifukuan);
			layout_order_send = view.FindViewById<View>(Resource.Id.layout_iv_daifahuo);
			layout_order_rece = view.FindViewById<View>(Resource.Id.layout_iv_daishouhuo);
			layout_order_comment = view.FindViewById<View>(Resource.Id.layout_iv_weipingjia);
			layout_userinfo = view.FindViewById<View>(Resource.Id.layout_userinfo);

			tv_order_pay_count = view.FindViewById<TextView>(Resource.Id.tv_daifukuan_count);
			tv_order_send_count = view.FindViewById<TextView>(Resource.Id.tv_daifahuo_count);
			tv_order_rece_count = view.FindViewById<TextView>(Resource.Id.tv_daishouhuo_count);
			tv_order_comment_count = view.FindViewById<TextView>(Resource.Id.tv_weipingjia_count);

			layout_chat = view.FindViewById(Resource.Id.layout_chat);
			iv_jxs = view.FindViewById<ImageView>(Resource.Id.iv_user_jxs);
		}


        /// <summary>
        /// 设置事件
        /// </summary>
		private void setControl()
		{
			// Shows the message count already held in TipNum.messageCount when the view is built.
			TipNum.SetBadgeView(TipNum.bvUserMessage_item, TipNum.messageCount.ToString());

			mMy_orders.Click += (s, e) =>
			{
				var intent = new Intent(Activity, typeof(MyOrdersActivity));
				StartActivityForResult(intent, 0);
			};

			// The four status entries all open MyOrdersActivity, each with a different "flag"
			// extra that selects a tab.
			layout_order_pay.Click += (s, e) =>
			{
				var intent = new Intent(Activity, typeof(MyOrdersActivity));
				intent.PutExtra("flag", "pay");
				StartActivityForResult(intent, 0);
			};

			layout_order_send.Click += (s, e) =>
			{
				var intent = new Intent(Activity, typeof(MyOrdersActivity));
				intent.PutExtra("flag", "send");
				StartActivityForResult(intent, 0);
			};

			layout_order_rece.Click += (s, e) =>
			{
				var intent = new Intent(Activity, typeof(MyOrdersActivity));
				intent.PutExtra("flag", "rece");
				StartActivityForResult(intent, 0);
			};

			layout_order_comment.Click += (s, e) =>
			{
				var intent = new Intent(Activity, typeof(MyOrdersActivity));
				intent.PutExtra("flag", "comment");
				StartActivityForResult(intent, 0);
			};

			mMy_support.Click += (s, e) =>
			{
				StartActivity(new Intent(Activity, typeof(MySupportActivity)));
			};

			btn_login.Click += delegate
			{
				Intent intent = new Intent(Activity, typeof(LoginActivity));
				// The result comes back under loginRequestCode, and a cancel there ends the app.
				intent.PutExtra("logintype", "3");

				this.StartActivityForResult(intent, loginRequestCode);
			};

			mPersonal_info.Click += (s, e) =>
			{
				var intent = new Intent(Activity, typeof(PersonalInfoActivity));
				StartActivityForResult(intent, personInfoRequestCode);
			};

			mMy_message.Click += (s, e) =>
			{
				StartActivity(new Intent(Activity, typeof(MyMessageActivity)));
			};

			mAddress_manager.Click += (s, e) =>
			{
				StartActivity(new Intent(Activity, typeof(AddressManageActivity)));
			};

			mMy_concern.Click += (s, e) =>
			{
				StartActivity(new Intent(Activity, typeof(MyConcernActivity)));
			};

			mModify_password.Click += (s, e) =>
			{
				StartActivity(new Intent(Activity, typeof(ModifyPasswordActivity)));
			};

			tv_phone.Click += (object sender, EventArgs e) =>
			{
				// Calls only when the number is not blank; tv_phone gets its text from
				// showWelcomeMessage.
				if (!string.IsNullOrWhiteSpace(tv_phone.Text))
				{
					Common.Call(Activity, tv_phone.Text);
				}
			};
			tv_phone2.Click += (object sender, EventArgs e) =>
			{
				if (!string.IsNullOrWhiteSpace(tv_phone2.Text))
				{
					Common.Call(Activity, tv_phone2.Text);
				}
			};

			m_About.Click += (s, e) =>
			{
				StartActivity(new Intent(Activity, typeof(AboutActivity)));
			};

			layout_chat.Click += (s, e) =>
			{
				string kfzh = "";
				string kfm = "";
				string jxsid = "";

				// The customer-service account lookup runs under a loading dialog. The chat screen
				// opens only when it returns 0 and gets the three values as extras.
				new LoadingDialogRun(Activity).Show("提示", "请稍后...").Run(() =>
				{
					int ret = new ChatMgr().GetKFZH("0", ref kfzh, ref kfm, ref jxsid);
					if (ret == 0)
					{
						Activity.RunOnUiThread(() =>
						{
							Intent intent = new Intent(Activity, typeof(ChatActivity));
							intent.PutExtra("kfzh", kfzh);
							intent.PutExtra("kfm", kfm);
							intent.PutExtra("jxsid", jxsid);
							StartActivity(intent);
						});
						return;
					}

					myToast.Show(Activity, myToast.GetNetError(ret), ToastLength.Long);
				});
			};
		}

        /// <summary>
        /// 验证登录进入个人中心
        /// </summary>
		private void checkLogin()
		{
			// When the user id is empty, performing the click opens login right away, the same way
			// a tap on the button would.
			if (string.IsNullOrEmpty(NetworkManager.UserId))
			{
				layout_login.Visibility = ViewStates.Visible;

				// 打开登录界面
				btn_login.PerformClick();
			}
			else
			{
				// 弹出欢迎提示
				showWelcomeMessage();

				// 隐藏登录界面
				layout_login.Visibility = ViewStates.Gone;
			}
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			// A cancelled login finishes the activity and ends the process. A personal-info result
			// with Exit or Return set finishes the host activity. Any other personal-info result
			// only updates the shown name.
			if (resultCode == (int)Result.Ok)
			{
				if (requestCode == loginRequestCode)
				{
					// 隐藏登录界面
					layout_login.Visibility = ViewStates.Gone;

					// 弹出欢迎提示
					showWelcomeMessage();
					return;
				}
				else if (requestCode == personInfoRequestCode)
				{
					// data is read without a null check, so this branch expects the personal-info
					// screen to return an Intent.
					bool bExit = data.GetBooleanExtra("Exit", false);
					bool bReturn = data.GetBooleanExtra("Return", false);

					if (bExit || bReturn)
					{
						Activity.Finish();
						return;
					}

					setUserName(data.GetStringExtra("UserName"));
					return;
				}
			}
			else if (resultCode == (int)Result.Canceled)
			{
				if (requestCode == loginRequestCode)
				{
					Activity.Finish();
					Java.Lang.JavaSystem.Exit(0);
				}
			}
		}

		private void setUserName(string username)
		{
			//已取到地址
			if (!string.IsNullOrEmpty(address))
			{
				tv_welcometitle.Text = address + ":" + username;
				return;
			}

			//未取到地址
			setArea(username);
		}

		public void showWelcomeMessage()
		{
			// The three tasks run in no fixed order, and each one only touches its own widget.
			Task.Run(() =>
			{
				NetworkManager.UserInfoListAsk(NetworkManager.UserId);

				if (NetworkManager.UserInfoList.Count > 0)
				{
					Activity.RunOnUiThread(() =>
					{
						// XM is shown when it is not blank; otherwise DLZH is used.
						setUserName((string.IsNullOrWhiteSpace(NetworkManager.UserInfoList[0].XM)) ?
					   NetworkManager.UserInfoList[0].DLZH : NetworkManager.UserInfoList[0].XM);

					});
				}
			});

			Task.Run(() =>
			{
				int ret = 0;
				int personId = 0;
				string strSaleArea = "", strName = "";
				string phone = "";

				// AreaID is parsed as an int, and the returned phone fills tv_phone, which the
				// call handler then uses.
				ret = new SalesAreaMgr().GetAreaPersonID(int.Parse(NetworkManager.AreaID), ref personId, ref strSaleArea, ref strName, ref phone);
				if (ret == 0)
				{
					Activity.RunOnUiThread(() =>
					{
						tv_phone.Text = phone;
					});
				}
			});

			Task.Run(() =>
			{
				var mgr = new alsavex.bll.JxsMgr();

				int ret = 0;
				alsavex.model.jxs_info model = null;

				ret = mgr.GetInfo(NetworkManager.UserId, ref model);
				if (ret == 0 && model != null && !string.IsNullOrWhiteSpace(model.JXS_ID))
				{
					// A JXS_ID of 0 leaves the icon hidden; any other value shows it and makes it
					// open JxsManagerActivity.
					if (int.Parse(model.JXS_ID) == 0)
						return;

					Activity.RunOnUiThread(() =>
					{
						iv_jxs.Visibility = ViewStates.Visible;
						iv_jxs.Click += (s, ev) =>
						{
							Intent intent = new Intent(Activity, typeof(JxsManagerActivity));
							StartActivity(intent);
						};
					});
				}
			});
		}

		/// <summary>
		/// Climbs the area hierarchy three levels. Each lookup gives MC as the name and SJID as the
		/// id for the next lookup, and a level counts only when exactly one row comes back.
		/// Example: AreaID 12 gives MC "C" and SJID 5, id 5 gives "B" and SJID 1, and id 1 gives
		/// "A". The address becomes "ABC" and the title reads "ABC:username".
		/// </summary>
		private void setArea(string username)
		{
			int areaid1, areaid2, areaid3;
			string area1, area2, area3;
			area1 = area2 = area3 = "";
			alsavex.bll.dlqybMgr dlqymgr = new alsavex.bll.dlqybMgr();
			Task.Run(() =>
			{
				areaid3 = Convert.ToInt32(NetworkManager.AreaID);
				List<Dlqyb> arealist = new List<Dlqyb>();
				if (0 == dlqymgr.GetModel(ref arealist, areaid3))
				{
					if (1 == arealist.Count)
					{
						area3 = arealist[0].MC;
						areaid2 = Convert.ToInt32(arealist[0].SJID);
						arealist.Clear();
						if (0 == dlqymgr.GetModel(ref arealist, areaid2))
						{
							if (1 == arealist.Count)
							{
								area2 = arealist[0].MC;
								areaid2 = Convert.ToInt32(arealist[0].ID);
								areaid1 = Convert.ToInt32(arealist[0].SJID);
								arealist.Clear();
								if (0 == dlqymgr.GetModel(ref arealist, areaid1))
								{
									if (1 == arealist.Count)
									{
										area1 = arealist[0].MC;
									}
								}
							}
						}
					}
				}
				// If a level fails, the names already found are kept and the higher levels stay
				// empty, so a partial address is cached and later calls will not look it up again.
				address = area1 + area2 + area3;
				Activity.RunOnUiThread(() =>
				{
					tv_welcometitle.Text = address + ":" + username;
				});
			});
		}
	}
}
