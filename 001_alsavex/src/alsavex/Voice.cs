/*
 * Records microphone audio to a file and plays audio files back, reporting events through optional
 * callbacks given to the constructor. Recording and playback each keep a flag, isRecording and
 * isPlaying, which the start and stop methods and the nested listeners update. startFunc fires
 * when either recording or playback starts, errorFunc on a failure, stopFunc after a recording
 * stops, and completeFunc when playback ends. The nested listeners release the native recorder or
 * player themselves on error or completion.
 */
using System;
using Android.Media;
using System.Threading;
using Android.App;
using Android.Runtime;

namespace alsavex
{
    public class Voice
    {
        private MediaRecorder mediaRecorder;        //录音对象
        private Activity activity;
        private bool isRecording;                   //是否正在录音
        private Func<int> startFunc;                //录音开始的后的回调函数
        private Func<int> stopFunc;                 //录音完成后的后回调函数
        private Func<int> errorFunc;                //发生错误时回调函数
        private Func<int> completeFunc;             //播放完成后回调函数

        private long startTick = 0;                 //录音开始时间

        private MediaPlayer mPlayer;                //播放对象
        private bool isPlaying;                     //是否正在播放
        private long maxTime = 60;                  //最大录音长度

        public Voice(Activity aty, Func<int> start = null, Func<int> stop = null, Func<int> error = null, Func<int> complete = null)
        {
            activity = aty;
            startFunc = start;
            stopFunc = stop;
            errorFunc = error;
            completeFunc = complete;
        }

        #region 录音部分的代码
        //录音
        public void StartRecord(string file)
        {
            // Waits up to 20 x 100 ms = 2 s for a running recording to stop. If one is still
            // running, that recorder is reset and dropped before a new one is made.
            for (int i = 0; isRecording && i < 20; i++)
                Thread.Sleep(100);
            if (isRecording)
            {
                mediaRecorder.Reset();
                mediaRecorder = null;
            }
            Thread.Sleep(100);
            try
            {
                mediaRecorder = new MediaRecorder();       //创建录音对象
                mediaRecorder.Reset();
                // MediaRecorder requires this order: audio source, then output format, then
                // encoder and output file, then Prepare and Start. The result is AMR narrowband
                // audio in a 3GPP container.
                mediaRecorder.SetAudioSource(AudioSource.Mic);
                mediaRecorder.SetOutputFormat(OutputFormat.ThreeGpp);
                mediaRecorder.SetAudioEncoder(AudioEncoder.AmrNb);

                mediaRecorder.SetOutputFile(file);               //设置录音的输出路径（这里假设外置储存已经挂载）

                mediaRecorder.SetOnErrorListener(new OnRecordListener(this));
                mediaRecorder.Prepare();                              //准备（Recorder的方法）

                mediaRecorder.Start();

                isRecording = true;
                // Ticks are taken only once recording has started; StopRecord measures the length
                // from here.
                startTick = DateTime.Now.Ticks;
                if (startFunc != null)
                    startFunc();
            }
            catch (Exception ex)
            {
                // Any setup failure is reported only through errorFunc.
                if (errorFunc != null)
                    errorFunc();
            }
        }

        //停止录音
        public void StopRecord(ref int length)
        {
            if (isRecording == true)
            {
                // The error listener is removed first so that a failure during Stop does not also
                // run OnRecordListener.
                mediaRecorder.SetOnErrorListener(null);
                // Ticks are 100 ns, so dividing by 10,000 gives milliseconds and dividing by 1,000
                // more gives whole seconds, truncated. For example, 35,000,000 ticks is 3,500 ms,
                // reported as 3.
                length = (int)((DateTime.Now.Ticks - startTick) / 10000 / 1000);
                Thread.Sleep(300);
                try
                {
                    mediaRecorder.Stop();
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    // Release, the flag reset and stopFunc all run even when Stop throws.
                    mediaRecorder.Release();               //释放资源
                    mediaRecorder = null;
                    isRecording = false;
                    if (stopFunc != null)
                        stopFunc();
                }
            }
        }

        //获取振幅
        public int GetMaxAmplitude()
        {
            if (isRecording == true)
            {
                try
                {
                    // Returns 0 when not recording or when the recorder throws.
                    return mediaRecorder.MaxAmplitude;
                }
                catch { }
            }
            return 0;
        }
        #endregion

        #region 播放部分的代码
        //是否正在播放
        public bool IsPlaying
        {
            get { return isPlaying; }
        }

        //播放语音文件
        public void Play(string file)
        {
            try
            {
                OnPlayListener listener = new OnPlayListener(this);
                // Each Play creates a new player. Prepare is synchronous, so Start runs only once
                // the file is ready.
                mPlayer = new MediaPlayer();           //创建对象
                mPlayer.Reset();
                mPlayer.SetDataSource(file);                   //设置播放路径
                mPlayer.SetOnErrorListener(listener);
                mPlayer.SetOnCompletionListener(listener);  
                mPlayer.Prepare();                     //准备（Player的方法）
                mPlayer.Start();

                isPlaying = true;
                if (startFunc != null)
                    startFunc();
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                    errorFunc();
            }
        }

        //停止播放
        public void StopPlay()
        {
            // Does nothing unless playback is flagged and a player exists. It does not call
            // completeFunc.
            if (isPlaying && mPlayer != null)
            {
                mPlayer.SetOnErrorListener(null);
                mPlayer.Stop();
                mPlayer.Release();                 //释放资源
                mPlayer = null;

                isPlaying = false;
            }
        }
        #endregion

        #region 监听类
        private class OnRecordListener : Java.Lang.Object, MediaRecorder.IOnErrorListener
        {
            private Voice voice;
            public OnRecordListener(Voice v)
            {
                voice = v;
            }

            public void OnError(MediaRecorder mr, [GeneratedEnum] MediaRecorderError what, int extra)
            {
                try
                {
                    // Stop may throw on a recorder that is in an error state; the failure is
                    // ignored so Release still runs.
                    mr.Stop();
                }
                catch (Exception ex)
                {
                }
                mr.Release();
                mr = null;

                voice.isRecording = false;
                if (voice.errorFunc != null)
                    voice.errorFunc();
            }
        }

        private class OnPlayListener : Java.Lang.Object, MediaPlayer.IOnErrorListener, MediaPlayer.IOnCompletionListener
        {
            private Voice voice;
            public OnPlayListener(Voice v)
            {
                voice = v;
            }

            public bool OnError(MediaPlayer mp, [GeneratedEnum] MediaError what, int extra)
            {
                mp.Stop();
                mp.Release();
                mp = null;
                voice.isPlaying = false;
                if (voice.errorFunc != null)
                    voice.errorFunc();
                // Returning true marks the error as handled, so MediaPlayer does not go on to call
                // OnCompletion.
                return true;
            }

            public void OnCompletion(MediaPlayer mp)
            {
                mp.Stop();
                mp.Release();
                mp = null;

                voice.isPlaying = false;
                if (voice.completeFunc != null)
                    voice.completeFunc();
            }
        }
        #endregion
    }
}
