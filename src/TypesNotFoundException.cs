using Microsoft;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    /// <summary>
    /// The list is stored by reference. Changing it after the exception is thrown changes what
    /// handlers see and what gets serialized.
    /// </summary>
    [Serializable]
    public class TypesNotFoundException : Exception
    {
        public List<string> TypesNotFound { get; private set; }

        public TypesNotFoundException(List<string> typesNotFound)
            : base("Could not find a described Type for a given PublishedPluginInfo.")
        {
            // A null or empty list is accepted here, so handlers must allow for TypesNotFound
            // being null.
            TypesNotFound = typesNotFound;
        }

        public TypesNotFoundException(List<string> typesNotFound, String message)
            : base(message)
        {
            TypesNotFound = typesNotFound;
        }

        public TypesNotFoundException(List<string> typesNotFound, String message, Exception inner)
            : base(message, inner)
        {
            TypesNotFound = typesNotFound;
        }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private TypesNotFoundException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private TypesNotFoundException(string message) : base(message) { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private TypesNotFoundException(string message, Exception innerException) : base(message, innerException) { }

        protected TypesNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Requires.NotNull(info, nameof(info));

            // Serialization writes the List<string> as an object graph. The cast requires that the
            // stored value really is a List<string>.
            TypesNotFound = (List<string>)info.GetValue("TypesNotFound", typeof(List<string>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Requires.NotNull(info, nameof(info));

            info.AddValue("TypesNotFound", TypesNotFound);
            base.GetObjectData(info, context);
        }
    }
}
