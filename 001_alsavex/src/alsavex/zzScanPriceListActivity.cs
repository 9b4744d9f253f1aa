/*
 * Shows one scanned product and a pull-to-refresh list of its prices. The code and product fields
 * arrive as Intent extras and fill the header labels and image. The code is handed to
 * ScanPrice_Loading, which drives the list through ScanPrice_DataAdapter. OnCreate runs its steps
 * in order because setControl needs the views found by setupView and the extras read just before.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Com.Dranerel.Pulltorefresh.Library;
using alsavex.bll;
using alsavex;
namespace alsavex
{
    [Activity(Label = "zzScanPriceListActivity", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class zzScanPriceListActivity : BaseActivity
    {
        private PullToRefreshScrollView scrollView;
        private myListView listView;
        private ScanPrice_Loading load;
        private ScanPrice_DataAdapter adapter;
        private string code;
        private string spmc;
        private string tplj;
        private string spds;
        private string spgg;
        private string cj;
        private TextView tv_spmc;
        private TextView tv_spds;
        private TextView tv_spgg;
        private TextView tv_cj;
        private ImageView iv_image;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.zzScanPriceList);

            // Read before setupView and setControl, which use these fields; a missing extra is
            // null and shows as the bare label.
            code = Intent.GetStringExtra("code") ;
            spmc = Intent.GetStringExtra("spmc");
            tplj = Intent.GetStringExtra("tplj");
            spds= Intent.GetStringExtra("spds");
            spgg = Intent.GetStringExtra("spgg");
            cj = Intent.GetStringExtra("cj");
            
            setupBackView();
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.id_topview_title).Text = "商品结果";   
            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.pullToRefresh);
            listView = FindViewById<myListView>(Resource.Id.listview);

            tv_spmc = FindViewById<TextView>(Resource.Id.tv_spmc);
            tv_spds = FindViewById<TextView>(Resource.Id.tv_spds);
            tv_spgg = FindViewById<TextView>(Resource.Id.tv_spgg);
            tv_cj = FindViewById<TextView>(Resource.Id.tv_cj);
            iv_image = FindViewById<ImageView>(Resource.Id.iv_image);
        }

        private void setControl()
        {
            tv_spmc.Text = "名称：" + spmc;
            tv_spds.Text = "度数：" + spds;
            tv_spgg.Text = "规格：" + spgg;
            tv_cj.Text = "厂商：" + cj;
            
            // Loads the picture found at tplj into iv_image through the shared bitmap cache.
            common.BmpCache.SetBmp(tplj, iv_image, 2);

            bindData();
        }
        private void bindData()
        {
            this.adapter = new ScanPrice_DataAdapter(this);
             this.load= new ScanPrice_Loading(this, code,scrollView, listView, adapter);
            // The pull-down callback wraps load.Refresh in a lambda while the load-more callback
            // is load.Load itself; both act on the same instance.
            scrollView.SetOnRefreshListener(new RefreshListener(new Action(() =>
            {  //下拉刷新
                load.Refresh();
            }), load.Load));

            load.SetRefresh();
        }
        
    }
}
