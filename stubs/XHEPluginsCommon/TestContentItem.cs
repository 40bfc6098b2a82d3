// Stand-in for the host's plug-in SDK: the files that a plug-in names as its test content.
namespace XHEPluginsCommon.ForTests
{
    public class TestContentItem
    {
        public TestContentItem(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Relative to the plug-in's base directory.
        /// </summary>
        public string Path { get; }
    }

    public static class TestContentItemFactory
    {
        public static TestContentItem CreateManualItem(string path)
        {
            return new TestContentItem(path);
        }
    }
}
