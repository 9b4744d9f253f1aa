// Stand-in for ZXing.Net.Mobile (ZXing.Mobile): the scanner waits for the typed command `scan TEXT`, TEXT an image file (decoded with ZXing.Net) or the code.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ZXing.Mobile
{
    /// <summary>The library's resource ids, which the app's Resource.Designer.cs points at its own.</summary>
    public class Resource
    {
        public class Id { public static int contentFrame; }
        public class Layout { public static int zxingscanneractivitylayout; public static int zxingscannerfragmentlayout; }
    }

    public class MobileBarcodeScanningOptions
    {
        public bool? TryHarder { get; set; }
    }

    public class ZXingScannerFragment : Android.Support.V4.App.Fragment
    {
        static ZXingScannerFragment waiting;
        Action<Result> handler;
        MobileBarcodeScanningOptions options;
        TextView top, bottom;
        Preview preview;
        string topText, bottomText;

        public string TopText { get => topText; set { topText = value; if (top != null) top.Text = value; } }
        public string BottomText { get => bottomText; set { bottomText = value; if (bottom != null) bottom.Text = value; } }
        public bool IsTorchOn { get; private set; }
        public bool IsScanning => handler != null;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var frame = new LinearLayout(Activity) { Id = Resource.Id.contentFrame, Orientation = Orientation.Vertical };
            frame.AddView(top = new TextView(Activity) { Text = topText });
            frame.AddView(preview = new Preview(Activity, this));
            frame.AddView(bottom = new TextView(Activity) { Text = bottomText });
            return frame;
        }

        public void StartScanning(Action<Result> scanResultHandler, MobileBarcodeScanningOptions options = null)
        {
            handler = scanResultHandler;
            this.options = options ?? new MobileBarcodeScanningOptions();
            waiting = this;
            Device.Phone.Commands["scan"] = (words, line) => Scan(line.Substring(words[0].Length).Trim());
        }

        public void StopScanning()
        {
            handler = null;
            if (waiting == this) waiting = null;
        }

        public void ToggleTorch() => IsTorchOn = !IsTorchOn;

        /// <summary>The typed command `scan TEXT`: the waiting scanner reads TEXT (an image file or the code) and hands the result over on a worker thread, as the camera does.</summary>
        static string Scan(string text)
        {
            var scanner = waiting;
            var handler = scanner?.handler;
            if (handler == null) return "no scanner is waiting";
            if (text.Length == 0) return "scan what? (an image file or the code)";
            Result result;
            if (File.Exists(text))
            {
                var reader = new BarcodeReaderGeneric();
                reader.Options.TryHarder = scanner.options.TryHarder ?? false;
                result = reader.Decode(PngImage.Read(text));
                if (result == null) return "no code found in " + text;
            }
            else result = new Result(text, null, null, BarcodeFormat.QR_CODE);
            Task.Run(() => handler(result));
            return null;
        }

        /// <summary>What stands where the camera picture would be.</summary>
        class Preview : View
        {
            readonly ZXingScannerFragment owner;
            public Preview(Android.Content.Context context, ZXingScannerFragment owner) : base(context) { this.owner = owner; }
            public override string Describe() => "[camera " + (owner.IsScanning ? "scanning" : "stopped") + (owner.IsTorchOn ? ", torch on" : "") + "]";
        }
    }
}
