/*
 * Static entry point used by generated code and by the workflow activity; it passes the image path
 * unchanged to SnilsRecognitionWorker.Recognize.
 */
using XHEPluginsCommon.Attributes;
using XHEPluginsCommon;


namespace Plgn_SnilsRecognition_Object.Work
{
    [WorkClass]
    public sealed class Plgn_SnilsRecognition
    {
        [CodeGeneration("Recognition")]
        public static string recognition(string path)
        {
            return SnilsRecognitionWorker.Recognize(path);
        }


    }
}
