/*
 * Shows one product's detail screen and fills it mostly from string extras on the launching
 * Intent. OnCreate inflates the layout, setupView stores every widget in a field, and setControl
 * then fills those widgets, loads the image and HTML description, and wires the quantity, cart,
 * buy, comment and service handlers. Stock state and promotion rows are fetched on worker tasks
 * and written back through RunOnUiThread. Cart and buy outcomes reach the user as message codes 2
 * and 3 posted to MyHandler. The "ID" extra kept in id feeds the stock, cart, comment, promotion
 * and service calls, and the decoded bitmap is held until onDestory recycles it.
 */
namespace alsavex
{
    using System;
    using System.Collections.Generic;
    using System.Runtime;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using alsavex.bll;
    using alsavex.model;

    /// <summary>
    /// Portrait is fixed, and StateHidden keeps the soft keyboard closed when the screen opens,
    /// even though the quantity box is editable.
    /// </summary>
    [Activity(Label="商品详情", WindowSoftInputMode=SoftInput.StateHidden, Theme="@style/activity_base_style_no_title_black", ScreenOrientation=ScreenOrientation.Portrait)]
    public class ProductDetailsActivity : BaseActivity
    {
        /// <summary>
        /// Holds the same instance as this, set first in OnCreate, so the handler and the login
        /// intent get a non-null context.
        /// </summary>
        private Activity mContext;
        private Button mBtn_jrgwc;
        private Button mBtn_ljgm;
        /// <summary>
        /// The "ID" extra exactly as received. Server calls get it as a string, and it is parsed to
        /// an int only for the click trace.
        /// </summary>
        private string id;
        /// <summary>
        /// Holds the "PRICE" extra exactly as received.
        /// </summary>
        private string JG;
        /// <summary>
        /// Image address passed to NetworkManager.DownImageAsk in setControl.
        /// </summary>
        private string url;
        private string spsm;
        private ImageView imageView_main;
        private TextView textview_mc;
        private TextView textview_price1;
        private TextView textview_price2;
        private TextView textview_price3;
        private TextView textview_price4;
        private TextView textview_jf;
        private ImageView iv_dec;
        private ImageView iv_add;
        /// <summary>
        /// The quantity box is the only store of the chosen quantity. The +/- buttons, the cart
        /// button and the buy button all read it and write normalized values back into it.
        /// </summary>
        private EditText edittext_sl;
        /// <summary>
        /// Hidden by setControl each time the screen is set up.
        /// </summary>
        private TextView textview_sysl;
        private TextView textview_spmc;
        private TextView textview_spbz;
        private TextView textview_xx;
        private TextView textview_jhl;
        private TextView textview_cd;
        private TextView textview_jxry;
        private TextView textview_jjd;
        private TextView textview_lzgy;
        private TextView textview_cctj;
        private TextView textview_gg;
        private TextView textview_ywstd;
        private TextView textview_ywwh;
        private TextView textview_sczc;
        /// <summary>
        /// Row that gets a click handler only when the SCZC extra is "1".
        /// </summary>
        private View layout_sczc;
        private TextView textview_sczc_note;
        /// <summary>
        /// Created in setupView on the UI thread, so the codes posted to it are handled there.
        /// </summary>
        private MyHandler handler;
        /// <summary>
        /// Decode options built in OnCreate before setControl uses them.
        /// </summary>
        private BitmapFactory.Options bmpOption;
        /// <summary>
        /// Bitmap decoded from the downloaded image. It is kept so that onDestory can recycle it.
        /// </summary>
        private Bitmap bmp;
        private View layout_comment;
        private TextView tv_comment;
        /// <summary>
        /// Container for the promotion rows, made visible only when at least one promotion comes
        /// back.
        /// </summary>
        private View layout_activitys;
        /// <summary>
        /// Ten fixed slots. Promotion N fills slot N, and entries past the tenth are never shown.
        /// </summary>
        private View layout_activity1;
        private View layout_activity2;
        private View layout_activity3;
        private View layout_activity4;
        private View layout_activity5;
        private View layout_activity6;
        private View layout_activity7;
        private View layout_activity8;
        private View layout_activity9;
        private View layout_activity10;
        /// <summary>
        /// Per-slot remark rows, shown only when that promotion's REMARK has non-blank text.
        /// </summary>
        private View layout_activity1_remark;
        private View layout_activity2_remark;
        private View layout_activity3_remark;
        private View layout_activity4_remark;
        private View layout_activity5_remark;
        private View layout_activity6_remark;
        private View layout_activity7_remark;
        private View layout_activity8_remark;
        private View layout_activity9_remark;
        private View layout_activity10_remark;
        /// <summary>
        /// Per-slot product rows, shown only when that promotion's SPMC has non-blank text.
        /// </summary>
        private View layout_activity1_product;
        private View layout_activity2_product;
        private View layout_activity3_product;
        private View layout_activity4_product;
        private View layout_activity5_product;
        private View layout_activity6_product;
        private View layout_activity7_product;
        private View layout_activity8_product;
        private View layout_activity9_product;
        private View layout_activity10_product;
        private TextView tv_activity1_remark;
        private TextView tv_activity2_remark;
        private TextView tv_activity3_remark;
        private TextView tv_activity4_remark;
        private TextView tv_activity5_remark;
        private TextView tv_activity6_remark;
        private TextView tv_activity7_remark;
        private TextView tv_activity8_remark;
        private TextView tv_activity9_remark;
        private TextView tv_activity10_remark;
        private TextView tv_activity1_product;
        private TextView tv_activity2_product;
        private TextView tv_activity3_product;
        private TextView tv_activity4_product;
        private TextView tv_activity5_product;
        private TextView tv_activity6_product;
        private TextView tv_activity7_product;
        private TextView tv_activity8_product;
        private TextView tv_activity9_product;
        private TextView tv_activity10_product;
        /// <summary>
        /// Exactly one of layout_oper and layout_nostock is made visible by showStockState,
        /// depending on whether stock is above zero.
        /// </summary>
        private View layout_oper;
        private View layout_nostock;
        private View layout_service;

