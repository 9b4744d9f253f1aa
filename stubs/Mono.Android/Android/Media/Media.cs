// Stand-in for Android.Media MediaRecorder and MediaPlayer: they keep their settings and go through their states; no sound.
using System;
using System.IO;

namespace Android.Media
{
    public enum AudioSource { Mic = 1 }
    public enum OutputFormat { ThreeGpp = 1 }
    public enum AudioEncoder { AmrNb = 1 }
    public enum MediaRecorderError { }
    public enum MediaError { }

    /// <summary>Records silence: Stop leaves an AMR file with no frames at the output path.</summary>
    public class MediaRecorder : Java.Lang.Object
    {
        public interface IOnErrorListener : Android.Runtime.IJavaObject
        {
            void OnError(MediaRecorder mr, MediaRecorderError what, int extra);
        }

        string file;
        bool prepared, recording;
        public AudioSource Source { get; private set; }
        public OutputFormat Format { get; private set; }
        public AudioEncoder Encoder { get; private set; }

        public void SetAudioSource(AudioSource s) => Source = s;
        public void SetOutputFormat(OutputFormat f) => Format = f;
        public void SetAudioEncoder(AudioEncoder e) => Encoder = e;
        public void SetOutputFile(string path) => file = path;
        /// <summary>
        /// The listener is dropped, so no error is ever reported, where Android calls it on a
        /// recorder error.
        /// </summary>
        public void SetOnErrorListener(IOnErrorListener l) { }
        public void Prepare()
        {
            if (file == null) throw new InvalidOperationException("No output file specified");
            prepared = true;
        }
        public void Start()
        {
            // Android raises Java.Lang.IllegalStateException for calls made in the wrong state;
            // this stub throws InvalidOperationException instead.
            if (!prepared) throw new InvalidOperationException("start called in an invalid state");
            recording = true;
        }
        public void Stop()
        {
            if (!recording) throw new InvalidOperationException("stop called in an invalid state");
            recording = prepared = false;
            File.WriteAllBytes(file, System.Text.Encoding.ASCII.GetBytes("#!AMR\n"));
        }
        public void Reset() { recording = prepared = false; }
        public void Release() => Reset();
        /// <summary>The loudest sample since the last call: the device hears nothing.</summary>
        public int MaxAmplitude => 0;
    }

    /// <summary>Plays a file that exists: the playback of a silent device ends at once with OnCompletion.</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnErrorListener : Android.Runtime.IJavaObject
        {
            bool OnError(MediaPlayer mp, MediaError what, int extra);
        }
        public interface IOnCompletionListener : Android.Runtime.IJavaObject
        {
            void OnCompletion(MediaPlayer mp);
        }

        string source;
        bool prepared;
        IOnCompletionListener completion;
        public bool IsPlaying { get; private set; }

        public void SetDataSource(string path)
        {
            // Only an existing local path is taken; Android also streams from http URLs, which
            // fail here as a missing file.
            if (!File.Exists(path)) throw new Java.IO.IOException("setDataSource failed: " + path);
            source = path;
        }
        public void SetOnErrorListener(IOnErrorListener l) { }
        public void SetOnCompletionListener(IOnCompletionListener l) => completion = l;
        public void Prepare()
        {
            if (source == null) throw new InvalidOperationException("prepare called in an invalid state");
            prepared = true;
        }
        public void Start()
        {
            if (!prepared) throw new InvalidOperationException("start called in an invalid state");
            IsPlaying = true;
            Device.Phone.Looper.Post(() => { if (!IsPlaying) return; IsPlaying = false; completion?.OnCompletion(this); });
        }
        /// <summary>
        /// Prepared stays set, so Start works again at once, where Android needs Prepare after
        /// Stop.
        /// </summary>
        public void Stop() => IsPlaying = false;
        public void Reset() { IsPlaying = prepared = false; source = null; }
        public void Release() => Reset();
    }
}
