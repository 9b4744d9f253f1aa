/*
 * Turns screen-on and screen-off broadcasts into two optional callbacks. The constructor builds a
 * private receiver tied back to this listener. RegisterListener attaches it to the context for
 * both actions and UnRegisterListener detaches it, so the calls must come in that order.
 */
using System; 
using Android.Content; 

namespace alsavex
{
    public class ScreenListener
    {
        Context context;
        ScreenBroadcastReceiver screenBroadcastReceiver;

        Action ScreenOff_Action;
        Action ScreenON_Action; 

        /// <summary>
        /// Sets nothing, so RegisterListener needs an instance made with the other constructor.
        /// </summary>
        public ScreenListener() { }
        public ScreenListener(Context context, Action action_off=null, Action action_on=null)
        {
            this.context = context;

            ScreenOff_Action = action_off;
            ScreenON_Action = action_on;

            screenBroadcastReceiver = new ScreenBroadcastReceiver(this); 
        }

        //开启监听
        public void RegisterListener()
        {
            IntentFilter filter = new IntentFilter();
            filter.AddAction(Intent.ActionScreenOn);
            filter.AddAction(Intent.ActionScreenOff);
            context.RegisterReceiver(screenBroadcastReceiver, filter);
        }
        //取消监听
        public void UnRegisterListener()
        {
            // Android throws if the receiver is not currently registered, so call this once for
            // each RegisterListener.
            context.UnregisterReceiver(screenBroadcastReceiver);
        }

        #region//内部类 ScreenBroadcastReceiver
        [BroadcastReceiver]
        private class ScreenBroadcastReceiver : BroadcastReceiver
        {
            ScreenListener screenListener;
            public ScreenBroadcastReceiver() { }
            public ScreenBroadcastReceiver(ScreenListener sl)
            {
                this.screenListener = sl;
            }
            public override void OnReceive(Context context, Intent intent)
            {
                // Each callback runs only if it was supplied; the receiver reads it from its
                // listener when the broadcast is delivered.
                if (intent.Action == Intent.ActionScreenOn)
                {
                    if(screenListener.ScreenON_Action!=null)
                    screenListener.ScreenON_Action();
                }
                else if (intent.Action == Intent.ActionScreenOff)
                {
                    if(screenListener.ScreenOff_Action!=null)
                    screenListener.ScreenOff_Action();
                }
                else if (intent.Action == Intent.ActionUserPresent)
                {
                    //锁屏后解锁屏幕
                }
            }  
        }
        #endregion



    }
}
