// Stand-in for the UnionPay pay plugin (Com.Unionpay): it returns "pay_result" = "cancel" unless a test sets UPPayAssistEx.AnswerPayResult.
using Android.App;
using Android.Content;
using Android.OS;

namespace Com.Unionpay
{
    public static class UPPayAssistEx
    {
        public const int RequestCode = 10;

        /// <summary>What the stand-in plugin answers: "cancel"; a test may set "success" or "fail".</summary>
        public static string AnswerPayResult { get; set; } = "cancel";

        public static int StartPay(Activity activity, string spId, string sysProvider, string orderInfo, string mode)
        {
            var intent = new Intent(activity, typeof(UPPayActivity));
            intent.PutExtra("tn", orderInfo);
            intent.PutExtra("mode", mode);
            activity.StartActivityForResult(intent, RequestCode);
            return 0;
        }
    }

    /// <summary>The stand-in payment plugin: it answers at once and goes back to the app.</summary>
    public class UPPayActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetResult(Result.Ok, new Intent().PutExtra("pay_result", UPPayAssistEx.AnswerPayResult));
            Finish();
        }
    }
}
