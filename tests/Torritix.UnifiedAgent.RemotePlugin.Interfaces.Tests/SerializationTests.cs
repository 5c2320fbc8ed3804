/*
 * Checks that the SerializationInfo TryGetValue extension falls back to the requested type's
 * default. It also checks that every listed exception survives GetObjectData followed by its
 * non-public (info, context) constructor, with message, inner message and declared public
 * properties intact. Finally it checks that GetObjectData refuses a null info and that default
 * messages carry their data.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces.Tests;

#pragma warning disable SYSLIB0050, SYSLIB0051 // the ISerializable contract is what RPC layers use here

public class SerializationTests
{
    [Fact]
    public void TryGetValueReturnsTheStoredValueOrADefault()
    {
        var id = Guid.NewGuid();
        var info = new SerializationInfo(typeof(object), new FormatterConverter());
        info.AddValue("Id", id);

        // A missing Guid comes back as Guid.Empty and a missing string as null, the default of the
        // requested type.
        Assert.Equal(id, info.TryGetValue("Id", typeof(Guid)));
        Assert.Equal(Guid.Empty, info.TryGetValue("Missing", typeof(Guid)));
        Assert.Null(info.TryGetValue("Missing", typeof(string)));
    }

    /// <summary>
    /// Assert.Equal on a restored SimultaneousConnectionException compares these peers through
    /// AgentDeets equality, which goes by Id alone.
    /// </summary>
    private static readonly AgentDeets Host = new() { Id = Guid.NewGuid(), Name = "host" };
    private static readonly AgentDeets Peer = new() { Id = Guid.NewGuid(), Name = "peer" };

    /// <summary>
    /// The expression body builds fresh exceptions with new Guids on each read.
    /// </summary>
    public static TheoryData<Exception> AllExceptions => new()
    {
        new DynamicInterfaceProxyException("Contoso.IFoo", Guid.NewGuid()),
        new IncompatibleSubagentRegistrationException(Guid.NewGuid(), "1.0.1", "2.3", "1.1.0"),
        new PluginAlreadyPublishedException(Guid.NewGuid()),
        new PluginGuidNotFoundException(Guid.NewGuid()),
        new PluginRegistrationFailedException(Guid.NewGuid(), "failed"),
        new PluginTypeNotFoundException("Contoso.IFoo"),
        new RedirectionDetectionException("redirected", new InvalidOperationException("inner")),
        new SimultaneousConnectionException(Host, Peer),
        new SubAgentRegistrationDeniedException(Guid.NewGuid()),
        new TypesNotFoundException(new List<string> { "Contoso.IFoo", "Contoso.IBar" }),
        new TypesNotImplementedException(new List<string> { "Contoso.IFoo" }, "Contoso.Plugin"),
    };

    [Theory]
    [MemberData(nameof(AllExceptions))]
    public void ExceptionsRoundTripThroughISerializable(Exception original)
    {
        var type = original.GetType();
        var context = new StreamingContext(StreamingContextStates.CrossProcess);
        var info = new SerializationInfo(type, new FormatterConverter());
        original.GetObjectData(info, context);

        var restored = (Exception)Activator.CreateInstance(
            type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { info, context }, null);

        Assert.Equal(original.Message, restored.Message);
        Assert.Equal(original.InnerException?.Message, restored.InnerException?.Message);
        // DeclaredOnly limits this loop to properties the exception type declares itself;
        // inherited ones such as Message are checked above.
        foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            Assert.Equal(property.GetValue(original), property.GetValue(restored));
        }
        Assert.Throws<ArgumentNullException>(() => original.GetObjectData(null, context));
    }

    [Fact]
    public void DefaultMessagesCarryTheirData()
    {
        var plugin = Guid.NewGuid();
        var agent = Guid.NewGuid();
        var inner = new InvalidOperationException("inner");

        // The fifth argument is appended straight after the generated text, so its leading space
        // separates the two sentences.
        var incompatible = new IncompatibleSubagentRegistrationException(agent, "1.0.1", "2.3", "1.1.0", " Retry later.", inner);

        Assert.Contains(plugin.ToString(), new PluginGuidNotFoundException(plugin).Message);
        // Traced in order: the agent id, then 1.0.1 as the subagent's RPM, 2.3 as DTH and 1.1.0 as
        // the RPM used, each version prefixed with v.
        Assert.Equal(
            $"Registration Denied for subAgent with id: {agent} with RPM (v1.0.1) while trying to connect to DTH (v2.3) using RPM (v1.1.0). Retry later.",
            incompatible.Message);
        Assert.Same(inner, incompatible.InnerException);
    }
}
