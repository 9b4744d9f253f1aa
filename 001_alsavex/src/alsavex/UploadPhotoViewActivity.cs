/*
 * Shows the image named by the photourl extra and lets the user drag, pinch-zoom and rotate it.
 * Two buttons instead finish with Result.Ok and a type extra of "0" or "1". setControl decodes the
 * bitmap and hands it to an onTouch listener that owns the image matrix. It also registers
 * parentLayoutInfo, which on the first global layout passes the frame's size to onTouch and calls
 * center.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using Android.Content.PM;
using Android.Views;
using Android.Util;

namespace alsavex
{
	[Activity (Label = "UploadPhotoViewActivity", ScreenOrientation = ScreenOrientation.Portrait,Theme="@style/activity_base_style_no_title_black")]			
	public class UploadPhotoViewActivity : BaseActivity
	{
		private ImageView iv_rotate;
		private ImageView iv_photo;
		private ImageView iv_photo_get;
		private ImageView iv_image_get;
		private Bitmap bitmap;
		private View frameLayout;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.UploadPhotoViewActivity);
			setupBackView ();
			setupView ();
			setControl ();
		}
		private void setupView(){
			FindViewById<TextView> (Resource.Id.tvTitle).Text=Intent.GetStringExtra ("photoname");
			iv_rotate = FindViewById<ImageView> (Resource.Id.iv_rotate);
			iv_photo_get = FindViewById <ImageView>(Resource.Id.iv_photo_get);
			iv_image_get = FindViewById <ImageView>(Resource.Id.iv_image_get);
			iv_photo =FindViewById<ImageView> (Resource.Id.iv_photo);
			frameLayout =FindViewById<View>(Resource.Id.frameLayout);
		}
		private void setControl(){
			iv_photo_get.Click += delegate {
				Intent data=new Intent();
				data.PutExtra("type","0");
				SetResult(Result.Ok,data);
				Finish();
			};
			iv_image_get.Click += delegate {
				Intent data=new Intent();
				data.PutExtra("type","1");
				SetResult(Result.Ok,data);
				Finish();
			};
			// When decoding fails, a toast is shown and the touch, layout and rotate handlers are
			// never attached; only the two return buttons are wired.
			bitmap= ReadBmp (Intent.GetStringExtra ("photourl"));
			if (bitmap == null) {
				myToast.Show (this, "读取图片异常", ToastLength.Long);
				Log.Debug("test",Intent.GetStringExtra ("photourl") ?? "");
				return;
			}
			iv_photo.SetImageBitmap (bitmap);
			onTouch ontop = new onTouch (this,iv_photo, bitmap);

			iv_photo.SetOnTouchListener (ontop);
			frameLayout.ViewTreeObserver.AddOnGlobalLayoutListener (new parentLayoutInfo (frameLayout,ontop));
			iv_rotate.Click += delegate {
				ontop.rotate(90);
			};
		}
		public override void onDestory ()
		{
			// Recycles the bitmap only if one was decoded and it is not already recycled.
			if (bitmap != null && !bitmap.IsRecycled) {
				bitmap.Recycle ();
			}
			base.onDestory ();
		}
		private class parentLayoutInfo :Java.Lang.Object,ViewTreeObserver.IOnGlobalLayoutListener
		{
			private View view;
			private int height;
			private int width;
			private onTouch ontouch;
			public parentLayoutInfo(View v,onTouch touch){
				this.view = v;
				this.ontouch = touch;
			}
			public void OnGlobalLayout ()
			{
				// Unregistered on its first call, so the frame size is copied and center runs only
				// once.
				view.ViewTreeObserver.RemoveGlobalOnLayoutListener (this);
				height = view.MeasuredHeight;
				width = view.MeasuredWidth;
				ontouch.parentWidth = width;
				ontouch.parentHeight = height;
				ontouch.center ();
			}
		}
		public  Bitmap ReadBmp(String path){ 
			Bitmap bm = null; 
			try {
				path=path.Replace("file://", "");
				bm = BitmapFactory.DecodeFile(path,new BitmapFactory.Options{
					InSampleSize = 2
				}); 
			} catch (Exception e) { 
				e.ToString();
			} 
			return bm; 
		}
	}
}

namespace alsavex{
	class onTouch : Java.Lang.Object ,View.IOnTouchListener
	{
		private static int MODE_DRAG = 1;  
		private static int MODE_ZOOM = 2;
		private Activity activity;
		private ImageView imageView;
		private Bitmap bmp;
		public int parentWidth;
		public int parentHeight;
		public int oldWidth;
		public int oldHeight;
		private int mode;
		private PointF startPoint = new PointF();
		/// <summary>
		/// matrix is the displayed transform; currentMatrix is a snapshot from the gesture's start,
		/// so each Move rebuilds from it instead of accumulating.
		/// </summary>
		private Matrix matrix = new Matrix();
		private Matrix currentMatrix = new Matrix();
		private float startDis;
		private PointF midPoint;
		public onTouch(Activity aty,ImageView iv, Bitmap b){
			this.activity = aty;
			this.imageView = iv;
			this.bmp = b;
			oldWidth = this.bmp.Width;
			oldHeight = this.bmp.Height;
		}
		public bool OnTouch (View v, MotionEvent e)
		{
			switch (e.Action & MotionEventActions.Mask)
			{
			case MotionEventActions.Down:  
				this.mode = MODE_DRAG;  
				// Snapshot of the displayed matrix and the touch point; drag offsets are measured
				// from here.
				currentMatrix.Set(imageView.ImageMatrix);  
				startPoint.Set(e.GetX(), e.GetY());  
				break;  
			case MotionEventActions.Move:  
				if(mode == MODE_DRAG) {  
					float dx = e.GetX() -startPoint.X;  
					float dy = e.GetY() -startPoint.Y;  
					matrix.Set(currentMatrix);  
					matrix.PostTranslate(dx, dy);  
				}else if(mode == MODE_ZOOM){  
					float endDis = distance(e);  
					// Finger distances of 10 pixels or less are skipped. Fingers going from 100 to
					// 150 pixels apart give scale 1.5 about the midpoint taken at PointerDown.
					if(endDis > 10f){  
						float scale = endDis/startDis;  
						matrix.Set(currentMatrix);  
						matrix.PostScale(scale, scale,midPoint.X,midPoint.Y);  
					}  
				}
				break;  
			case MotionEventActions.Up:  
			case MotionEventActions.PointerUp:  
				this.mode = 0;  
				break;  
			// A second finger switches to zoom only if the two start more than 10 pixels apart;
			// otherwise the mode is unchanged.
			case MotionEventActions.PointerDown:  
				startDis = distance(e);  
				if(startDis > 10f){  
					this.mode = MODE_ZOOM;  
					midPoint = mid(e);  
					currentMatrix.Set(imageView.ImageMatrix);  
				}  
				break;
			}
			// The matrix is applied after every event, and returning true consumes the gesture so
			// later Move and Up events keep arriving.
			imageView.ImageMatrix = matrix;
			return true; 
		}
		private float distance(MotionEvent e) {  
			float dx = e.GetX(1) - e.GetX(0);  
		float dy = e.GetY(1) - e.GetY(0);  
		return (float)System.Math.Sqrt(dx * dx + dy * dy);  
	}  
	  
	/** 
	 * 计算两点的中点 
	 */  
	private PointF mid(MotionEvent e) {  
		float midX = (e.GetX(1) + e.GetX(0)) / 2;  
		float midY = (e.GetY(1) + e.GetY(0)) / 2;  
		return new PointF(midX,midY);  
	}
	/// <summary>
	/// Fits the bitmap's width to the frame's width: a 1080 frame and a 540-wide decoded bitmap
	/// give 2.0. The scale is post-multiplied onto whatever the matrix already holds.
	/// </summary>
	public void center(){
		float scale = 0f;
		scale = (float)this.parentWidth /(float)bmp.Width;
		matrix.PostScale (scale, scale);
		imageView.ImageMatrix = matrix;
	}
	/// <summary>
	/// Rotates before the existing transform, about the frame's centre computed with integer
	/// division.
	/// </summary>
	public void rotate(int r){
		matrix.PreRotate ((float)r,(float)(this.parentWidth/2),(float)(this.parentHeight/2));
		imageView.ImageMatrix = matrix;
	}
	}
}
