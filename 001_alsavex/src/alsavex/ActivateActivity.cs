/*
 * Walks the user through a four-step activation wizard, with one layout per step; each step is
 * shown while the previous one is hidden. The user picks a region through SelectAddressWindow,
 * which stores the chosen area id in sele_area_id. jf then looks up the sales person id for that
 * area, Next_Step2 loads the contact name and phone, and the entered code is sent with the area id
 * to UserMgr.Activate. Network calls run inside task or dialog callbacks, and view changes are
 * posted back through RunOnUiThread.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database.Sqlite;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace alsavex
{
    /// <summary>
    /// 激活
    /// </summary>
    [Activity(Label = "ActivateActivity", Theme = "@style/activity_base_style_no_title_black")]
    public class ActivateActivity : BaseActivity
    {
        /// <summary>
        /// One container per wizard step; the Next_Step methods show one container and hide the one
        /// before it.
        /// </summary>
        private View layout_step0;
        private View layout_step1;
        private View layout_step2;
        private View layout_step3;

        private TextView tv_address;
        private Button btn_next0;
        private Button btn_next1;
        private Button btn_next2;
        private Button btn_login;
        private TextView tv_contact;
        private TextView tv_phone;
        private EditText et_activiate; 
        private bll.SalesAreaMgr salearea_bll;
        /// <summary>
        /// Area id taken from the third level of the chosen address. It is 0 until a valid choice
        /// is made, and while it is 0 the step-1 button is blocked.
        /// </summary>
        private int sele_area_id;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivateActivity);
            setupBackView();
            setupView();
            setControl();

            salearea_bll= new bll.SalesAreaMgr();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.head_tv_title).Text = "激活";
            layout_step0 = FindViewById<View>(Resource.Id.layout_activate_step0);
            layout_step1 = FindViewById<View>(Resource.Id.layout_activate_step1);
            layout_step2 = FindViewById<View>(Resource.Id.layout_activate_step2);
            layout_step3 = FindViewById<View>(Resource.Id.layout_activate_step3);
            tv_address = FindViewById<TextView>(Resource.Id.activate_tv_address);
            btn_next0 = FindViewById<Button>(Resource.Id.activate_btn_next0);
            btn_next1 = FindViewById<Button>(Resource.Id.activate_btn_next1);
            btn_next2 = FindViewById<Button>(Resource.Id.activate_btn_next2);
            tv_contact = FindViewById<TextView>(Resource.Id.activate_tv_contact);
            tv_phone = FindViewById<TextView>(Resource.Id.activate_tv_phone);
            et_activiate = FindViewById<EditText>(Resource.Id.activate_et_activiate);
            btn_login = FindViewById<Button>(Resource.Id.activate_btn_login);
        }
        private void setControl()
        {
            btn_next0.Click +=(object sender, EventArgs e)=>{
                Next_Step1();
            };

            tv_address.Click += tv_address_Click;

            // Starts a background dlqybMgr.GetList call with argument 0 and does not wait for it
            // or read the list afterwards.
            System.Threading.Tasks.Task.Run(()=>{
                List<Dlqyb> qyblist = new List<Dlqyb>();
                 new bll.dlqybMgr().GetList(ref qyblist,0);
            
            });
           


            btn_next1.Click +=(object sender, EventArgs e)=>{
                // sele_area_id stays 0 until seleComplete parses a third-level id, so this guard
                // keeps jf from querying an area that was never picked.
                if(sele_area_id==0){
                      myToast.Show(this,"请先选择地区",ToastLength.Long);
                    return;
                }

                LoadingDialogRun loadingdig=new LoadingDialogRun(this);
                // jf runs inside the loading dialog's Run callback and reaches the views only
                // through RunOnUiThread.
                loadingdig.Show("提示", "请稍后...").Run(()=>{
                    jf();
                });
                
                
            };

            btn_next2.Click +=(object sender, EventArgs e)=>{
                string sharpcode = et_activiate.Text;
                if (string.IsNullOrWhiteSpace(sharpcode))
                {
                    myToast.Show(this, "请输入激活码", ToastLength.Long);
                    et_activiate.RequestFocus();
                    return;
                }
                
                // The length is checked after trimming, so " ABCD1234 " passes as 8 characters,
                // but the untrimmed text is what gets passed to Activate.
                if (sharpcode.Trim().Length!=8)
                {
                    myToast.Show(this, "激活码长度无效", ToastLength.Long);
                    et_activiate.RequestFocus();
                    return;
                }

                LoadingDialogRun loadingdig=new LoadingDialogRun(this);
                loadingdig.Show("提示", "请稍后...").Run(()=>{
                     

                    int rt = 0;
                    // A result of 0 moves to the final step. Any other code is turned into text by
                    // getActivateErrMsg; for example, -3 appends the invalid-code text, and an
                    // unlisted code appends nothing.
                    rt = new bll.UserMgr().Activate(sele_area_id, sharpcode);
                     if (rt == 0)
                     {
                         RunOnUiThread(() =>
                         {
                             Next_Step3();
                         });
                         return;
                     }
                     myToast.Show(this, "激活失败 " + getActivateErrMsg(rt), ToastLength.Long);
                    
                });
            };

            btn_login.Click +=(object sender, EventArgs e)=>{
                // Reports Result.Ok to the activity that started this one, then closes this
                // screen.
                SetResult( Result.Ok);
                Finish();

            };
            tv_phone.Click +=(object sender, EventArgs e)=>{
                // Dials only once step 2 has filled in a phone number.
                if(!string.IsNullOrWhiteSpace(tv_phone.Text)){
                    bll.Common.Call(this, tv_phone.Text);
                }
            };

            
        }

        /// <summary>
        /// The handler unsubscribes itself while the window is open, so further taps on the label
        /// do nothing; seleComplete subscribes it again.
        /// </summary>
        void tv_address_Click(object sender, EventArgs e)
        {
              // The window is anchored on btn_next1 and reports the user's choice back through
              // seleComplete.
              new SelectAddressWindow(this,seleComplete).Show(this.btn_next1);
              tv_address.Click -= tv_address_Click;
        }

        private string seleComplete(string area1_, string area2_, string area3_, string areaid1_, string areaid2_, string areaid3_)
        {
            // Resetting to 0 first means a cancelled or partial choice leaves no area selected;
            // TryParse also writes 0 when parsing fails.
            sele_area_id = 0;

            // All three id levels must be present and the third must parse. For example, ids "1",
            // "2", "35" give sele_area_id 35, and the label becomes the three names joined with no
            // separator. Otherwise the label keeps its previous text.
            if (!string.IsNullOrWhiteSpace(areaid1_) && !string.IsNullOrWhiteSpace(areaid2_) && !string.IsNullOrWhiteSpace(areaid3_)
                && int.TryParse(areaid3_, out sele_area_id))
            {
                tv_address.Text = area1_ + area2_ + area3_;
            }
            tv_address.Click += tv_address_Click;  
            // Returns an empty string to match the callback's signature.
            return "";
        }


        private string getActivateErrMsg(int ercode)
        {
            switch (ercode)
            {
                case -2:
                    return "该用户已激活";
                case -3:
                    return "该激活码无效";
                default:
                    return "";
            }  
        }

        private void Next_Step1()
        {
            layout_step1.Visibility = ViewStates.Visible;
            layout_step0.Visibility = ViewStates.Gone;
        }

        private void Next_Step2(int salemain_id)
        {
            layout_step2.Visibility = ViewStates.Visible;
            layout_step1.Visibility = ViewStates.Gone;

            // The contact lookup runs on a thread-pool task. Only a 0 result with non-null info
            // fills the contact and phone views; anything else shows the network error text for
            // rt.
            System.Threading.Tasks.Task.Run(()=>{
                 int rt = 0;
                 model.SalesMan info =null;
                 rt = salearea_bll.GetAreaPerson(salemain_id, ref info);
                 if (rt == 0 && info!=null)
                 {
                     RunOnUiThread(() =>
                     {
                         tv_contact.Text = info.CONTACT;
                         tv_phone.Text = info.PHONE;
                     });
                     return;
                 }
                 myToast.Show(this,myToast.GetNetError(rt), ToastLength.Long);
            });
            
        }

        private void Next_Step3()
        {
            layout_step3.Visibility = ViewStates.Visible;
            layout_step2.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Resolves the sales person id for sele_area_id; province, city and area are filled by the
        /// call but not read here. A 0 result with id 0 means the area is not yet served, and the
        /// wizard stays on step 1. A non-zero result shows the GetNetError text instead.
        /// </summary>
        private void jf()
        {

            int rt = 0;
           

            int salemain_id = 0;
            var province = "";
            var city = "";
            var area = "";
           
           

            rt = salearea_bll.GetAreaPersonID(sele_area_id, ref  salemain_id, ref province, ref city, ref area);
            if (rt == 0)
            {

                if (salemain_id == 0)
                {
                    myToast.Show(this, "暂未开通此区域", ToastLength.Long);
                    return;
                }


                // Posted to the UI thread because Next_Step2 changes view visibility.
                RunOnUiThread(() =>
                {
                    Next_Step2(salemain_id);
                });

                return;
            }
            myToast.Show(this, myToast.GetNetError(rt), ToastLength.Long);
        }

        bll.dlqybMgr dlqymgr = new bll.dlqybMgr();

 
    }
}
