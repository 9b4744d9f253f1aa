/*
 * Lets the user choose whether to spend points on an order and how many, then returns that choice
 * to the calling activity. OnCreate reads the starting values from Intent extras, setupView looks
 * up the views and shows those values, and setControl attaches handlers to the views setupView
 * found. While the user types, BeforeTextChanged keeps the last parsed amount and AfterTextChanged
 * trims extra decimals. AfterTextChanged also rolls the box back to that saved amount when the new
 * one exceeds the points balance or the order cap. The OK button returns USE and INTEGRAL_USE in a
 * Result.Ok intent.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;

namespace alsavex {

    //积分使用页面
    [Activity(Label = "OrderSubmit_Integral",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode=SoftInput.StateHidden, Theme="@style/activity_base_style_no_title_black")]
    public class OrderSubmit_Integral : BaseActivity {

        //积分区域
        private View layout_integral;
        private RadioGroup rg_integral;
        private RadioButton rb_integral_use, rb_integral_nouse;//是否使积分
        private TextView tv_integral_all, tv_integral_money, tv_moneytxt, tv_currusetxt;//积分总数，积分消耗对应的价格
        private TextView tv_integral_note;//积分使用概述
        private EditText et_integral;//输入积分数量
        private Button btn_ok;//确定
        /// <summary>
        /// Each Get*Extra call in OnCreate passes the field itself as its fallback, so these
        /// initial values stand whenever the caller leaves an extra out.
        /// </summary>
        private bool integral_isuse = false;
        private double integral_all = 0;
        private double integral_use = 0;
        /// <summary>
        /// Second upper limit for the typed amount, checked in AfterTextChanged after integral_all,
        /// and shown as the points this order needs.
        /// </summary>
        private double integral_order = 0;
        private string integral_use_note = "";
        private int integral_has_use = 0;
        /// <summary>
        /// Value the box is reset to when a new entry is rejected; it becomes 0 when the text
        /// before the edit did not parse, such as an empty box.
        /// </summary>
        private double integral_before_ = 0;

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.order_submit_integral);

            integral_isuse = Intent.GetBooleanExtra("USE", integral_isuse);
            integral_all = Intent.GetDoubleExtra("INTEGRAL_ALL", integral_all);
            integral_use = Intent.GetDoubleExtra("INTEGRAL_USE", integral_use);
            integral_order = Intent.GetDoubleExtra("INTEGRAL_ORDER", integral_order);
            integral_has_use = Intent.GetIntExtra("INTEGRAL_HAS_USE", integral_has_use);
            // GetStringExtra gives null when the extra is missing, and the note view then shows
            // nothing.
            integral_use_note = Intent.GetStringExtra("INTEGRAL_USE_NOTE");

            setupBackView();
            // setupView has to run first, because setControl attaches handlers to the views it
            // looks up.
            setupView();      
            setControl();
        }

        //布置布局
        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.title_name).Text = "积分使用";
            layout_integral = FindViewById<View>(Resource.Id.layout_integral_account);
            rg_integral = FindViewById<RadioGroup>(Resource.Id.rg_order_submit_integral);
            rb_integral_use = FindViewById<RadioButton>(Resource.Id.rb_use);
            rb_integral_nouse = FindViewById<RadioButton>(Resource.Id.rb_nouse);
            tv_integral_all = FindViewById<TextView>(Resource.Id.tv_total_account);
            tv_integral_money = FindViewById<TextView>(Resource.Id.tv_total_cash);
            tv_moneytxt = FindViewById<TextView>(Resource.Id.tv_money_txt);
            tv_integral_note = FindViewById<TextView>(Resource.Id.tv_integral_use_note);
            tv_currusetxt = FindViewById<TextView>(Resource.Id.tv_curr_use_txt);
            et_integral = FindViewById<EditText>(Resource.Id.et_integral_count);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);

            tv_integral_all.Text = integral_all.ToString();
            tv_integral_money.Text = integral_all.ToString();

            rg_integral.Check(integral_isuse ? rb_integral_use.Id : rb_integral_nouse.Id);
            layout_integral.Visibility = integral_isuse ? ViewStates.Visible : ViewStates.Gone;
            // An amount of 0 or less leaves the box blank instead of showing "0".
            et_integral.Text = integral_use > 0 ? integral_use.ToString() : "";//默认显示充值了几个积分
            et_integral.Focusable = true;
            et_integral.SetSelection(et_integral.Length());//光标移到末尾
            tv_moneytxt.Text = string.Format("可抵现 {0} 元", integral_use.ToString());
            tv_currusetxt.Text = string.Format("(本次需消耗{0}积分)", integral_order);
            tv_integral_note.Text = integral_use_note;
            // Only a flag of exactly 1 unlocks the choice; any other value disables the group, the
            // amount box and the use button, while the no-use button stays enabled.
            if (integral_has_use == 1)
            {
                rg_integral.Enabled = true;
                rb_integral_use.Enabled = true;
                rb_integral_use.Enabled = true;
            }
            else
            {
                rg_integral.Enabled = false;
                et_integral.Enabled = false;
                rb_integral_use.Enabled = false;
            }
        }

        //控件事件
        private void setControl()
        {
            rb_integral_use.Click += delegate
            {
                this.integral_isuse = true;
                rg_integral.Check(rb_integral_use.Id);
                // The amount area is shown only while points are in use; the no-use handler below
                // hides it the same way.
                layout_integral.Visibility = this.integral_isuse ? ViewStates.Visible : ViewStates.Gone;
                et_integral.Focusable = true;
            };

            rb_integral_nouse.Click += delegate
            {
                this.integral_isuse = false;
                rg_integral.Check(rb_integral_nouse.Id);
                layout_integral.Visibility = this.integral_isuse ? ViewStates.Visible : ViewStates.Gone;
            };
            et_integral.AfterTextChanged += et_integral_AfterTextChanged;//输入积分监听

            et_integral.BeforeTextChanged+= et_integral_BeforeTextChanged;//输入积分的之前监听
            btn_ok.Click += delegate
            {
                Intent intent = new Intent();
                intent.PutExtra("USE", integral_isuse);
                integral_use = 0;
                // TryParse leaves integral_use at 0 when the text is empty or not a number, so a
                // blank box counts as zero.
                double.TryParse(et_integral.Text, out integral_use);
                // Zero or negative amounts are refused only when points are in use; with the
                // no-use option the result is returned even from an empty box, with USE false.
                if(integral_use<=0 &&integral_isuse){

                    Toast.MakeText(this, string.Format("请输入有效积分"), ToastLength.Short).Show();
                    return;
                }
                intent.PutExtra("INTEGRAL_USE", integral_use);
                SetResult(Result.Ok, intent);
                this.Finish();
            };
        }

        private void et_integral_BeforeTextChanged(object sender, TextChangedEventArgs e)
        {


            // Runs before every change, including the rollback writes in AfterTextChanged, so the
            // saved value always reflects the text just before the current edit.
            double.TryParse(et_integral.Text, out integral_before_);//保存原始的数据 

        }

        //输入积分，监听
        private void et_integral_AfterTextChanged(object sender, AfterTextChangedEventArgs e) {
            string str = e.Editable.ToString();
            int pos = str.IndexOf(".");//获取小数点
            // Trims to two decimals: for "12.345", pos is 2 and three digits follow, so Delete(5,
            // 6) drops the last "5" and leaves "12.34". pos > 0 skips text that starts with the
            // dot. Editing the Editable here raises the text events again, so a longer tail loses
            // one digit per pass.
            if (pos > 0 && str.Length - pos - 1 > 2)//小数位不应多于2位
            {
                e.Editable.Delete(pos + 3, pos + 4);
            }
            double use = 0;
            double.TryParse(et_integral.Text, out use);
            // With integral_all 100 and integral_order 50, typing "58" passes this check but fails
            // the next one, so the box returns to the prior value, such as "5". Setting Text
            // re-enters this handler with the restored value.
            if (use > integral_all)//输入大于积分总数
            {
                Toast.MakeText(this, string.Format("注:最多可用积分 {0}", integral_all), ToastLength.Short).Show();
                et_integral.Text = integral_before_.ToString(); //还原为原有的积分数
                et_integral.SetSelection(et_integral.Length());//光标移到末尾
                return;
            }
            else if (use > integral_order)//积分抵现不能大于商品总额
            {
                Toast.MakeText(this, string.Format("注:抵现金额不能超过商品总金额"), ToastLength.Short).Show();
                et_integral.Text = integral_before_.ToString(); 
                et_integral.SetSelection(et_integral.Length());//光标移到末尾
                return;
            }
            // Reached only for an accepted amount; the cash offset shown is the typed point count
            // itself, with no conversion.
            this.tv_moneytxt.Text = string.Format("可抵现 {0} 元", use.ToString());//显示抵现的总额
        }
    }
}
