/*
 * Exposes SNILS image recognition to the host as a plugin. It provides one advertised command, a
 * WPF control for its dialog with preferred and minimum sizes, and a manual test item that points
 * at a sample image. RunCommand is the scripted entry point: for "recognition" it takes the "path"
 * argument and passes it to the Work layer on a thread-pool task. The view control calls the same
 * worker directly, so both paths end in SnilsRecognitionWorker, which has the host run an external
 * Python script.
 */
using XHEPluginsCommon;
using XHEPluginsCommon.Attributes;
using XHEPluginsCommon.ForTests;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;


namespace Plgn_SnilsRecognition_Object
{
    [Plugin]
    [Export(typeof(XHE.Plugin.PluginBase))]
    public sealed class Plgn_SnilsRecognition_Object : XHE.Plugin.PluginBase
    {
        /// <summary>
        /// Only "recognition" is advertised here, while RunCommand also accepts "InitTest".
        /// </summary>
        public override ICollection<PluginCommandInfo> Commands { get; } = new[]
        {
            new PluginCommandInfo("recognition")
        };

        /// <summary>
        /// The sample image path is relative and is built from separate folder names with
        /// Path.Combine, so separators follow the platform.
        /// </summary>
        private static readonly TestContentItem[] _testContentItems = {
            TestContentItemFactory.CreateManualItem(Path.Combine("Data", "snils_extract_data-main", "image.jpg"))
        };

        public Plgn_SnilsRecognition_Object()
            : base(SnilsRecognition.Properties.Resources.ResourceManager, _testContentItems)
        {
        }

        public override string GetFullName(string language)
        {
            return "Plgn_SnilsRecognition";
        }

        public override int PluginContentFlags => 11;

        public override object CreateControl()
        {
            return new SnilsRecognition.View.SnilsRecognitionControl();
        }

        public override Size GetControlDialogSize()
        {
            return new Size(850, 650);
        }

        public override Size GetMinimalControlDialogSize()
        {
            return new Size(800, 600);
        }

        /// <summary>
        /// A null command or null args throws, but an unrecognised command returns a message string
        /// instead.
        /// </summary>
        public override async Task<string> RunCommand(string command, NameValueCollection args)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            switch (command)
            {
                case "InitTest":
                    await InitTest();
                    return "";
                case "recognition":
                    // The worker waits synchronously for the host connector's result, so running
                    // it on Task.Run keeps that wait off the caller's thread. The continuation
                    // then passes the string through convert_to_string.
                    return await Task.Run(async () =>
                    {
                        return global::Plgn_SnilsRecognition_Object.Work.Plgn_SnilsRecognition.recognition(args["path"].convert_from_string<string>());
                    }).ContinueWith(x =>
                    {
                        return x.Result.convert_to_string();
                    });
                default:
                    // Unknown commands are reported in the returned text, not by an exception.
                    return "command not found";
            }
        }
    }
}
