/*
 * A CountDownTimer whose tick and finish callbacks forward to assignable delegates. m is the total
 * duration and c the tick interval, both in milliseconds, and delegates that are not set are
 * skipped.
 */
using System;

using Android.OS;
using Android.Util;

namespace alsavex
{
    public class myCountDownTimer : CountDownTimer
    {
        public myCountDownTimer(long m, long c)
            : base(m, c)
        {

        }

        public Action<long> tickAction;
        public Action finishAction;

        public override void OnFinish()
        {
            if (finishAction != null)
            {
                finishAction();
            }
        }

        public override void OnTick(long millisUntilFinished)
        {
            if (tickAction != null)
            {
                tickAction(millisUntilFinished);
            }
        }
    }
}
