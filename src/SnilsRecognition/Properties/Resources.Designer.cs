namespace SnilsRecognition.Properties
{
    /// <summary>
    /// The plug-in's strings, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("SnilsRecognition.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string plugin_display_name => ResourceManager.GetString("plugin_display_name");

        internal static string ActivityDisplayName_Recognition => ResourceManager.GetString("ActivityDisplayName_Recognition");
    }
}
