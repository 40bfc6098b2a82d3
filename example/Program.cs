// The start: does the host's part and no more. It sets the host's connector, loads the plug-in
// through MEF, runs its test set-up, lists it and recognizes each image named on the command line
// with the command "recognition" and with the workflow step Recognition.
using System;
using System.Activities;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using XHE.Plugin;
using XHEActivity.Plgn.SnilsRecognitionPlugin.RecognitionCategory;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Composes the plug-in assembly's exports. Mono can't load the WPF view's type, so the
        /// catalog holds the types that do load.
        /// </summary>
        public static CompositionContainer Compose()
        {
            Type[] types;
            try
            {
                types = typeof(Recognition).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(type => type != null).ToArray();
            }
            return new CompositionContainer(new TypeCatalog(types));
        }

        public static void Main(string[] images)
        {
            PluginBase._Connector = new PythonConnector();
            CompositionContainer container = Compose();
            foreach (PluginBase plugin in container.GetExportedValues<PluginBase>())
            {
                plugin.RunCommand("InitTest", new NameValueCollection()).Wait();
                Console.WriteLine(plugin.GetFullName("en") + ": " + string.Join(", ", plugin.Commands.Select(command => command.Name)));
                foreach (string image in images)
                {
                    Console.WriteLine(image + ": " + plugin.RunCommand("recognition", new NameValueCollection { { "path", image } }).Result);
                }
            }
            foreach (Recognition activity in container.GetExportedValues<Activity>().OfType<Recognition>())
            {
                foreach (string image in images)
                {
                    activity.Path = image;
                    Console.WriteLine(activity.DisplayName + " " + image + ": " + WorkflowInvoker.Invoke(activity));
                }
            }
        }
    }
}
