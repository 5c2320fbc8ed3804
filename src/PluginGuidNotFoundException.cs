using Microsoft;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    /// <summary>
    /// Carries the Guid of the plugin that was looked up and not found. This lets a caller in
    /// another process read the Id without parsing the message, for example Plugin = Guid.Empty
    /// when an unset Id was requested.
    /// </summary>
    [Serializable]
    public class PluginGuidNotFoundException : Exception
    {
        public Guid Plugin { get; private set; }

        public PluginGuidNotFoundException(Guid plugin)
            : base($"Plugin with Id: \"{plugin.ToString()}\" was not found.")
        {
            Plugin = plugin;
        }

        public PluginGuidNotFoundException(Guid plugin, String message)
            : base(message)
        {
            Plugin = plugin;
        }

        public PluginGuidNotFoundException(Guid plugin, String message, Exception inner)
            : base(message, inner)
        {
            Plugin = plugin;
        }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginGuidNotFoundException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginGuidNotFoundException(string message) : base(message) { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginGuidNotFoundException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The "Plugin" key must stay in step with GetObjectData. Renaming it on only one side
        /// breaks round-tripping between processes.
        /// </summary>
        protected PluginGuidNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Requires.NotNull(info, nameof(info));

            this.Plugin = (Guid)info.GetValue("Plugin", typeof(Guid));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Requires.NotNull(info, nameof(info));

            info.AddValue("Plugin", this.Plugin);
            base.GetObjectData(info, context);
        }
    }
}
