/*
 * Pins the one-sided rules of ExposedTypeInfo.Equals. An empty FQN on the called side compares
 * only the other FQN. A case-insensitive FQN match with an empty ExposedType here compares only
 * the other ExposedType. Otherwise ExposedType ignoring case, ParentTypes as sets and
 * AllowUnelevated must all match. The file also pins the null handling of the operators, hashing
 * and Clone.
 */
using Xunit;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces.Tests;

public class ExposedTypeInfoTests
{
    [Fact]
    public void EmptyFqnOnThisSideComparesOnlyTheOtherFqn()
    {
        var empty = new ExposedTypeInfo { ExposedType = "Foo", AllowUnelevated = true };

        // ExposedType, ParentTypes and AllowUnelevated all differ, yet this holds because neither
        // side sets an FQN.
        Assert.True(empty.Equals(new ExposedTypeInfo { ExposedType = "Bar", ParentTypes = { "X" } }));
        Assert.False(empty.Equals(new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", ExposedType = "Foo", AllowUnelevated = true }));
    }

    [Fact]
    public void SameFqnIgnoringCaseWithEmptyExposedTypeNeedsTheOtherExposedTypeEmpty()
    {
        var info = new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", AllowUnelevated = true };

        Assert.True(info.Equals(new ExposedTypeInfo { ExposedTypeFQN = "contoso.foo", ParentTypes = { "X" } }));
        Assert.False(info.Equals(new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", ExposedType = "Foo" }));
    }

    [Fact]
    public void OtherwiseExposedTypeParentTypesAsSetsAndAllowUnelevatedDecide()
    {
        // The duplicate A and the order of entries don't count, so {B, A} matches while {A} does
        // not.
        var info = new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", ExposedType = "Foo", ParentTypes = { "A", "B", "A" } };

        Assert.True(info.Equals(new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", ExposedType = "foo", ParentTypes = { "B", "A" } }));
        Assert.False(info.Equals(new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", ExposedType = "Foo", ParentTypes = { "A" } }));
        Assert.False(info.Equals(new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", ExposedType = "Foo", ParentTypes = { "A", "B" }, AllowUnelevated = true }));
    }

    [Fact]
    public void OperatorsHandleNullAndEqualInfosHashAlike()
    {
        ExposedTypeInfo none = null;
        var a = new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo" };
        var b = new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo" };

        Assert.True(none == null);
        Assert.False(a == none);
        Assert.False(none == a);
        Assert.True(a != none);
        Assert.True(a == b);
        Assert.Equal(a.GetHashCode(), b.GetHashCode());

        var otherCase = new ExposedTypeInfo { ExposedTypeFQN = "contoso.foo" };
        var otherFqn = new ExposedTypeInfo { ExposedTypeFQN = "Fabrikam.Foo" };
        // The test expects == and equal hashes even for a different FQN, so any change to == or
        // GetHashCode must keep all three infos alike.
        Assert.True(a == otherCase && a == otherFqn);
        Assert.Equal(a.GetHashCode(), otherCase.GetHashCode());
        Assert.Equal(a.GetHashCode(), otherFqn.GetHashCode());
    }

    [Fact]
    public void CloneIsASeparateEqualObject()
    {
        var info = new ExposedTypeInfo { ExposedTypeFQN = "Contoso.Foo", ExposedType = "Foo", ParentTypes = { "A" }, AllowUnelevated = true };

        // Clone returns object, hence the cast.
        var clone = (ExposedTypeInfo)info.Clone();

        Assert.NotSame(info, clone);
        Assert.True(info == clone);
    }
}
