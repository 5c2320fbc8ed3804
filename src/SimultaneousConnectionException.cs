/*
 * Exception describing clashing peer connections. It records the peer that refuses (ThrowingPeer)
 * and the peer whose registration it refuses (RegisteringPeer). Both AgentDeets values are written
 * to and read from serialization info as whole objects, which works because AgentDeets is itself
 * marked Serializable.
 */
using Microsoft;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    [Serializable]
    public class SimultaneousConnectionException : Exception
    {
        public AgentDeets ThrowingPeer { get; private set; }
        public AgentDeets RegisteringPeer { get; private set; }

        /// <summary>
        /// The default message reads Name from both peers, so a null peer throws
        /// NullReferenceException while the base message is built, before either property is set.
        /// Names "A" and "B" give: Clashing peer connections detected. Peer "A" is denying the
        /// registration from peer "B".
        /// </summary>
        public SimultaneousConnectionException(AgentDeets throwingPeer, AgentDeets registeringPeer)
            : base($"Clashing peer connections detected. Peer \"{throwingPeer.Name}\" is denying the registration from peer \"{registeringPeer.Name}\"")
        {
            ThrowingPeer = throwingPeer;
            RegisteringPeer = registeringPeer;
        }

        public SimultaneousConnectionException(AgentDeets throwingPeer, AgentDeets registeringPeer, String message)
            : base(message)
        {
            ThrowingPeer = throwingPeer;
            RegisteringPeer = registeringPeer;
        }

        public SimultaneousConnectionException(AgentDeets throwingPeer, AgentDeets registeringPeer, String message, Exception innerException)
            : base(message, innerException)
        {
            ThrowingPeer = throwingPeer;
            RegisteringPeer = registeringPeer;
        }

        /// <summary>
        /// These private constructors leave both peers null and cannot be called from outside the
        /// class.
        /// </summary>
        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private SimultaneousConnectionException() { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private SimultaneousConnectionException(string message) : base(message) { }

        [ExcludeFromCodeCoverage] // Unit Testable but Weaving Heavy, Need to Assert Every InnerProperty) with 0 Value Add
        private SimultaneousConnectionException(string message, Exception innerException) : base(message, innerException) { }

        protected SimultaneousConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Requires.NotNull(info, nameof(info));

            // Restores each peer with GetValue and a cast to AgentDeets; the keys "ThrowingPeer"
            // and "RegisteringPeer" must match those added in GetObjectData.
            ThrowingPeer = (AgentDeets)info.GetValue("ThrowingPeer", typeof(AgentDeets));
            RegisteringPeer = (AgentDeets)info.GetValue("RegisteringPeer", typeof(AgentDeets));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Requires.NotNull(info, nameof(info));

            info.AddValue("ThrowingPeer", ThrowingPeer);
            info.AddValue("RegisteringPeer", RegisteringPeer);
            base.GetObjectData(info, context);
        }
    }
}
