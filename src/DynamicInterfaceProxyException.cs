/*
 * Exception carrying the interface type name and plugin Guid for a plugin that does not implement
 * a requested interface. Every public constructor sets both properties. The protected
 * serialization constructor and GetObjectData read and write them under the keys "TypeName" and
 * "PluginId", so those keys must stay matched.
 */
using Microsoft;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    [Serializable]
    public class DynamicInterfaceProxyException : Exception
    {
        public string TypeName { get; private set; }
        public Guid PluginId { get; private set; }

        /// <summary>
        /// Builds the default message from both values; typeName "IFoo" gives: Interface "IFoo" not
        /// implemented by Plugin with Id: followed by the quoted Guid.
        /// </summary>
        public DynamicInterfaceProxyException(string typeName, Guid pluginId)
            : base($"Interface \"{typeName}\" not implemented by Plugin with Id: \"{pluginId.ToString()}\"")
        {
            TypeName = typeName;
            PluginId = pluginId;
        }

        public DynamicInterfaceProxyException(string typeName, Guid pluginId, string message)
            : base(message)
        {
            TypeName = typeName;
            PluginId = pluginId;
        }

        public DynamicInterfaceProxyException(string typeName, Guid pluginId, string message, Exception innerException)
            : base(message, innerException)
        {
            TypeName = typeName;
            PluginId = pluginId;
        }

        /// <summary>
        /// The parameterless and message-only constructors are private, so outside code must supply
        /// a type name and plugin id; these leave TypeName null and PluginId as Guid.Empty.
        /// </summary>
        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private DynamicInterfaceProxyException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private DynamicInterfaceProxyException(string message) : base(message) { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private DynamicInterfaceProxyException(string message, Exception innerException) : base(message, innerException) { }

        protected DynamicInterfaceProxyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Requires.NotNull(info, nameof(info));

            this.TypeName = info.GetString("TypeName");
            // PluginId is stored as a boxed Guid and read back with GetValue and a cast, while
            // TypeName is read with GetString.
            this.PluginId = (Guid)info.GetValue("PluginId", typeof(Guid));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Requires.NotNull(info, nameof(info));

            info.AddValue("TypeName", this.TypeName);
            info.AddValue("PluginId", this.PluginId);
            base.GetObjectData(info, context);
        }
    }
}
