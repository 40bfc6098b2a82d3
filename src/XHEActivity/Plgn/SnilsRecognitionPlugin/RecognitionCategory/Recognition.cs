/*
 * Workflow activity that returns the recognized text for an image path. Execute reads the required
 * Path argument and calls the same static entry point as the plugin's "recognition" command.
 */
using System.Activities;
using System.ComponentModel;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.SnilsRecognitionPlugin.RecognitionCategory
{
    /// <summary>
    /// Each attribute names a resource key with Recognition as the lookup type, so the designer
    /// shows localized text.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(System.Activities.Activity))]
    [XHEPluginsCommon.Attributes.LocalizedPluginDisplayName("plugin_display_name", typeof(Recognition))]
    [XHEPluginsCommon.Attributes.LocalizedCategory("ActivityCategory_Recognition", typeof(Recognition))]
    [XHEPluginsCommon.Attributes.LocalizedDisplayName("ActivityDisplayName_Recognition", typeof(Recognition))]
    [XHEPluginsCommon.Attributes.LocalizedDescription("ActivityDescription_Recognition", typeof(Recognition))]
    public sealed class Recognition : System.Activities.CodeActivity<string>
    {
        /// <summary>
        /// Designer label, category and description for Path also come from resource keys.
        /// </summary>
        [XHEPluginsCommon.Attributes.LocalizedPluginDisplayName("plugin_display_name", typeof(Recognition))]
        [XHEPluginsCommon.Attributes.LocalizedCategory("Main", typeof(Recognition))]
        [XHEPluginsCommon.Attributes.LocalizedDisplayName("Path", typeof(Recognition))]
        [XHEPluginsCommon.Attributes.LocalizedDescription("Description_Path", typeof(Recognition))]
        [System.Activities.RequiredArgument]
        public System.Activities.InArgument<string> Path
        {
            get;
            set;
        }

        public Recognition()
        {
            // Two resource strings joined by a colon put the plugin name before the activity name
            // in the designer.
            DisplayName = SnilsRecognition.Properties.Resources.plugin_display_name + ":" + SnilsRecognition.Properties.Resources.ActivityDisplayName_Recognition;
        }
        protected override string Execute(System.Activities.CodeActivityContext context)
        {
            // Path.Get evaluates the argument in the current activity context. The worker's
            // string, possibly null, becomes the activity result.
            return Plgn_SnilsRecognition_Object.Work.Plgn_SnilsRecognition.recognition(Path.Get(context));
        }
    }
}
