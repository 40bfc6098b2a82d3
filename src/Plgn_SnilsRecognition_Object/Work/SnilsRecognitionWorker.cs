/*
 * Recognizes an image by asking the host to run a bundled Python script, giving it the image path
 * and the Tesseract executable path as command-line options. GetPythonData finds the script, and
 * QuoteArgument wraps each path so that spaces, quotes and backslashes survive argument splitting.
 * The call blocks until the host returns the text.
 */
using System.Linq;
using System.IO;
using System;
using System.Collections.Specialized;
using System.Text;
using XHE.Plugin;

namespace Plgn_SnilsRecognition_Object.Work
{
    public class SnilsRecognitionWorker
    {

        public static string Recognize(string path)
        {
            return SnilsPythonRecognize(path);
        }
        public static string SnilsPythonRecognize(string path)
        {
            string pythonFilePath = GetPythonData("snils_extract_data.py");
            // Tesseract is resolved from the current directory, while the script is resolved from
            // the application base directory.
            string tesseractFilePath = Path.Combine(System.Environment.CurrentDirectory, "Tesseract-OCR", "tesseract");
            NameValueCollection dict = new NameValueCollection();
            dict.Add("content", "");
            dict.Add("path", pythonFilePath);
            dict.Add("show", "false");
            // For image C:\a b.jpg this yields -i "C:\a b.jpg" -t "<cwd>\Tesseract-OCR\tesseract".
            dict.Add("params", $"-i {QuoteArgument(path)} -t {QuoteArgument(tesseractFilePath)}");
            // Returns null when no connector is set. Otherwise .Result blocks the calling thread
            // until the host finishes.
            return PluginBase._Connector?.RunCommand(new string[] { "Application", "run_as_python" }, dict).Result;
        }

        private static string QuoteArgument(string value)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            // A null value is treated as empty, which yields a pair of empty quotes.
            foreach (char c in value ?? "")
            {
                // Backslashes are only counted here, because how many to emit depends on the next
                // character.
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Backslashes before a quote are doubled, and one more escapes the quote, so
                    // x\"y becomes x\\\"y.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so the closing quote stays unescaped, so C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        public static string GetPythonData(string localName)
        {
            string pythonFilePath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", localName);
            if (!System.IO.File.Exists(pythonFilePath))
            {
                string localNameExtension = Path.GetExtension(localName);
                // The fallback searches every subdirectory for files with the same extension and
                // an exact, case-sensitive name match. It returns null if none is found.
                pythonFilePath = Directory.EnumerateFiles(System.AppDomain.CurrentDomain.BaseDirectory, $"*{localNameExtension}", SearchOption.AllDirectories).FirstOrDefault(x => Path.GetFileName(x).Equals(localName));
            }
            return pythonFilePath;
        }
    }
}
