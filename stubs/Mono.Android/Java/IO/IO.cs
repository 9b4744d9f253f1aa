// Stand-in for java.io: files on the device's data folder.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        /// <summary>
        /// Unlike java.io.File, a path under /sdcard/ is moved into the device's sdcard data
        /// folder, and every path is made absolute.
        /// </summary>
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path.StartsWith("/sdcard/") ? Device.Phone.DataDir("sdcard") + path.Substring(7) : path); }
        public string AbsolutePath { get; }
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || System.IO.Directory.Exists(AbsolutePath);
        public bool IsDirectory => System.IO.Directory.Exists(AbsolutePath);
        /// <summary>
        /// A directory is deleted with all its contents, where java.io.File.delete fails on a
        /// non-empty one.
        /// </summary>
        public bool Delete() { if (System.IO.File.Exists(AbsolutePath)) System.IO.File.Delete(AbsolutePath); else if (IsDirectory) System.IO.Directory.Delete(AbsolutePath, true); else return false; return true; }
        public override string ToString() => AbsolutePath;
    }
}

namespace Java.IO
{
    /// <summary>An open file, as a file input stream hands it out.</summary>
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(System.IO.Stream stream) { Stream = stream; }
        internal System.IO.Stream Stream { get; }
    }

    public class FileInputStream : Java.Lang.Object
    {
        readonly System.IO.FileStream stream;
        public FileInputStream(string path) { stream = System.IO.File.OpenRead(path); FD = new FileDescriptor(stream); }
        public FileDescriptor FD { get; }
        public void Close() => stream.Dispose();
        protected override void Dispose(bool disposing) { if (disposing) stream.Dispose(); }
    }
}

namespace Java.IO
{
    public class IOException : System.IO.IOException { public IOException(string message) : base(message) { } }
}
