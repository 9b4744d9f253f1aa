/*
 * Wraps the Tencent SDK to share a link card to QQ or Qzone from an activity. The constructor
 * creates one SDK instance and one UIListener, and both share methods reuse them. Each method
 * packs its arguments into a Bundle under the SDK's keys and hands it to the SDK together with the
 * activity and the listener. The SDK then reports the outcome through the listener, which only
 * shows a toast.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace alsavex
{
    public class QQShare
    {
        Com.Tencent.Tauth.Tencent mTencent;
        
        Activity activity;
        UIListener listener;

        /// <summary>
        /// Exposes the same listener instance that both share calls pass to the SDK.
        /// </summary>
        public UIListener Listener
        {
            get { return listener; }
        }

        string AppId = "YOUR_QQ_APP_ID";

        public QQShare(Activity aty)
        {
            activity=aty;
            // The SDK instance is keyed by AppId and receives the application context rather than
            // the activity itself.
            mTencent=Com.Tencent.Tauth.Tencent.CreateInstance(AppId,activity.ApplicationContext);
            listener=new UIListener(aty);
        }

        public void ShareToQQ(string title, string summary, string targeturl, string imageurl)
        {
            Bundle shareParams = new Bundle();
            shareParams.PutString("targetUrl", targeturl);
            shareParams.PutString("title", title);
            shareParams.PutString("imageUrl", imageurl);
            shareParams.PutString("summary", summary);
            shareParams.PutString("appName", "");
            shareParams.PutString("site", AppId);

            mTencent.ShareToQQ(activity, shareParams, listener);
        }

        public void ShareQzone(string title,string summary,string targeturl,List<string> imageurl)
        {
            Bundle shareParams = new Bundle();
            shareParams.PutString("req_type", "1");
            shareParams.PutString("title", title);
            shareParams.PutString("summary",summary);
            shareParams.PutString("targetUrl", targeturl);
            // Qzone takes a list of image URLs, stored as a string array list, where the QQ share
            // takes a single URL.
            shareParams.PutStringArrayList("imageUrl", imageurl);
            
            mTencent.ShareToQzone(activity, shareParams, listener);
        }

        /// <summary>
        /// Receives the SDK's result callbacks and derives from Java.Lang.Object so it can be
        /// handed to the Java SDK. Each outcome only shows a toast on the stored activity; the
        /// result object and the error details are never read.
        /// </summary>
        public class UIListener : Java.Lang.Object, Com.Tencent.Tauth.IUiListener
        {
            Activity activity;
            public UIListener(Activity aty)
            {
                activity = aty;
            }

            public void OnCancel()
            {
                myToast.Show(activity, "分享取消");
            }

            public void OnComplete(Java.Lang.Object p0)
            {
                myToast.Show(activity, "分享成功");
            }

            public void OnError(Com.Tencent.Tauth.UiError p0)
            {
                myToast.Show(activity, "分享错误");
            }
        }
    }
}
