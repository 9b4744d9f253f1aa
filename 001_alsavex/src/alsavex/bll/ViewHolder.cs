/*
 * Holds the child views of one product_item cell so they are looked up once per recycled view. It
 * derives from Java.Lang.Object, so it can be stored with View.SetTag.
 */
using Android.Graphics;
using Android.Widget;

namespace alsavex.bll
{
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
