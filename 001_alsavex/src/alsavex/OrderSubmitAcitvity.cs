/*
 * Runs the order confirmation screen for the products named by the "IDS" and "NUMS" intent extras.
 * OnCreate binds the views, and getOrder refreshes the order on a worker before setControl fills
 * the list, wires each section and starts loading the address, invoice and points. Each section
 * opens a picker activity, and OnActivityResult writes the choice back into shared fields
 * (addressInfo, invoice, pay_Type, Integral_use, money_coupon), which computer_money turns into
 * the displayed totals. Tapping OK checks stock and the points balance on a worker, then places
 * the order. A free order goes straight to the order list; otherwise a payment popup opens, whose
 * results come back through OnActivityResult or MyHandler.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using alsavex.model;
using alsavex.bll;
using Alipay;

using com.zz.function;
using Newtonsoft.Json;

namespace alsavex
{
	/// <summary>
	/// The ActionView filter with a custom data scheme lets a view intent that uses that scheme
	/// open this activity.
	/// </summary>
	[IntentFilter(new[] { Android.Content.Intent.ActionView }, DataScheme = "wx-app-id-placeholder", Categories = new[] { Android.Content.Intent.CategoryDefault })]
	[Activity(Label = "OrderSubmitAcitvity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@style/activity_base_style_no_title_black")]
	public class OrderSubmitAcitvity : BaseActivity
	{
		// Static, so it outlives this instance; the click handlers use it as the Intent context.
		private static Activity mContext;

		// Payment type id kept as a string; it is sent to the pay type picker and read back with
		// int.Parse when that picker returns.
		String pay_Type = "0";
		String integral_use_note = "";

		private MyHandler handler;
		// Static adapter holding the order lines; setControl replaces it on every load, and
		// btn_ok_Click reads the checked ids and quantities from it.
		private static OrderSubmitAdapter mDataAdapter1;

		private ListView listview;

		//地址
		View layout_address;
		//支付方式
		View layout_pay;

		//积分部分
		View layout_integral;
		//发票
		View layout_invoice;
		//继续购物
		View layout_shopingcar;
		//地址
		TextView tv_address_name, tv_address_phone, tv_address_address, tv_address_id;
		//支付方式
		TextView tv_pay_type;
		ImageView im_pay_ico;

		AddressInfo addressInfo;

		TextView tv_integral_notuse;
		TextView tv_integral_integral;
		TextView tv_integral_money;
		TextView tv_integral_text1;
		TextView tv_integral_text2;
		//积分使用
		bool Integral_isuse;
        //使用数量
		double Integral_use;
        //当前积分数量
		decimal integral_current;
        //订单已使用积分数量
        int integral_has_use;

		//发票信息
		invoice_info invoice;
		TextView tv_invoice_title, tv_invoice_notuse;


		TextView tv_money_total;
		TextView tv_money_coupon;
		TextView tv_money_pay;

		Button btn_ok;

		// Order total from the adapter. money_coupon is the amount deducted for points, and
		// money_pay is their difference as computed in computer_money.
		decimal money_total;
		decimal money_coupon;
		decimal money_pay;


		// setupView must run before getOrder, because getOrder ends in setControl, which assumes
		// every view field is already bound.
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			mContext = this;

			handler = new MyHandler(this);

			this.SetContentView(Resource.Layout.OrderSubmit);

			setupBackView();

			setupView();

			getOrder();
		}

		public void GetData()
		{

			// Both objects are created before the worker starts, so the click handlers and submit
			// code never see null while loading is still in progress.
			invoice = new invoice_info();
			addressInfo = new AddressInfo();

			new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
			{
				invoice = new invoice_info();
				addressInfo = new AddressInfo();

				//获取上次使用地址
				Order_UserLastInfo lastinfo = new Order_UserLastInfo();
				NetworkManager.GetOrder_UserLastInfo(ref lastinfo);
				// Saved details are used only when they belong to the current user. In that case
				// the default address lookup is skipped entirely because of the return below.
				if (lastinfo.userid == NetworkManager.UserId)
				{
					if (!string.IsNullOrEmpty(lastinfo.dzid))
					{
						// When dzid is empty, no address is loaded, and the screen keeps showing
						// an empty receiver until one is picked.
						NetworkManager.GetAddressModel(lastinfo.dzid, ref addressInfo);
						RunOnUiThread(() =>
						{
							setAddress_Info_Value();
						});
					}
					RunOnUiThread(() =>
					{
						// The saved values are strings. Convert.ToInt16 turns each code back into
						// a number, which reverses the ToString calls in getOrderItemInfo.
						invoice.invoice_express_address = lastinfo.invoice_express_address;
						invoice.invoice_express_contact = lastinfo.invoice_express_contact;
						invoice.invoice_express_email = lastinfo.invoice_express_email;
						invoice.invoice_express_mobile = lastinfo.invoice_express_mobile;
						invoice.invoice_express_tel = lastinfo.invoice_express_tel;
						invoice.invoice_send_type = Convert.ToInt16(lastinfo.invoice_send_type);
						invoice.invoice_title = lastinfo.invoice_title;
						invoice.invoice_title_type = Convert.ToInt16(lastinfo.invoice_title_type);
						invoice.invoice_type = Convert.ToInt16(lastinfo.invoice_type);
						invoice.invoice_content_type = Convert.ToInt16(lastinfo.invoice_content_type);
					});
					return;
				}
				// A nonzero return code counts as failure. The handler shows a toast, and
				// setAddress_Info_Value below still runs but changes nothing while the ID is
				// empty.
				if (NetworkManager.GetDefaultAddress(NetworkManager.UserId, ref addressInfo) != 0)
				{
					handler.SendEmptyMessage((int)MsgDef.Get_Data_Failed);
				}
				RunOnUiThread(() =>
				{
					setAddress_Info_Value();
				});
			});
		}

		// Builds a snapshot of the current address ID and invoice choices in the same shape that
		// GetData reads back. It is saved before leaving for the cart and before submitting.
		public Order_UserLastInfo getOrderItemInfo()
		{
			Order_UserLastInfo lastinfo = new Order_UserLastInfo();
			lastinfo.userid = NetworkManager.UserId;
			lastinfo.dzid = addressInfo.ID;
			lastinfo.invoice_express_address = invoice.invoice_express_address;
			lastinfo.invoice_express_contact = invoice.invoice_express_contact;
			lastinfo.invoice_express_email = invoice.invoice_express_email;
			lastinfo.invoice_express_mobile = invoice.invoice_express_mobile;
			lastinfo.invoice_express_tel = invoice.invoice_express_tel;
			lastinfo.invoice_send_type = invoice.invoice_send_type.ToString();
			lastinfo.invoice_title = invoice.invoice_title;
			lastinfo.invoice_title_type = invoice.invoice_title_type.ToString();
			lastinfo.invoice_type = invoice.invoice_type.ToString();
			lastinfo.invoice_content_type = invoice.invoice_content_type.ToString();
			return lastinfo;
		}

		public void setAddress_Info_Value()
		{
			// Without a valid ID the previous text stays on screen. submitting then stops because
			// btn_ok_Click also requires an ID.
			if (addressInfo != null && !string.IsNullOrEmpty(addressInfo.ID))
			{
				tv_address_id.Text = addressInfo.ID;
				tv_address_name.Text = addressInfo.SHRMC;
				tv_address_phone.Text = addressInfo.SHRDH;
				tv_address_address.Text = addressInfo.SHRDQ + addressInfo.SHRDZ;
			}
		}

		public void setupView()
		{
			TextView tv_title= FindViewById<TextView>(Resource.Id.headViewTitle);
			tv_title.SetText(Resource.String.OrderSubmit_title);

			layout_address = FindViewById<View>(Resource.Id.layout_address);
			layout_pay = FindViewById<View>(Resource.Id.layout_pay);
			layout_integral = FindViewById<View>(Resource.Id.layout_integral);
			layout_invoice = FindViewById<View>(Resource.Id.layout_invoice);
			layout_shopingcar = FindViewById<View>(Resource.Id.layout_shopingcar);

			tv_address_name = FindViewById<TextView>(Resource.Id.tv_address_name);
			tv_address_phone = FindViewById<TextView>(Resource.Id.tv_address_phone);
			tv_address_address = FindViewById<TextView>(Resource.Id.tv_address_address);
			tv_address_id = FindViewById<TextView>(Resource.Id.tv_address_id);

			tv_pay_type = FindViewById<TextView>(Resource.Id.tv_pay_type);
			im_pay_ico = FindViewById<ImageView>(Resource.Id.im_pay_ico);

			tv_integral_notuse = FindViewById<TextView>(Resource.Id.tv_integral_notuse);
			tv_integral_integral = FindViewById<TextView>(Resource.Id.tv_integral_integral);
			tv_integral_money = FindViewById<TextView>(Resource.Id.tv_integral_money);
			tv_integral_text1 = FindViewById<TextView>(Resource.Id.tv_integral_text1);
			tv_integral_text2 = FindViewById<TextView>(Resource.Id.tv_integral_text2);

			tv_invoice_title = FindViewById<TextView>(Resource.Id.tv_invoice_title);
			tv_invoice_notuse = FindViewById<TextView>(Resource.Id.tv_invoice_notuse);

			listview = FindViewById<ListView>(Resource.Id.orderItemsListview);


			tv_money_total = FindViewById<TextView>(Resource.Id.tv_money_total);
			tv_money_coupon = FindViewById<TextView>(Resource.Id.tv_money_coupon);
			tv_money_pay = FindViewById<TextView>(Resource.Id.tv_money_pay);
			btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
		}

		public void setControl()
		{

			// refreshData must run before getMoney, so the total reflects the refreshed lines;
			// computer_money then shows it with no deduction yet.
			mDataAdapter1 = new OrderSubmitAdapter(this, handler);

			mDataAdapter1.refreshData();

			money_total = mDataAdapter1.getMoney();

			//总价
			computer_money();

			listview.Adapter = mDataAdapter1;

			layout_address.Click += delegate
			{
				Intent intent = new Intent(mContext, typeof(AddressSeleActivity));
				// Sends the current address ID so the picker can mark it; the picker's answer
				// comes back under select_address_RequestCode.
				intent.PutExtra("ID", addressInfo.ID);
				StartActivityForResult(intent, select_address_RequestCode);
			};

			layout_pay.Click += delegate
			{
				Intent intent = new Intent(mContext, typeof(OrderSubmit_PayTypeActivity));
				intent.PutExtra("PAY_TYPE", pay_Type);
				StartActivityForResult(intent, select_pay_RequestCode);
			};

			layout_integral.Click += delegate
			{
				Intent intent = new Intent(mContext, typeof(OrderSubmit_Integral));
				intent.PutExtra("USE", Integral_isuse);
				// The decimal balance and order total are sent as doubles, and the chosen amount
				// comes back in the "INTEGRAL_USE" extra.
				intent.PutExtra("INTEGRAL_ALL", Convert.ToDouble(integral_current));
				intent.PutExtra("INTEGRAL_USE", Integral_use);
				intent.PutExtra("INTEGRAL_ORDER", Convert.ToDouble(money_total));
				intent.PutExtra("INTEGRAL_HAS_USE", integral_has_use);
				intent.PutExtra("INTEGRAL_USE_NOTE", integral_use_note);
				StartActivityForResult(intent, select_integral_RequestCode);
			};

			layout_invoice.Click += delegate
			{
				Intent intent = new Intent(mContext, typeof(OrderSubmit_Invoice));
				// The whole invoice travels as JSON, and OnActivityResult replaces the field with
				// the deserialized result.
				intent.PutExtra("INVOICE", JsonConvert.SerializeObject(invoice));
				StartActivityForResult(intent, select_invoice_RequestCode);
			};

			layout_shopingcar.Click += delegate
			{
				Intent intent = new Intent(mContext, typeof(MainTabsActivity));
				intent.PutExtra("PAGE", 2131099693);
				intent.AddFlags(ActivityFlags.ClearTop);
				// Saves the address and invoice choices before leaving, so GetData can restore
				// them next time.
				NetworkManager.EditOrder_UserLastInfo(getOrderItemInfo());
				this.StartActivity(intent);

			};

			btn_ok.Click += btn_ok_Click;

			// Both loads run in the background and finish in either order. Each one only updates
			// its own part of the screen.
			GetData();

			getUserIntegral();

		}

		void btn_ok_Click(object sender, EventArgs e)
		{

			// This check runs on the UI thread before anything is disabled, so a missing receiver
			// leaves the button usable.
			if (addressInfo == null || string.IsNullOrWhiteSpace(addressInfo.ID))
			{
				Toast.MakeText(this, "请设置 收货人 信息", ToastLength.Short).Show();
				return;
			}
			// Disabled to block a second submit while the worker runs. Every early return below
			// turns it back on through RunOnUiThread.
			btn_ok.Enabled = false;
			string spids = "", nums = "";
			mDataAdapter1.getCheckData(ref spids, ref nums);
			new LoadingDialogRun(this).Show("提示", "正在提交订单,请稍后...").Run(() =>
			{

				string errString = "";
				// A success code with a nonempty errString means the stock check itself failed,
				// such as a product running short. That message is shown, and the order is not
				// placed.
				int rc = new OrderMgr().CheckStock(spids, nums, out errString);
				if (rc == (int)ErrorCode.Success)
				{
					if (!string.IsNullOrWhiteSpace(errString))
					{
						myToast.Show(this, errString, ToastLength.Short);
						RunOnUiThread(() => btn_ok.Enabled = true);
						return;
					}
				}
				else
				{
					myToast.Show(this, myToast.GetNetError(rc), ToastLength.Short);
					RunOnUiThread(() => btn_ok.Enabled = true);
					return;
				}
				//使用的积分是否有效
				decimal decIntegral = 0;
				rc = new MySupportMgr().GetIntegral(ref decIntegral);
				if (rc == (int)ErrorCode.Success)
				{
					//使用数量多于获得
					if (Convert.ToDouble(decIntegral) < Integral_use)
					{
						myToast.Show(this, "使用积分无效,请调整积分使用", ToastLength.Short);
						RunOnUiThread(() => btn_ok.Enabled = true);
						return;
					}
				}
				else
				{
					myToast.Show(this, myToast.GetNetError(rc), ToastLength.Short);
					RunOnUiThread(() => btn_ok.Enabled = true);
					return;
				}

				//上次使用信息
				NetworkManager.EditOrder_UserLastInfo(getOrderItemInfo());


				// submitOrder makes its network calls on this worker; btn_ok, disabled at tap
				// time, is turned back on after it finishes.
				submitOrder();
				// Runs after submitOrder returns on every path, including its failures, so the
				// cart count refresh and re-enable always happen.
				RunOnUiThread(() =>
				{
					TipNum.Update_ShopingCarCount(this);
					btn_ok.Enabled = true;
				});
			});
		}

		// Runs on the worker thread that btn_ok_Click starts. It places the order with
		// money_coupon as the points deduction, the address ID parsed as an int, and the invoice
		// fields. The rest goes to OrderProcessing unchanged.
		private void submitOrder()
		{
			int orderId = 0;
			string errString = "";
			int rc = NetworkManager.OrderProcessing(
					money_coupon,
					Convert.ToInt32(addressInfo.ID),
					-1,
					invoice.invoice_use,
					invoice.invoice_type,
					invoice.invoice_title_type,
					invoice.invoice_title,
					invoice.invoice_send_type,
					invoice.invoice_express_contact,
					invoice.invoice_express_tel,
					invoice.invoice_express_address,
					invoice.invoice_express_mobile,
					invoice.invoice_express_email,
					invoice.invoice_content_type.ToString(),
					1, //站点ID
					ref orderId, ref errString);
			// Three checks in order: the call failed, the server returned a message, or no order
			// id came back. Any one of them stops the flow with a toast.
			if (rc != (int)ErrorCode.Success)
			{
				myToast.Show(this, "提交订单失败", ToastLength.Short);
				return;
			}
			if (!string.IsNullOrWhiteSpace(errString))
			{
				myToast.Show(this, errString, ToastLength.Short);
				return;
			}
			if (orderId == 0)
			{
				myToast.Show(this, "提交订单异常", ToastLength.Short);
				return;
			}

			//取订单信息
			SendOrder ret = NetworkManager.GetSendOrderAsk(orderId.ToString());
			// Order details are read back by id; an empty number or amount stops the flow before
			// any payment is shown.
			if (string.IsNullOrWhiteSpace(ret.OrderNumber) || string.IsNullOrWhiteSpace(ret.OrderMoney))
			{
				myToast.Show(this, "订单异常", ToastLength.Short);
				return;
			}
			// An order costing nothing needs no payment, so the screen goes to the order list and
			// closes.
			if (Convert.ToDecimal(ret.OrderMoney) == 0)
			{
				Intent intent = new Intent(this, typeof(MyOrdersActivity));
				StartActivity(intent);
				base.Finish();
				return;
			}
			// The popup is built on the UI thread and anchored to btn_ok. A failure while showing
			// it becomes a toast with the exception message.
			RunOnUiThread(() =>
			{
			try
			{
				// 实例化Popwindow
				SelectPayPopupWindow payPopupWin = new SelectPayPopupWindow(this, ret.OrderID, ret.OrderNumber, ret.OrderMoney);
				//调用显示方法
				payPopupWin.Show(btn_ok);
			}
			catch (Exception e)
			{
				Toast.MakeText(this, e.Message, ToastLength.Short).Show();
			}
			});
		}

		//获取积分
		private void getUserIntegral()
		{
			decimal Money_Count = 0;
			decimal Money_Count_Last = 0;
			decimal Integral_Count = 0;
			decimal Integral_Count_Last = 0;

			decimal Money_Integral_Use = 0;
			decimal Money_Integral_Use_Last = 0;
			decimal Money_Integral = 0;
			decimal Money_Integral_Last = 0;

			decimal Rate = 0, StartNum = 0, EndNum = 0;
			decimal Rate_Next = 0, StartNum_Next = 0, EndNum_Next = 0;
			decimal Rate_Next_2 = 0, StartNum_Next_2 = 0, EndNum_Next_2 = 0;
			decimal Rate_Next_3 = 0, StartNum_Next_3 = 0, EndNum_Next_3 = 0;

			Task.Run(() =>
			{
				// Only integral_has_use and integral_use_note write straight into fields; the
				// other values, including the rate tiers, are local and unused here apart from
				// three.
				int rc = new MySupportMgr().GetIntegralInfo(
						ref Money_Count,
						ref Money_Count_Last,
						ref Integral_Count,
						ref Integral_Count_Last,
						ref Money_Integral_Use,
						ref Money_Integral_Use_Last,
						ref Money_Integral,
						ref Money_Integral_Last,
						ref integral_has_use,
						ref integral_use_note, 
						ref Rate,
						ref StartNum,
						ref EndNum,
						ref Rate_Next,
						ref StartNum_Next,
						ref EndNum_Next,
						ref Rate_Next_2,
						ref StartNum_Next_2,
						ref EndNum_Next_2,
						ref Rate_Next_3,
						ref StartNum_Next_3,
						ref EndNum_Next_3
				);

				if (rc == (int)ErrorCode.Success)
				{
					// Example: Money_Integral_Last 30, Money_Integral_Use_Last 10 and
					// Integral_Count_Last 5 give a balance of 25. If the call fails, the balance
					// stays 0 and the points row is left unchanged.
					integral_current = Money_Integral_Last - Money_Integral_Use_Last + Integral_Count_Last;

					RunOnUiThread(() =>
					{
						Integral_notUse();
					});
				}
			});
		}

		// Clears any deduction and shows integral_current as both the point count and the amount,
		// then recomputes totals.
		public void Integral_notUse()
		{
			money_coupon = 0;
			tv_integral_notuse.Visibility = ViewStates.Visible;
			tv_integral_text1.Text = "您有";
			tv_integral_integral.Text = integral_current + "";
			tv_integral_text2.Text = "可抵现";
			tv_integral_money.Text = integral_current + "";
			computer_money();
		}

		// The integral argument becomes the deduction. The text shows Integral_use as the point
		// count; OnActivityResult passes that same value converted to decimal.
		public void Integral_Use(decimal integral)
		{
			money_coupon = integral;
			tv_integral_notuse.Visibility = ViewStates.Gone;
			tv_integral_text1.Text = "使用";
			tv_integral_integral.Text = Integral_use + "";
			tv_integral_text2.Text = "可抵现";
			tv_integral_money.Text = integral + "";
			computer_money();
		}

		public void setInvoice_notUse()
		{
			tv_invoice_title.Visibility = ViewStates.Gone;
		}

		public void setInvoice_Use()
		{
			tv_invoice_title.Visibility = ViewStates.Visible;
			tv_invoice_title.Text = invoice.invoice_title;
		}

		private void getOrder()
		{
			string ids = Intent.GetStringExtra("IDS");
			string nums = Intent.GetStringExtra("NUMS");

			new LoadingDialogRun(this).Show("提示", "请稍后...").Run(() =>
			{
				if (!string.IsNullOrEmpty(ids) && !string.IsNullOrEmpty(nums))
				{
					NetworkManager.OrderRefresh(ids, nums);
				}
				RunOnUiThread(() =>
				{
					setControl();
				});
			});
		}

		// money_pay is computed from the unrounded values and rounded afterwards. Math.Round on
		// decimal rounds half to even by default, so 89.995 becomes 90.00. The rounded total and
		// coupon are stored back into their fields.
		private void computer_money()
		{
			money_pay = money_total - money_coupon;

			money_total = Math.Round(money_total, 2);
			money_coupon = Math.Round(money_coupon, 2);
			money_pay = Math.Round(money_pay, 2);

			tv_money_total.Text = "￥" + Utilitys.FormatMoney(money_total);
			tv_money_coupon.Text = "￥" + Utilitys.FormatMoney(money_coupon);
			tv_money_pay.Text = "￥" + Utilitys.FormatMoney(money_pay);
		}

		// Request codes tell OnActivityResult which picker answered; they must differ from the
		// SelectPayPopupWindow codes checked there.
		static int select_address_RequestCode = 100;
		static int select_pay_RequestCode = 101;
		static int select_integral_RequestCode = 102;
		static int select_invoice_RequestCode = 103;

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			// A "pay_result" extra is checked first for any request code; success, fail and cancel
			// all lead to the order list and close. Any other value, or none, falls through to the
			// request code checks below.
			if (data != null)//微信支付返回
			{
				string str = data.GetStringExtra("pay_result");
				if ("success".Equals(str))
				{
					myToast.Show(this, "支付成功", ToastLength.Long);
					StartActivity(typeof(MyOrdersActivity));
					Finish();
				}
				else if ("fail".Equals(str))
				{
					myToast.Show(this, "支付失败！", ToastLength.Long);
					StartActivity(typeof(MyOrdersActivity));
					Finish();
				}
				else if ("cancel".Equals(str))
				{
					myToast.Show(this, "用户取消了支付", ToastLength.Long);
					StartActivity(typeof(MyOrdersActivity));
					Finish();
				}
			}
			if (requestCode == select_address_RequestCode && resultCode == Result.Ok)
			{
				// The picked address comes back as JSON under "JSON", replacing the whole
				// addressInfo before the labels are refreshed.
				AddressInfo addressInfo = JsonConvert.DeserializeObject<AddressInfo>(data.GetStringExtra("JSON"));
				this.addressInfo = addressInfo;
				setAddress_Info_Value();
			}
			else if (requestCode == select_pay_RequestCode && resultCode == Result.Ok && data != null)
			{
				pay_Type = data.GetStringExtra("PAY_TYPE");
				// PayType.Get maps the numeric id to a display name and icon resource.
				PayType ret = PayType.Get(int.Parse(pay_Type));
				tv_pay_type.Text = ret.Name;
				im_pay_ico.SetImageResource(ret.Image);
			}
			else if (requestCode == select_integral_RequestCode && resultCode == Result.Ok && data != null)
			{
				// The current values serve as defaults, so a missing extra keeps the previous
				// choice.
				Integral_isuse = data.GetBooleanExtra("USE", Integral_isuse);
				Integral_use = data.GetDoubleExtra("INTEGRAL_USE", Integral_use);
				if (Integral_isuse)
				{
					Integral_Use(Convert.ToDecimal(Integral_use));
				}
				else
				{
					Integral_notUse();
				}
			}
			else if (requestCode == select_invoice_RequestCode && resultCode == Result.Ok && data != null)
			{
				invoice = JsonConvert.DeserializeObject<invoice_info>(data.GetStringExtra("INVOICE"));
				// An invoice_use value of 0 hides the title; any other value shows invoice_title.
				if (invoice.invoice_use == 0)
				{
					setInvoice_notUse();
				}
				else
				{
					setInvoice_Use();
				}
			}
			else if (requestCode == SelectPayPopupWindow.Transfer_ResultCode)
			{
				StartActivity(typeof(MyOrdersActivity));
				Finish();
			}
			else if (requestCode == SelectPayPopupWindow.Clipay_ResultCode)
			{
				StartActivity(typeof(MyOrdersActivity));
				Finish();
			}
			base.OnActivityResult(requestCode, resultCode, data);
		}

		private enum MsgDef
		{
			Get_Data_Failed = 1,
		}

		// Delivers messages on the thread that created it; it keeps the activity so it can show
		// toasts and close the screen.
		public class MyHandler : Handler
		{
			private Activity cxt;

			public MyHandler(Activity c)
			{
				cxt = c;
			}


			public override void HandleMessage(Message msg)
			{
				if (msg.What == (int)MsgDef.Get_Data_Failed)
				{
					Toast.MakeText(cxt, "读取数据失败！", ToastLength.Long).Show();
					return;
				}

				// Message 10 carries the raw Alipay result string in Obj. The order list opens and
				// this screen closes whether or not the payment succeeded.
				if (msg.What == 10)
				{
					//支付宝

					PayResult payResult = new PayResult((String)msg.Obj);
					/// 支付宝回调code标准
					/// 9000–订单支付成功
					/// 8000–正在处理中，支付结果未知（有可能已经支付成功），请查询商户订单列表中订单的支付状态
					/// 4000–订单支付失败
					/// 6001–用户中途取消
					/// 6002–网络连接出错
					bool isSuccess = false;
					switch (payResult.ResultStatus)
					{
						// Only status "9000" counts as success; any other status, including
						// "8000", shows the returned memo.
						case "9000":
							isSuccess = true;
							break;
						default:
							break;
					}

					if (!isSuccess)
					{
						// 判断resultStatus 为非“9000”则代表可能支付失败
						// “8000”代表支付结果因为支付渠道原因或者系统原因还在等待支付结果确认，最终交易是否成功以服务端异步通知为准（小概率状态）
						Toast.MakeText(cxt, payResult.Memo, ToastLength.Short).Show();
					}


					Intent intent = new Intent(cxt, typeof(MyOrdersActivity));
					cxt.StartActivity(intent);
					cxt.Finish();
				}
			}
		}
	}
}
