using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    /// <summary>
    /// The one-argument constructor calls base(), so Message is the framework default text and does
    /// not mention the plugin Id.
    /// </summary>
    [Serializable]
    public class PluginRegistrationFailedException : Exception
    {
        public Guid PluginId { get; private set; }

        public PluginRegistrationFailedException(Guid pluginId) : base()
        {
            PluginId = pluginId;
        }

        public PluginRegistrationFailedException(Guid pluginId, String message)
            : base(message)
        {
            PluginId = pluginId;
        }

        public PluginRegistrationFailedException(Guid pluginId, String message, Exception inner)
            : base(message, inner)
        {
            PluginId = pluginId;
        }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginRegistrationFailedException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginRegistrationFailedException(string message) : base(message) { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginRegistrationFailedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// This uses the fully qualified Microsoft.Requires because this file has no using
        /// directive for the Microsoft namespace.
        /// </summary>
        protected PluginRegistrationFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Microsoft.Requires.NotNull(info, nameof(info));

            // The "PluginId" key must match the one written in GetObjectData below. The cast
            // unboxes the stored Guid.
            PluginId = (Guid)info.GetValue("PluginId", typeof(Guid));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Microsoft.Requires.NotNull(info, nameof(info));

            info.AddValue("PluginId", PluginId);
            base.GetObjectData(info, context);
        }
    }
}
