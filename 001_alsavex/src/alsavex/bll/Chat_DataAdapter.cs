/*
 * Renders chat messages in a list and sends the user's own new messages. Messages are kept newest
 * first, since AddMessage inserts at index 0, and GetView reads them in reverse so the newest
 * shows last. FSFX "0" selects the own-message layout, and MTYPE selects text "0", image "1" or
 * voice "2". An own message with Send_Status 0 is moved to 1 and handed to SaveMessage, which
 * uploads any file, posts the message through ChatMgr and ends at 2 (sent) or 3 (failed). Tapping
 * a failed icon retries. One VoicePlay at a time plays a voice clip, and face tokens in text
 * become inline images.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using alsavex.model;
using Android.Support.V4.View;
using Android.Graphics.Drawables;
using Android.Text;
using System.Text.RegularExpressions;
using Android.Views.Animations;
using System.Timers;
using Android.Text.Style;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Util;

namespace alsavex.bll
{
    public class Chat_DataAdapter : myBaseAdapter<kf_message>
    {
        private ChatMgr chatMsg = new ChatMgr();
        public Chat_DataAdapter(Activity aty) : base(aty)
        {
        }

        public Chat_DataAdapter(Activity aty,myListView lv):base(aty)
        {
            listView = lv;
        }

        /// <summary>
        /// This is the single active player, or null before the first voice tap. A new one replaces
        /// it on each tap of a different clip.
        /// </summary>
        VoicePlay voicePlay = null;
        myListView listView = null;
        /// <summary>
        /// This is the base width of the voice bubble, captured once from the first voice row's
        /// layout. Keeping it fixed means a recycled row that was already widened is not widened
        /// again.
        /// </summary>
        int layout_voice_width = 0;
        /// <summary>
        /// This field is reassigned on every GetView call and only holds the holder of the row
        /// being bound.
        /// </summary>
        ViewHolder holder = null;
        int newPosition = 0;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The index is reversed. With 5 messages, position 0 reads lists[4], which is the
            // oldest because new messages are inserted at index 0.
            newPosition = lists.Count - position - 1;
            var msg = lists[newPosition];
            if (convertView == null)
            {
                if (msg.FSFX == "0")
                {
                    convertView = activity.LayoutInflater.Inflate(Resource.Layout.item_my_chat, null, false);
                }
                else
                {
                    convertView = activity.LayoutInflater.Inflate(Resource.Layout.item_other_chat, null, false);
                }

                holder = new ViewHolder();
                holder.tv_name = convertView.FindViewById<TextView>(Resource.Id.tv_name);
                holder.tv_time = convertView.FindViewById<TextView>(Resource.Id.tv_time);

                holder.iv_status = convertView.FindViewById<ImageView>(Resource.Id.iv_status);

                holder.layout_msg = convertView.FindViewById<View>(Resource.Id.layout_msg);
                holder.tv_content = convertView.FindViewById<TextView>(Resource.Id.tv_content);

                holder.layout_msg = convertView.FindViewById<View>(Resource.Id.layout_msg);

                holder.layout_msg_image = convertView.FindViewById<View>(Resource.Id.layout_msg_image);
                holder.iv_image = convertView.FindViewById<CircleImageView>(Resource.Id.iv_image);

                holder.layout_msg_voice= convertView.FindViewById<View>(Resource.Id.layout_msg_voice);
                holder.tv_voice_time = convertView.FindViewById<TextView>(Resource.Id.tv_voice_time);
                holder.iv_voice_play = convertView.FindViewById<ImageView>(Resource.Id.iv_voice_play);
                holder.layout_voice = convertView.FindViewById<View>(Resource.Id.layout_voice);
                if (msg.FSFX == "0")
                {
                    // The holder is tagged under the layout id, so a view from the other side's
                    // layout yields no holder under this key.
                    convertView.SetTag(Resource.Layout.item_my_chat, holder);
                }
                else
                {
                    convertView.SetTag(Resource.Layout.item_other_chat, holder);
                }
            }
            else
            {
                if (msg.FSFX == "0")
                {
                    // A recycled view inflated from the other layout has nothing under this key,
                    // so GetTag returns null and the holder stays null.
                    holder = (ViewHolder)convertView.GetTag(Resource.Layout.item_my_chat);
                }
                else
                {
                    holder = (ViewHolder)convertView.GetTag(Resource.Layout.item_other_chat);
                }
            }
            if (holder == null)
            {
                // Recursing with a null convertView inflates a fresh view of the right layout for
                // this message.
                return GetView(position, null, parent);
            }
            if (parent is myListView)
            {
                var l = (myListView)parent;
                bool isonmeasure = l.IsOnMeasure;
            }
            holder.tv_time.Text = msg.XXSJ;
            holder.tv_name.Text = msg.KFM;
            // The status icon is hidden by default. For own messages, SetMessageStatus below shows
            // it again.
            holder.iv_status.Visibility=ViewStates.Gone;
            if (msg.MTYPE == "0")
            {
                holder.layout_msg.Visibility = ViewStates.Visible;
                holder.layout_msg_image.Visibility=ViewStates.Gone;
                holder.layout_msg_voice.Visibility = ViewStates.Gone;
                holder.tv_content.Text = msg.XXNR;               
            }
            else if (msg.MTYPE == "1")
            {
                Log.Debug("chat test ", holder.iv_image.Handle.ToString() + ":" + msg.MsgFile);
                holder.layout_msg_image.Visibility = ViewStates.Visible;
                holder.layout_msg.Visibility = ViewStates.Gone;
                holder.layout_msg_voice.Visibility = ViewStates.Gone;
                if (!string.IsNullOrEmpty(msg.MsgFile))
                {
                    string file = msg.MsgFile.Replace("\\", "/");
                    // The image view is sized before the bitmap is loaded. Stored dimensions are
                    // used when present; otherwise the file is read.
                    setImageSize(chatMsg.GetLocalPath(file), holder.iv_image, msg.Image_Width,msg.Image_Height);
                    // Bitmap loading and listener wiring are skipped while the list is only
                    // measuring its rows.
                    if (!IsOnMeasure(parent))
                    {                        
                        // Send_Status -1 takes the image from the server download path; any other
                        // status loads the local file.
                        if (msg.Send_Status==-1)
                        {
                            alsavex.common.BmpCache.SetBmp(chatMsg.GetServerDownloadPath(file, "/"), holder.iv_image, 350);

                        }
                        else
                        {
                            holder.iv_image.SetImageBitmap(alsavex.common.BmpCache.GetLocal(chatMsg.GetLocalPath(file), 350));
                        }
                        // The tagged local path is what ImageListenter.OnClick passes to the image
                        // viewer.
                        holder.iv_image.SetTag(Resource.Id.iv_image, chatMsg.GetLocalPath(file));
                        var l = new ImageListenter(activity);
                        holder.iv_image.SetOnTouchListener(l);
                        holder.iv_image.SetOnClickListener(l);
                    }
                }
            }
            else if (msg.MTYPE == "2")
            {
                holder.layout_msg_voice.Visibility = ViewStates.Visible;
                holder.layout_msg_image.Visibility = ViewStates.Gone;
                holder.layout_msg.Visibility = ViewStates.Gone;
          
                if (layout_voice_width == 0)
                {
                    layout_voice_width = holder.layout_voice.LayoutParameters.Width;
                }
                // The bubble grows 10 px per unit of Voice_Length. With a base of 120 and length 8
                // it is 200, capped at two thirds of the screen width (720 on a 1080-wide screen).
                holder.layout_voice.LayoutParameters.Width = layout_voice_width + msg.Voice_Length * 10;
                if (holder.layout_voice.LayoutParameters.Width > Common.GetScreenWidth(Application.Context) / 1.5)
                {
                    holder.layout_voice.LayoutParameters.Width = (int)(Common.GetScreenWidth(Application.Context) / 1.5);
                }

                if (!string.IsNullOrEmpty(msg.MsgFile))
                {
                    string file = msg.MsgFile.Replace("\\", "/");
                    holder.tv_voice_time.Text = msg.Voice_Length + "\"";

                    // The path and the play icon are stored on the bubble so the shared click
                    // handler can find them from the sender.
                    holder.layout_voice.SetTag(Resource.Id.layout_voice, chatMsg.GetLocalPath(file));
                    holder.layout_voice.SetTag(Resource.Id.iv_voice_play, holder.iv_voice_play);
                    // Removing before adding keeps a recycled view to exactly one handler, however
                    // many times it is rebound.
                    holder.layout_voice.Click -= view_voice_Click;
                    holder.layout_voice.Click += view_voice_Click;
                    if (voicePlay!=null)
                    {
                        // This offers the row's current play icon to the active player, which
                        // takes it only when the path equals its flag. That way the animation
                        // follows the clip's row after recycling.
                        voicePlay.setImageView(chatMsg.GetLocalPath(msg.MsgFile), holder.iv_voice_play);
                    }
                }
            }
            if (msg.FSFX == "0")
            {
                if (!IsOnMeasure(parent))
                {
                    if (msg.Send_Status == 0)
                    {
                        // Moving to 1 before sending means a later GetView of the same message
                        // does not start a second upload.
                        msg.Send_Status = 1;
                        SaveMessage(holder.iv_status, msg);
                        SetMessageStatus(holder.iv_status, msg.Send_Status);
                    }
                    else
                    {
                        SetMessageStatus(holder.iv_status, msg.Send_Status);
                    }
                    // Status -1 messages get no retry handler. For the rest, the handler acts only
                    // when the status is 3.
                    if(msg.Send_Status != -1)
                    {
                        holder.iv_status.SetTag(Resource.Id.iv_status, msg);
                        holder.iv_status.Click -= iv_status_Click;
                        holder.iv_status.Click += iv_status_Click;
                    }
                }

            }
            // This runs for every message type. It turns any face tokens in the content text into
            // inline drawables.
            holder.tv_content.TextFormatted = GetTextFormatted(holder.tv_content.Text);
            return convertView;
        }

        /// <summary>
        /// This is true only when the parent is a myListView that reports it is measuring. Any
        /// other parent counts as a real layout pass.
        /// </summary>
        bool IsOnMeasure(object obj)
        {
            if(obj is myListView)
            {
                return ((myListView)obj).IsOnMeasure;
            }
            return false;
        }

        Animation loadingAnim = null;
        /// <summary>
        /// Shows the send state on the status icon. Status 1 shows a spinning loader, 3 shows the
        /// failure icon, and any other value (0, 2, -1) hides the icon but keeps its space.
        /// </summary>
        private void SetMessageStatus(ImageView iv, int status)
        {
            if (loadingAnim == null)
            {
                // The animation is created once and shared by all rows. It turns a full circle
                // about the icon's centre every second, repeats forever (-1) at constant speed,
                // and FillAfter holds the last frame.
                loadingAnim = new RotateAnimation(0, 360, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
                loadingAnim.FillAfter = true;
                loadingAnim.Duration = 1000;
                loadingAnim.RepeatCount = -1;
                loadingAnim.Interpolator = new LinearInterpolator();
            }
            iv.Visibility = ViewStates.Visible;
            switch (status)
            {
                case 1:
                    iv.SetImageResource(Resource.Mipmap.chat_send_loading);
                    iv.StartAnimation(loadingAnim);
                    break;
                case 3:
                    iv.ClearAnimation();
                    iv.SetImageResource(Resource.Mipmap.chat_send_ico);
                    break;
                default:
                    iv.ClearAnimation();
                    iv.SetImageBitmap(null);
                    iv.Visibility = ViewStates.Invisible;
                    break;
            }
        }

        /// <summary>
        /// Sends a message on a worker thread. For image and voice messages the file is uploaded
        /// first, and XXNR is rewritten to the returned id plus size, for example "id,300,200", or
        /// plus length, for example "id,8". The message is then posted. Any non-zero return code
        /// marks it 3 and is shown in a toast.
        /// </summary>
        private void SaveMessage(ImageView iv, kf_message message)
        {
            Task.Run(() =>
            {
                int iRet = 0;
                string id = "";
                // Text messages skip the upload, so iRet stays 0 and they go straight to
                // AddMessage.
                if (message.MTYPE == "1" || message.MTYPE == "2")
                {
                    iRet = chatMsg.UploadFile(message.MsgFile, ref id);//upload file
                    if (iRet == 0)
                    {
                        message.Send_Status = 2;
                        if (message.MTYPE == "1")
                        {
                            message.XXNR = id + "," + message.Image_Width + "," + message.Image_Height;
                        }
                        else
                        {
                            message.XXNR = id + "," + message.Voice_Length;
                        }
                    }
                    else
                    {
                        message.Send_Status = 3;

                        myToast.Show(activity, "发送失败 " + iRet, ToastLength.Long);
                    }
                }
                // The message is posted only when the upload succeeded or there was no file.
                if (iRet == 0)
                {
                    message.Send_Status = 2;
                    iRet = chatMsg.AddMessage(message);
                }
                if (iRet == 0)
                {
                    message.Send_Status = 2;
                }
                else
                {
                    message.Send_Status = 3;
                    myToast.Show(activity, "发送消息失败 " + iRet, ToastLength.Long);
                }
                // The icon is updated through the UI thread because this block runs on a worker
                // thread.
                activity.RunOnUiThread(() =>
                {
                    SetMessageStatus(iv, message.Send_Status);
                });

            });
        }

        /// <summary>
        /// Queues a message for sending. Status 0 makes the next GetView start SaveMessage for it.
        /// For media messages, para1 and para2 are appended to XXNR, separated by commas.
        /// </summary>
        public void AddMessage(kf_message message,string para1="",string para2="")
        {
            message.Send_Status = 0;
            if (message.MTYPE == "1" || message.MTYPE == "2")
            {
                message.XXNR = message.XXNR + "," + para1 + "," + para2;
            }
            // Inserting at index 0 puts the message last on screen, because GetView reads the list
            // in reverse.
            lists.Insert(0, message);
            NotifyDataSetChanged();
        }

        private void iv_status_Click(object sender, EventArgs e)
        {
            var iv = sender as ImageView;
            var obj = iv.GetTag(Resource.Id.iv_status);
            var message = obj as alsavex.model.kf_message;
            // Only failed messages (status 3) are retried. The spinner is shown at once, before
            // the send finishes.
            if (message != null && message.Send_Status == 3)
            {
                SetMessageStatus(iv, 1);
                SaveMessage(iv, message);
            }
        }
        /// <summary>
        /// Stops any playing clip first. If the active player's flag equals this row's path, the
        /// tap only clears the flag and returns; otherwise a new player starts on the file that
        /// ChatMgr resolves from the path.
        /// </summary>
        void view_voice_Click(object sender, EventArgs e)
        {
            View view = (View)sender;
            string file= view.GetTag(Resource.Id.layout_voice).ToString();
            ImageView imageView = (ImageView)view.GetTag(Resource.Id.iv_voice_play);
            if (voicePlay != null)
            {
                voicePlay.Stop();
                if (voicePlay.flag == file)
                {
                    voicePlay.flag = "";
                    return;
                }
            }
            string filename =chatMsg.GetVoiceFile(file);
            voicePlay = new VoicePlay(activity, imageView, filename);
            voicePlay.Start();
        }

        private void iv_image_Touch(object sender, View.TouchEventArgs e)
        {
            CircleImageView iv = (CircleImageView)sender;
            if (e.Event.Action == MotionEventActions.Down)
            {
                ColorMatrix cm = new ColorMatrix();

                cm.SetSaturation(0.6f);//变成灰色

                ColorMatrixColorFilter cf = new ColorMatrixColorFilter(cm);
                iv.SetColorFilter(cf);
            }
            if (e.Event.Action == MotionEventActions.Up)
            {
                ColorMatrix cm = new ColorMatrix();

                cm.SetSaturation(1);//变成彩色

                ColorMatrixColorFilter cf = new ColorMatrixColorFilter(cm);
                iv.SetColorFilter(cf);
            }
        }

        /// <summary>
        /// Stops the active player if there is one. The player object and its flag are kept.
        /// </summary>
        public void stopVoicePlay()
        {
            if (voicePlay != null)
            {
                voicePlay.Stop();
            }
        }

        /// <summary>
        /// Sizes the image view so that its longer side is at most 300 while keeping the aspect
        /// ratio. For example, 600x400 gives a ratio of 2 and becomes 300x200, and 200x900 becomes
        /// 66x300. If either passed size is 0, both are read from the file. Layout parameters
        /// change only when both results are positive.
        /// </summary>
        private void setImageSize(string file, ImageView iv,int width=0,int height=0)
        {
            ImageFactory imgFactory = new ImageFactory();
            float w = width, h = height, maxWidth=300f;
            if(w==0 || height==0)
            {
                imgFactory.GetInfo(file, ref w, ref h);
            }
            if(w>maxWidth || h > maxWidth)
            {
                float multiple = 0f;
                if (w > h)
                { multiple = w / maxWidth; }
                else { multiple = h / maxWidth; }
                w = w / multiple;
                h = h / multiple;
            }
            if (w > 0 && h > 0)
            {
                iv.LayoutParameters.Width = (int)(w);
                iv.LayoutParameters.Height = (int)(h);
            }
        }

        #region voice

        /// <summary>
        /// Plays one voice file and animates the row's play icon. The field flag holds the file
        /// name while playing and is cleared on completion.
        /// </summary>
        class VoicePlay
        {
            private Activity activity;
            private ImageView imageView;
            private Voice voice;
            public string flag = "";
            private string voicefile;
            public VoicePlay(Activity aty, ImageView iv, string filename)
            {
                this.activity = aty;
                this.imageView = iv;
                flag = filename;
                this.voicefile = filename;
                // The last callback runs when playback completes. It clears flag and resets the
                // icon on the UI thread.
                this.voice = this.voice = new Voice(activity, null, null, null, ()=>
                {
                    activity.RunOnUiThread(()=>
                    {
                        flag = "";
                        Stop();
                    });
                    return 0;

                });
            }

            /// <summary>
            /// Playback and polling run on the thread pool, so the caller is not blocked.
            /// </summary>
            public void Start()
            {
                Task.Run(() =>
                {
                    play();
                });
            }
            /// <summary>
            /// Stops the audio and shows the microscope_play3 frame.
            /// </summary>
            public void Stop()
            {
                voice.StopPlay();
                imageView.SetImageResource(Resource.Mipmap.microscope_play3);
            }

            /// <summary>
            /// Polls every 300 ms while the clip plays, cycling the icon through frames 1, 2, 3 and
            /// back to 1 on the UI thread. The local counter shadows the field flag. When playback
            /// ends, Stop resets the icon.
            /// </summary>
            void play()
            {
                voice.Play(voicefile);
                int flag = 0;
                while (voice.IsPlaying)
                {
                    System.Threading.Thread.Sleep(300);
                    if (!voice.IsPlaying)
                    {
                        Stop();
                        return;
                    }
                    activity.RunOnUiThread(() =>
                    {
                        flag++;
                        if (flag == 1)
                        {
                            imageView.SetImageResource(Resource.Mipmap.microscope_play1);
                        }
                        else if (flag == 2)
                        {
                            imageView.SetImageResource(Resource.Mipmap.microscope_play2);
                        }
                        else if (flag == 3)
                        {
                            imageView.SetImageResource(Resource.Mipmap.microscope_play3);
                        }
                        if (flag >= 3)
                        {
                            flag = 0;
                        }
                    });
                }

            }

            /// <summary>
            /// Switches the animated icon to iv only when f equals flag, so a row showing another
            /// clip is left alone.
            /// </summary>
            public void setImageView(string f,ImageView iv)
            {
                if (f == flag)
                {
                    imageView = iv;
                }
            }
        }
        #endregion
        #region ImageListenter
        /// <summary>
        /// Gives image thumbnails touch feedback and opens the full image on click.
        /// </summary>
        class ImageListenter : Java.Lang.Object, View.IOnTouchListener, View.IOnClickListener
        {
            Activity activity;
            public ImageListenter(Activity aty)
            {
                activity = aty;
            }
            public bool OnTouch(View v, MotionEvent e)
            {
                CircleImageView iv = (CircleImageView)v;
                // Pressing lowers saturation to 0.6. Release or cancel restores it to 1, so an
                // aborted gesture does not leave the image grey.
                if (e.Action == MotionEventActions.Down)
                {
                    ColorMatrix cm = new ColorMatrix();

                    cm.SetSaturation(0.6f);//变成灰色

                    ColorMatrixColorFilter cf = new ColorMatrixColorFilter(cm);
                    iv.SetColorFilter(cf);
                }
                if (e.Action == MotionEventActions.Up || e.Action==MotionEventActions.Cancel)
                {
                    ColorMatrix cm = new ColorMatrix();

                    cm.SetSaturation(1);//变成彩色

                    ColorMatrixColorFilter cf = new ColorMatrixColorFilter(cm);
                    iv.SetColorFilter(cf);
                }
                // Returning false leaves the event unconsumed, so the click listener still fires.
                return false;
            }
            /// <summary>
            /// Opens ChatImageViewActivity with the local path stored in the tag, passed as the
            /// "imgurl" extra.
            /// </summary>
            public void OnClick(View v)
            {
                CircleImageView iv = (CircleImageView)v;
                string file = iv.GetTag(Resource.Id.iv_image).ToString();
                var intent = new Intent(activity, typeof(ChatImageViewActivity));
                intent.PutExtra("imgurl", file);
                activity.StartActivity(intent);
            }
        }
        #endregion
        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored on a view with SetTag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public TextView tv_time;
            private ImageView iv_status_;

            public ImageView iv_status
            {
                get { return iv_status_; }
                set { iv_status_ = value; }
            }
            public TextView tv_name;
            public View layout_msg;
            public TextView tv_content;
            public CircleImageView layout_image;

            public View layout_msg_image;
            public ImageView iv_image;

            public View layout_msg_voice;
            public TextView tv_voice_time;
            public View layout_voice;
            public ImageView iv_voice_play;
        }
        /// <summary>
        /// Replaces each #...# token that names a known face with its drawable, drawn at 37x37 px
        /// and aligned by VerticalImageSpan. For example, in "hi #face_3#" the token at index 3
        /// with length 8 is spanned over 3 to 11. Unknown tokens and tokens without a drawable
        /// resource stay as plain text.
        /// </summary>
        public SpannableString GetTextFormatted(string msg)
        {
            var Builder = new SpannableString(msg);
            Regex newRegex = new Regex("#([^#]+)#");
            foreach (Match match in newRegex.Matches(msg))
            {
                var item = ChatFace.GetItemForTxt(match.Value);
                if (item != null)
                {
                    var resources = activity.Resources;
                    int resourceId = resources.GetIdentifier(item.imgName, "drawable", activity.PackageName);
                    if (resourceId > 0)
                    {
                        Drawable drawable = resources.GetDrawable(resourceId);
                        drawable.SetBounds(0, 0, 37, 37);
                        VerticalImageSpan imageSpan = new VerticalImageSpan(drawable);
                        // With ExclusiveExclusive, text typed at either edge of the token is not
                        // absorbed into the image span.
                        Builder.SetSpan(imageSpan, match.Index, match.Index + match.Length, SpanTypes.ExclusiveExclusive);
                    }
                }
            }
            return Builder;

        }

        /// <summary>
        /// Returns the start index of the last face token when the message ends with one, and
        /// otherwise the index of the last character. For example, "ab#face_1#" gives 2, "ab" gives
        /// 1, and an empty string gives -1.
        /// </summary>
        public int GetEndItemIndex(string msg)
        {
            int index = 0;
            var Builder = new SpannableString(msg);
            Regex newRegex = new Regex("#([^#]+)#");
            var ms = newRegex.Matches(msg);
            if (ms.Count > 0)
            {
                var mm = ms[ms.Count - 1];
                if (mm.Index + mm.Length == msg.Length)
                {
                    index = mm.Index;
                }
                else
                {
                    index = msg.Length - 1;
                }
            }
            else
            {
                index = msg.Length - 1;
            }
            return index;
        }
    }
}
