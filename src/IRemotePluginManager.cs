using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    /// <summary>
    /// Allows a Plugin to leverage the Remote Procedure Call functionality (enabled if the unified agent is running)
    /// </summary>
    public interface IRemotePluginManager
    {
        /// <summary>
        /// Event raised when the RPC system becomes available
        /// </summary>
        event EventHandler RpcSystemAvailableEvent;

        /// <summary>
        /// Event raised when the RPC system becomes unavailable
        /// </summary>
        event EventHandler RpcSystemUnavailableEvent;

        /// <summary>
        /// Event raised when a Remote Plugin has published itself onto the RPC system
        /// </summary>
        event EventHandler<PublishedPluginInfo> RemotePluginPublishedEvent;

        /// <summary>
        /// Event raised when a Remote Plugin has no longer publish itself onto the RPC system
        /// </summary>
        event EventHandler<PublishedPluginInfo> RemotePluginLostEvent;

        /// <summary>
        /// Indicates if the RPC system is currently available
        /// </summary>
        bool RpcSystemAvailable { get; }

        /// <summary>
        /// Indicates if a plugin has been published with the given Guid
        /// </summary>
        /// <param name="pluginId">Guid to Check</param>
        /// <returns>True or False Indicating if Plugin is Published</returns>
        ValueTask<bool> IsPluginAvailableAsync(Guid pluginId);

        /// <summary>
        /// Indicates if a plugin implementing the type indicated has been published.
        /// </summary>
        /// <param name="interfaceType">Type of Interface that a Plugin implements</param>
        /// <returns>True or False Indicating if a Plugin was Published implementing the given Type</returns>
        ValueTask<bool> IsPluginAvailableAsync(Type interfaceType);

        /// <summary>
        /// Information about the Plugin associated with the given guid
        /// </summary>
        /// <param name="pluginId">Guid of Plugin to Get Information For</param>
        /// <returns>PluginInfo of the Plugin with the given Guid, or exception if Plugin not found</returns>
        ValueTask<PublishedPluginInfo> GetPluginInfoAsync(Guid pluginId);


        /// <summary>
        /// Information about Plugins implementing a given Type
        /// </summary>
        /// <param name="interfaceType">Type of interface to search for</param>
        /// <returns>List of PluginInfo objects corresponding to Plugins who implement the given Type, exception if type not found</returns>
        ValueTask<List<PublishedPluginInfo>> GetPluginInfoAsync(Type interfaceType);

        /// <summary>
        /// Raised when a peer connection is achieved
        /// </summary>
        event EventHandler<AgentDeets> PeerConnectedEvent;

        /// <summary>
        /// Raised when a peer disconnects
        /// </summary>
        event EventHandler<AgentDeets> PeerDisconnectedEvent;

        /// <summary>
        /// Checks if a peer has connected
        /// </summary>
        /// <param name="peerDeets">detail of a peer</param>
        /// <returns>if provided peer has connected</returns>
        bool IsPeerConnected(AgentDeets peerDeets);

        /// <summary>
        /// Request connection to peer
        /// </summary>
        /// <param name="peerDeets">peer to connect to</param>
        /// <param name="cancellationToken">mechanism to allow canceling the connection attempt</param>
        void RequestConnectToPeer(AgentDeets peerDeets, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        ///  Gets an interface, which can be called directly, from the given plugin running out-of-process from the host.
        /// </summary>
        /// <param name="interfaceType">Interface the caller wishes to interact with. This Interface should be accessable to the Caller, and must not be internal.</param>
        /// <param name="pluginInfo">Plugin which the caller received via call to GetPluginInfoAsync, GetPluginInfo, or in an OnPluginPublishedEvent</param>
        /// <returns>An instance of the Interface requested with the passed in plugin</returns>
        ValueTask<Object> GetInterfaceAsync(Type interfaceType, PublishedPluginInfo pluginInfo);
    }
}
