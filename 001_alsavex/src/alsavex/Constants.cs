/*
 * Holds process-wide static values: mutable screen and start-date fields, string action names, and
 * the sentinel that SystemInfo returns when it has no context.
 */
namespace alsavex
{ 
    class Constants
    {
        public static int SCREEN_WIDTH;
        public static int mStartYear;
        public static int mStartMonth;
        public static int mStartDay;
        public static readonly int INVALID_FLAG = -101;
        public static string receiverOnline = "DISTRIBUTION_ONLINE";
        public static string receiverCangdan = "CHANGE_CANG_DAN";
        public static string applySettlement = "APPLY_SETTLEMENT";
        public static string barginApplySettlement = "BARGIN_APPLY_SETTLEMENT";
    }
}
