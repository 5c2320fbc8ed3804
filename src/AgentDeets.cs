/*
 * Describes an agent peer by id, name, peer pipe name and RPM version. Equality rests on Id alone,
 * so two instances with the same Id but different names compare equal, and an object that is not
 * an AgentDeets becomes null through "as" and compares unequal.
 */
using System;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    [Serializable]
    public class AgentDeets
    {
        public Guid Id { get; set; } = Guid.Empty;
        public string Name { get; set; } = string.Empty;
        public string PeerPipeName { get; set; } = string.Empty;
        public string RPMVersion { get; set; } = string.Empty;

        public override bool Equals(object obj)
        {
            return Equals(obj as AgentDeets);
        }

        /// <summary>
        /// A null left side is handled here because lhs.Equals would throw on a null instance. A
        /// null right side falls through to Equals(AgentDeets), which returns false.
        /// </summary>
        public static bool operator == (AgentDeets lhs, AgentDeets rhs)
        {
            if (lhs is null)
            {
                if (rhs is null) { return true; }
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator != (AgentDeets lhs, AgentDeets rhs)
        {
            return !(lhs == rhs);
        }

        public bool Equals(AgentDeets other)
        {
            if (other is null)
            {
                return false;
            }

            return other.Id.Equals(this.Id);
        }
    }
}
