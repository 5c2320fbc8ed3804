/*
 * Exception reporting that no plugin was found for a given type name. It keeps that name in
 * PluginType and carries it through serialization under the key "PluginType".
 */
using Microsoft;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    [Serializable]
    public class PluginTypeNotFoundException : Exception
    {
        public string PluginType { get; private set; }

        /// <summary>
        /// The default message embeds the name, so "IFoo" yields: Plugin with Type: "IFoo" was not
        /// found.
        /// </summary>
        public PluginTypeNotFoundException(string pluginType)
            : base($"Plugin with Type: \"{pluginType}\" was not found.")
        {
            PluginType = pluginType;
        }

        public PluginTypeNotFoundException(string pluginType, String message)
            : base(message)
        {
            PluginType = pluginType;
        }

        public PluginTypeNotFoundException(string pluginType, String message, Exception innerException)
            : base(message, innerException)
        {
            PluginType = pluginType;
        }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginTypeNotFoundException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private PluginTypeNotFoundException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Runs base(info, context) first so the message and inner exception are restored, then
        /// reads PluginType; the key must match the one written in GetObjectData.
        /// </summary>
        protected PluginTypeNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Requires.NotNull(info, nameof(info));

            PluginType = info.GetString("PluginType");
        }

        /// <summary>
        /// Adds PluginType before base.GetObjectData writes the standard exception fields.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Requires.NotNull(info, nameof(info));

            info.AddValue("PluginType", PluginType);
            base.GetObjectData(info, context);
        }
    }
}
