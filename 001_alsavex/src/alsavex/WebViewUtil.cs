/*
 * Defines two integer message codes: 1 stops the progress animation and 2 starts it.
 */
using System.Runtime.CompilerServices;

namespace alsavex
{
    class WebViewUtil
    { 
        /** 关闭进度条 */
        public const int MSG_STOP_ANIM = 1;
        /** 开启进度条 */
        public const int MSG_START_ANIM = 2;
    }
}
