/*
 * Lists products matching nine filter values read from intent extras such as "category", "brand",
 * "pricefrom" and "place" into static fields. setupView stores them, creates a MyHandler on the UI
 * thread and binds a DataAdapter1 to the ListView. The adapter fetches pages through
 * NetworkManager.FindProductForConditionAsk_ with those static filters and appends each page to
 * its own list. Results travel back as Message codes to MyHandler, which shows a toast for codes 1
 * to 3 and then refreshes the adapter for any code. Rows open product details or add the product
 * to the shopping cart, and a VerticalImageSpan for drawing an image centred in a line of text
 * sits alongside.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Dranerel.Pulltorefresh.Library;
using alsavex.bll;
using alsavex.common;
namespace alsavex
{
    [Activity(Label = "产品列表", Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProductListForFindActivity_ : BaseActivity
    {
        Activity mContext;
        /// <summary>
        /// The product list is static. It outlives the activity and every instance shares it. Each
        /// adapter keeps its own list.
        /// </summary>
        private static List<ProductInfo> list = new List<ProductInfo>();

        /// <summary>
        /// The filter values are static, so every instance shares them and the nested adapter reads
        /// them directly. Each create overwrites all of them from the intent, and a missing extra
        /// leaves null.
        /// </summary>
        private static string category_="";
        private static string brand_="";
        private static string price_="";

        private static string degree_="";
        private static string spec_="";
        private static string flavor_="";
        private static string pricefrom_="";
        private static string priceto_="";
        private static string place_="";//产地

        private ImageView mBack;
        private ListView mListView;

        private DataAdapter1 mDataAdapter1;
        /// <summary>
        /// Created in setupView on the thread running OnCreate, so its messages are handled on the
        /// UI thread.
        /// </summary>
        MyHandler handler;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            mContext = this;

            SetContentView(Resource.Layout.product_listview_);

            setupBackView();
            setupView();
            setControl();
        }

        // 定义UI组件
        private void setupView()
        {
            TextView tv_title = FindViewById<TextView>(Resource.Id.tv_base_title);

            // 顶部返回按钮
            mBack = FindViewById<ImageView>(Resource.Id.iv_base_back);
            mBack.Visibility = ViewStates.Visible;

            // The handler must exist before the adapter, which keeps it to report results.
            handler = new MyHandler(mContext);
            Intent intent = this.Intent;
            category_ = intent.GetStringExtra("category");
            brand_ = intent.GetStringExtra("brand");
            price_ = intent.GetStringExtra("price");
            pricefrom_ = intent.GetStringExtra("pricefrom");
            priceto_ = intent.GetStringExtra("priceto");
            degree_ = intent.GetStringExtra("degree");
            spec_ = intent.GetStringExtra("spec");
            flavor_ = intent.GetStringExtra("flavor");
            place_ = intent.GetStringExtra("place");
            // Any adapter this instance already has is dropped and the shared list is cleared.
            if (mDataAdapter1 != null)
            {
                mDataAdapter1 = null;
                list.Clear();
            }
            // The new adapter starts with its own empty list at page 1. On a new instance the
            // field checked above was still null, so the static list was not cleared.
            mDataAdapter1 = new DataAdapter1(mContext,handler);

            mListView = (ListView)FindViewById(Resource.Id.list);
            mListView.Adapter = mDataAdapter1;

        }


        // 初始化控件事件
        private void setControl()
        {


        }
        /// <summary>
        /// Turns adapter result codes into feedback: 1 and 2 report shopping-cart outcomes and 3
        /// reports no data, while other codes such as 6 and 7 show nothing. Every message, whatever
        /// its code, ends with a data-set refresh of the adapter.
        /// </summary>
        public class MyHandler : Handler
        {
            Activity cxt;

            public MyHandler(Activity c)
            {
                cxt = c;
            }

            public override void HandleMessage(Message msg)
            {
                
                if (msg.What == 1)
                {
                    Toast.MakeText(cxt, "购物车中已经有相关产品！", ToastLength.Long).Show();
                }
                else if (msg.What == 2)
                {
                    Toast.MakeText(cxt, "加入购物车成功！", ToastLength.Long).Show();
                }
                else if (msg.What == 3)
                {
                    Toast.MakeText(cxt, "无数据", ToastLength.Long).Show();
                }
                // This uses the adapter of the activity that created this handler.
                ((ProductListForFindActivity_)cxt).mDataAdapter1.NotifyDataSetChanged();
            }
        }
        /// <summary>
        /// Adapter that pulls filtered product pages and reports each outcome to the handler. It
        /// has the same row layout, holder and details click as the search screen's adapter, plus
        /// an add-to-cart action.
        /// </summary>
        public class DataAdapter1 : BaseLazyLoadAdapter, View.IOnClickListener
        {

            private Activity cxt;
            private bool isLoading;
            private int curCount;
            private bool loadFailed;
            MyHandler handler;

            /// <summary>
            /// Page number requested next. It starts at 1 and advances after each full page.
            /// </summary>
            private int startIndex = 1;
            private bool hasMore = true;
            private List<ProductInfo> list = new List<ProductInfo>();

            private string bmpfilenametmp_ = "";
            private Android.Graphics.BitmapFactory.Options options = new Android.Graphics.BitmapFactory.Options();

            public DataAdapter1(Activity context,MyHandler h)
                : base(context)
            {
                cxt = context;
                handler = h;
                options.InSampleSize = 2;
            }

            public override Java.Lang.Object GetItem(int position)
            {
                // Position indexes this adapter's own list.
                return list[position];
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            protected override int getDataCount()
            {
                if (list == null)
                {
                    return 0;
                }
                return list.Count;
            }

            protected override View getDataView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder holder = null;
                if (convertView == null)
                {

                    convertView = cxt.LayoutInflater.Inflate(Resource.Layout.product_club_listitem, null, false);
                    holder = new ViewHolder();

                    holder.mProduct_info = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_product_info);
                    holder.mLinearlayout_ljgm = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_ljgm);
                    holder.mLinearlayout_jrgwc = convertView.FindViewById<LinearLayout>(Resource.Id.linearlayout_jrgwc);

                    holder.mProduct_image = convertView.FindViewById<ImageView>(Resource.Id.iv_product_image);
                    holder.mProduct_name = convertView.FindViewById<TextView>(Resource.Id.tv_product_name);
                    holder.mProduct_price = convertView.FindViewById<TextView>(Resource.Id.tv_product_price);
                    holder.mProduct_price_cx = convertView.FindViewById<TextView>(Resource.Id.tv_product_price_cx);
                    // mProduct_price shows SCJ struck through, while mProduct_price_cx shows CXJ
                    // in plain text.
                    holder.mProduct_price.Paint.StrikeThruText = true;
                    convertView.SetTag(Resource.Layout.product_club_listitem, holder);
                }
                else
                {
                    holder = (ViewHolder)convertView.GetTag(Resource.Layout.product_club_listitem);
                }
                if (holder != null && list.Count > position)
                {
                    ProductInfo _pi = null;

                    _pi = list[position];

                    // The bitmap is fetched from BmpCache during binding and set directly, so each
                    // bind replaces whatever image a recycled row held.
                    holder.mProduct_image.SetImageBitmap(BmpCache.Get(_pi.URL,2));

                    holder.mProduct_name.Text = _pi.SPMC;
                    holder.mProduct_price_cx.Text = "￥" + _pi.CXJ;
                    holder.mProduct_price.Text = "￥" +_pi.SCJ;
                    holder.mProduct_info.SetOnClickListener(this);
                    // Positions are stored under a key equal to each area's own id, so OnClick can
                    // read them back with GetTag(ll.Id).
                    holder.mProduct_info.SetTag(Resource.Id.linearlayout_product_info, position);
                    holder.mLinearlayout_ljgm.SetOnClickListener(this);
                    holder.mLinearlayout_ljgm.SetTag(Resource.Id.linearlayout_ljgm, position);
                    holder.mLinearlayout_jrgwc.SetOnClickListener(this);
                    holder.mLinearlayout_jrgwc.SetTag(Resource.Id.linearlayout_jrgwc, position);
                }
                return convertView;
            }

            /// <summary>
            /// Dispatches on the clicked area's id, with the position recovered from its tag. The
            /// product-info and ljgm areas open ProductDetailsActivity with the product's fields as
            /// extras, and the jrgwc area adds the product to the cart.
            /// </summary>
            public void OnClick(View v)
            {
                LinearLayout ll = v as LinearLayout;
                if (ll != null)
                {
                    int id = Convert.ToInt32(ll.GetTag(ll.Id));

                    if (ll.Id == Resource.Id.linearlayout_product_info || ll.Id == Resource.Id.linearlayout_ljgm)
                    {
                        ProductInfo pi = null;

                        pi = list[id];
                        Intent detailIntent = new Intent(cxt, typeof(ProductDetailsActivity));
                        detailIntent.PutExtra("ID", pi.ID);
                        detailIntent.PutExtra("SPBH", pi.SPBH);
                        detailIntent.PutExtra("SPMC", pi.SPMC);
                        detailIntent.PutExtra("MCJX", pi.MCJX);
                        detailIntent.PutExtra("SCJ", pi.SCJ);
                        detailIntent.PutExtra("CXJ", pi.CXJ);
                        detailIntent.PutExtra("JZL", pi.JZL);
                        detailIntent.PutExtra("CD", pi.CD);
                        detailIntent.PutExtra("JC", pi.JC);
                        detailIntent.PutExtra("SL", pi.SL);
                        detailIntent.PutExtra("JXRY", pi.JXRY);
                        detailIntent.PutExtra("JJD", pi.JJD);
                        detailIntent.PutExtra("LZGY", pi.LZGY);
                        detailIntent.PutExtra("CCTJ", pi.CCTJ);
                        detailIntent.PutExtra("YL", pi.YL);
                        detailIntent.PutExtra("XX", pi.XX);
                        detailIntent.PutExtra("GG", pi.GG);
                        detailIntent.PutExtra("RL", pi.RL);
                        detailIntent.PutExtra("CXSPLBBID", pi.CXSPLBBID);
                        detailIntent.PutExtra("CPSM", pi.CPSM);
                        detailIntent.PutExtra("SPLBBID", pi.SPLBBID);
                        detailIntent.PutExtra("DW", pi.DW);
                        detailIntent.PutExtra("LPBID", pi.LPBID);
                        detailIntent.PutExtra("JF", pi.JF);
                        detailIntent.PutExtra("JFSM", pi.JFSM);
                        detailIntent.PutExtra("URL", pi.URL);
                        detailIntent.PutExtra("YWSTD", pi.YWSTD);
                        detailIntent.PutExtra("YWWH", pi.YWWH);
                        cxt.StartActivity(detailIntent);
                    }
                    else if (ll.Id == Resource.Id.linearlayout_jrgwc)
                    {
                        // With no signed-in user, the login screen opens with logintype "0" and
                        // nothing is added.
                        if (NetworkManager.UserId == null)
                        {
                            Intent it = new Intent(cxt, typeof(LoginActivity));
                            it.PutExtra("logintype", "0"); 
                            cxt.StartActivity(it);
                        }
                        else
                        {
                            ProductInfo pi = null;

                            pi = list[id];

                            int _result = 0;
                            // A result of 0 is treated as already in the cart, which sends message
                            // 1 and adds nothing. Any other value calls BuyOrAddShoppingCart and
                            // then sends message 2.
                            _result = NetworkManager.CheckShoppingCart(pi.ID, NetworkManager.UserId, "0");
                            if (_result == 0)
                            {
                                Message msg = new Message();
                                msg.What = 1;
                                handler.SendMessage(msg);
                            }
                            else
                            {
                                NetworkManager.BuyOrAddShoppingCart(pi.ID, "0");
                                Message msg = new Message();
                                msg.What = 2;
                                handler.SendMessage(msg);
                            }
                        }
                    }
                }
            }



            protected override bool hasMoreData()
            {
                return hasMore;
            }

            protected override bool isLoadFailed()
            {
                return loadFailed;
            }


            /// <summary>
            /// Guarded by isLoading, so a call made while a fetch is in progress returns at once.
            /// </summary>
            public override void loadMoreData()
            {
                if (!isLoading)
                {
                    isLoading = true;
                    List<ProductInfo> list_ = new List<ProductInfo>();
                    // The results of page startIndex are read into list_ and then appended to
                    // this adapter's list.
                    int code = NetworkManager.FindProductForConditionAsk_(startIndex,
                        category_, brand_, price_, pricefrom_,priceto_, degree_, spec_, flavor_, place_,
                        ref list_);
                    // isLoading is cleared whatever the code, so a later call can load again.
                    isLoading = false;
                    // Code 0 with no rows ends paging and sends message 7, and also sets
                    // loadFailed when nothing was ever loaded. A short page (fewer than
                    // Defines.Page_Count rows) is appended and ends paging, while a full page is
                    // appended and advances startIndex. Example, if Page_Count were 20: a first
                    // page of 20 rows moves startIndex to 2, and a second of 5 rows leaves it at 2
                    // and sets hasMore to false. A nonzero code sends no message and changes no
                    // state, so the same page is retried.
                    if (code == 0)
                    {
                        isLoading = false;
                        if (list_.Count == 0)
                        {
                            if (list.Count == 0)
                            {
                                loadFailed = true;
                                hasMore = false;
                            }
                            else
                            {
                                hasMore = false;
                            }
                            handler.SendEmptyMessage(7);
                            return;
                        }
                        else if (list_.Count < Defines.Page_Count)
                        {
                            hasMore = false;
                        }
                        else
                        {
                            hasMore = true;
                            startIndex++;
                        }

                        // Rows are appended to the adapter's list in the order returned; message 6
                        // then makes the handler refresh the view on its thread.
                        for (int i = 0; i < list_.Count; i++)
                        {
                            list.Add(list_[i]);
                        }
                        handler.SendEmptyMessage(6);
                    }
                } 
            }
        }

        /// <summary>
        /// Cache of one row's views, stored on the row through SetTag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public LinearLayout mProduct_info;
            public LinearLayout mLinearlayout_ljgm;
            public LinearLayout mLinearlayout_jrgwc;
            public ImageView mProduct_image;
            public TextView mProduct_name;
            public TextView mProduct_price;
            public TextView mProduct_price_cx;
            public Bitmap bmp;
        }
    }

    /// <summary>
    /// Image span that centres its drawable vertically against the surrounding text.
    /// </summary>
    public class VerticalImageSpan : ImageSpan
    {
        public VerticalImageSpan(Drawable drawable) : base(drawable) { }
        /// <summary>
        /// Derives line metrics from the drawable's height and the paint's font height: all four
        /// metrics are set to minus the sum of half the drawable height and a quarter of the font
        /// height. Example: a drawable 40 tall and a font 24 tall give 20 + 6 = 26, so ascent, top,
        /// descent and bottom all become -26. The returned width is bounds.Right, the drawable's
        /// width when its left bound is 0. With a null fontMetricsInt, only the width is returned.
        /// </summary>
        public int GetSize(Paint paint, string text, int start, int end, Paint.FontMetricsInt fontMetricsInt)
        {
            Drawable drawable = Drawable;
            Rect bounds = drawable.Bounds;
            if (fontMetricsInt != null)
            {
                Paint.FontMetricsInt fmPaint = paint.GetFontMetricsInt();
                int fontHeight = fmPaint.Bottom - fmPaint.Top;
                int drHeight = bounds.Bottom - bounds.Top;

                int top = drHeight / 2 - fontHeight / 4;
                int bottom = drHeight / 2 + fontHeight / 4;

                int fontHeights = drHeight / 2 + fontHeight / 4;
                fontMetricsInt.Ascent = -fontHeights;
                fontMetricsInt.Top = -fontHeights;
                fontMetricsInt.Bottom = -fontHeights;
                fontMetricsInt.Descent = -fontHeights;
            }
            return bounds.Right;
        }

        //根据top和bottom值对图片进行平移，完成居中。
        public override void Draw(Canvas canvas, Java.Lang.ICharSequence text, int start, int end, float x, int top, int y, int bottom, Paint paint)
        {
            Drawable drawable = Drawable;
            // Save and Restore undo the translation, so later drawing on this canvas is not
            // shifted.
            canvas.Save();
            int transY = 0;
            // Example: top 0, bottom 60 and a drawable bottom of 40 give (60 − 40) / 2 + 0 = 10,
            // leaving 10 pixels above and below the image. Integer division drops the half pixel
            // when the gap is odd.
            transY = ((bottom - top) - drawable.Bounds.Bottom) / 2 + top;
            canvas.Translate(x, transY);
            drawable.Draw(canvas);
            canvas.Restore();
        }
    }
}
