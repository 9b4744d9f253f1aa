/*
 * A non-cancelable message dialog from the MessageBox layout, with a title, a message and up to
 * three buttons. The buttons start hidden, and setButton shows those given non-empty text. The
 * public button fields let callers attach click handlers. The constructor creates the dialog from
 * the builder.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace alsavex.widget
{
    /// <summary>
    /// 自定义提示框
    /// </summary>
    public class MessageBox
    {
        AlertDialog.Builder builder;
        Dialog dialog;
        public Button btn1, btn2, btn3;
        TextView tvtitle, tvmsg;
        public MessageBox(Context context, string title, string message)
        {
            builder = new AlertDialog.Builder(context);
            builder.SetCancelable(false);
            // Requires an Activity context for its LayoutInflater.
            LayoutInflater inflater = ((Activity)context).LayoutInflater;
            View v = inflater.Inflate(Resource.Layout.MessageBox, null);
            builder.SetView(v);

            btn1 = v.FindViewById<Button>(Resource.Id.btn1);
            btn2 = v.FindViewById<Button>(Resource.Id.btn2);
            btn3 = v.FindViewById<Button>(Resource.Id.btn3);
            // All three buttons start hidden, so only buttons named in a setButton call appear.
            btn1.Visibility = btn2.Visibility = btn3.Visibility = ViewStates.Gone;
            tvtitle = v.FindViewById<TextView>(Resource.Id.tvtitle);
            tvmsg = v.FindViewById<TextView>(Resource.Id.tvmsg);
            dialog = builder.Create();

            // A null or empty title hides the title view instead of leaving a blank line.
            if (string.IsNullOrEmpty(title))
            {
                this.tvtitle.Visibility = ViewStates.Gone;
            }
            else
            {
                tvtitle.Text = title;
            }

            tvmsg.Text = message;


        }

        /// <summary>
        /// The text is assigned even when empty, but visibility only ever changes to Visible. A
        /// button shown by an earlier call therefore stays visible.
        /// </summary>
        public void setButton(string text)
        {
            btn1.Text = text;
            if (!string.IsNullOrEmpty(text))
            {
                btn1.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// btn1 and btn2 take the texts in order, and a null or empty text leaves that button as it
        /// was.
        /// </summary>
        public void setButton(string text1, string text2)
        {
            btn1.Text = text1;
            if (!string.IsNullOrEmpty(text1))
            {
                btn1.Visibility = ViewStates.Visible;
            }
            btn2.Text = text2;
            if (!string.IsNullOrEmpty(text2))
            {
                btn2.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Same rule for all three buttons, with btn1 to btn3 taking text1 to text3 in order.
        /// </summary>
        public void setButton(string text1, string text2, string text3)
        {
            btn1.Text = text1;
            if (!string.IsNullOrEmpty(text1))
            {
                btn1.Visibility = ViewStates.Visible;
            }
            btn2.Text = text2;
            if (!string.IsNullOrEmpty(text2))
            {
                btn2.Visibility = ViewStates.Visible;
            }
            btn3.Text = text3;
            if (!string.IsNullOrEmpty(text3))
            {
                btn3.Visibility = ViewStates.Visible;
            }
        }

    }
}
