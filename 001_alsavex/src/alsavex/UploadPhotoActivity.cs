/*
 * Lets the user attach three photos and a shop name, then uploads them. Each of the three slots
 * has its own layout, image view, caption, target file Uri, selected flag and bitmap. Tapping an
 * empty slot offers gallery or camera through SeleMenu; tapping a filled slot opens a preview
 * screen. OnActivityResult routes every result by request code: a camera photo is compressed from
 * the shared temporary file into the slot's file, a gallery pick is copied there, and the slot
 * then shows a down-sampled bitmap. The upload button needs a name and all three files, then sends
 * each image, followed by the name with the three returned server paths.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Provider;
using Android.Net;
using alsavex.bll;

namespace alsavex
{
    [Activity(Label = "UploadPhotoActivity", Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class UploadPhotoActivity : BaseActivity
    {
        View layout_photo1;
        View layout_photo2;
        View layout_photo3;
        ImageView iv_photo1;
        ImageView iv_photo2;
        ImageView iv_photo3;
        TextView tv_photoname1;
        TextView tv_photoname2;
        TextView tv_photoname3;

        /// <summary>
        /// Camera output file shared by all three slots. A camera result is compressed from here
        /// into the slot's own file, so each capture overwrites the one before it.
        /// </summary>
        Android.Net.Uri img_tmp;

        /// <summary>
        /// Per-slot target files. Upload, preview and onDestory all use these fixed Uris, so a new
        /// pick for a slot overwrites its file.
        /// </summary>
        Android.Net.Uri img_path1;
        Android.Net.Uri img_path2;
        Android.Net.Uri img_path3;

        Button btn_upload;

        /// <summary>
        /// Set only after a slot's file has been written and shown. The upload button clears any
        /// flag whose file no longer exists.
        /// </summary>
        bool sele_photo1 = false;
        bool sele_photo2 = false;
        bool sele_photo3 = false;

        /// <summary>
        /// Bitmaps shown in the three image views. Each is recycled before it is replaced, and all
        /// are recycled in onDestory, to free their pixel memory.
        /// </summary>
        Bitmap bmp1;
        Bitmap bmp2;
        Bitmap bmp3;

        EditText et_companyname;

        /// <summary>
        /// 300 * 1024 = 307,200, passed to ImageFactory.Compress as its size limit for camera
        /// photos; gallery picks are copied without it.
        /// </summary>
        private int imageMaxSize = 300 * 1024;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.activity_upload_photo);

            this.setupBackView();

            // Ticks taken at creation give each file a name unlikely to clash with files left by
            // an earlier run; all four files land in the root of external storage.
            img_tmp = Android.Net.Uri.FromFile(new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/tmp_" + DateTime.Now.Ticks + ".jpg"));
            img_path1 = Android.Net.Uri.FromFile(new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/zz_tmp1_" + DateTime.Now.Ticks + ".jpg"));
            img_path2 = Android.Net.Uri.FromFile(new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/zz_tmp2_" + DateTime.Now.Ticks + ".jpg"));
            img_path3 = Android.Net.Uri.FromFile(new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + @"/zz_tmp3_" + DateTime.Now.Ticks + ".jpg"));
            
            // setupView must run before setControl, which attaches handlers to the views that
            // setupView finds.
            this.setupView();
            this.setControl();
        }

        private void setupView()
        {
            this.FindViewById<TextView>(Resource.Id.txt_top).Text = "资料信息上传";

            layout_photo1 = this.FindViewById<View>(Resource.Id.layout_photo1);
            layout_photo2 = this.FindViewById<View>(Resource.Id.layout_photo2);
            layout_photo3 = this.FindViewById<View>(Resource.Id.layout_photo3);

            iv_photo1 = this.FindViewById<ImageView>(Resource.Id.iv_photo1);
            iv_photo2 = this.FindViewById<ImageView>(Resource.Id.iv_photo2);
            iv_photo3 = this.FindViewById<ImageView>(Resource.Id.iv_photo3);

            btn_upload = this.FindViewById<Button>(Resource.Id.btn_upload);

            tv_photoname1 = this.FindViewById<TextView>(Resource.Id.tv_photoname1);
            tv_photoname2 = this.FindViewById<TextView>(Resource.Id.tv_photoname2);
            tv_photoname3 = this.FindViewById<TextView>(Resource.Id.tv_photoname3);

            et_companyname = this.FindViewById<EditText>(Resource.Id.et_companyname);
        }

        private void showMehu(int item)
        {
            string[] menu = { "相册", "拍照" };
            // The item number decides which request code SeleMenu sends. Menu order matters
            // because index 0 means gallery.
            Android.App.AlertDialog adlg = new AlertDialog.Builder(this).SetTitle("选择").SetItems(menu, new SeleMenu(this, item)).Create();
            adlg.Show();
        }

        private void setControl()
        {
            // A filled slot opens UploadPhotoViewActivity with its caption and file Uri under
            // request code 101, or 102 and 103 for the other slots; an empty slot opens the source
            // menu.
            layout_photo1.Click += ((send, e) =>
                {
                    if (sele_photo1)
                    {
                        Intent intent = new Intent(this, typeof(UploadPhotoViewActivity));
                        intent.PutExtra("photoname", this.tv_photoname1.Text);
                        intent.PutExtra("photourl", this.img_path1.ToString());
                        this.StartActivityForResult(intent, 101);
                    }
                    else
                        this.showMehu(1);
                });

            layout_photo2.Click += ((send, e) =>
            {
                if (sele_photo2)
                {
                    Intent intent = new Intent(this, typeof(UploadPhotoViewActivity));
                    intent.PutExtra("photoname", this.tv_photoname2.Text);
                    intent.PutExtra("photourl", this.img_path2.ToString());
                    this.StartActivityForResult(intent, 102);
                }
                else
                    this.showMehu(2); 
            });

            layout_photo3.Click += ((send, e) =>
            {
                if (sele_photo3)
                {
                    Intent intent = new Intent(this, typeof(UploadPhotoViewActivity));
                    intent.PutExtra("photoname", this.tv_photoname3.Text);
                    intent.PutExtra("photourl", this.img_path3.ToString());
                    this.StartActivityForResult(intent, 103);
                }
                else
                    this.showMehu(3);  
            });

            btn_upload.Click += ((send, e) =>
            {
                // The shop name is checked first; a blank one focuses the field and stops here.
                string company_name = this.et_companyname.Text;
                if (string.IsNullOrWhiteSpace(company_name))
                {
                    myToast.Show(this, "请输入店铺名称!", ToastLength.Long);
                    this.et_companyname.RequestFocus();
                    return;
                }
                // A file may have been removed since it was chosen, so each missing one clears its
                // flag and image before the all-three check below.
                if (!System.IO.File.Exists(img_path1.Path))
                {
                    this.sele_photo1 = false;
                    this.iv_photo1.SetImageBitmap(null);
                }
                if (!System.IO.File.Exists(img_path2.Path))
                {
                    this.sele_photo2 = false;
                    this.iv_photo2.SetImageBitmap(null);
                }
                if (!System.IO.File.Exists(img_path3.Path))
                {
                    this.sele_photo3 = false;
                    this.iv_photo3.SetImageBitmap(null);
                }
                
                // All three photos are required, and any one missing stops the upload.
                if (!sele_photo1 || !sele_photo2 || !sele_photo3)
                {
                    myToast.Show(this, "请先选择图片", ToastLength.Long);
                    return;
                }

                string server_path1 = "", server_path2 = "", server_path3 = "";

                // The uploads run inside LoadingDialogRun. Each step runs only if the previous one
                // returned 0, so the first nonzero code skips the rest and is shown through
                // GetNetError.
                new LoadingDialogRun(this).Show("提示", "正在上传,请稍后...").Run(() =>
                    {
                        // Each UploadImage call fills its server path through ref; the final
                        // overload sends the shop name with the three paths.
                        int result = new UserMgr().UploadImage(this.img_path1.ToString(), ref server_path1);
                        if (result == 0)
                            result = new UserMgr().UploadImage(this.img_path2.ToString(), ref server_path2);
                        if (result == 0)
                            result = new UserMgr().UploadImage(this.img_path3.ToString(), ref server_path3);
                        if (result == 0)
                            result = new UserMgr().UploadImage(company_name, server_path1, server_path2, server_path3);
                        if (result == 0)
                        {
                            myToast.Show(this, "上传成功", ToastLength.Long);
                            // Result.Ok tells the launching activity that the upload finished
                            // before this one closes.
                            this.SetResult(Result.Ok);
                            this.Finish();
                        }
                        else
                            myToast.Show(this, myToast.GetNetError(result), ToastLength.Long);
                    });
            });
        }

        /// <summary>
        /// Dialog listener that turns the chosen source into a request code. Gallery uses 10 plus
        /// the slot number and camera uses the slot number itself, so slot 2 gives 12 or 2. A slot
        /// number outside 1 to 3 starts nothing.
        /// </summary>
        public class SeleMenu : Java.Lang.Object, IDialogInterfaceOnClickListener
        {
            UploadPhotoActivity activity;
            int photoitem;
            public SeleMenu(UploadPhotoActivity aty, int pi)
            {
                this.activity = aty;
                this.photoitem = pi;
            }

            public void OnClick(IDialogInterface dialog, int which)
            {
                // Index 0 is the first menu entry, the album; any other index means the camera.
                if (which == 0)
                {
                    Intent intent = new Intent();
                    intent.SetAction(Android.Content.Intent.ActionGetContent);
                    intent.SetType("image/*");
                    if (this.photoitem == 1)
                        this.activity.StartActivityForResult(intent, 11);
                    else if (this.photoitem == 2)
                        this.activity.StartActivityForResult(intent, 12);
                    else if (this.photoitem == 3)
                        this.activity.StartActivityForResult(intent, 13);
                }
                else
                {
                    if (this.photoitem == 1)
                    {
                        // ExtraOutput makes the camera write the full photo to img_tmp, where
                        // OnActivityResult reads it.
                        Intent intent = new Intent(MediaStore.ActionImageCapture).PutExtra(MediaStore.ExtraOutput, this.activity.img_tmp);
                        this.activity.StartActivityForResult(intent, 1);
                    }
                    else if (this.photoitem == 2)
                    {
                        Intent intent = new Intent(MediaStore.ActionImageCapture).PutExtra(MediaStore.ExtraOutput, this.activity.img_tmp);
                        this.activity.StartActivityForResult(intent, 2);

                    }
                    else if (this.photoitem == 3)
                    {
                        Intent intent = new Intent(MediaStore.ActionImageCapture).PutExtra(MediaStore.ExtraOutput, this.activity.img_tmp);
                        this.activity.StartActivityForResult(intent, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Copies stream into newFile through the writer's underlying stream, so no text encoding
        /// touches the bytes. Both streams are closed in finally, even on failure. Returns true
        /// only if the copy ran without an exception and the file exists afterwards; any exception
        /// yields false.
        /// </summary>
        public bool SaveFile(System.IO.Stream stream, string newFile)
        {
            bool bRet = false;
            System.IO.StreamWriter sw = null;
            try
            {
                sw = new System.IO.StreamWriter(newFile);
                stream.CopyTo(sw.BaseStream);
                sw.Flush();
                sw.Close();
                bRet = true;
            }
            catch
            {
                bRet = false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (sw != null)
                    sw.Close();
            }

            return (bRet && System.IO.File.Exists(newFile));
        }

        /// <summary>
        /// Deletes the temporary and slot files, then recycles the three bitmaps before calling the
        /// base. An exception while deleting is rethrown, which skips the recycling and the base
        /// call.
        /// </summary>
        override public void onDestory()
        {
            try
            {
                if (System.IO.File.Exists(img_tmp.Path))
                    System.IO.File.Delete(img_tmp.Path);
                if (System.IO.File.Exists(img_path1.Path))
                    System.IO.File.Delete(img_path1.Path);
                if (System.IO.File.Exists(img_path2.Path))
                    System.IO.File.Delete(img_path2.Path);
                if (System.IO.File.Exists(img_path3.Path))
                    System.IO.File.Delete(img_path3.Path);
            }
            catch (Exception)
            {
                throw;
            }
            if (bmp1 != null && !bmp1.IsRecycled)
                bmp1.Recycle();
            if (bmp2 != null && !bmp2.IsRecycled)
                bmp2.Recycle();
            if (bmp3 != null && !bmp3.IsRecycled)
                bmp3.Recycle();
            base.onDestory();
        }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Cancelled or failed results return here without reaching base.OnActivityResult.
            if (resultCode != Result.Ok)
                return;
            if (requestCode == 1)
            {
                bool rst = new ImageFactory().Compress(this.img_tmp.ToString().Replace("file://", ""), this.img_path1.ToString().Replace("file://", ""), imageMaxSize);
                if (!rst)
                {
                    myToast.Show(this, "处理图片失败!", ToastLength.Long);
                    return;
                }
                this.iv_photo1.SetScaleType(ImageView.ScaleType.FitCenter);
                
                // Frees the old bitmap's pixels before the replacement is decoded.
                if(bmp1 != null && !bmp1.IsRecycled)
                    bmp1.Recycle();
                bmp1 = this.ReadBmp(this.img_path1.ToString());
                iv_photo1.SetImageBitmap(bmp1);
                this.sele_photo1 = true;
            }
            else if (requestCode == 11)
            {
                // OpenInputStream reads the picked content Uri, and SaveFile closes that stream
                // whatever the outcome.
                if (!this.SaveFile(this.ContentResolver.OpenInputStream(data.Data), this.img_path1.Path))
                {
                    myToast.Show(this, "处理图片失败!", ToastLength.Long);
                    return;
                }
                this.iv_photo1.SetScaleType(ImageView.ScaleType.FitCenter);

                if (bmp1 != null && !bmp1.IsRecycled)
                    bmp1.Recycle();

                bmp1 = this.ReadBmp(this.img_path1.ToString());
                iv_photo1.SetImageBitmap(bmp1);
                this.sele_photo1 = true;
            }
            else if (requestCode == 2)
            {
                bool rst = new ImageFactory().Compress(this.img_tmp.ToString().Replace("file://", ""), this.img_path2.ToString().Replace("file://", ""), imageMaxSize);
                if (!rst)
                {
                    myToast.Show(this, "处理图片失败!", ToastLength.Long);
                    return;
                }
                this.iv_photo2.SetScaleType(ImageView.ScaleType.FitCenter);

                if (bmp2 != null && !bmp2.IsRecycled)
                    bmp2.Recycle();

                this.bmp2 = this.ReadBmp(this.img_path2.ToString());
                iv_photo2.SetImageBitmap(bmp2);
                this.sele_photo2 = true;
            }
            else if (requestCode == 12)
            {
                if (!this.SaveFile(this.ContentResolver.OpenInputStream(data.Data), this.img_path2.Path))
                {
                    myToast.Show(this, "处理图片失败!", ToastLength.Long);
                    return;
                }
                this.iv_photo2.SetScaleType(ImageView.ScaleType.FitCenter);

                if (bmp2 != null && !bmp2.IsRecycled)
                    bmp2.Recycle();

                bmp2 = this.ReadBmp(this.img_path2.ToString());
                iv_photo2.SetImageBitmap(bmp2);
                this.sele_photo2 = true;
            }
            else if (requestCode == 3)
            {
                bool rst = new ImageFactory().Compress(this.img_tmp.ToString().Replace("file://", ""), this.img_path3.ToString().Replace("file://", ""), imageMaxSize);
                if (!rst)
                {
                    myToast.Show(this, "处理图片失败!", ToastLength.Long);
                    return;
                }
                this.iv_photo3.SetScaleType(ImageView.ScaleType.FitCenter);

                if (bmp3 != null && !bmp3.IsRecycled)
                    bmp3.Recycle();

                bmp3 = this.ReadBmp(this.img_path3.ToString());
                iv_photo3.SetImageBitmap(bmp3);
                this.sele_photo3 = true;
            }
            else if (requestCode == 13)
            {
                if (!this.SaveFile(this.ContentResolver.OpenInputStream(data.Data), this.img_path3.Path))
                {
                    myToast.Show(this, "处理图片失败!", ToastLength.Long);
                    return;
                }
                this.iv_photo3.SetScaleType(ImageView.ScaleType.FitCenter);

                if (bmp3 != null && !bmp3.IsRecycled)
                    bmp3.Recycle();
                bmp3 = this.ReadBmp(this.img_path3.ToString());
                iv_photo3.SetImageBitmap(bmp3);
                this.sele_photo3 = true;
            }
            else if (requestCode == 101)
            {
                //"预览完成"
                if (data != null)
                {
                    // The preview screen returns type "0" to retake with the camera and "1" to
                    // pick again from the gallery. Either way the slot's own request code is
                    // reissued; any other value does nothing.
                    string type = data.GetStringExtra("type");
                    if (type == "0")
                    {
                        Intent intent = new Intent(MediaStore.ActionImageCapture).PutExtra(MediaStore.ExtraOutput, this.img_tmp);
                        this.StartActivityForResult(intent, 1);
                    }
                    else if (type == "1")
                    {
                        Intent intent = new Intent();
                        intent.SetAction(Android.Content.Intent.ActionGetContent);
                        intent.SetType("image/*");
                        this.StartActivityForResult(intent, 11);
                    }
                }

            }
            else if (requestCode == 102)
            {
                if (data != null)
                {
                    string type = data.GetStringExtra("type");
                    if (type == "0")
                    {
                        Intent intent = new Intent(MediaStore.ActionImageCapture).PutExtra(MediaStore.ExtraOutput, this.img_tmp);
                        this.StartActivityForResult(intent, 2);
                    }
                    else if (type == "1")
                    {
                        Intent intent = new Intent();
                        intent.SetAction(Android.Content.Intent.ActionGetContent);
                        intent.SetType("image/*");
                        this.StartActivityForResult(intent, 12);
                    }
                }
            }
            else if (requestCode == 103)
            {
                if (data != null)
                {
                    string type = data.GetStringExtra("type");
                    if (type == "0")
                    {
                        Intent intent = new Intent(MediaStore.ActionImageCapture).PutExtra(MediaStore.ExtraOutput, this.img_tmp);
                        this.StartActivityForResult(intent, 3);
                    }
                    else if (type == "1")
                    {
                        Intent intent = new Intent();
                        intent.SetAction(Android.Content.Intent.ActionGetContent);
                        intent.SetType("image/*");
                        this.StartActivityForResult(intent, 13);
                    }
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// InSampleSize 8 keeps one pixel in eight along each side, so a 4000 x 3000 photo decodes
        /// to 500 x 375. Returns null when decoding throws or BitmapFactory cannot decode the file.
        /// </summary>
        public Bitmap ReadBmp(string path)
        {
            Bitmap bmp = null;
            try
            {
                // BitmapFactory needs a plain path, not the Uri text.
                path = path.Replace("file://", "");
                Android.Graphics.BitmapFactory.Options op = new BitmapFactory.Options()
                {
                    InSampleSize = 8
                };
                bmp = BitmapFactory.DecodeFile(path, op);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return bmp;
        }
    }
}