        /// <summary>
        /// The order matters. The decode options must exist before setControl decodes the image,
        /// the layout must be set before any FindViewById call, and setupView must fill the fields
        /// before setControl reads them.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.mContext = this;
            this.bmpOption = new BitmapFactory.Options();
            // A sample size of 1 decodes the image at full resolution, with no downsampling.
            this.bmpOption.InSampleSize = 1;
            base.SetContentView(0x7f03005d);
            base.setupBackView();
            this.setupView();
            this.setControl();
        }

        /// <summary>
        /// Releases the bitmap decoded in setControl. It recycles the bitmap only if it has not
        /// been recycled already, and clears the field so a second call does nothing.
        /// </summary>
        public override void onDestory()
        {
            if (this.bmp != null)
            {
                if (!this.bmp.IsRecycled)
                {
                    this.bmp.Recycle();
                }
                this.bmp = null;
            }
        }

        /// <summary>
        /// Only looks up widgets and creates the handler. It loads no data, so setControl has to
        /// run afterwards to fill anything.
        /// </summary>
        private void setupView()
        {
            ((TextView) base.FindViewById(0x7f07032d)).Text = "商品详情";
            // Handler's parameterless base constructor binds it to the looper of the current
            // thread, which is the UI thread because OnCreate calls this.
            this.handler = new MyHandler(this.mContext);
            this.imageView_main = (ImageView) base.FindViewById(0x7f070260);
            this.textview_mc = (TextView) base.FindViewById(0x7f070262);
            this.textview_price1 = (TextView) base.FindViewById(0x7f070266);
            this.textview_price2 = (TextView) base.FindViewById(0x7f070267);
            this.textview_price3 = (TextView) base.FindViewById(0x7f070268);
            this.textview_price4 = (TextView) base.FindViewById(0x7f070269);
            this.textview_jf = (TextView) base.FindViewById(0x7f07026e);
            this.iv_dec = (ImageView) base.FindViewById(0x7f0702b8);
            this.edittext_sl = (EditText) base.FindViewById(0x7f0702ba);
            this.iv_add = (ImageView) base.FindViewById(0x7f0702bc);
            this.textview_sysl = (TextView) base.FindViewById(0x7f0702bd);
            this.textview_spmc = (TextView) base.FindViewById(0x7f0702a5);
            this.textview_spbz = (TextView) base.FindViewById(0x7f070264);
            this.textview_xx = (TextView) base.FindViewById(0x7f0702a7);
            this.textview_jhl = (TextView) base.FindViewById(0x7f0702a9);
            this.textview_cd = (TextView) base.FindViewById(0x7f0702ab);
            this.textview_jxry = (TextView) base.FindViewById(0x7f0702ad);
            this.textview_jjd = (TextView) base.FindViewById(0x7f0702af);
            this.textview_lzgy = (TextView) base.FindViewById(0x7f0702b1);
            this.textview_cctj = (TextView) base.FindViewById(0x7f0702b3);
            this.textview_gg = (TextView) base.FindViewById(0x7f0702b5);
            this.textview_ywstd = (TextView) base.FindViewById(0x7f0702b6);
            this.textview_ywwh = (TextView) base.FindViewById(0x7f0702b7);
            this.mBtn_jrgwc = (Button) base.FindViewById(0x7f0702c0);
            this.mBtn_ljgm = (Button) base.FindViewById(0x7f0702c1);
            this.textview_sczc = (TextView) base.FindViewById(0x7f070130);
            this.layout_sczc = base.FindViewById(0x7f07026a);
            this.textview_sczc_note = (TextView) base.FindViewById(0x7f07026b);
            this.layout_comment = base.FindViewById(0x7f0702a3);
            this.tv_comment = (TextView) base.FindViewById(0x7f0702a4);
            // Slot widgets are looked up in groups of ten. The same slot number in each group
            // (layout, remark row, product row, and the two TextViews) belongs to the same
            // promotion.
            this.layout_activitys = base.FindViewById(0x7f07026f);
            this.layout_activity1 = base.FindViewById(0x7f070270);
            this.layout_activity2 = base.FindViewById(0x7f070275);
            this.layout_activity3 = base.FindViewById(0x7f07027a);
            this.layout_activity4 = base.FindViewById(0x7f07027f);
            this.layout_activity5 = base.FindViewById(0x7f070284);
            this.layout_activity6 = base.FindViewById(0x7f070289);
            this.layout_activity7 = base.FindViewById(0x7f07028e);
            this.layout_activity8 = base.FindViewById(0x7f070293);
            this.layout_activity9 = base.FindViewById(0x7f070298);
            this.layout_activity10 = base.FindViewById(0x7f07029d);
            this.layout_activity1_remark = base.FindViewById(0x7f070271);
            this.layout_activity2_remark = base.FindViewById(0x7f070276);
            this.layout_activity3_remark = base.FindViewById(0x7f07027b);
            this.layout_activity4_remark = base.FindViewById(0x7f070280);
            this.layout_activity5_remark = base.FindViewById(0x7f070285);
            this.layout_activity6_remark = base.FindViewById(0x7f07028a);
            this.layout_activity7_remark = base.FindViewById(0x7f07028f);
            this.layout_activity8_remark = base.FindViewById(0x7f070294);
            this.layout_activity9_remark = base.FindViewById(0x7f070299);
            this.layout_activity10_remark = base.FindViewById(0x7f07029e);
            this.layout_activity1_product = base.FindViewById(0x7f070273);
            this.layout_activity2_product = base.FindViewById(0x7f070278);
            this.layout_activity3_product = base.FindViewById(0x7f07027d);
            this.layout_activity4_product = base.FindViewById(0x7f070282);
            this.layout_activity5_product = base.FindViewById(0x7f070287);
            this.layout_activity6_product = base.FindViewById(0x7f07028c);
            this.layout_activity7_product = base.FindViewById(0x7f070291);
            this.layout_activity8_product = base.FindViewById(0x7f070296);
            this.layout_activity9_product = base.FindViewById(0x7f07029b);
            this.layout_activity10_product = base.FindViewById(0x7f0702a0);
            this.tv_activity1_remark = (TextView) base.FindViewById(0x7f070272);
            this.tv_activity2_remark = (TextView) base.FindViewById(0x7f070277);
            this.tv_activity3_remark = (TextView) base.FindViewById(0x7f07027c);
            this.tv_activity4_remark = (TextView) base.FindViewById(0x7f070281);
            this.tv_activity5_remark = (TextView) base.FindViewById(0x7f070286);
            this.tv_activity6_remark = (TextView) base.FindViewById(0x7f07028b);
            this.tv_activity7_remark = (TextView) base.FindViewById(0x7f070290);
            this.tv_activity8_remark = (TextView) base.FindViewById(0x7f070295);
            this.tv_activity9_remark = (TextView) base.FindViewById(0x7f07029a);
            this.tv_activity10_remark = (TextView) base.FindViewById(0x7f07029f);
            this.tv_activity1_product = (TextView) base.FindViewById(0x7f070274);
            this.tv_activity2_product = (TextView) base.FindViewById(0x7f070279);
            this.tv_activity3_product = (TextView) base.FindViewById(0x7f07027e);
            this.tv_activity4_product = (TextView) base.FindViewById(0x7f070283);
            this.tv_activity5_product = (TextView) base.FindViewById(0x7f070288);
            this.tv_activity6_product = (TextView) base.FindViewById(0x7f07028d);
            this.tv_activity7_product = (TextView) base.FindViewById(0x7f070292);
            this.tv_activity8_product = (TextView) base.FindViewById(0x7f070297);
            this.tv_activity9_product = (TextView) base.FindViewById(0x7f07029c);
            this.tv_activity10_product = (TextView) base.FindViewById(0x7f0702a1);
            this.layout_oper = base.FindViewById(0x7f070131);
            this.layout_nostock = base.FindViewById(0x7f0702c2);
            this.layout_service = base.FindViewById(0x7f0702be);
        }

