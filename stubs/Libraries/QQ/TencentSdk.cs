// Stand-in for the QQ open SDK (Com.Tencent.Tauth): a share opens a stand-in QQ that answers "cancelled" unless a test sets Tencent.AnswerShared.
using Android.App;
using Android.Content;
using Android.OS;

namespace Com.Tencent.Tauth
{
    public interface IUiListener : Android.Runtime.IJavaObject
    {
        void OnCancel();
        void OnComplete(Java.Lang.Object p0);
        void OnError(UiError p0);
    }

    public class UiError : Java.Lang.Object
    {
    }

    public class Tencent : Java.Lang.Object
    {
        public const int RequestQQShare = 10103, RequestQzoneShare = 10104;

        /// <summary>Whether the stand-in QQ shares (false = the person cancels). Only a test sets it.</summary>
        public static bool AnswerShared { get; set; }

        public string AppId { get; }
        Tencent(string appId) { AppId = appId; }

        public static Tencent CreateInstance(string appId, Context context) => new Tencent(appId);

        public void ShareToQQ(Activity activity, Bundle shareParams, IUiListener listener) => Open(activity, shareParams, RequestQQShare);
        public void ShareToQzone(Activity activity, Bundle shareParams, IUiListener listener) => Open(activity, shareParams, RequestQzoneShare);

        static void Open(Activity activity, Bundle shareParams, int requestCode)
        {
            var intent = new Intent(activity, typeof(QQActivity));
            intent.PutExtra("params", shareParams);
            activity.StartActivityForResult(intent, requestCode);
        }

        public static bool OnActivityResultData(int requestCode, int resultCode, Intent data, IUiListener listener)
        {
            if ((requestCode != RequestQQShare && requestCode != RequestQzoneShare) || listener == null) return false;
            if (resultCode == (int)Result.Ok) listener.OnComplete(data);
            else listener.OnCancel();
            return true;
        }
    }

    /// <summary>The stand-in QQ app: it answers at once and goes back to the app.</summary>
    public class QQActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetResult(Tencent.AnswerShared ? Result.Ok : Result.Canceled, new Intent().PutExtra("params", Intent.GetBundleExtra("params")));
            Finish();
        }
    }
}
