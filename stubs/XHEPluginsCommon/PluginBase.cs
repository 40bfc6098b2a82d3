// Stand-in for the host's plug-in SDK: the base class that the host loads plug-ins through.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading.Tasks;
using XHEPluginsCommon;
using XHEPluginsCommon.ForTests;

namespace XHE.Plugin
{
    /// <summary>
    /// The host's side that a plug-in asks to run its commands, such as "Application run_as_python".
    /// </summary>
    public interface IPluginConnector
    {
        Task<string> RunCommand(string[] command, NameValueCollection args);
    }

    public abstract class PluginBase
    {
        /// <summary>
        /// Set by the host before it runs a plug-in's commands.
        /// </summary>
        public static IPluginConnector _Connector;

        protected PluginBase(ResourceManager resourceManager, TestContentItem[] testContentItems)
        {
            ResourceManager = resourceManager;
            TestContentItems = testContentItems;
        }

        protected ResourceManager ResourceManager { get; }

        protected TestContentItem[] TestContentItems { get; }

        public abstract ICollection<PluginCommandInfo> Commands { get; }

        public abstract int PluginContentFlags { get; }

        public abstract string GetFullName(string language);

        public abstract object CreateControl();

        public abstract Size GetControlDialogSize();

        public abstract Size GetMinimalControlDialogSize();

        public abstract Task<string> RunCommand(string command, NameValueCollection args);

        /// <summary>
        /// The host's test set-up: each test content item must be a file under the plug-in's base
        /// directory.
        /// </summary>
        protected Task InitTest()
        {
            foreach (TestContentItem item in TestContentItems)
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, item.Path);
                if (!File.Exists(path))
                {
                    throw new FileNotFoundException("Test content not found: " + path, path);
                }
            }
            return Task.CompletedTask;
        }
    }
}
