// Stand-in for Mono.Android's java.io bindings (Java.IO.*): File over the real file system, output and
// reader streams over System.IO, and the exceptions the app catches.
using System;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File (string pathname)
        {
            Path = pathname;
        }

        public File (string parent, string child) : this (System.IO.Path.Combine (parent, child))
        {
        }

        public File (File parent, string child) : this (parent.Path, child)
        {
        }

        public string Path { get; private set; }
        public string AbsolutePath { get { return System.IO.Path.GetFullPath (Path); } }
        public string Name { get { return System.IO.Path.GetFileName (Path); } }
        public bool IsDirectory { get { return Directory.Exists (Path); } }

        public bool Exists ()
        {
            return System.IO.File.Exists (Path) || Directory.Exists (Path);
        }

        public bool Mkdirs ()
        {
            if (Exists ())
                return false;
            Directory.CreateDirectory (Path);
            return true;
        }

        public bool Delete ()
        {
            try {
                if (Directory.Exists (Path)) {
                    if (Directory.EnumerateFileSystemEntries (Path).Any ())
                        return false;
                    Directory.Delete (Path);
                    return true;
                }
                if (!System.IO.File.Exists (Path))
                    return false;
                System.IO.File.Delete (Path);
                return true;
            } catch (System.IO.IOException) {
                return false;
            }
        }

        public string [] List ()
        {
            return IsDirectory ? Directory.EnumerateFileSystemEntries (Path).Select (System.IO.Path.GetFileName).ToArray () : null;
        }

        public bool SetWritable (bool writable)
        {
            return Exists ();
        }

        public bool SetReadable (bool readable)
        {
            return Exists ();
        }

        public bool SetReadable (bool readable, bool ownerOnly)
        {
            return Exists ();
        }

        public static File CreateTempFile (string prefix, string suffix)
        {
            var path = System.IO.Path.Combine (System.IO.Path.GetTempPath (), prefix + Guid.NewGuid ().ToString ("N") + (suffix ?? ".tmp"));
            System.IO.File.WriteAllBytes (path, new byte [0]);
            return new File (path);
        }

        public override string ToString ()
        {
            return Path;
        }
    }

    public class FileOutputStream : Java.Lang.Object
    {
        readonly FileStream stream;

        public FileOutputStream (string name)
        {
            try {
                stream = new FileStream (name, FileMode.Create, FileAccess.Write);
            } catch (System.Exception e) when (e is DirectoryNotFoundException || e is UnauthorizedAccessException) {
                throw new FileNotFoundException (name + ": " + e.Message);
            }
        }

        public FileOutputStream (File file) : this (file.Path)
        {
        }

        public void Write (byte [] buffer)
        {
            stream.Write (buffer, 0, buffer.Length);
        }

        public void Flush ()
        {
            stream.Flush ();
        }

        public void Close ()
        {
            stream.Dispose ();
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing)
                stream.Dispose ();
            base.Dispose (disposing);
        }
    }

    public class Reader : Java.Lang.Object
    {
    }

    public class InputStreamReader : Reader
    {
        public InputStreamReader (Stream stream)
        {
            Reader = new StreamReader (stream);
        }

        internal TextReader Reader { get; private set; }
    }

    public class BufferedReader : Reader
    {
        readonly TextReader reader;

        public BufferedReader (Reader input)
        {
            reader = ((InputStreamReader) input).Reader;
        }

        public string ReadLine ()
        {
            return reader.ReadLine ();
        }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException () { }
        public IOException (string message) : base (message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException (string message) : base (message) { }
    }
}

namespace Java.IO
{
    /// <summary>java.io.Serializable: a marker; in-process an extra holds the object itself.</summary>
    public partial interface ISerializable : IJavaObject
    {
    }
}
