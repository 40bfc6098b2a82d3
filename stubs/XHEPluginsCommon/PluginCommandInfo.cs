// Stand-in for the host's plug-in SDK: a command that a plug-in lists, and the converters of
// command arguments and results.
using System;
using System.Globalization;

namespace XHEPluginsCommon
{
    public class PluginCommandInfo
    {
        public PluginCommandInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class PluginConvert
    {
        public static T convert_from_string<T>(this string value)
        {
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static string convert_to_string(this object value)
        {
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
