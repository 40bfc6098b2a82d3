// Stand-in for the host's plug-in SDK: the attributes that the host reads off a plug-in. Each
// keeps its arguments; the Localized ones name a resource key and the type whose assembly holds it.
using System;

namespace XHEPluginsCommon.Attributes
{
    public sealed class PluginAttribute : Attribute
    {
    }

    public sealed class WorkClassAttribute : Attribute
    {
    }

    public sealed class CodeGenerationAttribute : Attribute
    {
        public CodeGenerationAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public abstract class LocalizedAttribute : Attribute
    {
        protected LocalizedAttribute(string key, Type type)
        {
            Key = key;
            Type = type;
        }

        public string Key { get; }

        public Type Type { get; }
    }

    public sealed class LocalizedPluginDisplayNameAttribute : LocalizedAttribute
    {
        public LocalizedPluginDisplayNameAttribute(string key, Type type) : base(key, type) { }
    }

    public sealed class LocalizedCategoryAttribute : LocalizedAttribute
    {
        public LocalizedCategoryAttribute(string key, Type type) : base(key, type) { }
    }

    public sealed class LocalizedDisplayNameAttribute : LocalizedAttribute
    {
        public LocalizedDisplayNameAttribute(string key, Type type) : base(key, type) { }
    }

    public sealed class LocalizedDescriptionAttribute : LocalizedAttribute
    {
        public LocalizedDescriptionAttribute(string key, Type type) : base(key, type) { }
    }
}
