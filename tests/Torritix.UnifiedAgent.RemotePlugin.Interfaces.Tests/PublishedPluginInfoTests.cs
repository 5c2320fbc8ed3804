/*
 * Pins how ExposedTypes is cut from each ExposedTypesFQN entry by keeping the text before the
 * comma, so "Contoso.IBar, Contoso.Bar" yields "Contoso.IBar". It also pins the labelled lines
 * that ToString prints.
 */
using Xunit;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces.Tests;

public class PublishedPluginInfoTests
{
    [Fact]
    public void ExposedTypesAreCutFromTheFqnsAndToStringShowsTheValues()
    {
        var id = Guid.NewGuid();
        var info = new PublishedPluginInfo
        {
            PluginId = id,
            PluginName = "Weather",
            PublisherName = "Contoso",
            ExposedTypesFQN = { "Contoso.IFoo, Contoso", "Contoso.IBar, Contoso.Bar" },
            AllImplementedTypes = { ["Contoso.IFoo"] = new List<string> { "Contoso.IBase" } },
        };

        Assert.Equal(new[] { "Contoso.IFoo", "Contoso.IBar" }, info.ExposedTypes);
        var text = info.ToString();
        Assert.Contains(id.ToString(), text);
        // The labels are matched with their exact padding, so realigning ToString breaks these
        // asserts.
        Assert.Contains("PluginName        : Weather", text);
        Assert.Contains("PublisherName     : Contoso", text);
        Assert.Contains("ExposedTypes       : Contoso.IFoo, Contoso.IBar", text);
        Assert.Contains("Contoso.IFoo : Contoso.IBase", text);
    }

    [Fact]
    public void FqnWithoutCommaThrows()
    {
        var info = new PublishedPluginInfo { ExposedTypesFQN = { "Contoso.IFoo" } };

        // Adding the entry succeeds; the failure only appears when ExposedTypes is read.
        Assert.Throws<ArgumentOutOfRangeException>(() => info.ExposedTypes);
    }
}