        /// <summary>
        /// Fills the screen from Intent extras and then starts the background loads. It runs the
        /// stock check and the promotion load on worker tasks, but downloads the image, reads the
        /// comment count and wires all click handlers on the calling thread.
        /// </summary>
        private void setControl()
        {
            Intent intent = base.Intent;
            // The id is stored before anything else because the trace, the stock, cart and comment
            // calls, and the click handlers all read this.id.
            this.id = intent.GetStringExtra("ID");
            // The click is traced on a worker task. Convert.ToInt32 throws for an ID that is not
            // numeric. That exception stays inside the task and does not stop the screen from loading.
            Task.Run(() => UserTrace.ProductClick(Convert.ToInt32(this.id)));
            this.textview_mc.Text = intent.GetStringExtra("SPMC");
            this.textview_spbz.Text = intent.GetStringExtra("SPBZ");
            // With no PRICE1 extra, C# concatenation treats null as empty, so only the label
            // prefix is shown.
            this.textview_price1.Text = "e批价：" + intent.GetStringExtra("PRICE1");
            this.textview_price2.Text = intent.GetStringExtra("PRICE2");
            this.textview_price3.Text = intent.GetStringExtra("PRICE3");
            this.textview_price4.Text = intent.GetStringExtra("PRICE4");
            this.textview_jf.Text = intent.GetStringExtra("JF");
            this.JG = intent.GetStringExtra("PRICE");
            // The quantity resets to 1 every time the screen is set up.
            this.edittext_sl.Text = "1";
            this.textview_sysl.Visibility = ViewStates.Gone;
            this.textview_spmc.Text = intent.GetStringExtra("MCJX");
            this.textview_xx.Text = intent.GetStringExtra("XX");
            this.textview_jhl.Text = intent.GetStringExtra("JZL");
            this.textview_cd.Text = intent.GetStringExtra("CD");
            this.textview_jxry.Text = intent.GetStringExtra("JXRY");
            this.textview_jjd.Text = intent.GetStringExtra("JJD");
            this.textview_lzgy.Text = intent.GetStringExtra("LZGY");
            this.textview_cctj.Text = intent.GetStringExtra("CCTJ");
            this.textview_gg.Text = intent.GetStringExtra("GG");
            this.textview_ywstd.Text = intent.GetStringExtra("YWSTD");
            this.textview_ywwh.Text = intent.GetStringExtra("YWWH");
            this.url = intent.GetStringExtra("URL");
            this.spsm = intent.GetStringExtra("SPSM");
            // SCZC picks one of three rebate displays. Any other value, including a missing extra,
            // leaves the views exactly as the layout defines them.
            string str = intent.GetStringExtra("SCZC");
            if (str == "0")
            {
                this.textview_sczc.Text = "积分返利 无";
                this.textview_sczc_note.Visibility = ViewStates.Gone;
                this.textview_sczc.SetBackgroundResource(0x7f020165);
                // With no rebate, the row is made unclickable and its note is hidden.
                this.layout_sczc.Clickable = false;
            }
            else if (str == "1")
            {
                this.textview_sczc.Text = "累量积分返利 有";
                this.textview_sczc_note.Visibility = ViewStates.Visible;
                this.textview_sczc.SetBackgroundResource(0x7f020164);
                this.layout_sczc.Clickable = true;
                // This is the only branch that attaches a click handler to the row, so only SCZC
                // "1" leads to MySupportActivity.
                this.layout_sczc.Click += delegate (object param0, EventArgs param1) {
                    base.StartActivity(typeof(MySupportActivity));
                };
            }
            else if (str == "2")
            {
                this.textview_sczc.Text = "定量积分返利 有";
                // For SCZC "2" the note text comes from the JFSM extra. This branch does not
                // change the row's Clickable state.
                this.textview_sczc_note.Text = intent.GetStringExtra("JFSM");
                this.textview_sczc_note.Visibility = ViewStates.Visible;
                this.textview_sczc.SetBackgroundResource(0x7f020164);
            }
            // Any exception from the download or the decode is written to the console and
            // swallowed, so setup continues without an image.
            try
            {
                Console.WriteLine(this.url);
                string path = NetworkManager.DownImageAsk(this.url);
                // An empty or null path leaves bmp null, and SetImageBitmap(null) then shows no
                // image.
                if (!string.IsNullOrEmpty(path))
                {
                    this.bmp = BitmapFactory.DecodeFile(path, this.bmpOption);
                }
                this.imageView_main.SetImageBitmap(this.bmp);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
            }
            WebView view = (WebView) base.FindViewById(0x7f070009);
            view.Settings.JavaScriptEnabled = true;
            view.Settings.SetSupportZoom(true);
            view.Settings.BuiltInZoomControls = true;
            view.Settings.UseWideViewPort = true;
            view.Settings.LoadWithOverviewMode = true;
            view.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            view.ScrollbarFadingEnabled = true;
            view.VerticalScrollBarEnabled = true;
            view.HorizontalScrollBarEnabled = true;
            view.SetWebViewClient(new AwesomeWebClient());
            view.SetWebChromeClient(new AwesomeWebChromeClient(this));
            // These later assignments override the ones above. The effective settings are zoom
            // off, built-in controls off, wide viewport off, overview mode on and single-column
            // layout.
            view.Settings.SetSupportZoom(false);
            view.Settings.BuiltInZoomControls = false;
            view.Settings.UseWideViewPort = false;
            view.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.SingleColumn);
            view.Settings.LoadWithOverviewMode = true;
            // The description extra must be present, because calling Replace on null throws and
            // setup would stop before the click handlers are wired.
            string cpsm = intent.GetStringExtra("CPSM");
            // Relative editor paths become absolute. For example, src=\"kindeditor/a.jpg\" becomes
            // src=\"<base>kindeditor/a.jpg\", where <base> is the prefix returned by
            // Defines.Address.
            cpsm = cpsm.Replace("kindeditor/", Defines.Address("http://203.0.113.10:3339/kindeditor/"));
            // If the original was "/kindeditor/..." and the returned prefix starts with "http:",
            // step one leaves "/http:...", and this step drops that leading slash.
            cpsm = cpsm.Replace("/http:", "http:");
            // These two steps remove escape backslashes left in the stored HTML. For example,
            // src=\"...a.jpg\" becomes src="...a.jpg".
            cpsm = cpsm.Replace("src=\\", "src=");
            cpsm = cpsm.Replace("jpg\\", "jpg");
            // The HTML is loaded as is with UTF-8 as its encoding, so '#' and '%' in the
            // description stay text and non-ASCII text reads right.
            view.LoadDataWithBaseURL(null, cpsm, "text/html", "UTF-8", null);
            // An unparseable box gives 0 from TryParse. Then 0 - 1 = -1 fails the check and the
            // text is left alone. From "3" the box becomes "2", and from "1" it stays "1", so the
            // decrement never goes below 1.
            this.iv_dec.Click += delegate (object param0, EventArgs param1) {
                int num;
                int.TryParse(this.edittext_sl.Text, out num);
                num = num - 1;
                if (num > 0)
                {
                    this.edittext_sl.Text = num.ToString();
                }
            };
            // An unparseable or empty box counts as 0, so one press sets it to "1". There is no
            // upper bound here. The buy button checks the quantity against stock later.
            this.iv_add.Click += delegate (object param0, EventArgs param1) {
                int num;
                int.TryParse(this.edittext_sl.Text, out num);
                num = num + 1;
                this.edittext_sl.Text = num.ToString();
            };
            // Add to cart. The quantity is normalized first, then the user must be logged in, and
            // then the product is added with the quantity as typed.
            this.mBtn_jrgwc.Click += delegate (object param0, EventArgs param1) {
                if (string.IsNullOrEmpty(this.edittext_sl.Text))
                {
                    this.edittext_sl.Text = "1";
                }
                else if (Convert.ToInt16(this.edittext_sl.Text) <= 0)
                {
                    this.edittext_sl.Text = "1";
                }
                // A null UserId means nobody is logged in. The login screen is opened with
                // logintype "0", and nothing is sent to the cart.
                if (NetworkManager.UserId == null)
                {
                    Intent intent1 = new Intent(this.mContext, typeof(LoginActivity));
                    intent1.PutExtra("logintype", "0");
                    this.mContext.StartActivity(intent1);
                }
                else
                {
                    // A result of 0 means success and posts code 2. Any other value posts code 3.
                    // The cart badge count is refreshed only on success.
                    int num = NetworkManager.BuyOrAddShoppingCart(this.id, this.edittext_sl.Text);
                    if (num == 0)
                    {
                        this.handler.SendEmptyMessage(2);
                        TipNum.Update_ShopingCarCount(this);
                    }
                    else if (num != 0)
                    {
                        this.handler.SendEmptyMessage(3);
                    }
                }
            };
            // Buy now. The quantity is normalized, login is required, the quantity is checked
            // against the area stock, the cart is prepared, and the order screen is opened with
            // the first matching cart entry.
            this.mBtn_ljgm.Click += delegate (object param0, EventArgs param1) {
                if (string.IsNullOrEmpty(this.edittext_sl.Text))
                {
                    this.edittext_sl.Text = "1";
                }
                else if (Convert.ToInt16(this.edittext_sl.Text) <= 0)
                {
                    this.edittext_sl.Text = "1";
                }
                if (NetworkManager.UserId == null)
                {
                    Intent intent1 = new Intent(this.mContext, typeof(LoginActivity));
                    intent1.PutExtra("logintype", "0");
                    this.mContext.StartActivity(intent1);
                }
                else
                {
                    // The stock is read fresh on each press, not taken from the showStockState
                    // result.
                    int stock = this.getStock();
                    if (stock == 0)
                    {
                        myToast.Show(this, "库存不足", ToastLength.Long);
                        // With zero stock the toast is shown and the buy button is recolored.
                        // Nothing is sent.
                        this.mBtn_ljgm.SetBackgroundColor(base.Resources.GetColor(0x7f09001b));
                    }
                    else if (int.Parse(this.edittext_sl.Text) > stock)
                    {
                        myToast.Show(this, string.Format("最大购买数量不能超过 {0}", stock), ToastLength.Long);
                        this.edittext_sl.Text = stock.ToString();
                    }
                    else
                    {
                        // This call must return 0 before any cart work starts. On failure, code 3
                        // is posted and the press stops.
                        int num = NetworkManager.SphgbCancelWaitStatic();
                        if (num != 0)
                        {
                            this.handler.SendEmptyMessage(3);
                        }
                        else
                        {
                            // Three outcomes. 0 runs SphgbWaitStatic with the typed quantity, -2
                            // posts code 3, and any other code adds the product with quantity "0".
                            num = NetworkManager.CheckShoppingCart(this.id, NetworkManager.UserId, "0");
                            if (num == 0)
                            {
                                num = NetworkManager.SphgbWaitStatic(this.id, this.edittext_sl.Text);
                                if (num != 0)
                                {
                                    this.handler.SendEmptyMessage(3);
                                }
                            }
                            else if (num == -2)
                            {
                                this.handler.SendEmptyMessage(3);
                            }
                            else
                            {
                                num = NetworkManager.BuyOrAddShoppingCart(this.id, "0");
                                if (num == 0)
                                {
                                    this.handler.SendEmptyMessage(2);
                                }
                                else if (num != 0)
                                {
                                    this.handler.SendEmptyMessage(3);
                                }
                            }
                            // Runs whenever the cancel step succeeded, even if a branch above
                            // posted code 3. The badge is refreshed and the order query still
                            // runs.
                            TipNum.Update_ShopingCarCount(this);
                            Intent intent1 = new Intent(this, typeof(OrderSubmitAcitvity));
                            List<ShoppingCartInfo> shoppingCartList = new List<ShoppingCartInfo>();
                            // The condition text has the user id appended and is sent as is. A
                            // non-zero result posts code 3, and no order screen is opened.
                            if (NetworkManager.ShoppingCartListAsk("and a.SCBZ=0 and a.sl>0 and a.ItemType=0 and  isnull(orderid,'')='' and a.HYBID=" + NetworkManager.UserId, ref shoppingCartList) != 0)
                            {
                                this.handler.SendEmptyMessage(3);
                            }
                            else if (shoppingCartList.Count > 0)
                            {
                                intent1.PutExtra("IDS", shoppingCartList[0].ID);
                                intent1.PutExtra("NUMS", this.edittext_sl.Text);
                                this.StartActivity(intent1);
                            }
                        }
                    }
                }
            };
            // Runs on a worker task, so showStockState must post its view changes back to the UI
            // thread.
            Task.Run(new Action(this.showStockState));
            this.setSalesActivitys();
            int outValue = 0;
            // Runs on the calling thread. If the call leaves the count unchanged, the label shows
            // 0, and a count of 7 shows 评论(7).
            NetworkManager.GetProductCommentCountAsk(this.id, ref outValue);
            this.tv_comment.Text = string.Format("评论({0})", outValue);
            this.layout_comment.Click += delegate (object param0, EventArgs param1) {
                Intent intent1 = new Intent(this, typeof(ProductCommentInfoActivity));
                // The comment screen gets the product id and the displayed name, not the raw SPMC
                // extra.
                intent1.PutExtra("SPID", this.id);
                intent1.PutExtra("SPMC", this.textview_mc.Text);
                this.StartActivity(intent1);
            };
            this.layout_service.Click += delegate (object param0, EventArgs param1) {
                // The service lookup runs through LoadingDialogRun with a progress message shown,
                // instead of being called directly.
                new LoadingDialogRun(this).Show("提示", "正在联系客服,请稍后...").Run(new Action(this.contactService));
            };
        }

        /// <summary>
        /// Returns right away. The promotion rows fill in later, when loadSalesActivitys posts to
        /// the UI thread.
        /// </summary>
        private void setSalesActivitys()
        {
            Task.Run(new Action(this.loadSalesActivitys));
        }

        /// <summary>
        /// Stock starts at 0 and the return code of GetAreaStock is not checked. If the call does
        /// not set the value, the product reads as out of stock.
        /// </summary>
        private int getStock()
        {
            int stock = 0;
            new bll.ProductMgr().GetAreaStock(this.id, ref stock);
            return stock;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removes this activity from the app's activity stack after the base teardown.
            ActivityStackManager.remove(this);
        }

        /// <summary>
        /// Called on a worker task. The stock lookup runs off the UI thread, and only the
        /// visibility change is posted through RunOnUiThread.
        /// </summary>
        private void showStockState()
        {
            if (getStock() > 0)
            {
                base.RunOnUiThread(() =>
                {
                    layout_oper.Visibility = ViewStates.Visible;
                });
            }
            else
            {
                base.RunOnUiThread(() =>
                {
                    layout_nostock.Visibility = ViewStates.Visible;
                });
            }
        }

        private void showOper()
        {
            this.layout_oper.Visibility = ViewStates.Visible;
        }

        private void showNoStock()
        {
            this.layout_nostock.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Finds the customer-service account for this product through ChatMgr. If an account is
        /// found, it records an opening message that names the product and then opens the chat
        /// screen on the UI thread.
        /// </summary>
        private void contactService()
        {
            ChatMgr chatMgr = new ChatMgr();
            string kfzh = "";
            string kfm = "";
            string jxsid = "";
            // A return code of 0 means success and fills in the account, the display name and the
            // dealer id through the ref arguments. Any other code is turned into text by
            // myToast.GetNetError.
            int KFZH = chatMgr.GetKFZH(this.id, ref kfzh, ref kfm, ref jxsid);
            if (KFZH == 0)
            {
                // A successful call with an empty account is reported as an invalid service
                // contact, and no chat is opened.
                if (!string.IsNullOrEmpty(kfzh))
                {
                    // SJBS is the user id, an underscore and the current tick count, for example
                    // "12_" followed by the ticks. XXNR is the product id, a comma and the shown
                    // name, for example "105,<name>".
                    chatMgr.AddMessage(new kf_message { KFZH = kfzh, SJBS = NetworkManager.UserId + "_" + DateTime.Now.Ticks.ToString(), XXNR = this.id + "," + this.textview_mc.Text, MTYPE = "5", FSFX = "0" });
                    // Starting an activity is posted to the UI thread because this method runs
                    // through LoadingDialogRun rather than from the click handler directly.
                    this.RunOnUiThread(delegate {
                        Intent intent = new Intent(this, typeof(ChatActivity));
                        intent.PutExtra("kfzh", kfzh);
                        intent.PutExtra("kfm", kfm);
                        intent.PutExtra("jxsid", jxsid);
                        this.StartActivity(intent);
                    });
                }
                else
                {
                    myToast.Show(this, "客服无效", ToastLength.Long);
                }
            }
            else
            {
                myToast.Show(this, myToast.GetNetError(KFZH), ToastLength.Long);
            }
        }

        /// <summary>
        /// Runs on a worker task. It fetches promotions for this product and, on a 0 result, shows
        /// up to ten of them in the fixed slots on the UI thread. On any other result it shows a
        /// toast and no slot changes.
        /// </summary>
        private void loadSalesActivitys()
        {
            List<SalesActivitys> lists = new List<SalesActivitys>();
            int salesActivitys = new alsavex.bll.ProductMgr().GetSalesActivitys(this.id, ref lists);
            if (salesActivitys == 0)
            {
                // The fetched list is captured by the delegate, and all view changes happen inside
                // it on the UI thread.
                this.RunOnUiThread(delegate {
                    // Each check is cumulative. For example, with three entries slots 1 to 3 are
                    // shown and slots 4 to 10 are left as they were. The outer container is shown
                    // only by the first check.
                    if (lists.Count >= 1)
                    {
                        this.layout_activitys.Visibility = ViewStates.Visible;
                        this.layout_activity1.Visibility = ViewStates.Visible;
                        // A blank or whitespace REMARK leaves that slot's remark row untouched.
                        // The slot itself is still shown.
                        if (!string.IsNullOrWhiteSpace(lists[0].REMARK))
                        {
                            this.layout_activity1_remark.Visibility = ViewStates.Visible;
                            this.tv_activity1_remark.Text = lists[0].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[0].SPMC))
                        {
                            this.layout_activity1_product.Visibility = ViewStates.Visible;
                            this.tv_activity1_product.Text = lists[0].SPMC;
                        }
                    }
                    if (lists.Count >= 2)
                    {
                        this.layout_activity2.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[1].REMARK))
                        {
                            this.layout_activity2_remark.Visibility = ViewStates.Visible;
                            this.tv_activity2_remark.Text = lists[1].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[1].SPMC))
                        {
                            this.layout_activity2_product.Visibility = ViewStates.Visible;
                            this.tv_activity2_product.Text = lists[1].SPMC;
                        }
                    }
                    if (lists.Count >= 3)
                    {
                        this.layout_activity3.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[2].REMARK))
                        {
                            this.layout_activity3_remark.Visibility = ViewStates.Visible;
                            this.tv_activity3_remark.Text = lists[2].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[2].SPMC))
                        {
                            this.layout_activity3_product.Visibility = ViewStates.Visible;
                            this.tv_activity3_product.Text = lists[2].SPMC;
                        }
                    }
                    if (lists.Count >= 4)
                    {
                        this.layout_activity4.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[3].REMARK))
                        {
                            this.layout_activity4_remark.Visibility = ViewStates.Visible;
                            this.tv_activity4_remark.Text = lists[3].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[3].SPMC))
                        {
                            this.layout_activity4_product.Visibility = ViewStates.Visible;
                            this.tv_activity4_product.Text = lists[3].SPMC;
                        }
                    }
                    if (lists.Count >= 5)
                    {
                        this.layout_activity5.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[4].REMARK))
                        {
                            this.layout_activity5_remark.Visibility = ViewStates.Visible;
                            this.tv_activity5_remark.Text = lists[4].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[4].SPMC))
                        {
                            this.layout_activity5_product.Visibility = ViewStates.Visible;
                            this.tv_activity5_product.Text = lists[4].SPMC;
                        }
                    }
                    if (lists.Count >= 6)
                    {
                        this.layout_activity6.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[5].REMARK))
                        {
                            this.layout_activity6_remark.Visibility = ViewStates.Visible;
                            this.tv_activity6_remark.Text = lists[5].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[5].SPMC))
                        {
                            this.layout_activity6_product.Visibility = ViewStates.Visible;
                            this.tv_activity6_product.Text = lists[5].SPMC;
                        }
                    }
                    if (lists.Count >= 7)
                    {
                        this.layout_activity7.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[6].REMARK))
                        {
                            this.layout_activity7_remark.Visibility = ViewStates.Visible;
                            this.tv_activity7_remark.Text = lists[6].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[6].SPMC))
                        {
                            this.layout_activity7_product.Visibility = ViewStates.Visible;
                            this.tv_activity7_product.Text = lists[6].SPMC;
                        }
                    }
                    if (lists.Count >= 8)
                    {
                        this.layout_activity8.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[7].REMARK))
                        {
                            this.layout_activity8_remark.Visibility = ViewStates.Visible;
                            this.tv_activity8_remark.Text = lists[7].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[7].SPMC))
                        {
                            this.layout_activity8_product.Visibility = ViewStates.Visible;
                            this.tv_activity8_product.Text = lists[7].SPMC;
                        }
                    }
                    if (lists.Count >= 9)
                    {
                        this.layout_activity9.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[8].REMARK))
                        {
                            this.layout_activity9_remark.Visibility = ViewStates.Visible;
                            this.tv_activity9_remark.Text = lists[8].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[8].SPMC))
                        {
                            this.layout_activity9_product.Visibility = ViewStates.Visible;
                            this.tv_activity9_product.Text = lists[8].SPMC;
                        }
                    }
                    if (lists.Count >= 10)
                    {
                        this.layout_activity10.Visibility = ViewStates.Visible;
                        if (!string.IsNullOrWhiteSpace(lists[9].REMARK))
                        {
                            this.layout_activity10_remark.Visibility = ViewStates.Visible;
                            this.tv_activity10_remark.Text = lists[9].REMARK;
                        }
                        if (!string.IsNullOrWhiteSpace(lists[9].SPMC))
                        {
                            this.layout_activity10_product.Visibility = ViewStates.Visible;
                            this.tv_activity10_product.Text = lists[9].SPMC;
                        }
                    }
                });
            }
            else
            {
                myToast.Show(this, "读取促销数据失败", ToastLength.Long);
            }
        }

        /// <summary>
        /// Reports WebView loading progress in the parent activity's title and progress bar, and
        /// puts the original title back when loading finishes.
        /// </summary>
        private class AwesomeWebChromeClient : WebChromeClient
        {
            private Activity mParentActivity;
            private string mTitle;

            public AwesomeWebChromeClient(Activity parentActivity)
            {
                this.mParentActivity = parentActivity;
                // The title is captured once, at construction, so it is the title in place when
                // setControl builds this client.
                this.mTitle = parentActivity.Title;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                this.mParentActivity.Title = string.Format("Loading {0}%", newProgress);
                // The window progress scale runs from 0 to 10000, so percent is multiplied by 100.
                // For example, 45% gives 4500.
                this.mParentActivity.SetProgress(newProgress * 100);
                // Only an exact 100 restores the title. Until then it keeps showing the last
                // percentage.
                if (newProgress == 100)
                {
                    this.mParentActivity.Title = this.mTitle;
                }
            }
        }

        /// <summary>
        /// Setting any WebViewClient, even an empty one, keeps link navigation inside this WebView
        /// instead of handing it to another app.
        /// </summary>
        private class AwesomeWebClient : WebViewClient
        {
        }

        /// <summary>
        /// Turns the numeric codes posted by the cart and buy handlers into toasts. Code 2 reports
        /// success and code 3 reports failure. Codes other than 1 to 3 are ignored.
        /// </summary>
        public class MyHandler : Handler
        {
            private Activity cxt;

            public MyHandler(Activity c)
            {
                this.cxt = c;
            }

            public override void HandleMessage(Message msg)
            {
                if (msg.What == 1)
                {
                    Toast.MakeText(this.cxt, "购物车中已经有相关产品！", ToastLength.Long).Show();
                }
                else if (msg.What == 2)
                {
                    Toast.MakeText(this.cxt, "加入购物车成功！", ToastLength.Long).Show();
                }
                else if (msg.What == 3)
                {
                    Toast.MakeText(this.cxt, "加入购物车失败，请检查网络！", ToastLength.Long).Show();
                }
            }
        }
    }
}
