// Stand-in for the host program's side of PluginBase._Connector: it does the host's
// "Application run_as_python" with python3. "show" is ignored: there is no console window here.
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Threading.Tasks;

namespace XHE.Plugin
{
    public class PythonConnector : IPluginConnector
    {
        /// <summary>
        /// Runs the script file "path", or the code "content" when the path is empty, with "params"
        /// as its arguments, and returns its standard output without the final newline. A script
        /// that exits non-zero fails the task with its standard error.
        /// </summary>
        public async Task<string> RunCommand(string[] command, NameValueCollection args)
        {
            string name = string.Join(" ", command);
            if (name != "Application run_as_python")
            {
                throw new NotSupportedException(name);
            }
            string path = args["path"];
            bool runContent = string.IsNullOrEmpty(path);
            var startInfo = new ProcessStartInfo("python3", (runContent ? "-" : "\"" + path + "\"") + " " + args["params"])
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(startInfo))
            {
                Task<string> output = process.StandardOutput.ReadToEndAsync();
                Task<string> error = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(runContent ? args["content"] : "");
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(await error);
                }
                string text = await output;
                return text.EndsWith("\n") ? text.Substring(0, text.Length - 1) : text;
            }
        }
    }
}
