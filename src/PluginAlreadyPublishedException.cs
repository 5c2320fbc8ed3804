using Microsoft;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    /// <summary>
    /// This is thrown when a plugin Id is published twice. The default message is the same text as
    /// the not-found exception, so callers should tell the two apart by type, not by message.
    /// </summary>
    [Serializable]
    public class PluginAlreadyPublishedException : Exception
    {
        public Guid Plugin { get; private set; }

        public PluginAlreadyPublishedException(Guid plugin)
            : base($"Plugin with Id: \"{plugin.ToString()}\" was not found.")
        {
            Plugin = plugin;
        }

        public PluginAlreadyPublishedException(Guid plugin, String message)
            : base(message)
        {
            Plugin = plugin;
        }

        public PluginAlreadyPublishedException(Guid plugin, String message, Exception inner)
            : base(message, inner)
        {
            Plugin = plugin;
        }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginAlreadyPublishedException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginAlreadyPublishedException(string message) : base(message) { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginAlreadyPublishedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The "Plugin" key must match the one written in GetObjectData. If the key is missing when
        /// the exception is rebuilt in another process, GetValue throws.
        /// </summary>
        protected PluginAlreadyPublishedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Requires.NotNull(info, nameof(info));

            this.Plugin = (Guid)info.GetValue("Plugin", typeof(Guid));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Requires.NotNull(info, nameof(info));

            // The Guid is stored as a boxed value and is unboxed with a cast in the deserializing
            // constructor.
            info.AddValue("Plugin", this.Plugin);
            base.GetObjectData(info, context);
        }
    }
}
