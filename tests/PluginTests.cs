/*
 * Each test composes the plug-in with Program.Compose, installs a PythonConnector and takes the
 * one exported PluginBase. Recognition is checked against one expected number through the command,
 * the direct recognition call and the workflow activity. The other tests cover the listing data,
 * the test set-up, bad input, a missing image, a cleared connector and the script lookup.
 */
using System;
using System.Activities;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Example;
using Plgn_SnilsRecognition_Object.Work;
using XHE.Plugin;
using XHEActivity.Plgn.SnilsRecognitionPlugin.RecognitionCategory;
using Xunit;

namespace SnilsRecognition.Tests
{
    /// <summary>
    /// The plug-in as the host joins it: found through MEF, with the stand-in connector that runs
    /// the Python script on Tesseract, on the sample image from the build output.
    /// </summary>
    public class PluginTests
    {
        private const string SampleNumber = "112-233-445 95";
        private static readonly string SampleImage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "snils_extract_data-main", "image.jpg");
        private readonly CompositionContainer _container = Program.Compose();
        private readonly PluginBase _plugin;

        /// <summary>
        /// xUnit makes a new instance for each test, so the static connector is reset here after a
        /// test has cleared it.
        /// </summary>
        public PluginTests()
        {
            PluginBase._Connector = new PythonConnector();
            // GetExportedValue throws unless exactly one PluginBase is exported.
            _plugin = _container.GetExportedValue<PluginBase>();
        }

        private Task<string> Run(string command, string path)
        {
            return _plugin.RunCommand(command, new NameValueCollection { { "path", path } });
        }

        [Fact]
        public void PluginIsListedWithItsCommandAndDialogSizes()
        {
            Assert.Equal("Plgn_SnilsRecognition", _plugin.GetFullName("en"));
            Assert.Equal(new[] { "recognition" }, _plugin.Commands.Select(command => command.Name));
            Assert.Equal(11, _plugin.PluginContentFlags);
            Assert.Equal(new Size(850, 650), _plugin.GetControlDialogSize());
            Assert.Equal(new Size(800, 600), _plugin.GetMinimalControlDialogSize());
        }

        [Fact]
        public async Task RecognitionReadsTheNumberFromTheImage()
        {
            Assert.Equal(SampleNumber, await Run("recognition", SampleImage));
            // A uniquely named copy whose path contains spaces checks that such paths reach the
            // recognizer whole; finally deletes it even if an assertion fails.
            string spaced = Path.Combine(Path.GetTempPath(), "snils card " + Guid.NewGuid() + ".jpg");
            File.Copy(SampleImage, spaced);
            try
            {
                Assert.Equal(SampleNumber, await Run("recognition", spaced));
                // The same number is expected when recognition is called directly rather than
                // through RunCommand.
                Assert.Equal(SampleNumber, Plgn_SnilsRecognition.recognition(spaced));
            }
            finally
            {
                File.Delete(spaced);
            }
        }

        [Fact]
        public void RecognitionActivityReturnsTheNumber()
        {
            // Single fails unless the Recognition activity is exported exactly once.
            Recognition activity = _container.GetExportedValues<Activity>().OfType<Recognition>().Single();
            activity.Path = SampleImage;
            Assert.Equal("SNILS recognition:Recognition", activity.DisplayName);
            Assert.Equal(SampleNumber, WorkflowInvoker.Invoke(activity));
        }

        [Fact]
        public async Task InitTestFindsTheTestContent()
        {
            // Success is an empty string; a missing test content file would throw instead.
            Assert.Equal("", await _plugin.RunCommand("InitTest", new NameValueCollection()));
        }

        [Fact]
        public async Task UnknownCommandIsNotFoundAndNullsThrow()
        {
            // An unknown command answers with text rather than throwing, while a null command or
            // null arguments must throw ArgumentNullException.
            Assert.Equal("command not found", await Run("unknown", SampleImage));
            await Assert.ThrowsAsync<ArgumentNullException>(() => Run(null, SampleImage));
            await Assert.ThrowsAsync<ArgumentNullException>(() => _plugin.RunCommand("recognition", null));
        }

        [Fact]
        public async Task RecognitionFailsOnMissingImageAndGivesEmptyWithoutConnector()
        {
            await Assert.ThrowsAnyAsync<Exception>(() => Run("recognition", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg")));
            // After the missing-image check, clearing the connector must make recognition give an
            // empty string rather than fail.
            PluginBase._Connector = null;
            Assert.Equal("", await Run("recognition", SampleImage));
        }

        [Fact]
        public void GetPythonDataSearchesBelowData()
        {
            // The script is found in a folder below Data in the build output; a name found nowhere
            // gives null.
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "snils_extract_data-main", "snils_extract_data.py"), SnilsRecognitionWorker.GetPythonData("snils_extract_data.py"));
            Assert.Null(SnilsRecognitionWorker.GetPythonData("nowhere.py"));
        }
    }
}
