// Stand-in for the Pascal runtime library that the programs were compiled against; no registry
// serves it. It holds only the members that the programs call, written from those callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PABCSystem
{
    /// <summary>A text-file variable: the file's name and, once opened, its reader or writer.</summary>
    public class Text
    {
        internal string name = "";
        internal StreamReader reader;
        internal StreamWriter writer;
    }

    public static class PABCSystem
    {
        public static bool IsConsoleApplication;
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();

        // A backslash in a name is a path separator, as on the system the programs came from.
        static string LocalPath(string name)
        {
            return name.Replace('\\', Path.DirectorySeparatorChar);
        }

        public static int ParamCount()
        {
            return Environment.GetCommandLineArgs().Length - 1;
        }

        public static string ParamStr(int i)
        {
            return Environment.GetCommandLineArgs()[i];
        }

        public static bool FileExists(string name)
        {
            return File.Exists(LocalPath(name));
        }

        public static void TextFileInit(ref Text f)
        {
            f = new Text();
        }

        public static void AssignFile(Text f, string name)
        {
            f.name = LocalPath(name);
        }

        public static void Reset(Text f)
        {
            if (!File.Exists(f.name)) throw new FileNotFoundException("File not found", f.name);
            f.reader = new StreamReader(f.name);
        }

        public static void Rewrite(Text f)
        {
            f.writer = new StreamWriter(f.name, false);
        }

        public static void CloseFile(Text f)
        {
            if (f.reader != null) f.reader.Dispose();
            if (f.writer != null) f.writer.Dispose();
            f.reader = null;
            f.writer = null;
        }

        public static bool Eof(Text f)
        {
            return f.reader.Peek() < 0;
        }

        public static void Erase(Text f)
        {
            File.Delete(f.name);
        }

        // Skips white space and returns the next run of non-space characters; only white space
        // left is a read past the end.
        static string ReadToken(Text f)
        {
            while (f.reader.Peek() >= 0 && char.IsWhiteSpace((char)f.reader.Peek())) f.reader.Read();
            if (f.reader.Peek() < 0) throw new IOException("Read past the end of file " + f.name);
            var token = new System.Text.StringBuilder();
            while (f.reader.Peek() >= 0 && !char.IsWhiteSpace((char)f.reader.Peek())) token.Append((char)f.reader.Read());
            return token.ToString();
        }

        public static void Read(Text f, ref int x)
        {
            x = int.Parse(ReadToken(f), CultureInfo.InvariantCulture);
        }

        public static void Read(Text f, ref double x)
        {
            x = double.Parse(ReadToken(f), CultureInfo.InvariantCulture);
        }

        public static void Readln(Text f)
        {
            f.reader.ReadLine();
        }

        static string Join(object[] values)
        {
            string s = "";
            foreach (object v in values) s += Convert.ToString(v, CultureInfo.InvariantCulture);
            return s;
        }

        public static void Write(Text f, params object[] values)
        {
            f.writer.Write(Join(values));
        }

        public static void Writeln(Text f, params object[] values)
        {
            f.writer.WriteLine(Join(values));
        }

        public static void Writeln(params object[] values)
        {
            Console.WriteLine(Join(values));
        }

        public static string Format(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        public static string FormatValue(double x, int width, int decimals)
        {
            return x.ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(width);
        }
    }
}

namespace PABCSystem_implementation______
{
    public static class PABCSystem_implementation______
    {
        // The stand-in needs no start-up of its own.
        public static void __InitModule__()
        {
        }
    }
}

namespace PABCExtensions_implementation______
{
    public static class PABCExtensions_implementation______
    {
        public static void __InitModule__()
        {
        }
    }
}
