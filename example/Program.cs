/*
 * Builds a plugin description and prints it, then shows that two AgentDeets with one Id but
 * different names and RPM versions compare equal. It asks IsOriginalRelease about both versions
 * and then carries a SimultaneousConnectionException through ISerializable by hand. That last step
 * has to run in order: GetObjectData fills the SerializationInfo first, and only then can the
 * (info, context) constructor read it back.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Torritix.UnifiedAgent.RemotePlugin.Interfaces;

// A plugin describes itself for the host.
var plugin = new PublishedPluginInfo
{
    PluginId = Guid.NewGuid(),
    PluginName = "Weather",
    FileVersion = "1.2.0",
    ExposedTypesFQN = { "Contoso.IFoo, Contoso", "Contoso.IBar, Contoso" },
};
Console.WriteLine(plugin);

// Two views of the same peer are one peer.
var agentId = Guid.NewGuid();
var seenByHost = new AgentDeets { Id = agentId, Name = "agent-on-host", RPMVersion = "1.0.3" };
var seenByPlugin = new AgentDeets { Id = agentId, Name = "agent-in-plugin", RPMVersion = "2.1.0" };
// Prints True, because equality goes by Id alone, so Name and RPMVersion play no part.
Console.WriteLine($"Same peer: {seenByHost == seenByPlugin}");
Console.WriteLine($"RPM {seenByHost.RPMVersion} is the original release: {seenByHost.IsOriginalRelease()}");
Console.WriteLine($"RPM {seenByPlugin.RPMVersion} is the original release: {seenByPlugin.IsOriginalRelease()}");

// An error crosses the process boundary as an RPC layer carries it.
try
{
    throw new SimultaneousConnectionException(seenByHost, new AgentDeets { Id = Guid.NewGuid(), Name = "second-agent" });
}
catch (SimultaneousConnectionException thrown)
{
    var context = new StreamingContext(StreamingContextStates.CrossProcess);
    var info = new SerializationInfo(thrown.GetType(), new FormatterConverter());
    thrown.GetObjectData(info, context);
    // These binding flags search only non-public instance constructors, so the serialization
    // constructor has to be protected or private for this call to find it.
    var restored = (SimultaneousConnectionException)Activator.CreateInstance(
        thrown.GetType(), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { info, context }, null);

    Console.WriteLine($"Restored message: {restored.Message}");
    Console.WriteLine($"Throwing peer: {restored.ThrowingPeer.Name} ({restored.ThrowingPeer.Id})");
    Console.WriteLine($"Registering peer: {restored.RegisteringPeer.Name} ({restored.RegisteringPeer.Id})");
}
