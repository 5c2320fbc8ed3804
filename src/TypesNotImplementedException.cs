/*
 * Exception reporting that a plugin object does not implement one or more requested interface
 * types. It holds the missing type names and the plugin's type name. The public constructors store
 * the given list reference itself, so later changes to that list show through the property.
 * Serialization writes and reads both values under fixed keys that GetObjectData and the protected
 * constructor must share.
 */
using Microsoft;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    [Serializable]
    public class TypesNotImplementedException : Exception
    {
        public List<string> TypesNotImplemented { get; private set; }
        public string PluginTypeName { get; private set; }

        /// <summary>
        /// Uses a fixed message that names no types; the specifics are available only through
        /// TypesNotImplemented and PluginTypeName.
        /// </summary>
        public TypesNotImplementedException(List<string> typesNotImplemented, string pluginTypeName)
            : base("The Interface (Type) specified was not implemented by the given plugin object.")
        {
            TypesNotImplemented = typesNotImplemented;
            PluginTypeName = pluginTypeName;
        }

        public TypesNotImplementedException(List<string> typesNotImplemented, string pluginTypeName, String message)
            : base(message)
        {
            TypesNotImplemented = typesNotImplemented;
            PluginTypeName = pluginTypeName;
        }

        public TypesNotImplementedException(List<string> typesNotImplemented, string pluginTypeName, String message, Exception inner)
            : base(message, inner)
        {
            TypesNotImplemented = typesNotImplemented;
            PluginTypeName = pluginTypeName;
        }

        /// <summary>
        /// Private constructors leave both properties null.
        /// </summary>
        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private TypesNotImplementedException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private TypesNotImplementedException(string message) : base(message) { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private TypesNotImplementedException(string message, Exception innerException) : base(message, innerException) { }

        protected TypesNotImplementedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Requires.NotNull(info, nameof(info));

            // The list is serialized as a whole List<string> and cast back on read, so a null list
            // stored by a constructor comes back as null.
            TypesNotImplemented = (List<string>)info.GetValue("TypesNotImplemented", typeof(List<string>));
            PluginTypeName = info.GetString("PluginTypeName");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Requires.NotNull(info, nameof(info));

            // Custom fields are added before base.GetObjectData writes the standard exception
            // data.
            info.AddValue("TypesNotImplemented", TypesNotImplemented);
            info.AddValue("PluginTypeName", PluginTypeName);
            base.GetObjectData(info, context);
        }
    }
}
