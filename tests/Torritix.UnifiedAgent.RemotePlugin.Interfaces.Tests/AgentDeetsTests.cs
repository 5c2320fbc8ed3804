/*
 * Pins AgentDeets equality to Id alone, the null handling of its == and != operators, and which
 * RPMVersion strings IsOriginalRelease accepts.
 */
using Xunit;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces.Tests;

public class AgentDeetsTests
{
    [Fact]
    public void PeersAreEqualByIdAlone()
    {
        var id = Guid.NewGuid();
        var a = new AgentDeets { Id = id, Name = "host", PeerPipeName = "pipe-a" };
        var b = new AgentDeets { Id = id, Name = "plugin", PeerPipeName = "pipe-b" };
        // Differs from a only in Id, with Name and pipe name copied, so any inequality here comes
        // from Id alone.
        var other = new AgentDeets { Id = Guid.NewGuid(), Name = "host", PeerPipeName = "pipe-a" };

        Assert.True(a.Equals(b));
        Assert.True(a == b);
        Assert.False(a != b);
        Assert.False(a.Equals(other));
        Assert.True(a != other);
    }

    [Fact]
    public void EqualityOperatorsHandleNull()
    {
        AgentDeets none = null;
        var some = new AgentDeets();

        Assert.True(none == null);
        Assert.False(none != null);
        Assert.False(none == some);
        Assert.False(some == none);
        Assert.True(some != none);
    }

    /// <summary>
    /// Only a major and minor of 1.0 pass; a third part, as in 1.0.3, is ignored.
    /// </summary>
    [Theory]
    [InlineData("1.0", true)]
    [InlineData("1.0.3", true)]
    [InlineData("1.1", false)]
    [InlineData("2.0", false)]
    public void IsOriginalReleaseOnlyForVersionOnePointZero(string rpmVersion, bool expected)
    {
        Assert.Equal(expected, new AgentDeets { RPMVersion = rpmVersion }.IsOriginalRelease());
    }

    [Fact]
    public void IsOriginalReleaseRefusesAnEmptyVersion()
    {
        // With RPMVersion left unset, the call throws rather than returning false.
        Assert.Throws<ArgumentException>(() => new AgentDeets().IsOriginalRelease());
    }
}
