/*
 * Edits an order's invoice settings and hands them back to the calling activity as JSON. OnCreate
 * deserializes the INVOICE extra into an invoice_info and looks up the views. It then attaches the
 * radio-group listeners before setViewData fills the form, so Check calls made while loading go
 * through the handlers that show or hide the title box, the address block and the invoice area.
 * save checks only the fields the current choices require, writes the form into the same
 * invoice_info object and returns it re-serialized under INVOICE with Result.Ok. Each radio choice
 * is stored as a 0 or 1 code.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using System;
namespace alsavex
{
    //发票活动页面
    [Activity(Label = "OrderSubmit_Invoice",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateHidden, Theme = "@style/activity_base_style_no_title_black")]
    public class OrderSubmit_Invoice : BaseActivity
    {
        private View layout_useinvoice;//使用发票的布局
        private View layout_send_paper, layout_send_elec, layout_send_info;//发票投递的方式
        private RadioGroup rg_invoice_use;//是否使用发票
        private RadioGroup rg_invoice_type;//发票类型
        private RadioGroup rg_invoice_titletype;//发票抬头类型
        private RadioGroup rg_invoice_sendtype;//发票投票投递的方式
        private RadioGroup rg_invoice_connect;//发票明细
        private RadioGroup rg_invoice_addresstype;//发票投递方式
        private EditText et_title;//发票抬头编辑文本
        private EditText et_express_contact, et_express_tel, et_express_address, et_express_mobile, et_express_email;//联系人等
        private Button btn_ok;//确定按钮
        /// <summary>
        /// One object, read in OnCreate, changed in place by save and sent back; any field save
        /// does not write keeps the value it arrived with.
        /// </summary>
        private invoice_info invoice;
        private Drawable errorIco = null;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.order_submit_invoice);
            errorIco = new alsavex.widget.utilitys(this).GetEditTextErrorIco();
            // setViewData reads this object without a null check, so the INVOICE extra must hold
            // valid invoice JSON.
            invoice = JsonConvert.DeserializeObject<invoice_info>(Intent.GetStringExtra("INVOICE"));
            setupBackView();
            setupView();
            // setViewData comes after setControl so that its Check calls reach the CheckedChange
            // listeners.
            setControl();
            setViewData();
        }

        //布置布局
        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.title_name).Text = "发票信息";
            layout_useinvoice = FindViewById<View>(Resource.Id.layout_invoice_account);
            layout_send_paper = FindViewById<View>(Resource.Id.layout_send_paper);
            layout_send_elec = FindViewById<View>(Resource.Id.layout_send_elec);
            layout_send_info = FindViewById<View>(Resource.Id.layout_send_info);
            rg_invoice_use = FindViewById<RadioGroup>(Resource.Id.rg_order_submit_invoice);
            rg_invoice_type = FindViewById<RadioGroup>(Resource.Id.rg_invoice_type);
            rg_invoice_titletype = FindViewById<RadioGroup>(Resource.Id.rg_invoice_titletype);
            rg_invoice_addresstype = FindViewById<RadioGroup>(Resource.Id.rg_invoice_addresstype);
            rg_invoice_sendtype = FindViewById<RadioGroup>(Resource.Id.rg_invoice_sendtype);
            rg_invoice_connect = FindViewById<RadioGroup>(Resource.Id.rg_invoice_connect);
            et_title = FindViewById<EditText>(Resource.Id.et_invoice_title);
            et_express_contact = FindViewById<EditText>(Resource.Id.et_invoice_express_contact);
            et_express_tel = FindViewById<EditText>(Resource.Id.et_invoice_express_tel);
            et_express_address = FindViewById<EditText>(Resource.Id.et_invoice_express_address);
            et_express_mobile = FindViewById<EditText>(Resource.Id.et_invoice_express_mobile);
            et_express_email = FindViewById<EditText>(Resource.Id.et_invoice_express_email);
            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);
        }

        private void setViewData()
        {
            // invoice_use 1 checks the use button and any other value the no-use button; the
            // rg_invoice_use listener then sets the invoice area's visibility, since setViewData
            // never sets it directly.
            rg_invoice_use.Check(invoice.invoice_use == 1 ? Resource.Id.rb_invoice_use : Resource.Id.rb_invoice_nouse);
            rg_invoice_titletype.Check(invoice.invoice_title_type == 0 ? Resource.Id.rb_invoice_title_personal : Resource.Id.rb_invoice_title_company);
            // Visibility is also set here directly because Check raises CheckedChange only when
            // the selection actually changes.
            et_title.Visibility = rg_invoice_titletype.CheckedRadioButtonId == Resource.Id.rb_invoice_title_personal ? ViewStates.Gone : ViewStates.Visible;
            // The address block counts as in use when any one of contact, mobile or address holds
            // non-blank text; phone and email do not affect this choice.
            if (string.IsNullOrWhiteSpace(invoice.invoice_express_contact) && string.IsNullOrWhiteSpace(invoice.invoice_express_mobile) && string.IsNullOrWhiteSpace(invoice.invoice_express_address))
            {
                layout_send_info.Visibility = ViewStates.Gone;
                rg_invoice_addresstype.Check(Resource.Id.rb_invoice_addresstype_nouse);
            }
            else
            {
                layout_send_info.Visibility = ViewStates.Visible;
                rg_invoice_addresstype.Check(Resource.Id.rb_invoice_addresstype_use);
            }
            et_title.Text = invoice.invoice_title;
            // Any send type other than 0 checks the second send button, and any content type other
            // than 0 checks the second content option.
            rg_invoice_sendtype.Check(invoice.invoice_send_type == 0 ? Resource.Id.rb_invoice_send_al : Resource.Id.rb_invoice_send_sf);
            rg_invoice_connect.Check(invoice.invoice_content_type == 0 ? Resource.Id.rb_invoice_content_01 : Resource.Id.rb_invoice_content_02);
            et_express_contact.Text = invoice.invoice_express_contact;
            et_express_tel.Text = invoice.invoice_express_tel;
            et_express_address.Text = invoice.invoice_express_address;
            et_express_mobile.Text = invoice.invoice_express_mobile;
            et_express_email.Text = invoice.invoice_express_email;
        }

        //控件设置事件
        private void setControl()
        {
            rg_invoice_use.CheckedChange += (sender, e) =>
            {
                if (e.CheckedId == Resource.Id.rb_invoice_use)
                {
                    layout_useinvoice.Visibility = ViewStates.Visible;
                }
                else
                {
                    layout_useinvoice.Visibility = ViewStates.Gone;
                }
            };
            // These two listeners only change visibility; save decides from the checked button
            // ids, not from what is shown.
            rg_invoice_addresstype.CheckedChange += (sender, e) =>
            {
                if (e.CheckedId == Resource.Id.rb_invoice_addresstype_nouse)
                {
                    layout_send_info.Visibility = ViewStates.Gone;
                }
                else
                {
                    layout_send_info.Visibility = ViewStates.Visible;
                }
            };
            rg_invoice_titletype.CheckedChange += (sender, e) =>
            {
                if (e.CheckedId == Resource.Id.rb_invoice_title_personal)
                {
                    et_title.Visibility = ViewStates.Gone;
                }
                else
                {
                    et_title.Visibility = ViewStates.Visible;
                }
            };
            rg_invoice_sendtype.CheckedChange += (sender, e) =>
            {
            };
            btn_ok.Click += save;
        }

        /// <summary>
        /// Checks the form against the current choices, copies it into invoice and returns it; a
        /// failed check shows a toast and leaves the page open with nothing changed.
        /// </summary>
        private void save(object sender, EventArgs e)
        {
            if (rg_invoice_use.CheckedRadioButtonId == Resource.Id.rb_invoice_use)
            {
                // A title is required only for a company title; IsNullOrEmpty is used here, so a
                // title made only of spaces is accepted.
                if (string.IsNullOrEmpty(et_title.Text) && rg_invoice_titletype.CheckedRadioButtonId == Resource.Id.rb_invoice_title_company)
                {
                    myToast.Show(this, "请输入发票抬头", ToastLength.Long);
                    return;
                }
                // Contact, phone and address are required only while the address block is in use,
                // checked in this order and stopping at the first gap; mobile and email are never
                // required.
                if (string.IsNullOrWhiteSpace(et_express_contact.Text) && rg_invoice_addresstype.CheckedRadioButtonId == Resource.Id.rb_invoice_addresstype_use)
                {
                    myToast.Show(this, "请输入收票人", ToastLength.Long);
                    return;
                }
                if (string.IsNullOrWhiteSpace(et_express_tel.Text) && rg_invoice_addresstype.CheckedRadioButtonId == Resource.Id.rb_invoice_addresstype_use)
                {
                    myToast.Show(this, "请输入联系电话", ToastLength.Long);
                    return;
                }
                if (string.IsNullOrWhiteSpace(et_express_address.Text) && rg_invoice_addresstype.CheckedRadioButtonId == Resource.Id.rb_invoice_addresstype_use)
                {
                    myToast.Show(this, "请输入收件地址", ToastLength.Long);
                    return;
                }
                if (rg_invoice_addresstype.CheckedRadioButtonId == Resource.Id.rb_invoice_addresstype_nouse)
                {

                    // The chained assignment empties these four boxes before they are copied into
                    // invoice below, so a no-address choice stores empty strings; the email box
                    // keeps whatever was typed.
                    et_express_contact.Text = et_express_mobile.Text = et_express_tel.Text = et_express_address.Text = "";
                }
                if (rg_invoice_titletype.CheckedRadioButtonId == Resource.Id.rb_invoice_title_personal)
                {
                    // A personal title is stored as this fixed text, replacing anything left in
                    // the hidden title box.
                    et_title.Text = "个人";
                }
                invoice.invoice_use = 1;
                // Codes written back: personal title 0 and company 1; send type 0 for
                // rb_invoice_send_al and 1 otherwise; content 0 for rb_invoice_content_01 and 1
                // otherwise.
                if (rg_invoice_titletype.CheckedRadioButtonId == Resource.Id.rb_invoice_title_personal)
                {
                    invoice.invoice_title_type = 0;
                }
                else
                {
                    invoice.invoice_title_type = 1;
                }
                invoice.invoice_title = et_title.Text;
                if (rg_invoice_sendtype.CheckedRadioButtonId == Resource.Id.rb_invoice_send_al)
                {
                    invoice.invoice_send_type = 0;
                }
                else
                {
                    invoice.invoice_send_type = 1;
                }
                if (rg_invoice_connect.CheckedRadioButtonId == Resource.Id.rb_invoice_content_01)
                {
                    invoice.invoice_content_type = 0;
                }
                else
                {
                    invoice.invoice_content_type = 1;
                }
                // With the address block off, these are the empty strings set above.
                invoice.invoice_express_contact = et_express_contact.Text;
                invoice.invoice_express_tel = et_express_tel.Text;
                invoice.invoice_express_address = et_express_address.Text;
                invoice.invoice_express_mobile = et_express_mobile.Text;
                invoice.invoice_express_email = et_express_email.Text;
            }
            else
            {
                // Turning invoices off changes only this flag; the title and address fields keep
                // their incoming values.
                invoice.invoice_use = 0;
            }

            Intent intent = new Intent();
            // The caller gets the updated object back under the same INVOICE key it sent.
            intent.PutExtra("INVOICE", Newtonsoft.Json.JsonConvert.SerializeObject(invoice));
            SetResult(Result.Ok, intent);
            this.Finish();
        }
    }
    /// <summary>
    /// Plain data object passed between activities as JSON through Newtonsoft; the property names
    /// are the JSON keys, so renaming one changes the format that both sides read. The int
    /// properties hold the 0 or 1 codes that OrderSubmit_Invoice maps to and from its radio
    /// buttons.
    /// </summary>
    public class invoice_info
    {
        /// <summary>
        /// 发票是否使用
        /// </summary>
        public int invoice_use{get;set;}
        /// <summary>
        /// 发票类型
        /// </summary>
        public int invoice_type { get; set; }
        /// <summary>
        /// 发票抬头类型
        /// </summary>
        public int invoice_title_type { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string invoice_title{get;set;}
        /// <summary>
        /// 发票投递方式
        /// </summary>
        public int invoice_send_type{get;set;}
        /// <summary>
        /// 发票明细
        /// </summary>
        public int invoice_content_type{get;set;}
        /// <summary>
        /// 快递发票的联系人
        /// </summary>
        public string invoice_express_contact{get;set;}
        /// <summary>
        /// 快递发票的电话
        /// </summary>
        public string invoice_express_tel{get;set;}
        /// <summary>
        /// 快递发票的地址
        /// </summary>
        public string invoice_express_address{get;set;}
        /// <summary>
        /// 快递发票的手机号
        /// </summary>
        public string invoice_express_mobile{get;set;}
        /// <summary>
        /// 快递发票的电子邮件
        /// </summary>
        public string invoice_express_email{get;set;}
    }
}
