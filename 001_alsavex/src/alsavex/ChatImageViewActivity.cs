/*
 * Shows one image, loaded from the path in the "imgurl" extra, and lets the user pan it with one
 * finger and pinch-zoom it with two. A tap, or a load that yields no bitmap, closes the screen.
 * OnCreate binds the views. setControl then loads the bitmap through ReadBmp, installs one onTouch
 * object as both touch and click listener, and registers a parentLayoutInfo that fires once after
 * layout. That callback hands the container's measured size to onTouch, which fits the image to
 * the container width and centers it vertically. The bitmap field is shared with onTouch and
 * recycled in onDestory.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Views.InputMethods;
using ZZBaseDll.core;

namespace alsavex
{
    [Activity(Label = "ChatImageViewActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black")]
    public class ChatImageViewActivity : BaseActivity
    {
        private ImageView iv_image;
        private Bitmap bitmap;
        private View frameLayout;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ChatImageView);
            setupView();
            setControl();
        }
        private void setupView()
        {
            iv_image = FindViewById<ImageView>(Resource.Id.imageView_dis);
            frameLayout = FindViewById<View>(Resource.Id.framelayout);
        }
        private void setControl()
        {
            string imgurl = Intent.GetStringExtra("imgurl");

            bitmap = ReadBmp(imgurl);

            // ReadBmp returns null only after every size down to 1 has failed. The screen then
            // closes before any listener is wired, because onTouch reads the bitmap's size.
            if (bitmap == null)
            {
                this.Finish();

                return;
            }

            iv_image.SetImageBitmap(bitmap);
            // One object serves as both listeners. A tap with no movement makes OnTouch return
            // false, so the view still performs the click and OnClick closes the screen. Once a
            // move or second finger is seen, OnTouch returns true through the final Up, and the
            // click is not delivered.
            onTouch touch = new onTouch(this, iv_image, bitmap);
            iv_image.SetOnTouchListener(touch);
            iv_image.SetOnClickListener(touch);
            // Measured sizes are zero until layout has run, so centering waits for the global
            // layout callback instead of running here.
            frameLayout.ViewTreeObserver.AddOnGlobalLayoutListener(new parentLayoutInfo(frameLayout, touch));
        }
        public override void onDestory()
        {
            // Skips recycling when loading failed or the bitmap was already recycled.
            if (bitmap != null && !bitmap.IsRecycled)
                bitmap.Recycle();

            base.onDestory();
        }

        /// <summary>
        /// Decodes through ImageFactory.Ratio with maxwh as both bounds. If that throws or yields
        /// null, it calls itself with half the bound, trying 2000, 1000, 500, 250, 125, 62, 31, 15,
        /// 7, 3 and 1. After the try at 1 it returns null.
        /// </summary>
        public Bitmap ReadBmp(string path, int maxwh = 2000)
        {
            Bitmap bmp = null;
            try
            {
                path = path.Replace("file://", "");
                ImageFactory imgFactory = new ImageFactory();
                bmp = imgFactory.Ratio(path, maxwh, maxwh);
            }
            catch (Exception e)
            {
                // The exception is dropped, so a throw leaves bmp null and falls into the halving
                // retry below.
                e.ToString();
            }
            if (bmp == null && maxwh > 1)
                return ReadBmp(path, maxwh / 2);
            return bmp;
        }

        /// <summary>
        /// One-shot layout listener that copies the container's measured size into onTouch and
        /// triggers the initial centering.
        /// </summary>
        private class parentLayoutInfo : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            private View view;
            private int height;
            private int width;
            private onTouch ontouch;
            public parentLayoutInfo(View v, onTouch touch)
            {
                this.view = v;
                this.ontouch = touch;
            }
            public void OnGlobalLayout()
            {
                // Removed first so it runs once. center composes onto the existing matrix, so a
                // second run on a later layout would scale and shift the image again.
                view.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
                height = view.MeasuredHeight;
                width = view.MeasuredWidth;
                ontouch.parentWidth = width;
                ontouch.parentHeight = height;
                ontouch.center();
            }
        }

        /// <summary>
        /// Holds the image transform. matrix is what the view shows. currentMatrix is a snapshot
        /// taken when a gesture starts, and each Move rebuilds matrix from that snapshot plus the
        /// total change since the start.
        /// </summary>
        private class onTouch : Java.Lang.Object, View.IOnTouchListener, View.IOnClickListener
        {
            /// <summary>
            /// mode is 0 when idle, MODE_DRAG for one finger, MODE_ZOOM for a two-finger pinch.
            /// </summary>
            private static int MODE_DRAG = 1;
            private static int MODE_ZOOM = 2;
            private Activity activity;
            private ImageView imageView;
            private Bitmap bmp;
            public int parentWidth;
            public int parentHeight;
            public int oldWidth;
            public int oldHeight;
            /// <summary>
            /// Return value of OnTouch. It is true once the current gesture includes a move or a
            /// second finger, and it is reset only on the next Down.
            /// </summary>
            private bool isHand = false;
            private int mode = 0;
            private float startDis;
            private PointF startPoint = new PointF();
            private PointF midPoint;
            private Matrix matrix = new Matrix();
            private Matrix currentMatrix = new Matrix();
            public onTouch(Activity aty, ImageView iv, Bitmap b)
            {
                activity = aty;
                imageView = iv;
                bmp = b;
                oldWidth = bmp.Width;
                oldHeight = bmp.Height;
            }
            public bool OnTouch(View v, MotionEvent e)
            {
                // Masking removes the pointer-index bits, so a second finger's down or up matches
                // PointerDown or PointerUp.
                switch (e.Action & MotionEventActions.Mask)
                {
                    case MotionEventActions.Down:// 开始按
                        isHand = false;
                        mode = MODE_DRAG;
                        //此时的矩阵为当前变化矩阵
                        currentMatrix.Set(imageView.ImageMatrix);
                        startPoint.Set(e.GetX(), e.GetY());
                        break;
                    case MotionEventActions.Move:// 移动
                        isHand = true;
                        if (mode == MODE_DRAG)
                        {
                            float dx = e.GetX() - startPoint.X;
                            float dy = e.GetY() - startPoint.Y;
                            // Resetting to the snapshot makes dx, dy the total offset since Down.
                            // A finger moving from (100,200) to (130,260) gives a translation of
                            // (30,60) over the snapshot, not a sum of per-event steps.
                            matrix.Set(currentMatrix);
                            matrix.PostTranslate(dx, dy);
                        }
                        else if (mode == MODE_ZOOM)
                        {
                            var endDis = distance(e);// 结束距离
                            // When the fingers are 10 px apart or closer, the previous matrix is
                            // left as it was.
                            if (endDis > 10f)
                            {
                                // Ratio of current to starting finger distance. Starting 200 px
                                // apart and now 300 px apart gives 1.5, applied about midPoint.
                                float scale = endDis / startDis;// 得到缩放倍数
                                matrix.Set(currentMatrix);
                                // midPoint is fixed at PointerDown and does not follow the
                                // fingers.
                                matrix.PostScale(scale, scale, midPoint.X, midPoint.Y);
                            }
                        }
                        break;
                    case MotionEventActions.Up://抬起
                        mode = 0;
                        break;
                    // Lifting one of two fingers sets mode to 0, so the remaining finger does not
                    // drag until a new Down.
                    case MotionEventActions.PointerUp:
                        isHand = true;
                        mode = 0;
                        break;
                    case MotionEventActions.PointerDown:
                        isHand = true;
                        /** 计算两个手指间的距离 */
                        startDis = distance(e);
                        /** 计算中点 */
                        if (startDis > 10f)
                        { // 如果连续两点距离大于10，则判定为多点模式
                            // Zoom is entered only when the fingers start more than 10 px apart.
                            // This keeps startDis above 10 as the divisor.
                            mode = MODE_ZOOM;
                            midPoint = mid(e);
                            // Re-snapshots so the pinch starts from the current view, including
                            // any drag done before the second finger.
                            currentMatrix.Set(imageView.ImageMatrix);// 记录当前的缩放倍数
                        }
                        break;
                }
                // Applied after every event. Down and Up re-apply the last result unchanged.
                imageView.ImageMatrix = matrix;
                return isHand;
            }
            // 计算距离
            private float distance(MotionEvent e)
            {
                // Uses pointers 0 and 1 only, so a third finger is ignored. It is reached only
                // from PointerDown or a Move in zoom mode.
                var x = e.GetX(1) - e.GetX(0);
                var y = e.GetY(1) - e.GetY(0);
                var d = Math.Sqrt(x * x + y * y);
                return (float)d;
            }

            private PointF mid(MotionEvent e)
            {
                // Midpoint of pointers 0 and 1 in view coordinates.
                var midX = (e.GetX(1) + e.GetX(0)) / 2;
                var midY = (e.GetY(1) + e.GetY(0)) / 2;
                return new PointF(midX, midY);
            }

            /// <summary>
            /// Fits the bitmap to the container width and centers it vertically. A 500x1000 bitmap
            /// in a 1000x1600 container gets scale 2 and a scaled height of 2000. midY is then
            /// (1600-2000)/2 = -200, so the image overflows evenly top and bottom.
            /// </summary>
            public void center()
            {
                float scale = 0;
                var midY = 0f;
                // Float casts keep the ratio fractional; integer division would truncate 1000/600
                // to 1.
                scale = (float)parentWidth / (float)bmp.Width;
                matrix.PostScale(scale, scale);
                midY = (parentHeight - bmp.Height * scale) / 2;
                matrix.PostTranslate(0, midY);
                imageView.ImageMatrix = matrix;
            }

            public void rotate(int r)
            {
                // Pre-rotation by r degrees about the container's center, applied before the
                // existing scale and translation.
                matrix.PreRotate(r, parentWidth / 2, parentHeight / 2);
                imageView.ImageMatrix = matrix;
            }

            public void OnClick(View v)
            {
                // Reached only when OnTouch returned false for the gesture.
                activity.Finish();
            }
        }
    }
}
