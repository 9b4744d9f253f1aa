/*
 * Runs a chat screen for one conversation, chosen by the kfzh, jxsid and kfm intent extras. It
 * loads history page by page and takes pushed messages through ReceMsg. ReceMsg either adds a
 * message to the adapter list, shows a fading banner for another jxsid, or restarts this activity
 * for MTYPE "6". The user sends text with inline faces, gallery or camera images, and
 * hold-to-record clips; all of them go through SendMsg to adapter.AddMessage. Two shared flags,
 * msgtype and txttype, decide which bottom panels are visible. Nested listeners restore scroll
 * position after paging, drive recording from touch events, and mark the current face page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using alsavex.bll;
using alsavex.model;
using alsavex.widget;
using System.Threading.Tasks;
using Com.Dranerel.Pulltorefresh.Library;
using Android.Support.V4.View;
using System.Threading;
using Android.Text;

namespace alsavex
{
	/// <summary>
	/// SingleTask makes a second start of this activity arrive in OnNewIntent instead of creating a
	/// new instance, and StateAlwaysHidden keeps the keyboard closed when the screen opens.
	/// </summary>
	[Activity (Label = "ChatActivity", MainLauncher = false,Theme="@style/activity_base_style_no_title_black", LaunchMode = Android.Content.PM.LaunchMode.SingleTask ,WindowSoftInputMode=SoftInput.StateAlwaysHidden)]			
	public class ChatActivity : BaseActivity
	{
		/// <summary>
		/// Request codes let OnActivityResult tell a gallery pick from a camera shot; the two
		/// values only need to differ.
		/// </summary>
		int requestCode_img = 1101;
		int requestCode_camera = 1102;
		PullToRefreshScrollView scrollView;
		myListView listview;
        ImageView iv_msgtype;
        ImageView iv_face;
        ImageView iv_more;
        ImageView iv_voice_play;
        ImageView iv_voice_cancel;
        ImageView iv_voice_vol;

        View layout_voicebtn;
        View layout_voice;
        View layout_txt;
        View layout_cancel1;
        View layout_cancel2;
        View layout_face;
        View layout_bottom;
        View layout_addmore;
        View layout_addmore_img;
        View layout_addmore_camera;
        Button btn_send;
        EditText et_txt;
        TextView tv_voice;
        /// <summary>
        /// 0 shows the hold-to-record button and hides the text row, 1 shows the text row; only
        /// setMsgType changes it.
        /// </summary>
        int msgtype = 0;

		/// <summary>
		/// These defaults are replaced in OnCreate by the intent extras, which are null when an
		/// extra is missing.
		/// </summary>
		string jxsid = "0";
		string kfzh = "cdfgskf2";
        string kfm = "";

		/// <summary>
		/// Shared by paging, read-state updates, recording and photo file names, and saving gallery
		/// images.
		/// </summary>
		ChatMgr chatMgr = new ChatMgr ();
		Chat_DataAdapter adapter;


        /// <summary>
        /// Page indicator dots for the face panel, at most nine; initFacePanel shows one per page
        /// and FacePageChangeListener swaps their backgrounds.
        /// </summary>
        private View v1;
        private View v2;
        private View v3;
        private View v4;
        private View v5;
        private View v6;
        private View v7;
        private View v8;
        private View v9;

        int txttype = 0;             //0:普通键盘  1:表情
        View layout_newmsg;
        TextView tv_newkfzh;
        TextView tv_newmsg;


        /// <summary>
        /// Set just before the camera is launched and read back in OnActivityResult, where the
        /// photo is expected at this path.
        /// </summary>
        Android.Net.Uri img_tmp;

        Voice voice;
        /// <summary>
        /// Path of the recording in progress, set in beginVoice and sent by cancelVoice.
        /// </summary>
        string voiceFile;
        voiceListener vListener;

        ScreenListener screenListener;
        /// <summary>
        /// Held by each banner task for its whole show-and-fade run, so tips for several incoming
        /// messages play one after another instead of overlapping.
        /// </summary>
        object lockObj = new object();

        myBaseLoading<kf_message> loading;
        ChatMesageListener chatMessageListener;
        ImageFactory imageFactory = new ImageFactory();
        /// <summary>
        /// Order matters: extras are read before setupView, which puts kfm in the header;
        /// setControl creates the adapter and vListener, which ScreenOff and ReceMsg use, so both
        /// listeners are registered last.
        /// </summary>
        protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Chat);
            kfzh = this.Intent.GetStringExtra("kfzh");
            jxsid = this.Intent.GetStringExtra("jxsid");
            kfm = this.Intent.GetStringExtra("kfm");
            setupView ();
            setupBackView ();
			setControl ();
			initFacePanel ();
            setVoice();
            screenListener = new ScreenListener(this, ScreenOff, null);
            this.screenListener.RegisterListener();

            chatMessageListener = new ChatMesageListener(this);
            // The listener callback ignores ReceMsg's result and always returns 0.
            chatMessageListener.Register((string msg) => { ReceMsg(msg);return 0; });
        }

        /// <summary>
        /// A transfer in ReceMsg starts this activity again, and SingleTask routes it here. The
        /// state is swapped and the list reloaded behind a dialog only when kfzh changes; an intent
        /// with the same kfzh changes nothing.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            var newkfzh = intent.GetStringExtra("kfzh");
            var newjxs = intent.GetStringExtra("jxsid");
            var newkfm = intent.GetStringExtra("kfm");

            if (newkfzh != kfzh)
            {
                kfzh = newkfzh;
                kfm = newkfm;
                jxsid = newjxs;
                FindViewById<TextView>(Resource.Id.tv_header_title).Text = string.Format("[{0}] 为您服务", kfm);
                new LoadingDialogRun(this).Show("提示", "请稍后...").Run(loading.Refresh);
            }

            base.OnNewIntent(intent);
        }
        /// <summary>
        /// Returns true only when the message was added to the list. Unparsable text, another
        /// jxsid, and transfer notices all return false.
        /// </summary>
        bool ReceMsg(string s)
        {
            Android.Util.Log.Debug("Chat", "chat:" + s);

            kf_message message = kf_message.Parse(s);
            if (message == null) return false;

            // Messages for another jxsid never enter this list; they only show the banner.
            if (message.JXSID != jxsid)
            {
                showNewMsgTip(message);
                return false;
            }
            // A different kfzh does not stop the message; the header is rewritten on the UI thread
            // with the current kfm and processing continues.
            if (message.KFZH != kfzh)
            {
                this.RunOnUiThread(() => { FindViewById<TextView>(Resource.Id.tv_header_title).Text = string.Format("[{0}] 为您服务", kfm); });

            }


            // Type "6" is a transfer notice. A background task shows a toast, waits 3 s, and
            // starts this activity with XXNR as the new kfzh. SingleTask makes this land in
            // OnNewIntent.
            if (message.MTYPE == "6")
            {
                Task.Run(() =>
                {
                    myToast.Show(this, string.Format("正在准备转接到客服 [{0}],请稍后...",message.KFM), ToastLength.Long);
                    System.Threading.Thread.Sleep(3000);
                    this.RunOnUiThread(() => {
                            Intent intent = new Intent(this, typeof(ChatActivity));
                            intent.PutExtra("kfzh", message.XXNR);
                            intent.PutExtra("kfm", message.KFM);
                            intent.PutExtra("jxsid", message.JXSID);
                            this.StartActivity(intent);
                    });
                    myToast.Cancel();
                });
                return false;
            }

            // The adapter list is changed directly; GoButtom then re-measures the list and
            // scrolls.
            adapter.lists.Insert(0, message);
             GoButtom();


            // Read state is updated off the calling thread, so the network call does not hold up
            // display.
            Task.Run(() => {
                chatMgr.UpdateYDZT_KF(kfzh);
            });
             return true;
        }

        /// <summary>
        /// Transfer notices get no banner. Each call takes lockObj on a background task: the banner
        /// shows fully opaque for 2 s, then fades through ten alpha updates 200 ms apart, then is
        /// hidden. That is about 4 s per message, and later calls queue behind it.
        /// </summary>
        void showNewMsgTip(kf_message message)
        {
            if (message.MTYPE == "6") return;

            Task.Run(() =>{
                //消息提示框
                lock (lockObj)
                {

                    this.RunOnUiThread(() =>
                    {
                        this.layout_newmsg.Background.SetAlpha(255);
                        this.layout_newmsg.Visibility = ViewStates.Visible;
                        this.tv_newkfzh.Text = message.KFM + ":";
                        this.tv_newmsg.Text = message.XXNR;
                    });
                    System.Threading.Thread.Sleep(2000);

                    System.Action action = null;
                    // Each step posts an alpha change worked out from the loop counter, then
                    // sleeps, so the fade takes about 2 s in total.
                    for (var i = 0; i < 10; i++)
                    {
                        this.RunOnUiThread(action ?? (action = () => { this.layout_newmsg.Background.SetAlpha(255 - (i * 25)); }));
                        System.Threading.Thread.Sleep(200);
                    }
                    this.RunOnUiThread(() => { this.layout_newmsg.Visibility = ViewStates.Gone; });
                }
            });
        }
        /// <summary>
        /// Caches the views used elsewhere; it must run before setControl or any handler touches
        /// these fields.
        /// </summary>
        void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_header_title).Text = string.Format("[{0}] 为您服务", kfm);
            scrollView = FindViewById<PullToRefreshScrollView>(Resource.Id.scrollview);
            listview = FindViewById<myListView>(Resource.Id.listview);
            this.layout_newmsg = FindViewById<View>(Resource.Id.layout_newmsg);
            this.tv_newkfzh = FindViewById<TextView>(Resource.Id.tv_newkfzh);
            this.tv_newmsg = FindViewById<TextView>(Resource.Id.tv_newmsg);
            iv_msgtype = FindViewById<ImageView>(Resource.Id.iv_msgtype);
            iv_face = FindViewById<ImageView>(Resource.Id.iv_face);
            iv_more = FindViewById<ImageView>(Resource.Id.iv_more);
            iv_voice_play =FindViewById<ImageView>(Resource.Id.iv_voice_play);
            iv_voice_cancel = FindViewById<ImageView>(Resource.Id.iv_voice_cancel);
            iv_voice_vol = FindViewById<ImageView>(Resource.Id.iv_v);
            layout_voicebtn = FindViewById<View>(Resource.Id.layout_btn_t);
            layout_voice = FindViewById<View>(Resource.Id.ll_voice_tip);
            tv_voice = FindViewById<TextView>(Resource.Id.tv_voice);
            layout_txt = FindViewById<View>(Resource.Id.layout_btn_l);
            layout_cancel1 = FindViewById<View>(Resource.Id.iv1);
            layout_cancel2 = FindViewById<View>(Resource.Id.iv2);
            layout_face = FindViewById<View>(Resource.Id.layout_face);
            layout_bottom = FindViewById<View>(Resource.Id.layout_bottom);
            layout_addmore = FindViewById<View>(Resource.Id.layout_addmore);
            layout_addmore_img = FindViewById<View>(Resource.Id.layout_addmore_img);
            layout_addmore_camera = FindViewById<View>(Resource.Id.layout_addmore_camera);
            btn_send = FindViewById<Button>(Resource.Id.btn_send);
            et_txt = FindViewById<EditText>(Resource.Id.et_txt);
        }

		void setControl()
		{
			// Locals captured by the lambdas below, so they live as long as the activity's
			// handlers; firstLoading separates the initial load from later pulls for older pages.
			bool firstLoading = true;
            bool updateYDZG = true;
			adapter=new Chat_DataAdapter(this, listview);
			loading=new myBaseLoading<kf_message>(this, scrollView, listview, adapter,1);
            scrollView.SetOnPullEventListener(new ScrollViewPullEventListener(this));
            // Runs for each page load. It fetches page loading.PageIndex for kfzh into a fresh
            // list, hands it to loading, and returns chatMgr's result code.
            loading.GetDataFunc = () =>
            {
                List<kf_message> lists_ = new List<kf_message>();
                int result = chatMgr.GetMessageList(loading.PageIndex, kfzh, ref lists_);
                loading.Lists = lists_;
                // The empty-page toast is skipped on the first load, so an empty conversation does
                // not report that there are no more records.
                if (lists_.Count <= 0&!firstLoading)
                {
                    myToast.Show(this, "没有更多记录了", ToastLength.Long);
                }

               // Only the first load marks messages read, using the KFZH of the first message
               // returned; an empty first page marks nothing, but still clears the flag.
               if(updateYDZG)
               {
                    updateYDZG = false;
                    if (lists_.Count > 0)
                    {
                        Task.Run(() =>
                        {
                            chatMgr.UpdateYDZT_KF(lists_[0].KFZH);
                        });
                    }
                    
                }
                return result;
            };
			scrollView.SetOnRefreshListener (new RefreshListener(loading.Load, null));
			loading.SetRefresh ();
			// Only the first completed load jumps to the bottom; later pulls keep their place
			// through ScrollViewPullEventListener.
			loading.completeFunc = () => {
				if (firstLoading) {
					firstLoading=false;
					GoButtom();
				}
					return 0;};

            // The screen starts in record-button mode.
            setMsgType(0);

            // Toggles between the two modes; any value other than 0 switches back to 0.
            iv_msgtype.Click += (object param0, EventArgs param1) => {
                int type = 0;
                if (msgtype==0)
                    type=1;
                setMsgType(type);
            };

            // A blank or whitespace-only field shows the more button; any other text shows send
            // instead.
            et_txt.AfterTextChanged+=(object sender, AfterTextChangedEventArgs e) => {
                if(string.IsNullOrWhiteSpace(((EditText)sender).Text))
                {
                    this.iv_more.Visibility=ViewStates.Visible;
                    this.btn_send.Visibility=ViewStates.Gone;
                }
                else
                {
                    this.iv_more.Visibility=ViewStates.Gone;
                    this.btn_send.Visibility=ViewStates.Visible;
                }
            };
            // Tapping the field closes the face or more panel and brings up the keyboard.
            et_txt.Click += (object param0, EventArgs param1) => {
                setTxtType(0);
            };

            // The same object takes touch, long-click and click; only OnTouch does real work, and
            // the other two callbacks leave the view's default handling in place.
            vListener = new voiceListener(this);
            layout_voicebtn.SetOnTouchListener(vListener);
            layout_voicebtn.SetOnLongClickListener(vListener);
            layout_voicebtn.SetOnClickListener(vListener);

            // Whitespace-only text is not sent. SendMsg clears the field, and focus is requested
            // again so typing can go on.
            btn_send.Click += (object param0, EventArgs param1) =>
            {
                if (!string.IsNullOrWhiteSpace(et_txt.Text))
                {
                    SendMsg(0, et_txt.Text);
                    et_txt.Focusable = true;
                    et_txt.FocusableInTouchMode = true;
                    et_txt.RequestFocus();
                }
                    
            };

            // Flips between keyboard (0) and face panel (1).
            iv_face.Click += (object param0, EventArgs param1) => {
                if (txttype == 0)
                    setTxtType(1);
                else if(txttype==1)
                    setTxtType(0);
            };
            iv_more.Click += (object param0, EventArgs param1) => {
                setShowMore();
            };

            // Opens any image picker; the chosen content URI comes back in OnActivityResult under
            // requestCode_img.
            layout_addmore_img.Click += (object param0, EventArgs param1) => {
                Intent iImage = new Intent();
                iImage.SetAction(Intent.ActionGetContent);
                iImage.SetType("image/*");
                StartActivityForResult(iImage, requestCode_img);
            };

            // The camera is told to write to a new .jpg path from chatMgr, so the result is read
            // from img_tmp rather than from the returned intent.
            layout_addmore_camera.Click += (object param0, EventArgs param1) => {
                img_tmp = Android.Net.Uri.FromFile(new Java.IO.File(chatMgr.GetFileName(".jpg")));
                Intent iCamera = new Intent("android.media.action.IMAGE_CAPTURE").PutExtra(Android.Provider.MediaStore.ExtraOutput, img_tmp);
                StartActivityForResult(iCamera, requestCode_camera);
            };


            layout_voice.Visibility = ViewStates.Gone;
            // Mutate gives this view its own drawable state, so setting the alpha (225 of 255)
            // does not change other views sharing the same background.
            layout_voice.Background.Mutate().SetAlpha(225);
            layout_bottom.Visibility = ViewStates.Gone;
            layout_face.Visibility = ViewStates.Gone;

            // The field is made unfocusable so the keyboard cannot appear in record mode;
            // setMsgType(1) and the send handler make it focusable again.
            et_txt.Focusable=false;
            et_txt.FocusableInTouchMode=false;
            FindViewById<View>(Resource.Id.head).RootView.SetBackgroundColor(this.Resources.GetColor(Resource.Color.main_black));


            // Tapping the banner opens MyMessageActivity with tag "chat".
            layout_newmsg.Click += (object param0, EventArgs param1) => {
                var intent = new Intent(this, typeof(MyMessageActivity));
                intent.PutExtra("tag", "chat");
                this.StartActivity(intent);
            };
        }

        void setVoice()
        {
            // Only the error callback is supplied, and it shows a toast; the other callbacks are
            // null.
            this.voice = new Voice(this, null, null, () => {
                myToast.Show(this, "Voice Error", ToastLength.Long);
                return 0;
            },null);
        }

        /// <summary>
        /// Called when the screen turns off. setCancel marks the recording as cancelled before
        /// stopping it, so the clip is not sent.
        /// </summary>
        void ScreenOff()
        {
            this.vListener.setCancel();
        }

        /// <summary>
        /// Hides the bottom panels and resets txttype to keyboard first, so a mode switch never
        /// leaves the face or more panel open. Type 0 hides the text row and the keyboard; type 1
        /// shows the text row and opens the keyboard. Any other value only does the reset.
        /// </summary>
        void setMsgType(int type)
        {
            layout_bottom.Visibility = ViewStates.Gone;
            layout_face.Visibility = ViewStates.Gone;

            txttype = 0;
            iv_face.SetImageResource(Resource.Drawable.chat_bottom_smile_nor);

            msgtype = type;
            if (msgtype == 0)
            {
                iv_msgtype.SetImageResource(Resource.Drawable.chat_bottom_keyboard_nor);
                layout_voicebtn.Visibility = ViewStates.Visible;
                layout_txt.Visibility = ViewStates.Gone;
                layout_addmore.Visibility = ViewStates.Gone;
                bll.Common.ShowInput(et_txt, false);
            }
            else if (msgtype == 1)
            {
                iv_msgtype.SetImageResource(Resource.Drawable.chat_bottom_voice_nor);
                layout_voicebtn.Visibility = ViewStates.Gone;
                layout_txt.Visibility = ViewStates.Visible;
                et_txt.Focusable = true;
                et_txt.FocusableInTouchMode = true;
                et_txt.RequestFocus();
                bll.Common.ShowInput(et_txt, true);
            }
        }

        /// <summary>
        /// Hides all three bottom panels first, then type 0 opens the keyboard and type 1 closes it
        /// and shows the face panel inside layout_bottom. Other values leave all panels hidden.
        /// </summary>
        void setTxtType(int type)
        {
            layout_bottom.Visibility = ViewStates.Gone;
            layout_face.Visibility = ViewStates.Gone;
            layout_addmore.Visibility = ViewStates.Gone;
            txttype = type;
            if (txttype == 0)
            {
                bll.Common.ShowInput(et_txt, true);
                iv_face.SetImageResource(Resource.Drawable.chat_bottom_smile_nor);
                layout_bottom.Visibility = ViewStates.Gone;
                layout_face.Visibility = ViewStates.Gone;
            }
            else if (txttype == 1)
            {
                layout_addmore.Visibility = ViewStates.Gone;
                bll.Common.ShowInput(et_txt, false);

                layout_bottom.Visibility = ViewStates.Visible;
                layout_face.Visibility = ViewStates.Visible;
                iv_face.SetImageResource(Resource.Drawable.chat_bottom_keyboard_nor);

            }
        }

        /// <summary>
        /// Switches to text mode first, which opens the keyboard, then toggles the more panel. If
        /// it was hidden, the keyboard closes and the panel shows; otherwise setTxtType(0) hides it
        /// and brings the keyboard back.
        /// </summary>
        void setShowMore()
        {
            if (msgtype == 0)
                setMsgType(1);
            layout_face.Visibility = ViewStates.Gone;
            if (layout_addmore.Visibility == ViewStates.Gone)
            {
                bll.Common.ShowInput(et_txt, false);

                layout_bottom.Visibility = ViewStates.Visible;
                layout_addmore.Visibility = ViewStates.Visible;
            }
            else
                setTxtType(0);
        }

        /// <summary>
        /// Watches pull-to-refresh state changes so the scroll position fits each kind of load.
        /// lastState holds the previous state, and lastHeight holds the list height taken when a
        /// pull starts.
        /// </summary>
        class ScrollViewPullEventListener : Java.Lang.Object, PullToRefreshBase.IOnPullEventListener
        {
            ChatActivity activity;
            ScrollView sv;
            int lastHeight;
            private PullToRefreshBase.PullToRefreshState lastState;
            public ScrollViewPullEventListener(ChatActivity aty)
            {
                this.activity = aty;
                sv=(ScrollView)this.activity.scrollView.RefreshableView;
            }
            public void OnPullEvent(PullToRefreshBase p0, PullToRefreshBase.PullToRefreshState p1, PullToRefreshBase.PullToRefreshMode p2)
            {
                // The first event only records its state, because no transition can be judged yet.
                if (this.lastState != null)
                {
                    // A manual refresh finishing, as from the programmatic refresh, scrolls to the
                    // bottom after layout.
                    if (this.lastState == PullToRefreshBase.PullToRefreshState.ManualRefreshing && p1 == PullToRefreshBase.PullToRefreshState.Reset)
                    {
                        activity.scrollView.Post(()=>
                        {
                            sv.FullScroll(FocusSearchDirection.Down);
                        });
                    }
                    else if (this.lastState == PullToRefreshBase.PullToRefreshState.Refreshing && p1 == PullToRefreshBase.PullToRefreshState.Reset)
                    {

                        activity.scrollView.Post(()=>{
                            int h = this.activity.listview.Height - lastHeight;
                            if (h > 0)
                                sv.ScrollTo(0,h-50);
                        });
                    }
                    else if (p1 == PullToRefreshBase.PullToRefreshState.PullToRefresh)
                    {
                        lastHeight = activity.listview.Height;
                    }
                }

                this.lastState = p1;
            }
        }


        /// <summary>
        /// Hold-to-record logic. bPress is true while the finger is down. pressTick holds the press
        /// time until recording starts, then becomes 0. canCancel is set when the finger is dragged
        /// far enough up, and it decides whether the clip is sent.
        /// </summary>
        class voiceListener : Java.Lang.Object, View.IOnClickListener, View.IOnLongClickListener, View.IOnTouchListener
        {
            ChatActivity activity;
            public voiceListener(ChatActivity aty)
            {
                this.activity = aty;
            }

            /// <summary>
            /// Forced stop; canCancel is set before cancelVoice, so nothing is sent, and the button
            /// returns to its idle look.
            /// </summary>
            public void setCancel()
            {
                bPress = false;
                canCancel = true;
                cancelVoice();
                activity.layout_voicebtn.SetBackgroundResource(Resource.Drawable.chat_btn_start);
                activity.tv_voice.Text = "按住 说话";
            }

            bool bPress = false;
            bool canCancel = false;
            long pressTick = 0;
            /// <summary>
            /// Down starts a 50 ms polling task that begins recording once the hold passes 500 ms,
            /// and stops any clip the adapter is playing. Up stops recording and may send. Move
            /// also tries to start recording and flips cancel mode on the Y position. Returning
            /// false lets the view's own touch handling run.
            /// </summary>
            public bool OnTouch(View v, MotionEvent e)
            {
                Log.Debug("voice", e.Action.ToString());
                if (e.Action == MotionEventActions.Down)
                {
                    bPress = true;
                    activity.layout_cancel1.Visibility = ViewStates.Visible;
                    activity.layout_cancel2.Visibility = ViewStates.Gone;
                    this.activity.iv_voice_play.Visibility = ViewStates.Visible;
                    this.activity.iv_voice_vol.Visibility = ViewStates.Visible;
                    this.activity.iv_voice_cancel.Visibility = ViewStates.Gone;

                    // Ticks are 100 ns units; beginVoice compares the elapsed time against a 500
                    // ms threshold.
                    pressTick = DateTime.Now.Ticks;
                    Task.Run(()=>{
                        while (bPress)
                        {
                            if (beginVoice()) break;
                            System.Threading.Thread.Sleep(50);
                        }
                    });
                    this.activity.adapter.stopVoicePlay();
                }
                else if (e.Action == MotionEventActions.Up)
                {
                    cancelVoice();
                }
                else if (e.Action == MotionEventActions.Move)
                {
                    beginVoice();
                    // GetY is relative to the button, so more than 200 px above its top puts the
                    // gesture in cancel mode; moving back below clears it.
                    if (e.GetY() < -200)
                    {
                        canCancel = true;
                    }
                    else
                    {
                        canCancel = false;
                    }

                    if (canCancel)
                    {
                        activity.layout_cancel1.Visibility = ViewStates.Gone;
                        activity.layout_cancel2.Visibility = ViewStates.Visible;

                        this.activity.iv_voice_play.Visibility = ViewStates.Gone;
                        this.activity.iv_voice_vol.Visibility = ViewStates.Gone;
                        this.activity.iv_voice_cancel.Visibility = ViewStates.Visible;

                    }
                    else
                    {
                        activity.layout_cancel1.Visibility = ViewStates.Visible;
                        activity.layout_cancel2.Visibility = ViewStates.Gone;

                        this.activity.iv_voice_play.Visibility = ViewStates.Visible;
                        this.activity.iv_voice_vol.Visibility = ViewStates.Visible;
                        this.activity.iv_voice_cancel.Visibility = ViewStates.Gone;

                    }
                }

                // The button's look and text follow bPress after every event, including the Up
                // that cleared it.
                if (bPress)
                {
                    activity.layout_voicebtn.SetBackgroundResource(Resource.Drawable.chat_btn_end);
                    activity.tv_voice.Text = "松开 结束";
                }
                else
                {
                    activity.layout_voicebtn.SetBackgroundResource(Resource.Drawable.chat_btn_start);
                    activity.tv_voice.Text = "按住 说话";
                }

                return false;
            }

            /// <summary>
            /// While the button is held, samples the recorder's peak amplitude every 100 ms and
            /// shows one of seven level icons. Example: 5000 is below 7000 but not below 3000, so
            /// chat_icon_voice3 is shown; 20000 or more gives chat_icon_voice7.
            /// </summary>
            void setVolume()
            {
                Task.Run(()=>{
                    while (bPress)
                    {
                        System.Threading.Thread.Sleep(100);
                        int vol = activity.voice.GetMaxAmplitude();
                        activity.RunOnUiThread(()=>
                        {
                            if (vol < 1000)
                                activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice1);
                            else if (vol < 3000)
                                activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice2);
                            else if (vol < 7000)
                                activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice3);
                            else if (vol < 10000)
                                activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice4);
                            else if (vol < 15000)
                                activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice5);
                            else if (vol < 20000)
                                activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice6);
                            else
                                activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice7);
                        });
                    }
                });
            }
            /// <summary>
            /// Can be reached from the polling task and from Move events. It returns false until
            /// pressTick is set and more than 500 ms have passed; for example, 6,000,000 ticks /
            /// 10000 = 600 ms starts recording. Clearing pressTick inside the posted action makes
            /// later calls return false.
            /// </summary>
            private bool beginVoice()
            {
                if (pressTick <= 0) return false;
                Log.Debug("pressTick", ((DateTime.Now.Ticks - pressTick)).ToString());
                if (((DateTime.Now.Ticks - pressTick) / 10000) > 500)
                {
                    // Recording and its UI are started on the UI thread; the method returns true
                    // right after posting so the polling loop ends.
                    this.activity.RunOnUiThread(() =>
                    {
                        this.activity.layout_voice.Visibility = ViewStates.Visible;
                        this.activity.layout_cancel1.Visibility = ViewStates.Visible;
                        this.activity.layout_cancel2.Visibility = ViewStates.Gone;

                        this.activity.voiceFile = this.activity.chatMgr.GetFileName(".amr");
                        this.activity.voice.StartRecord(this.activity.voiceFile);
                        pressTick = 0;

                        this.setVolume();
                        this.activity.iv_voice_vol.SetImageResource(Resource.Drawable.chat_icon_voice1);
                    });
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Clears the press state and hides the tip, then stops the recorder, which reports a
            /// tick count. The clip is sent as a type 2 message only if it was not cancelled and
            /// the count is above zero; a zero count sends nothing.
            /// </summary>
            private void cancelVoice()
            {
                pressTick = 0;
                bPress = false;
                this.activity.layout_voice.Visibility = ViewStates.Gone;
                int tick=0;
                activity.voice.StopRecord(ref tick);
                if (!canCancel && tick > 0)
                {
                    this.activity.SendMsg(2, this.activity.voiceFile,tick.ToString());
                }
            }

            public bool OnLongClick(View v)
            {
                return false;
            }

            public void OnClick(View v)
            {
            }
        }

        #region 表情

        /// <summary>
        /// 初始化ViewPager
        /// </summary>
        private void initFacePanel()
        {
            // One inflated page and one visible dot per face page. Dots beyond the ninth do not
            // exist, so more than nine pages get no extra indicators.
            int count = ChatFace.PageCount;
            v1 = FindViewById<View>(Resource.Id.v1);
            v2 = FindViewById<View>(Resource.Id.v2);
            v3 = FindViewById<View>(Resource.Id.v3);
            v4 = FindViewById<View>(Resource.Id.v4);
            v5 = FindViewById<View>(Resource.Id.v5);
            v6 = FindViewById<View>(Resource.Id.v6);
            v7 = FindViewById<View>(Resource.Id.v7);
            v8 = FindViewById<View>(Resource.Id.v8);
            v9 = FindViewById<View>(Resource.Id.v9);
            v1.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
            v1.Visibility = v2.Visibility = v3.Visibility = v4.Visibility = v5.Visibility = ViewStates.Gone;
            if (count >= 1) v1.Visibility = ViewStates.Visible;
            if (count >= 2) v2.Visibility = ViewStates.Visible;
            if (count >= 3) v3.Visibility = ViewStates.Visible;
            if (count >= 4) v4.Visibility = ViewStates.Visible;
            if (count >= 5) v5.Visibility = ViewStates.Visible;
            if (count >= 6) v6.Visibility = ViewStates.Visible;
            if (count >= 7) v7.Visibility = ViewStates.Visible;
            if (count >= 8) v8.Visibility = ViewStates.Visible;
            if (count >= 9) v9.Visibility = ViewStates.Visible;
            var vp = FindViewById<ViewPager>(Resource.Id.viewpager);

            List<View> listViews = new List<View>();
            LayoutInflater inflater = LayoutInflater;

            vp.SetOnPageChangeListener(new FacePageChangeListener(this));

            int index = 0;
            // index runs across all pages, so page p holds faces from p * PageItemCount onward.
            // Slots after the last face keep their layout defaults.
            for (int size = 0; size < count; size++)
            {
                View view = inflater.Inflate(Resource.Layout.chatitem_facepanel, null);
                for (int i = 0; i < ChatFace.PageItemCount; i++)
                {
                    if (index >= ChatFace.faceList.Count) break;
                    int resID = Resources.GetIdentifier(ChatFace.faceList[index].imgName, "drawable", this.PackageName);
                    // Slot views are found by the resource name "iv_f" plus the slot number; a
                    // slot missing from the layout is skipped, but index still moves on.
                    int viewID = Resources.GetIdentifier("iv_f" + i, "id", this.PackageName);
                    ImageView iv = view.FindViewById<ImageView>(viewID);
                    if (iv != null)
                    {
                        iv.SetBackgroundResource(resID);
                        iv.Tag = ChatFace.faceList[index].imgTxt;
                        // Removing before adding keeps the shared handler attached once.
                        iv.Click-=iv_Click;
                        iv.Click += iv_Click;
                    }
                    index++;
                }
                listViews.Add(view);
                // The delete button sends a Del key-down to the text field, so it removes the
                // character before the cursor as the keyboard would.
                view.FindViewById<ImageView>(Resource.Id.imageView_del).Click+=(object param0, EventArgs param1) => {
                    //模拟backkeydown
                    KeyEvent ek = new KeyEvent(KeyEventActions.Down, Keycode.Del);
                    et_txt.DispatchKeyEvent(ek);
                };
            }

            vp.Adapter = new ChatFace_DataAdapter(listViews);
            vp.CurrentItem = 0;
        }


        /// <summary>
        /// Inserts the face's tag text at the cursor, re-renders the whole text through the
        /// adapter's formatter so faces show as images, and puts the cursor after the insert.
        /// Example: "ab" with the cursor at 1 and a 4-character tag gives "a" + tag + "b" with the
        /// cursor at 5.
        /// </summary>
        void iv_Click(object sender, System.EventArgs e)
        {
            int pos = et_txt.SelectionStart;
            string txt = ((ImageView)sender).Tag.ToString();
            string tsg=et_txt.Text.Insert (pos, txt);
            this.et_txt.TextFormatted = this.adapter.GetTextFormatted (tsg);
            et_txt.SetSelection(pos+ txt.Length);
        }
        #endregion

        /// <summary>
        /// type 0 is text, 1 is an image with width and height in para1 and para2, and 2 is a voice
        /// clip with its tick count in para1. SJBS joins the user id and the current ticks, so each
        /// send gets its own value. Clearing the field also fires AfterTextChanged, which brings
        /// back the more button.
        /// </summary>
        void SendMsg(int type, string msg,string para1="",string para2="")
        {
            kf_message msgobj = new kf_message { XXSJ = DateTime.Now.ToString(), KFZH = this.kfzh, FSFX = "0", MTYPE = type.ToString(), XXNR = msg, SJBS = NetworkManager.UserId + "_" + DateTime.Now.Ticks.ToString() };
            adapter.AddMessage(msgobj, para1, para2);           
            et_txt.Text = "";
            GoButtom();
        }
        

        /// <summary>
        /// Posted so it runs after layout. The list is sized to its children because it sits inside
        /// a scroll view, and it is moved to the last item. The outer scroll view is scrolled down
        /// in a second post, after the resize takes effect.
        /// </summary>
        void GoButtom()
        {
            listview.Post(()=>{
                utilitys.SetListViewHeightBasedOnChildren(listview,1);
                                    listview.SetSelection(adapter.lists.Count - 1);

                listview.SmoothScrollToPosition(adapter.lists.Count - 1);
                scrollView.Post(()=>{
                    ((ScrollView)scrollView.RefreshableView).FullScroll(FocusSearchDirection.Down);
                    et_txt.RequestFocus();
                });
            });
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
		{
            if((int)resultCode!=-1)return; //RESULT_OK=-1

            if (requestCode == requestCode_img)
            {
                // The picked content is copied to a local file by chatMgr; a blank path means
                // nothing is sent.
                string file = chatMgr.SaveFile(this.ContentResolver.OpenInputStream(data.Data));
                if (!string.IsNullOrWhiteSpace(file))
                {
                    float w=0, h=0;
                    // The image's dimensions are read and sent as strings with the message.
                    this.imageFactory.GetInfo(file, ref w, ref h);
                    SendMsg(1, file,w.ToString(),h.ToString());
                }

                Android.Util.Log.Debug("test", data.Data.Path);
            }
            else if (requestCode == requestCode_camera)
            {
                // The photo is read from the path the camera was told to write to.
                string file = img_tmp.Path;
                float w=0, h=0;
                this.imageFactory.GetInfo(file, ref w, ref h);
                SendMsg(1, file,w.ToString(),h.ToString());
            }
            base.OnActivityResult(requestCode, resultCode, data);
	
		}
        /// <summary>
        /// The message listener is unregistered first, so no callback reaches ReceMsg during
        /// teardown. Then any recording and playback are stopped and the screen listener is
        /// released.
        /// </summary>
        public override void onDestory()
        {
            int tick=0;
            this.chatMessageListener.Unregister();
            this.voice.StopRecord(ref tick);
            this.adapter.stopVoicePlay();
            if (this.screenListener != null)
            {
                this.screenListener.UnRegisterListener();
            }
            base.onDestory();
        }

        class FacePageChangeListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
        {
            ChatActivity activity;
            public FacePageChangeListener(ChatActivity aty)
            {
                this.activity = aty;
            }
            public void OnPageScrollStateChanged(int state)
            {
            }

            public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            {
            }

            /// <summary>
            /// Each case sets one dot to chatitem_page_img and the other eight to chatitem_page;
            /// positions above 8 change nothing.
            /// </summary>
            public void OnPageSelected(int position)
            {
                switch (position)
                {
                    case 0:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 1:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 2:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 3:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 4:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 5:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 6:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 7:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        break;
                    case 8:
                        this.activity.v1.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v2.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v3.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v4.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v5.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v6.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v7.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v8.SetBackgroundResource(Resource.Drawable.chatitem_page);
                        this.activity.v9.SetBackgroundResource(Resource.Drawable.chatitem_page_img);
                        break;
                }
            }
         }
    }
}
