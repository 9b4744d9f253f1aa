/*
 * Shows the shopping cart as a fragment, backed by a ShoppingCartAdapter over the list view. When
 * no user id is set, it shows the login panel and starts the login screen. After a successful
 * login, or after any return from order submission, it reloads the cart. Totals and the select-all
 * box follow the adapter's SelectSumEvent, while confirm, delete and follow act on the adapter's
 * checked rows behind a loading dialog. The inflated view is cached and reused across OnCreateView
 * calls, so setupView and setControl run once per fragment instance.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;


using alsavex.bll;


namespace alsavex
{
    public class ShopingCarFragment : Fragment
    {
        private View view;

        private View layout_login;
        private View layout_shoppingcart;

        private Button btn_login;    // 登录

        /// <summary>
        /// Static, so the nested MyHandler can refresh it without a fragment reference; each
        /// setupView replaces the shared instance.
        /// </summary>
        static ShoppingCartAdapter mDataAdapter1;         // 购物车数据适配器
        private ListView mListView;     // 购物车列表
        private CheckBox mCbox_all;     // 全选
        private TextView mTview_allprice;
        private TextView mTview_numcount; // 合计
        private Button mBtn_ok;         // 确认
        private Button mBtn_delete;     // 删除
        private Button mBtn_concern;    // 备注
        /// <summary>
        /// Guards the select-all handler. It is false while the code itself sets mCbox_all.Checked,
        /// and it is also false until SelectSumEvent has run once, so only later user taps reach
        /// CheckAll.
        /// </summary>
        private bool checkflag;

        /// <summary>
        /// Both request codes are matched in OnActivityResult to tell a return from login apart
        /// from a return from order submission.
        /// </summary>
        private int loginRequestCode = 100;    //登录页面返回代理页面标志
        private int submitRequestCode = 101;    //提交页面返回代理页面标志
        private MyHandler handler;

        /// <summary>
        /// Turns message codes 1 to 5 from the adapter into toasts for delete and follow results.
        /// Every message, including codes with no toast, ends by refreshing the shared adapter.
        /// </summary>
        public class MyHandler : Handler
        {
            private Android.App.Activity cxt;
            public MyHandler(Android.App.Activity c)
            {
                cxt = c;
            }
            public override void HandleMessage(Message msg)
            {
                if (msg.What == 1)
                {
                    Toast.MakeText(cxt, "删除数据成功！", ToastLength.Long).Show();
                }
                if (msg.What == 2)
                {
                    Toast.MakeText(cxt, "删除数据失败，请检查网络！", ToastLength.Long).Show();
                }
                if (msg.What == 3)
                {
                    Toast.MakeText(cxt, "加关注成功！", ToastLength.Long).Show();
                }
                if (msg.What == 4)
                {
                    Toast.MakeText(cxt, "已经关注过了！", ToastLength.Long).Show();
                }
                if (msg.What == 5)
                {
                    Toast.MakeText(cxt, "加关注失败，请检查网络！", ToastLength.Long).Show();
                }
                mDataAdapter1.NotifyDataSetChanged();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            //界面的加载
            if (view == null)
            {
                view = inflater.Inflate(Resource.Layout.activity_shopping_cart, null);

                setupView();
                setControl();

            }
            else
            {
                ViewGroup parent = (ViewGroup)view.Parent;

                if (parent != null)
                {
                    parent.RemoveView(view);
                }
            }
            //检查是否登录
            if (checkLogin() == true)
            {
                mDataAdapter1.refreshData();
            }
            return view;
        }

        //初始化界面控件
        private void setupView()
        {
            // 标题
            TextView TitleTv = view.FindViewById<TextView>(Resource.Id.tv_sphz_key);
            TitleTv.SetText(Resource.String.title_shopingcar);

            mCbox_all = view.FindViewById<CheckBox>(Resource.Id.mCbox_all);

            layout_login = view.FindViewById<View>(Resource.Id.layout_login);
            layout_shoppingcart = view.FindViewById<View>(Resource.Id.layout_shoppingcart);
              
            btn_login = view.FindViewById<Button>(Resource.Id.btn_login);

            mTview_allprice = view.FindViewById<TextView>(Resource.Id.mTview_allprice);
            mTview_numcount = view.FindViewById<TextView>(Resource.Id.mTview_numcount);
            mBtn_ok = view.FindViewById<Button>(Resource.Id.mBtn_ok);
            mBtn_delete = view.FindViewById<Button>(Resource.Id.mBtn_delete);
            mBtn_concern = view.FindViewById<Button>(Resource.Id.mBtn_concern);
            mListView = view.FindViewById<ListView>(Resource.Id.mListView);

            handler = new MyHandler(Activity);
            // The adapter receives the handler, so it can post result messages back through
            // MyHandler.
            mDataAdapter1 = new ShoppingCartAdapter(Activity, handler, mListView);

            mListView.Adapter = mDataAdapter1;
        }

        //给界面控件设置属性
        private void setControl()
        {
            //登录
            btn_login.Click += (sender, e) =>
            {
                Intent intent = new Intent(Activity, typeof(LoginActivity));
                intent.PutExtra("logintype", "3");
                // The result comes back to OnActivityResult under loginRequestCode.
                StartActivityForResult(intent, loginRequestCode);

            };
            //确认
            mBtn_ok.Click += (sender, e) =>
            {
                if (Activity.CurrentFocus != null)
                    Activity.CurrentFocus.ClearFocus();   //隐藏界面 输入框的光标

                Intent intent = new Intent(Activity, typeof(OrderSubmitAcitvity));

                string ids;
                string nums;
                string spids = ids = nums = "";

                // Fills ids, spids and nums from the checked rows. ids and nums go to the submit
                // screen, while spids and nums go to the stock check.
                mDataAdapter1.getCheckData(ref ids, ref spids, ref nums);

                // The count is checked after the data is collected, and an empty selection stops
                // here before any stock check.
                if (mDataAdapter1.getCheckCount() <= 0)
                {
                    Toast.MakeText(Activity, "未选择商品", ToastLength.Short).Show();
                    return;
                }
                intent.PutExtra("IDS", ids);
                intent.PutExtra("NUMS", nums);

                new LoadingDialogRun(Activity)
                    .Show("提示", "请稍后...")
                    .Run(() =>
                    {
                        string msg = "";
                        int res = new OrderMgr().CheckStock(spids, nums, out msg);
                        // A CheckStock result of 0 with an empty message lets the order proceed,
                        // and 0 with a message shows that message instead. Any other code is shown
                        // as the network error text from GetNetError.
                        if (res == 0)
                        {
                            if (string.IsNullOrWhiteSpace(msg))
                            {
                                StartActivityForResult(intent, submitRequestCode);
                            }
                            else
                            {
                                myToast.Show(Activity, msg, ToastLength.Long);
                            }
                        }
                        else
                        {
                            myToast.Show(Activity, myToast.GetNetError(res), ToastLength.Long);
                        }

                    });
            };

            //数量改变导致总价及总数量改变
            mDataAdapter1.SelectSumEvent += (num, money) =>
            {
                mBtn_ok.Text = string.Format("确认订单({0})", num);
                mTview_numcount.Text = num+"" ;
                mTview_allprice.Text = "￥" + Utilitys.FormatMoney(money);

                checkflag = false;
                // The select-all box is checked only when every row is selected: with 3 rows, num
                // 3 checks it and num 2 clears it. checkflag is lowered around this assignment so
                // the CheckedChange handler does not run CheckAll again.
                mCbox_all.Checked = num == mListView.Count ? true : false;
                checkflag = true;
            };

            // 选中全选 全选反选
            mCbox_all.CheckedChange += (sender, e) =>
              {
                  if (checkflag)
                  {
                      mDataAdapter1.CheckAll(e.IsChecked);
                  }

              };

            //删除购物车里的选择的商品
            mBtn_delete.Click += (sender, e) =>
            {
                int count = mDataAdapter1.getCheckCount();
                // Deleting needs at least one checked row and a yes in the confirmation dialog,
                // which then calls deleSele.
                if (count <= 0)
                {
                    Toast.MakeText(Activity, "请选择要删除的商品", ToastLength.Short).Show();
                    return;
                }
                new MessageBox(Activity).ShowYesOrNoDialog("确定从购物车删除选中商品?", deleSele);
            };

            //加关注
            mBtn_concern.Click += (sender, e) =>
            {
                int count = mDataAdapter1.getCheckCount();
                if (count <= 0)
                {
                    Toast.MakeText(Activity, "请选择要关注的商品", ToastLength.Short).Show();
                    return;
                }
                new LoadingDialogRun(Activity)
                    .Show("提示", "正在添加关注,请稍后...")
                    .Run(() =>
                        {
                            // jgzCheck returns how many checked items were followed, and that
                            // count is shown in the toast.
                            int concerncnt = mDataAdapter1.jgzCheck();
                            Activity.RunOnUiThread(() =>
                            {
                                Toast.MakeText(Activity, "已关注 " + concerncnt + " 件商品", ToastLength.Short).Show();
                            });
                        });

            };
        }
        /// <summary>
        ///     删除选中商品
        /// </summary>
        public void deleSele()
        {
            // Deletes the checked rows through the adapter behind a loading dialog, then refreshes
            // the list and calls recount on the UI thread so the totals match what is left.
            new LoadingDialogRun(Activity)
                .Show("提示", "正在删除,请稍后...")
                .Run(() =>
                {
                    mDataAdapter1.doDeleteCheck();
                    Activity.RunOnUiThread(() =>
                    {
                        mDataAdapter1.NotifyDataSetChanged();
                        mDataAdapter1.recount();
                    });
                });
        }
       
        //检查有没有登录
        bool checkLogin()
        {
            bool isLogin = false;

            // With no user id, the login panel replaces the cart and the login button is clicked
            // in code, which opens the login screen at once. The method then returns false, so the
            // caller makes no refresh.
            if (string.IsNullOrEmpty(NetworkManager.UserId))
            {
                layout_login.Visibility = ViewStates.Visible;
                layout_shoppingcart.Visibility = ViewStates.Gone;

                btn_login.PerformClick();
            }
            else
            {
                layout_login.Visibility = ViewStates.Gone;
                layout_shoppingcart.Visibility = ViewStates.Visible;
                isLogin = true;
            }
            return isLogin;
        }

        /// <summary>
        /// 从其他Activity返回的结果处理
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == loginRequestCode)
            {
                //检查是否登录
                if (resultCode == -1)// RESULT_OK
                {
                    // Reached only when login returns -1, the value of Activity.Result.Ok; any
                    // other result leaves the login panel in place.
                    layout_login.Visibility = ViewStates.Gone;
                    layout_shoppingcart.Visibility = ViewStates.Visible;

                    mDataAdapter1.refreshData();
                }
            }
            else if (requestCode == submitRequestCode)
            {
                // A return from order submission is handled whatever its result code:
                // CancalShoppingCarActivity is called and the cart is reloaded.
                Activity.RunOnUiThread(() =>
                {
                    new OrderMgr().CancalShoppingCarActivity();

                    mDataAdapter1.refreshData();
                });
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
