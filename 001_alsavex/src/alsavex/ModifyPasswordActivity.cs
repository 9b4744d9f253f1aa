/*
 * Lets the signed-in user change their password. Each of the three password fields is driven by
 * its own KeyboardUtil. Entries are checked when a field loses focus and again when OK is pressed.
 * A valid request goes to NetworkManager.ModifyPassword behind a loading dialog. The outcome comes
 * back through MyHandler as message 0 (success, which closes the activity) or message 1 (failure,
 * which shows errorStr). Because errorStr and mContext are static, the nested handler can read
 * them. setupView has to run before setupControl, since setupControl uses btn_ok and the keyboards
 * that setupView creates.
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
using alsavex.UILayout;
using alsavex.UILayout.Home;

namespace alsavex
{
	[Activity (Label = "ModifyPasswordActivity",WindowSoftInputMode=SoftInput.StateHidden,Theme="@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
	public class ModifyPasswordActivity : BaseActivity, View.IOnFocusChangeListener
	{
		/**
		 * 公用的MyHandler
		 */
		public class MyHandler :Handler
		{

			/// <summary>
			/// Message 0 shows a toast and finishes mContext. Message 1 shows a toast with
			/// errorStr, so errorStr must be set before message 1 is sent.
			/// </summary>
			public override void HandleMessage (Message msg)
			{
				switch (msg.What) {
				case 0:
					Toast.MakeText (mContext, "修改密码成功！", ToastLength.Long).Show ();
					mContext.Finish ();
					break;
				case 1:
					Toast.MakeText (mContext, "修改失败，原因："+errorStr, ToastLength.Long).Show ();
					break;
				}
			}
		}
		private MyHandler mHander = new MyHandler ();
		private MyHandler handler = new MyHandler ();
		private ImageView mBack;
		/**
		 * 用户名输入框
		 */
		private TextView Username;
		/**
		 * 原密码输入框
		 */
		private EditText old_password;
		private EditText new_password;
		private static Button btn_ok;
		/// <summary>
		/// Static so MyHandler, a nested class with no activity reference, can reach the current
		/// activity.
		/// </summary>
		private static Activity mContext;
		/**
		 * 修改密码的密码框
		 */
	
		private EditText comfirm_new_password;
		/// <summary>
		/// Entered text is read through these helpers' Value, not from the EditText fields
		/// directly.
		/// </summary>
		private KeyboardUtil kbOldPassword ;
		private KeyboardUtil kbNewPassword1 ;
		private KeyboardUtil kbNewPassword2 ;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			ActivityStackManager.add (this);
			// Create your application here
			SetContentView(Resource.Layout.activity_modify_password);
			mContext = this;
			setupBackView ();
			setupView();
			setupControl();
		}



		void setupControl ()
		{
			btn_ok.Click += delegate {
				string oldPwd = kbOldPassword.Value;
				string newPwd = kbNewPassword1.Value;
				string confirmNewPwd = kbNewPassword2.Value;
				// Null is checked only for the old and new passwords, and only the minimum length
				// of 6 is enforced here. For example, an old password "12345" (length 5) leads to
				// the "enter 6 or more" error.
				if((oldPwd!=null&&newPwd!=null)&&oldPwd.Length>=6&&newPwd.Length>=6)
				{
					if(newPwd==confirmNewPwd)
					{
						// The network call runs inside the loading dialog's Run. The result is
						// passed to the UI through the handler rather than by touching views
						// directly.
						new LoadingDialogRun(this).Show("提示", "请稍后...").Run(()=>{
							string result = NetworkManager.ModifyPassword(oldPwd,newPwd);
							// An empty result means success; any other returned text is treated as
							// the failure reason.
							if(result=="")
							{
								handler.SendEmptyMessage(0);
							}
							else
							{
								errorStr = result;
								handler.SendEmptyMessage(1);
							}
						});
					}
					else
					{
						errorStr = "新密码二次输入不一致!";
						handler.SendEmptyMessage(1);
					}

				}
				else
				{
					errorStr = "请输入6位以上密码";
					handler.SendEmptyMessage(1);
				}

			};
		}


		void setupView() {

			TextView mtitle = FindViewById<TextView>(Resource.Id.head_title);
			mtitle.SetText (Resource.String.title_activity_modify_passwordt);
			mBack = FindViewById<ImageView> (Resource.Id.back);
			mBack.Visibility = ViewStates.Visible;
			btn_ok = FindViewById<Button> (Resource.Id.btn_ok);


			Username = FindViewById<TextView> (Resource.Id.username);
			Username.Text = NetworkManager.UserNumber;
			old_password = FindViewById<EditText>(Resource.Id.old_password);
			new_password = FindViewById<EditText>(Resource.Id.new_password);
			comfirm_new_password = FindViewById<EditText>(Resource.Id.comfirm_new_password);

			old_password.OnFocusChangeListener = this;
			new_password.OnFocusChangeListener = this;
			comfirm_new_password.OnFocusChangeListener = this;
			ScrollView scrollView = FindViewById<ScrollView>(Resource.Id.sv);
			kbOldPassword = new KeyboardUtil(this, old_password,scrollView,Resource.Id.keyboard_old_password);
			kbNewPassword1 = new KeyboardUtil(this, new_password,scrollView,Resource.Id.keyboard_new_password);
			kbNewPassword2 = new KeyboardUtil(this, comfirm_new_password,scrollView,Resource.Id.keyboard_comfirm_new_password);
			
		}
		/// <summary>
		/// Acts only when a field loses focus. A value shorter than 6 is cleared, and the user sees
		/// a 6~16 length toast.
		/// </summary>
		void Android.Views.View.IOnFocusChangeListener.OnFocusChange (View v, bool hasFocus)
		{
			int vId = v.Id;//获取控件的ID
			if(!hasFocus)
			{
				switch (vId) {
				case Resource.Id.old_password:
					if (kbOldPassword.Value.Length < 6) {
						kbOldPassword.Clear();
						Toast.MakeText(mContext, "密码长度应该是6~16个字符", ToastLength.Long).Show();
					}
					break;

				case Resource.Id.new_password:
					if (kbNewPassword1.Value.Length < 6) {
						kbNewPassword1.Clear();
						Toast.MakeText(mContext, "密码长度应该是6~16个字符", ToastLength.Long).Show();
					}
					break;
				case Resource.Id.comfirm_new_password:
					if(kbNewPassword2.Value.Length<6)
					{
						kbNewPassword2.Clear();
						Toast.MakeText(mContext, "密码长度应该是6~16个字符", ToastLength.Long).Show();
						// Returning here skips the match check, so a short confirmation shows only
						// the length toast.
						return;
					}
					// Compares the confirmation with the new password as entered at the moment
					// focus leaves.
					if (!kbNewPassword2.Value.Equals(kbNewPassword1.Value)) {
						kbNewPassword2.Clear();
						Toast.MakeText(mContext, "两次输入密码不一致", ToastLength.Long).Show();
					}
					break;
				}
			}
		}

		/// <summary>
		/// Written by the click logic just before message 1 is sent and read by MyHandler. Being
		/// static, it is shared by all instances.
		/// </summary>
		private static string errorStr ="";
	}
}
