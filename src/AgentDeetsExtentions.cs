namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    using System;

    /// <summary>
    /// Helper classes to update AgentDeets
    /// </summary>
    public static class AgentDeetsExtentions
    {
        /// <summary>
        /// Check if it is the original release.
        /// </summary>
        public static bool IsOriginalRelease(this AgentDeets agentDeets)
        {

            // Only major and minor are compared, so "1.0.7" counts; null, single-part or malformed
            // versions throw.
            if (new Version(agentDeets.RPMVersion).ToString(2).Equals("1.0"))
            {
                return true;
            }

            return false;

        }
    }
}
